/*
 * Shows the treasure worn by one hero: its icon, colored name, level, a stacked list of property
 * labels and the skill description, with buttons to close, upgrade, replace, smelt and take the
 * treasure off. InitTreasure must be called first. It finds the child widgets, wires the click
 * handlers, fetches the treasure and hero proxies, stores the hero's treasure in currentData and
 * renders it. RefreshTreasure redraws that same stored object. The button handlers read
 * currentData and heroUid to open other windows or send a take-off request through the treasure
 * proxy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class HeroTreasureWndComponent : MonoBehaviour
{
    private Transform iconPar;
    private UILabel name;
    private UILabel grade;
    private UIScrollView treasureDataScr;
    private UISprite close;
    private UISprite bg;
    private UISprite upgradeBtn;
    private UISprite replaceBtn;
    private UISprite smeltBtn;
    private UISprite dischargeBtn;
	
	/// <summary>
	/// Pool of property labels reused across renders. It only grows, and entries past the ones a
	/// render needs are hidden rather than destroyed.
	/// </summary>
	private List<UILabel> label = new List<UILabel>();

    private TreasureProxy treasureProxy;

    /// <summary>
    /// Set once in InitTreasure. RefreshTreasure and every button handler read this same object.
    /// </summary>
    private TreasureProxy.TreasureData currentData;

    private HeroProxy heroProxy;

    /// <summary>
    /// Cast to ulong for the hero lookup and to uint for the take-off request.
    /// </summary>
    private int heroUid;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every path is relative to this window's root. AddEvent runs last because it dereferences the
    /// sprites found here.
    /// </summary>
    private void InitObj()
    {
        iconPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Icon/IconPar");
        name = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Icon/Name");
        grade = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Icon/Grade");
        treasureDataScr = PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject, "ScrollViewPar/ScrollView");
        close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
        upgradeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btns/UpgradeBtn");
        replaceBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btns/ReplaceBtn");
        smeltBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btns/SmeltBtn");
        dischargeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btns/DischargeBtn");
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/BG");
        AddEvent();
    }

    private void AddEvent()
    {
        // Both the close sprite and the background close the window. Assigning onClick with =
        // replaces any earlier handler, so repeated InitTreasure calls do not stack handlers.
        UIEventListener.Get(close.gameObject).onClick = MSGClose;
        UIEventListener.Get(bg.gameObject).onClick = MSGClose;

        UIEventListener.Get(dischargeBtn.gameObject).onClick = MSGDischarge;
        UIEventListener.Get(upgradeBtn.gameObject).onClick = MSGUpgrade;

        UIEventListener.Get(replaceBtn.gameObject).onClick = MSGReplace;

        UIEventListener.Get(smeltBtn.gameObject).onClick = MSGThaw;
    }


    private void MSGClose(GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(HeroTreasureWnd.NAME, false);
    }

    /// <summary>
    /// Only the button's tint changes, so the button can still be clicked. MSGUpgrade therefore
    /// repeats the next-level check itself.
    /// </summary>
    private void ShowUpgradeBtn(bool bl)
    {
        if (bl)
        {
            SetStarUpBtnAlpha(1f, upgradeBtn.gameObject);
        }
		else
        {
            SetStarUpBtnAlpha(0.3f, upgradeBtn.gameObject);
        }
    }


    public void MSGUpgrade(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Upgrading is possible only if the table has a row for the next level. For example, level
        // 5 looks up level 6. A null result is treated as max level, and a notification with the
        // localized text is sent instead.
        SanGuo.DB.TreasureLevel tld = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getTreasureLevelbyTemplateIdAndLevel(currentData.GetTreasureLevelDB.TemplateId, currentData.GetTreasureLevelDB.Level + 1);
        if (tld != null)
        {
            Game.GetUIManager().OpenWnd(HeroTreasureUpgradeWnd.NAME, false, false, currentData.GetTreasureUID);
        }
        else
        {
            CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0015"));
        }
    }

    private void MSGReplace(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Joins the treasure uid, 1 and the hero uid, so uid 37 on hero 12 gives "37,1,12".
        // SelectTreasureWndComponent.InitTreasure takes (uid, type, heroID), and type 1 is its
        // replace branch.
        string data = string.Format("{0},{1},{2}", currentData.GetTreasureUID, 1, heroUid);
        Game.GetUIManager().OpenWnd( SelectTreasureWnd.NAME, false, false, data);
    }

    private void MSGThaw(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Both static values are set before OpenWnd, so they are already in place when the fuse
        // window opens.
        PlayerFuseWnd.NoJumpBag = true;
        HRSceneFuseWndComponent.pBagChooseType = 5;
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true);
    }

    //卸下
    private void MSGDischarge(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700014, 0f);
        // Type 2 is used here for taking the treasure off. The select window sends type 1 on its
        // wear path.
        SanGuo.Protocol.NGReqWearCimelia message = new SanGuo.Protocol.NGReqWearCimelia();
        message.commuuid = currentData.GetTreasureUID;
        message.heroid = (uint)heroUid;
        message.type = 2;
        treasureProxy.SendReqWearCimelia(message);
    }


    public void InitTreasure(int uid)
    {
        // InitObj runs first so the widgets exist before any rendering touches them.
        InitObj();
        treasureProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        heroUid = uid;
        currentData = heroProxy.GetRecruitHero((ulong)uid).GetHeroTreasure;
        InitHeroTreasure(currentData);
    }

   
    public void RefreshTreasure()
    {
        InitHeroTreasure(currentData);
    }

    /// <summary>
    /// The icon and name are drawn only when the item row is found. Level, properties and the
    /// upgrade tint are always updated.
    /// </summary>
    private void InitHeroTreasure(TreasureProxy.TreasureData data)
    {
        SanGuo.DB.Item item = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getItem(data.GetTreasureDB.Id);
        if (item != null)
        {
            InitTreasureIcon(item);
            InitHeroName(item, (int)data.GetTreasureColor);
        }

        InitHeroGrade(data.GetTreasureLevelDB.Level);

        InitTreasurePropertyData(data);

        // Both callers pass currentData, so reading currentData here matches the data parameter.
        // This is the same next-level test that MSGUpgrade uses.
        SanGuo.DB.TreasureLevel tld = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getTreasureLevelbyTemplateIdAndLevel(currentData.GetTreasureLevelDB.TemplateId, currentData.GetTreasureLevelDB.Level + 1);
        if (tld != null)
        {
            ShowUpgradeBtn(true);
        }
        else
        {
            ShowUpgradeBtn(false);
        }
    }

    private void InitTreasureIcon(SanGuo.DB.Item item)
    {
        // An existing child named "Icon" is handed to GetIconByKey to be reused; otherwise null is
        // passed. The result is renamed "Icon", so the next render finds and reuses it.
        Transform iconTransfrom = null;
        iconTransfrom = PublicFunction.GetComponentByLocalPath<Transform>(iconPar.gameObject, "Icon");
        if (item != null)
        {
            if (iconTransfrom != null)
            {
                iconTransfrom = Game.GetResourceManager().GetIconByKey(iconTransfrom.gameObject, item.ItemID, IconType.ItemIcon, 10, IconSize.Thick).transform;
            }
            else
            {
                iconTransfrom = Game.GetResourceManager().GetIconByKey(null, item.ItemID, IconType.ItemIcon, 10, IconSize.Thick).transform;
            }

            iconTransfrom.GetComponent<UIIconManager>().ShowIconFrameColor((int)currentData.GetTreasureColor);
            iconTransfrom.transform.parent = iconPar;
            iconTransfrom.transform.localPosition = Vector3.zero;
            iconTransfrom.transform.localScale = Vector3.one * 0.8f;
            iconTransfrom.name = "Icon";
        }
    }

    //名称
    private void InitHeroName(SanGuo.DB.Item item, int colol)
    {
        // colol is the treasure color that InitHeroTreasure passes in.
        name.text = CommonDefine.NameColor(colol, Game.GetLanguageByKey( item.ItemName));
    }

    //等级
    private void InitHeroGrade(int level)
    {
        grade.text = Game.GetLanguageByKey("Treasure0008", level);
    }

   
	


    /// <summary>
    /// Property labels are stacked top-down under Grid, skipping the Fight property. The skill
    /// description is placed after them, and pooled labels left over are hidden.
    /// </summary>
    private void InitTreasurePropertyData(TreasureProxy.TreasureData data)
    {
        Transform par = PublicFunction.GetComponentByLocalPath<Transform>(treasureDataScr.gameObject, "Grid");
        UILabel labelPrefab = PublicFunction.GetComponentByLocalPath<UILabel>(treasureDataScr.gameObject, "Label");

        List<CommonDefine.HeroProperty> values = new List<CommonDefine.HeroProperty>(data.GetAllTreasureProperty.Keys);
        StringBuilder builder = new StringBuilder();
        // The first label sits at y 147, and width starts at the same 147 so that
        // TreasurePropertyPos continues downward from it.
        Vector3 nextPos = new Vector3(-110f, 147f, 0);
        int count = 0;
        float width = 147;
        if (values.Count > 0)
        {
            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] != CommonDefine.HeroProperty.Fight)
                {
                    // Setting Length to 0 clears the builder so each label starts from an empty
                    // string.
                    builder.Length = 0;
                    builder.Append("[b]");
                    builder.Append(Game.GetLanguageByKey(CommonDefine.PropertyType((int)values[i]).name));
                    builder.Append(":");
                    builder.Append(data.GetAllTreasureProperty[values[i]].AllProperty);

                    UILabel property;
                    // Reuses the pooled label at this index when there is one; otherwise clones
                    // the prefab under Grid and adds it to the pool.
                    if (label.Count > count)
                    {
                        property = label[count];
                    }
                    else
                    {
                        GameObject labelObj = GameObject.Instantiate(labelPrefab.gameObject) as GameObject;
                        property = labelObj.GetComponent<UILabel>();
                        property.transform.parent = par;
                        property.transform.localScale = Vector3.one;
                        label.Add(property);
                    }

                    property.gameObject.SetActive(true);
                    property.text = CommonDefine.TreasurePropertyColor((int)data.GetPropertyColor[values[i]], builder.ToString());
                    property.transform.localPosition = nextPos;
                    count++;
                    // Example: a label 20 high moves width from 147 to 147 - 10 - 20 = 117, so the
                    // next label goes at y 117.
                    nextPos = TreasurePropertyPos(property.printedSize.y, ref width);
                }
            }
        }

        // The skill label takes nextPos, just below the last property. With no properties drawn it
        // lands at y 147.
        SanGuo.DB.Skill skillDb = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getSkill(data.GetTreasureLevelDB.SkillId);
        if (skillDb != null)
        {
            UILabel propertySkill;
            // Unlike the property loop, parent and scale are set below on every call, whether the
            // label is new or reused.
            if (count >= label.Count)
            {
                GameObject labelObj = GameObject.Instantiate(labelPrefab.gameObject) as GameObject;
                propertySkill = labelObj.GetComponent<UILabel>();
                label.Add(propertySkill);
            }
            else
            {
                propertySkill = label[count];
            }
            propertySkill.gameObject.SetActive(true);
            propertySkill.transform.parent = par;
            propertySkill.transform.localScale = Vector3.one;

            propertySkill.text = Game.GetLanguageByKey(skillDb.DescID);
            propertySkill.transform.localPosition = nextPos;
            count++;
        }

        // For example, if the pool holds 6 labels and this render used 4, indexes 4 and 5 are
        // hidden.
        if (label.Count > count)
        {
            for (int i = count; i < label.Count; i++)
            {
                label[i].gameObject.SetActive(false);
            }
        }
    }

   
    /// <summary>
    /// Subtracts a 10-unit gap plus the printed height from the running value. Because width is
    /// passed by ref, the running value carries from one call to the next.
    /// </summary>
    private Vector3 TreasurePropertyPos(float h, ref float width)
    {
        width = width - 10f - h;
        return new Vector3(-110f, width, 0);
    }


    /// <summary>
    /// Any value other than exactly 1f sets the widget color to black, so 0.3f gives black; the
    /// value itself is not applied. Nothing happens if the button has no UIWidget.
    /// </summary>
    private void SetStarUpBtnAlpha(float value, GameObject btn)
    {
        if (value == 1f)
        {
            if (btn.GetComponent<UIWidget>() != null)
            {
                btn.GetComponent<UIWidget>().color = Color.white;

            }
        }
        else
        {
            if (btn.GetComponent<UIWidget>() != null)
            {
                btn.GetComponent<UIWidget>().color = Color.black;

            }
        }
    }
}
