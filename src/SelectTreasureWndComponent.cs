/*
 * Lets the player pick one of their treasures for a hero: a wrap list of treasures on the left and
 * details of the highlighted one on the right. InitTreasure(uid, type, heroID) must run first.
 * With type 1 the treasure uid already worn by heroID is stored and left out of the list; any
 * other type takes the equip path. The list is sorted, its first entry is selected into
 * currentkey, and each selection refreshes the wrap so the rows restyle. Each row stores its uid
 * as label text on the row root, which the click handler parses back. The confirm button sends a
 * replace or wear request depending on type and on whether the chosen treasure is already worn.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class SelectTreasureWndComponent : MonoBehaviour
{

    private PUIWrapContent itemWrap;
    private Transform iconPar;
    private Transform propertyPar;
    private UILabel valuePrototype;
    private UISprite close;
    private UISprite btn;
    private UISprite bg;
    /// <summary>
    /// 1 selects the replace path. Any other value is treated as equipping onto heroID.
    /// </summary>
    private int type;
    private int heroID;

    private TreasureProxy treasureProxy;
    /// <summary>
    /// Assigned only in the type 1 branch of InitTreasure. Otherwise it keeps its default of null,
    /// so InitTreasureList removes nothing.
    /// </summary>
    private TreasureProxy.TreasureData currentData;
    private HeroProxy heroProxy;

    private RecruitHero hero;

    /// <summary>
    /// Uid of the highlighted treasure, starting at 0. SelectTreasure acts only when a new uid
    /// differs from it, so clicking the highlighted row again does nothing.
    /// </summary>
    private int currentkey;

    /// <summary>
    /// Replaced in InitTreasureList. Its indexes are the wrap row indexes that InitTreasureObj
    /// receives.
    /// </summary>
    private List<uint> treasureKeys = new List<uint>();

    /// <summary>
    /// Shared by NameColor and ShowCurrentProperty. Each clears it before use and takes ToString
    /// before the other runs.
    /// </summary>
    private StringBuilder stringBer = new StringBuilder();

    /// <summary>
    /// Pool of detail labels that only grows. One slot past the properties is always held for the
    /// skill line.
    /// </summary>
    private List<UILabel> propertyLab = new List<UILabel>();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void InitObj()
    {
        itemWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "WrapPar/TreasurePanel/Grid");
        iconPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Icon/IconPar");
        propertyPar = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Property/LabelPar");
        valuePrototype = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Property/LabelObj");
        btn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btn");
        close = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/Close");
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/BG");
        AddEvent();
    }

    private void AddEvent()
    {
        UIEventListener.Get(btn.gameObject).onClick = MSGSendSrver;
        UIEventListener.Get(close.gameObject).onClick = MSGCloseWnd;
        UIEventListener.Get(bg.gameObject).onClick = MSGCloseWnd;
    }

    private void MSGCloseWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(SelectTreasureWnd.NAME, false);
    }

    public void MSGSendSrver(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700013, 0f);
        // Nothing is sent if the proxy has no treasure for currentkey. This also covers the
        // starting value when no row was ever selected.
        if (treasureProxy.GetTreasureDataInUID((uint)currentkey) == null)
        {
            return;
        }
        // Replace: currentData's uid goes in towearoff for heroID, and the selected treasure goes
        // in fromwearoff with its current wearer as fromHeroid.
        if (type == 1)
        {
            SanGuo.Protocol.NGReqCimeliaReplace message = new NGReqCimeliaReplace();
            message.toHeroID = (uint)heroID;
            message.towearoff = currentData.GetTreasureUID;
            message.fromwearoff = (uint)currentkey;
            message.fromHeroid = treasureProxy.GetTreasureDataInUID((uint)currentkey).GetWearHeroID;
            treasureProxy.SendReqCimeliaReplace(message);
        }
        else
        {
            // Equip path: a treasure already worn by another hero is moved with a replace request
            // and towearoff 0. An unworn one is put on with a wear request of type 1.
            uint heroId = treasureProxy.GetTreasureDataInUID((uint)currentkey).GetWearHeroID;
            if (heroId > 0)
            {
                SanGuo.Protocol.NGReqCimeliaReplace message = new NGReqCimeliaReplace();
                message.toHeroID = (uint)heroID;
                message.towearoff = 0;
                message.fromwearoff = (uint)currentkey;
                message.fromHeroid = heroId;
                treasureProxy.SendReqCimeliaReplace(message);
            }
            else
            {
                SanGuo.Protocol.NGReqWearCimelia message = new NGReqWearCimelia();
                message.heroid = (uint)heroID;
                message.commuuid = (uint)currentkey;
                message.type = 1;
                treasureProxy.SendReqWearCimelia(message);
            }
        }
    }


    public void InitTreasure(int uid, int type,int heroID)
    {
        InitObj();
        treasureProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;

        this.type = type;
        this.heroID = heroID;
        // btn was just found by InitObj, which is why InitObj has to run first.
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(btn.gameObject, "Label");
        if (type == 1)
        {
            // Fetched before InitTreasureList so that the list can drop the treasure already worn.
            currentData = treasureProxy.GetTreasureDataInUID((uint)uid);

            InitTreasureList();
            label.text = Game.GetLanguageByKey("Treasure0002");
        }
        else
        {
            InitTreasureList();
            label.text = Game.GetLanguageByKey("Treasure0003");
        }

    }


    private void InitTreasureList()
    {
        // RemoveAt and Sort below act on the list this getter returns.
        treasureKeys = treasureProxy.GetAllTreasureDataKeys;
        if (currentData != null && treasureKeys.Count > 0)
        {
            // Walks backwards so RemoveAt does not shift entries still to be checked. The loop
            // keeps going after a match, so every entry equal to the worn uid is removed.
            for (int i = treasureKeys.Count - 1; i >= 0; i--)
            {
                if (currentData.GetTreasureUID == treasureKeys[i])
                {
                    treasureKeys.RemoveAt(i);
                    continue;
                }
            }
        }

        // Sorting before the selection makes index 0 the top-ranked treasure.
        treasureKeys.Sort(SortKeys);

        if (treasureKeys.Count > 0)
        {
            // currentkey is set before the rows are built, so the first row is drawn highlighted
            // when the wrap is filled.
            SelectTreasure((int)treasureKeys[0]);
        }

        ShowTreasureWrap(treasureKeys);
    }

    /// <summary>
    /// Unworn treasures sort before worn ones. Within each group, higher color comes first, then
    /// higher level. For example, two unworn treasures of equal color at levels 2 and 5 return 5 -
    /// 2 = 3 &gt; 0, so the level 5 one goes first. Returns 0 if either lookup fails.
    /// </summary>
    private int SortKeys(uint akeys, uint bkeys)
    {
        TreasureProxy.TreasureData adata = treasureProxy.GetTreasureDataInUID(akeys);
        TreasureProxy.TreasureData bdata = treasureProxy.GetTreasureDataInUID(bkeys);
        if (adata != null && bdata != null)
        {
            if (adata.GetWearHeroID == 0 && bdata.GetWearHeroID == 0)
            {
                if (bdata.GetTreasureColor != adata.GetTreasureColor)
                {
                    // Subtracting a from b gives a descending order.
                    return (int)(bdata.GetTreasureColor - adata.GetTreasureColor);
                }
                else
                {
                    return bdata.GetTreasureLevelDB.Level - adata.GetTreasureLevelDB.Level;
                }
            }

            if (adata.GetWearHeroID != 0 && bdata.GetWearHeroID != 0)
            {
                if (bdata.GetTreasureColor != adata.GetTreasureColor)
                {
                    return (int)(bdata.GetTreasureColor - adata.GetTreasureColor);
                }
                else
                {
                    return bdata.GetTreasureLevelDB.Level - adata.GetTreasureLevelDB.Level;
                }
            }

            // a unworn and b worn returns -1, which puts a first.
            if (bdata.GetWearHeroID > 0 && adata.GetWearHeroID == 0)
            {
                return -1;
            }

            if (bdata.GetWearHeroID == 0 && adata.GetWearHeroID > 0)
            {
                return 1;
            }
            return 0;
        }
        return 0;
    }


    #region 左侧

    private void ShowTreasureWrap(List<uint> keys)
    {
        // The row count equals the key count, and each row is filled by InitTreasureObj.
        PublicFunction.SetPUIWrapContent(itemWrap, true, keys.Count, 5, null, InitTreasureObj, 0f);
    }

    /// <summary>
    /// Called for each row the wrap shows, with an index into treasureKeys. Rows are reused, so
    /// every branch below sets both the on and off state.
    /// </summary>
    private void InitTreasureObj(GameObject item, int index)
    {
        uint uid = treasureKeys[index];


        TreasureProxy.TreasureData data = treasureProxy.GetTreasureDataInUID(uid);

        GameObject treasureObj = null;
        GameObject heroObj = null;

        Transform tIconPar = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon");
        Transform tIconTrans = PublicFunction.GetComponentByLocalPath<Transform>(tIconPar.gameObject, "Icon");

        Transform heroLabel = PublicFunction.GetComponentByLocalPath<Transform>(item, "HeroSpr");
        Transform heroTransform = PublicFunction.GetComponentByLocalPath<Transform>(heroLabel.gameObject, "Icon");
        UILabel tName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Name");
        UISprite bgSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "BG");
        UISprite selectedSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Selected");
        // The selected row gets its own background tint, the Selected sprite and a 1.01 scale. Any
        // other row is reset, since it may have been the selected one before.
        if (currentkey == (int)uid)
        {
            bgSprite.color = new Color32(245, 199, 173, 255);
            selectedSprite.gameObject.SetActive(true);
            item.transform.localScale = Vector3.one * 1.01f;
        }
        else
        {
            bgSprite.color = new Color32(242, 215, 170, 255);
            selectedSprite.gameObject.SetActive(false);
            item.transform.localScale = Vector3.one;
        }

        //宝物
        if (tIconTrans != null)
        {
            treasureObj = tIconTrans.gameObject;
        }

        // An existing "Icon" child is reused; otherwise null is passed. The result is renamed
        // "Icon" so the next fill finds it.
        treasureObj = Game.GetResourceManager().GetIconByKey(treasureObj, data.GetTreasureDB.Id, IconType.ItemIcon, 10, IconSize.Thick);
        treasureObj.transform.parent = tIconPar.transform;
        treasureObj.transform.localScale = Vector3.one * 0.65f;
        treasureObj.transform.localPosition = Vector3.zero;
        treasureObj.GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
        treasureObj.GetComponent<UIIconManager>().SetNewHeroLv(data.GetTreasureLevelDB.Level);
        treasureObj.name = "Icon";
        // The uid is stored as text on the row root's UILabel. MSGSelectItem parses it back to
        // find the chosen treasure.
        item.GetComponent<UILabel>().text = uid.ToString();

        // With the icon's collider off, the click is left to the row's own handler set at the end
        // of this method.
        treasureObj.GetComponent<BoxCollider>().enabled = false;
        tName.text = NameColor(data);

        // For a worn treasure, the wearer's hero icon is shown at 0.3 scale under HeroSpr, keyed
        // by the hero's Uid. For an unworn one, the hero icon is hidden.
        if (data.GetWearHeroID != 0)
        {
            RecruitHero hero = heroProxy.GetRecruitHero(data.GetWearHeroID);
            if (heroTransform != null)
            {
                heroObj = heroTransform.gameObject;
                heroObj.SetActive(true);
            }
            heroObj = Game.GetResourceManager().GetIconByKey(heroObj, (int)hero.Uid, IconType.HeroIcon, 10, IconSize.Thick);
            heroObj.transform.parent = heroLabel.transform;
            heroObj.transform.localScale = Vector3.one * 0.3f;
            heroObj.name = "Icon";
            heroObj.transform.localPosition = Vector3.zero;
            item.GetComponent<UILabel>().text = uid.ToString();

            heroObj.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            if (heroTransform != null)
            {
                heroTransform.gameObject.SetActive(false);
            }
        }

        UIEventListener.Get(item.gameObject).onClick = MSGSelectItem;

    }

    private void MSGSelectItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // Reads back the uid text written in InitTreasureObj.
        int uid = int.Parse(go.GetComponent<UILabel>().text);
        SelectTreasure(uid);
    }



    //选择
    private void SelectTreasure(int uid)
    {
        // currentkey changes before the lookup, so an unknown uid still moves the highlight but
        // leaves the detail panel as it was. RefreshList redraws the rows, so the highlight
        // follows the new key.
        if (uid != currentkey)
        {
            currentkey = uid;
            TreasureProxy.TreasureData data = treasureProxy.GetTreasureDataInUID((uint)uid);
            if (data != null)
            {
                ShowCurrentTreasure(data);
                itemWrap.RefreshList();
            }
        }
    }


    private void ShowCurrentTreasure(TreasureProxy.TreasureData data)
    {
        ShowCurrentIcon(data);

        ShowCurrentProperty(data);
    }

    private void ShowCurrentIcon(TreasureProxy.TreasureData data)
    {
        // Reuses the "Icon" child the same way the rows do, here at 0.7 scale and with the level
        // shown.
        Transform iconTransfrom = PublicFunction.GetComponentByLocalPath<Transform>(iconPar.gameObject, "Icon");

        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Icon/Name");
        if (iconTransfrom != null)
        {
            iconTransfrom = Game.GetResourceManager().GetIconByKey(iconTransfrom.gameObject, data.GetTreasureDB.Id, IconType.ItemIcon, 10, IconSize.Thick).transform;

        }
        else
        {
            iconTransfrom = Game.GetResourceManager().GetIconByKey(null, data.GetTreasureDB.Id, IconType.ItemIcon, 10, IconSize.Thick).transform;
        }

        iconTransfrom.GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
        iconTransfrom.GetComponent<UIIconManager>().SetNewHeroLv(data.GetTreasureLevelDB.Level);
        iconTransfrom.transform.parent = iconPar.transform;
        iconTransfrom.transform.localPosition = Vector3.zero;
        iconTransfrom.transform.localScale = Vector3.one * 0.7f;
        iconTransfrom.name = "Icon";

        nameLabel.text = NameColor(data);
    }

    /// <summary>
    /// Returns bold markup followed by the name colored by treasure color. The string is taken
    /// before the shared builder is used again.
    /// </summary>
    private string NameColor(TreasureProxy.TreasureData data)
    {
        Item item = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getItem(data.GetTreasureDB.Id);
        stringBer.Length = 0;
        stringBer.Append("[b]");
        stringBer.Append(CommonDefine.NameColor((int)data.GetTreasureColor, Game.GetLanguageByKey(item.ItemName)));
        return stringBer.ToString();
    }

    /// <summary>
    /// Labels are stacked from y 55 downward, each moving width down by its printed height plus 3.
    /// For example, two properties 20 high sit at 55 and 32, leaving width at 9. The skill line
    /// then gets 2 more gap and sits at 7.
    /// </summary>
    private void ShowCurrentProperty(TreasureProxy.TreasureData data)
    {
        List<CommonDefine.HeroProperty> values = new List<CommonDefine.HeroProperty>(data.GetAllTreasureProperty.Keys);

        UILabel label;
        int count = 0;
        float width = 55;

        if (values.Count > 0)
        {
            for (int i = 0; i < values.Count; i++)
            {
                // Fight is left out of the property list, as in the hero treasure window.
                if (values[i] != CommonDefine.HeroProperty.Fight)
                {
                    stringBer.Length = 0;
                    stringBer.Append("[b]");
                    stringBer.Append(CommonDefine.TreasurePropertyColor( (int)data.GetPropertyColor[values[i]],
                        string.Format("{0} +{1}", Game.GetLanguageByKey(CommonDefine.PropertyType((int)values[i]).name), data.GetAllTreasureProperty[values[i]].AllProperty)));

                    if (propertyLab.Count > count)
                    {
                        label = propertyLab[count];
                    }
                    else
                    {
                        GameObject pGO = GameObject.Instantiate(valuePrototype.gameObject);
                        label = pGO.GetComponent<UILabel>();
                        propertyLab.Add(label);
                    }

                    label.text = stringBer.ToString();
                    label.gameObject.SetActive(true);
                    count++;
                    label.transform.parent = propertyPar.transform;
                    label.transform.localScale = Vector3.one;

                    label.transform.localPosition = new Vector3(-80f,  width);
                    width -= label.printedSize.y + 3f;
                }
            }
        }
        // The slot at index count is always taken for the skill line, even when there is no skill
        // and it is hidden.
        if (propertyLab.Count > count)
        {
            label = propertyLab[count];
        }
        else
        {
            GameObject pGO = GameObject.Instantiate(valuePrototype.gameObject);
            label = pGO.GetComponent<UILabel>();
            propertyLab.Add(label);
        }

        SanGuo.DB.Skill skillDb = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getSkill(data.GetTreasureLevelDB.SkillId);
        if (skillDb != null)
        {
            label.text = Game.GetLanguageByKey(skillDb.DescID);
            label.gameObject.SetActive(true);
        }
        else
        {
            label.gameObject.SetActive(false);
        }
        label.transform.parent = propertyPar.transform;
        label.transform.localScale = Vector3.one;

        width -= 2;
        label.transform.localPosition = new Vector3(-80f, width);
        width -= label.printedSize.y + 3f;


        // Starts at count + 1 because the skill slot at index count was handled above.
        if (propertyLab.Count > count + 1)
        {
            for (int i = count + 1; i < propertyLab.Count; i++)
            {
                propertyLab[i].gameObject.SetActive(false);
            }
        }

    }

    #endregion


}
