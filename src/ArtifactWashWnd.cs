/*
 * Drives the artifact wash panel. SetWash stores the equipment, fills the property labels from the
 * server's wash results, lays out up to three cost slots from the wash table, places the artifact
 * icon and re-applies the selected slot. Clicking a cost icon selects its slot through the parent
 * object's name. The shared type field then decides which highlight sprite shows, which material
 * check runs, and which wash type goes to the server or to the auto-wash window. mEquipBase must
 * be set by SetWash before either button is pressed, since both handlers read it.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class ArtifactWashWnd : MonoBehaviour
{
    public GameObject iconPar;
    /// <summary>
    /// One label per property row. Each label needs a child at path NValue that receives the value,
    /// and rows beyond the available data are hidden.
    /// </summary>
    public UILabel[] propertyS;
    /// <summary>
    /// Parents of the three cost slots. Each needs a Sum label and a Sprite/Sprite highlight child,
    /// and its name must parse as its slot number (1, 2, 3) for MSGConsumeItem to select it.
    /// </summary>
    public GameObject consumeIconPar1;
    public GameObject consumeIconPar2;
    public GameObject consumeIconPar3;
    public UILabel consume;

    private ArtifactProxy.EquipBase mEquipBase;
    /// <summary>
    /// Icon objects of the three cost slots. Each GetIconByKey result is stored back here and
    /// handed in again on the next refresh.
    /// </summary>
    private GameObject go1;
    private GameObject go2;
    private GameObject go3;

    /// <summary>
    /// Selected wash slot, normally 1 to 3. It starts at 1 and is kept across SetWash calls, so a
    /// refresh re-applies the player's last choice.
    /// </summary>
    private int type = 1;
    private GameObject artifactIcon;

    public GameObject washBtn;
    public GameObject autoWashBtn;

    void Start()
    {
        // Button handlers are bound once, when the component starts.
        UIEventListener.Get(washBtn).onClick = MSGWash;
        UIEventListener.Get(autoWashBtn).onClick = AutoMSGWash;
    }
	
    void Update()
    {

    }
    //设置洗炼界面
    public void SetWash(ArtifactProxy.EquipBase equipBase)
    {
        // Stored before ShowProperty runs, because ShowProperty's fallback branch reads
        // mEquipBase.Artifact.WashId1.
        mEquipBase = equipBase;

        ShowProperty(equipBase.ServerEquipInfo.vecSteelInfo);

        ShowConsumeIcon(equipBase);

        ShowArtifactIcon(equipBase);

        // Passes the current field back in, so only the highlight sprites are redrawn and the
        // selection itself does not change.
        SetType(type);
    }

    /// <summary>
    /// 洗炼属性
    /// </summary>
    /// <param name="info"></param>
    private void ShowProperty(List<StEquipIdCount> info)
    {
        // With server wash results present, each row shows the property name from the result's
        // dwId and its dwCount. For example, four labels and two results show rows 0 and 1 and
        // hide rows 2 and 3. With no results yet, the rows instead list the property ids of the
        // artifact's WashId1 entries, each with a value of 0.
        if (info.Count > 0)
        {
            for (int i = 0; i < propertyS.Length; i++)
            {
                if (i < info.Count)
                {
                    UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyS[i].gameObject, "NValue");
                    // The property id is turned into a name key through CommonDefine.PropertyType,
                    // and that key is then localized.
                    propertyS[i].text = Game.GetLanguageByKey(CommonDefine.PropertyType((int)info[i].dwId).name);
                    lab.text = string.Format("[b]{0}", info[i].dwCount);
                    propertyS[i].gameObject.SetActive(true);
                }
                else
                {
                    propertyS[i].gameObject.SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < propertyS.Length; i++)
            {
                if (i < mEquipBase.Artifact.WashId1.Count)
                {
                    UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(propertyS[i].gameObject, "NValue");
                    propertyS[i].text = Game.GetLanguageByKey(CommonDefine.PropertyType(mEquipBase.Artifact.WashId1[i].id).name);
                    lab.text = string.Format("[b]0");
                    propertyS[i].gameObject.SetActive(true);
                }
                else
                {
                    propertyS[i].gameObject.SetActive(false);
                }
            }
        }
   }  
    

    /// <summary>
    /// 洗练材料
    /// </summary>
    private void ShowConsumeIcon(ArtifactProxy.EquipBase info)
    {
        // Each of the three slots reads the first entry of WashId1, WashId2 or WashId3 and uses
        // that entry's count as the key into the wash table. A slot whose list is empty, or whose
        // table row has no cost item, is hidden.
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy playProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        #region //洗炼材料所需
        if (info.Artifact.WashId1.Count > 0)
        {
            SanGuo.DB.ArtifactWash artifactWash = SanGuo.DB.DBStore.instance.getArtifactWash(info.Artifact.WashId1[0].count);

            if (artifactWash.CostItem.Count > 0)
            {
                // Only the first cost item of the row is shown. Its icon is parented under the
                // slot, scaled to 0.9 and centred.
                go1 = Game.GetResourceManager().GetIconByKey(go1, artifactWash.CostItem[0].id, IconType.ItemIcon, 10, IconSize.Thick);
                go1.transform.parent = consumeIconPar1.transform;
                go1.transform.localScale = Vector3.one * 0.9f;
                go1.transform.localPosition = Vector3.zero;
                UILabel lab1 = PublicFunction.GetComponentByLocalPath<UILabel>(consumeIconPar1, "Sum");

                // Shows owned/required; for example, 3 owned of 5 needed gives 3/5.
                lab1.text = string.Format("[b]{0}/{1}", bagProxy.GetItemCountByID(artifactWash.CostItem[0].id), artifactWash.CostItem[0].count);
                UIEventListener.Get(go1).onClick = MSGConsumeItem;
                consumeIconPar1.gameObject.SetActive(true);
                // The label keeps the fixed colour when the bag holds at least the required count
                // and turns red otherwise, so the 3/5 case is red.
                if (bagProxy.GetItemCountByID(artifactWash.CostItem[0].id) >= artifactWash.CostItem[0].count) { lab1.color = new Color32(89, 65, 49, 255); }
                else { lab1.color = Color.red; }
            }
            else
            {
                consumeIconPar1.gameObject.SetActive(false);
            }
            //判断材料是否不足
            if (artifactWash.CostResourse.Count > 0)
            {
                // Only slot 1's table row sets the silver cost label. It turns red when the row's
                // first resource count exceeds the player's silver, e.g. a cost of 2000 with 1500
                // silver. A row without a resource cost shows 0 in the normal colour.
                if (artifactWash.CostResourse[0].count <= playProxy.silver)
                {
                    consume.color = new Color32(89, 65, 49, 255);
                }
                else
                {
                    consume.color = Color.red;
                }
                consume.text = string.Format("[b]{0}", artifactWash.CostResourse[0].count);
            }
            else
            {
                consume.color = new Color32(89, 65, 49, 255);
                consume.text = string.Format("[b]{0}", 0);
            }
        }
        else
        {
            // When WashId1 is empty, the silver label keeps whatever text and colour it had
            // before.
            consumeIconPar1.gameObject.SetActive(false);
        }
        #endregion

        #region //洗炼材料需2
        // Slots 2 and 3 repeat slot 1's item logic but do not touch the silver label.
        if (info.Artifact.WashId2.Count > 0)
        {
            SanGuo.DB.ArtifactWash artifactWash = SanGuo.DB.DBStore.instance.getArtifactWash(info.Artifact.WashId2[0].count);

            if (artifactWash.CostItem.Count > 0)
            {
                go2 = Game.GetResourceManager().GetIconByKey(go2, artifactWash.CostItem[0].id, IconType.ItemIcon, 10, IconSize.Thick);
                go2.transform.parent = consumeIconPar2.transform;
                go2.transform.localScale = Vector3.one * 0.9f;
                go2.transform.localPosition = Vector3.zero;
                UILabel lab2 = PublicFunction.GetComponentByLocalPath<UILabel>(consumeIconPar2, "Sum");

                lab2.text = string.Format("[b]{0}/{1}", bagProxy.GetItemCountByID(artifactWash.CostItem[0].id), artifactWash.CostItem[0].count);
                if (bagProxy.GetItemCountByID(artifactWash.CostItem[0].id) >= artifactWash.CostItem[0].count) { lab2.color = new Color32(89, 65, 49, 255); }
                else { lab2.color = Color.red; }

                UIEventListener.Get(go2).onClick = MSGConsumeItem;
                consumeIconPar2.gameObject.SetActive(true);
            }
            else
            {
                consumeIconPar2.gameObject.SetActive(false);
            }
        }
        else
        {
            consumeIconPar2.gameObject.SetActive(false);
        }
        #endregion

        #region //洗炼材料需3
        if (info.Artifact.WashId3.Count > 0)
        {
            SanGuo.DB.ArtifactWash artifactWash = SanGuo.DB.DBStore.instance.getArtifactWash(info.Artifact.WashId3[0].count);

            if (artifactWash.CostItem.Count > 0)
            {
                go3 = Game.GetResourceManager().GetIconByKey(go3, artifactWash.CostItem[0].id, IconType.ItemIcon, 10, IconSize.Thick);
                go3.transform.parent = consumeIconPar3.transform;
                go3.transform.localScale = Vector3.one * 0.9f;
                go3.transform.localPosition = Vector3.zero;
                UILabel lab3 = PublicFunction.GetComponentByLocalPath<UILabel>(consumeIconPar3, "Sum");

                lab3.text = string.Format("[b]{0}/{1}", bagProxy.GetItemCountByID(artifactWash.CostItem[0].id), artifactWash.CostItem[0].count);
                if (bagProxy.GetItemCountByID(artifactWash.CostItem[0].id) >= artifactWash.CostItem[0].count) { lab3.color = new Color32(89, 65, 49, 255); }
                else { lab3.color = Color.red; }
                UIEventListener.Get(go3).onClick = MSGConsumeItem;
                consumeIconPar3.gameObject.SetActive(true);
            }
            else
            {
                consumeIconPar3.gameObject.SetActive(false);
            }
        }
        else
        {
            consumeIconPar3.gameObject.SetActive(false);
        }
        #endregion
    }

    /// <summary>
    /// 显示神兵图标
    /// </summary>
    /// <param name="equipBase"></param>
    private void ShowArtifactIcon(ArtifactProxy.EquipBase equipBase)
    {
        // The artifact's own icon is placed under iconPar at full scale. The previous icon field
        // is passed in and the result stored back.
        artifactIcon = Game.GetResourceManager().GetIconByKey(artifactIcon, equipBase.Artifact.Id, IconType.ItemIcon, 10, IconSize.Thick);
        artifactIcon.transform.parent = iconPar.transform;
        artifactIcon.transform.localScale = Vector3.one;
        artifactIcon.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 设置对应的洗炼方式
    /// </summary>
    /// <param name="sum"></param>
    private void SetType(int sum)
    {
        // Stores the choice and shows only that slot's Sprite/Sprite highlight. A value outside 1
        // to 3 is still stored, but every highlight stays as it was.
        type = sum;
        UISprite sprite1 = PublicFunction.GetComponentByLocalPath<UISprite>(consumeIconPar1, "Sprite/Sprite");
        UISprite sprite2 = PublicFunction.GetComponentByLocalPath<UISprite>(consumeIconPar2, "Sprite/Sprite");
        UISprite sprite3 = PublicFunction.GetComponentByLocalPath<UISprite>(consumeIconPar3, "Sprite/Sprite");
        switch (type)
        {
            case 1:
                sprite1.gameObject.SetActive(true);
                sprite2.gameObject.SetActive(false);
                sprite3.gameObject.SetActive(false);
                break;
            case 2:
                sprite1.gameObject.SetActive(false);
                sprite2.gameObject.SetActive(true);
                sprite3.gameObject.SetActive(false);
                break;
            case 3:
                sprite1.gameObject.SetActive(false);
                sprite2.gameObject.SetActive(false);
                sprite3.gameObject.SetActive(true);
                break;
        }
    }
    /// <summary>
    /// 设置洗练材料方式
    /// </summary>
    /// <param name="go"></param>
    private void MSGConsumeItem(GameObject go)
    {
        // The slot number comes from the clicked icon's parent name, since each icon was parented
        // under consumeIconPar1, 2 or 3. If the name does not parse, i stays 0 and is passed on as
        // is.
        int i = 0;
        int.TryParse(go.transform.parent.name, out i);
        SetType(i);
    }
    /// <summary>
    /// 指定洗炼材料是否足够
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private bool SelectMaterialMeet(int type)
    {
        // Checks only the first cost item of the selected slot's table row against the bag. On a
        // shortfall it opens the item acquisition prompt and returns false. Silver is not checked
        // here, and types other than 1 to 3 reach the final return true.
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        switch (type)
        {
            case 1:
                SanGuo.DB.ArtifactWash artifactWashOne = SanGuo.DB.DBStore.instance.getArtifactWash(mEquipBase.Artifact.WashId1[0].count);
                // For slot 1, a table row without cost items counts as met.
                if (artifactWashOne.CostItem.Count > 0 && bagProxy.GetItemCountByID(artifactWashOne.CostItem[0].id) < artifactWashOne.CostItem[0].count)
                {
                    ErrorCodeWnd.ItemAndHeroFragGet(artifactWashOne.CostItem[0].id, artifactWashOne.CostItem[0].count);
                    return false;
                }
                else { return true; }
            case 2:
                SanGuo.DB.ArtifactWash artifactWashTwo = SanGuo.DB.DBStore.instance.getArtifactWash(mEquipBase.Artifact.WashId2[0].count);

                if (bagProxy.GetItemCountByID(artifactWashTwo.CostItem[0].id) < artifactWashTwo.CostItem[0].count)
                {
                    ErrorCodeWnd.ItemAndHeroFragGet(artifactWashTwo.CostItem[0].id, artifactWashTwo.CostItem[0].count);
                    return false;
                }
                else { return true; }
            case 3:
                SanGuo.DB.ArtifactWash artifactWashThree = SanGuo.DB.DBStore.instance.getArtifactWash(mEquipBase.Artifact.WashId3[0].count);
                if (bagProxy.GetItemCountByID(artifactWashThree.CostItem[0].id) < artifactWashThree.CostItem[0].count)
                {
                    ErrorCodeWnd.ItemAndHeroFragGet(artifactWashThree.CostItem[0].id, artifactWashThree.CostItem[0].count);
                    return false;
                }
                else { return true; }
        }
        return true;
    }
    /// <summary>
    /// 执行洗炼
    /// </summary>
    /// <param name="go"></param>
    private void MSGWash(GameObject go)
    {   
        // The wash request is sent only after the material check for the current slot passes. The
        // server receives the slot number as the wash type, together with the equipment id.
        Game.GetAudioManager().PlayUIAudio(1007);
        if (SelectMaterialMeet(type))
        {
            NGReqEquipWash msg = new NGReqEquipWash();
            msg.dwWashType = (uint)type;
            msg.qwEquipId = mEquipBase.ServerEquipInfo.qwEquipId;
            ArtifactProxy.SendReqEquipWash(msg);
        }
    }
    /// <summary>
    /// 自动洗炼
    /// </summary>
    /// <param name="go"></param>
    private void AutoMSGWash(GameObject go)
    {
        // The auto-wash window receives the equipment id and the selected slot as one
        // comma-separated string; for example, equipment 1024 with slot 2 gives 1024,2.
        string st = mEquipBase.ServerEquipInfo.qwEquipId.ToString() + "," + type.ToString();
        Game.GetAudioManager().PlayUIAudio(1007);
        Game.GetUIManager().OpenWnd(ArtifactAutoWashWnd.NAME, true, true, st, EUILayer.MaxLayer);
    }

}
