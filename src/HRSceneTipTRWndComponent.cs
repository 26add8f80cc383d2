/*
 * Shows the details of one treasure, taking its uid from VIPProxy.mMainShowId. InitData fills the
 * level, the coloured name and the framed icon. It then builds one text block with a coloured line
 * for each property except Fight, followed by the skill description for the treasure's current
 * level. Closing the window clears the id and count on VIPProxy.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using System;
public class HRSceneTipTRWndComponent : MonoBehaviour
{
	void Start () 
	{
        BoxCollider[] box = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tmpCollider in box)
        {
            UIEventListener lisener = UIEventListener.Get(tmpCollider.gameObject);
            lisener.onClick = DealClickUIButton;
        }
        InitData();
    }
	
	// Update is called once per frame
	void Update () 
	{
	}

	public void InitData()
    {
        VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
        TreasureProxy mTreasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        // In this window mMainShowId holds a treasure uid, cast to uint for the lookup.
        TreasureProxy.TreasureData data = mTreasureProxy.GetTreasureDataInUID((uint)proxy.mMainShowId);
        GameObject tmpInfo = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Info/TopNode").gameObject;
        PublicFunction.GetComponentByLocalPath<UILabel>(tmpInfo.gameObject, "Lv").text = string.Format(Game.GetLanguageByKey("Treasure0008"), data.GetTreasureLevelDB.Level);       
        PublicFunction.GetComponentByLocalPath<UILabel>(tmpInfo.gameObject, "Name").text = CommonDefine.NameColor((int)data.GetTreasureColor,Game.GetLanguageByKey(DBStore.instance.ItemDic()[data.GetTreasureItemID].ItemName));
        GameObject TreasureIcon = PublicFunction.GetComponentByLocalPath<Transform>(tmpInfo.gameObject, "Icon").gameObject;
        PublicFunction.SetPic(TreasureIcon, data.GetTreasureItemID).GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        // Each line reads "[b]Name +value", is wrapped in the colour for that property, and ends
        // with a newline, so the skill text starts on its own line.
        foreach (CommonDefine.HeroProperty property in data.GetAllTreasureProperty.Keys)
        {
            // The Fight property is left out of the list.
            if (property != CommonDefine.HeroProperty.Fight)
            {
                string propertyText = string.Format("[b]{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType((int)property).name), data.GetAllTreasureProperty[property].AllProperty);
                builder.Append(CommonDefine.TreasurePropertyColor((int)data.GetPropertyColor[property], propertyText));
                builder.Append("\n");
            }
        }
        // The skill comes from the level record, so it follows the treasure's current level.
        builder.Append(Game.GetLanguageByKey(DBStore.instance.SkillDic()[data.GetTreasureLevelDB.SkillId].DescID));
        PublicFunction.GetComponentByLocalPath<UILabel>(tmpInfo.gameObject, "Info/Scroll View/text").text = builder.ToString();
        // The top node is made active only after all its labels are filled.
        tmpInfo.SetActive(true);
    }

	/// <summary>
	/// Clearing mMainShowId and mMainShowIdNum leaves no stale request for the next tip window.
	/// </summary>
	private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0);
            Game.GetUIManager().CloseWnd(PlayerTIPTRWnd.NAME, false);
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            proxy.mMainShowId = 0;
            proxy.mMainShowIdNum = 0;
            
        }
    }
}
