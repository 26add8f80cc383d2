/*
 * Fills the detail panel beside the bag grid and handles its buttons. One of the three Show
 * methods fills the panel, chooses which optional sections are active, and stores the shown entry
 * in packItem or heroFragment. The click handlers wired in Start read those stored entries, so a
 * Show call must come before any button press. For usable items, a quantity counter is capped by
 * the stack size, the bag's holdings of per-use costs and MaxUse; the use button then opens the
 * gift chooser or sends a use request. Other buttons send a fragment combine request or close the
 * bag to open the fuse or compound windows.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using System;

public class PackLeftWndComponent : MonoBehaviour {

    public UILabel itemName;
    public UILabel itemCount;
    public UILabel itemDesc;
    /// <summary>
    /// Child label named "Desc" under itemDesc. It stays null until ShowPackItemInfo first looks it
    /// up, so the other Show methods only touch it when it is not null.
    /// </summary>
    UILabel itemDesc1;
    public GameObject iconAttachNode;
    public UIButton addCountBtn;
    public UIButton minusCountBtn;
    public UIButton maxCountBtn;
    public UIButton useCountBtn;
    public UILabel useCount;

    public GameObject FuseObj;
    public GameObject FuseObj1; //物品熔炼
    public GameObject countUseObj;
    public GameObject topIconObj;
    public GameObject combineItemObj; //只有宝石和坐骑有的
    public UIButton gemCombineBtn;
    public UILabel itemProperty1;
    public UILabel itemProperty2;

    /// <summary>
    /// Set by ShowPackItemInfo and read by every item click handler and by the count cap logic.
    /// </summary>
    public PlayerBagProxy.PackItem packItem;
    /// <summary>
    /// Set by ShowHeroItemInfo and read only by OnClickHeroCombineBtn.
    /// </summary>
    public PlayerBagProxy.HeroPackItem heroFragment;

    private GameObject iconObj;

    public GameObject heroCombineObj;
    public UIButton heroCombineBtn;

    private int useCountNum = 1; //保存要点击的数量
    public UIItemOpenChoose mUIItemOpenChoose;

    // Use this for initialization
    void Start () {
        // gemCombineBtn is not wired here, because ShowPackItemInfo assigns its handler for each
        // item.
        UIEventListener.Get(FuseObj.gameObject).onClick = OnClickFuseObj;
        UIEventListener.Get(FuseObj1.gameObject).onClick = OnClickFuseObj1;
        UIEventListener.Get(addCountBtn.gameObject).onClick = OnClickAddBtn;
        UIEventListener.Get(minusCountBtn.gameObject).onClick = OnClickMinusBtn;
        UIEventListener.Get(maxCountBtn.gameObject).onClick = OnClickMaxBtn;

        UIEventListener.Get(useCountBtn.gameObject).onClick = OnClickCountUseBtn;

        UIEventListener.Get(heroCombineBtn.gameObject).onClick = OnClickHeroCombineBtn;
    }

    public void OnClickFuseObj(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // The bag window closes before the fuse window opens. pBagChooseType is set in between, so
        // it already holds 3 when OpenWnd runs.
        Game.GetUIManager().CloseWnd(PlayerBagWnd.NAME);

        HRSceneFuseWndComponent.pBagChooseType = 3;//从背包打开
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME,true,false);
    }

    public void OnClickFuseObj1(GameObject obj)
    {
        PlayerProxy proxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        // The required level comes from role base row 242, parsed as an integer. A failed check
        // shows a tip with that level and returns before any static field or window is touched.
        int level = int.Parse(DBStore.instance.getRoleBase(242).Value);
        if (proxy.playerBaseInfo.level < level)
        {
            //提示:熔炼：等级不满足
            Facade.Instance.SendNotification(NotifyComm.Notifies.SHOW_TIPS_DIALOG,string.Format(Game.GetLanguageByKey("EquipAdd141002"),level));
            return;
        }

        // Both static fields are written before OpenWnd, so the call runs with this item's ID and
        // source type 2 already set.
        HRSceneFuseWndComponent.pBagChooseId = packItem.clientInfo.ItemID;
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().CloseWnd(PlayerBagWnd.NAME);

        HRSceneFuseWndComponent.pBagChooseType = 2;//从背包打开
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME,true,false);
    }

    public void OnClickAddBtn(GameObject obj)
    {
        // The cap is the smaller of ItemUseLimitCount and MaxUse, and a MaxUse of 0 means no cap.
        // For example, a limit of 12 with MaxUse 5 gives 5, and with MaxUse 0 gives 12. The same
        // clamp appears in OnClickMaxBtn and updateCountButton.
        int maxInt = ItemUseLimitCount(packItem);

        if (maxInt >= packItem.clientInfo.MaxUse && packItem.clientInfo.MaxUse != 0)
        {
            maxInt = packItem.clientInfo.MaxUse;
        }
        if (useCountNum < maxInt)
        {
            useCountNum ++;
            useCount.text = useCountNum.ToString();
            updateCountButton();
        }else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
        }
    }

    public void OnClickMinusBtn(GameObject obj)
    {
        // The counter never goes below 1 through this button. A count of 0 only comes from
        // ShowPackItemInfo when nothing can be used.
        if (useCountNum > 1)
        {
            useCountNum--;
            useCount.text = useCountNum.ToString();
            updateCountButton();
        }else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
        } 
    }

    public void OnClickMaxBtn(GameObject obj)
    {
        int maxInt = ItemUseLimitCount(packItem);

        if (maxInt >= packItem.clientInfo.MaxUse && packItem.clientInfo.MaxUse != 0)
        {
            maxInt = packItem.clientInfo.MaxUse;
        }

        // When the counter is already at the cap, nothing changes and sound 1002 plays, the same
        // cue used on every refused action in this class.
        if (useCountNum < maxInt)
        {
            useCountNum = maxInt;
            useCount.text = useCountNum.ToString();
            updateCountButton();
            Game.GetAudioManager().PlayUIAudio(1001);
        }else
        {
            Game.GetAudioManager().PlayUIAudio(1002);
        }
    }

    /// <summary>
    /// Enables or disables the minus, add and max buttons from the current counter and the same cap
    /// as the add button. The bol parameter only controls the sound, and ShowPackItemInfo passes
    /// false so that filling the panel stays silent.
    /// </summary>
    void updateCountButton(bool bol = true)
    {
        
        if (bol){
            Game.GetAudioManager().PlayUIAudio(700039);
        }

        // A count of 0 means the item cannot be used at all, so all three buttons are disabled and
        // the cap is not computed.
        if (useCountNum == 0){
            RecyclingProxy.SetAddAndAppBtn(minusCountBtn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(addCountBtn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(maxCountBtn.gameObject, false);
            return;
        }

        if (useCountNum ==1 ){
            RecyclingProxy.SetAddAndAppBtn(minusCountBtn.gameObject, false);
        }else{
            RecyclingProxy.SetAddAndAppBtn(minusCountBtn.gameObject, true);
        }

        
        int maxInt = ItemUseLimitCount(packItem);
        if (maxInt >= packItem.clientInfo.MaxUse && packItem.clientInfo.MaxUse != 0)
        {
            maxInt =packItem.clientInfo.MaxUse;
        }

        // The add and max buttons are disabled together once the counter reaches the cap. For
        // example, cap 3 and count 3 disables both.
        if (useCountNum >= maxInt){
            RecyclingProxy.SetAddAndAppBtn(addCountBtn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(maxCountBtn.gameObject, false);
        }else{
            RecyclingProxy.SetAddAndAppBtn(addCountBtn.gameObject, true);
            RecyclingProxy.SetAddAndAppBtn(maxCountBtn.gameObject, true);
        }

    }

    public void OnClickHeroCombineBtn(GameObject obj)
    {
        HeroProxy heroPro = (HeroProxy)Facade.Instance.RetrieveProxy(HeroProxy.NAME);
        // If the proxy cannot be retrieved, the click does nothing, with no sound and no tip.
        if (heroPro != null)
        {
            if (heroPro.InHeroList(heroFragment.clientInfo.HeroID))       //用于合成的武将是否已经拥有，则碎片不可合体
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyComm.Notifies.SHOW_TIPS_DIALOG, Game.GetLanguageByKey("BagUIName00000017"));//该武将已经拥有，不可合成
                return;
            }


            Item itemDB = DBStore.instance.getItem((int)heroFragment.serverInfo.tid);
            // Integer division gives how many heroes the fragments could make. For example, 25
            // fragments with CombineCount 10 gives 2, and 9 gives 0, which shows the not-enough
            // tip.
            UInt16 combineHeroCount = (UInt16)(heroFragment.serverInfo.count / itemDB.CombineCount);
            if (combineHeroCount > 0)                           //可合成碎片数量必须大于0
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                // However many combines are possible, the request always asks for exactly one
                // hero.
                combineHeroCount = 1;
                PlayerBagProxy.SendCombineHeroFrag(heroFragment.serverInfo.tid, combineHeroCount, itemDB.CombineCount, (UInt32)heroFragment.clientInfo.HeroID);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Facade.Instance.SendNotification(NotifyComm.Notifies.SHOW_TIPS_DIALOG, Game.GetLanguageByKey("BagUIName00000007"));//数量不足
            }
        }
    }

    public void OnClickCountUseBtn(GameObject obj)
    {
   
        PlayerBagProxy bagProxy = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        // Every per-use cost item must be in the bag with at least its listed count. A missing
        // entry and a short entry give the same tip and return before any use request. The check
        // compares holdings with the listed count, not with that count times useCountNum.
        foreach (IDCount dcount in packItem.clientInfo.ItemPropCost)
        {
            if (bagProxy.packItems.ContainsKey((uint)dcount.id))
            {
                if ((long)bagProxy.packItems[(uint)dcount.id].serverInfo.count < dcount.count)
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    Item propItem = DBStore.instance.getItem(dcount.id);
                    Facade.Instance.SendNotification(NotifyComm.Notifies.SHOW_TIPS_DIALOG, Game.GetLanguageByKey(propItem.ItemName)+Game.GetLanguageByKey("BagUIName00000006"));
                    Debug.Log("no more count " + propItem.ItemName);
                    return;
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                Item propItem = DBStore.instance.getItem(dcount.id);
                Facade.Instance.SendNotification(NotifyComm.Notifies.SHOW_TIPS_DIALOG, Game.GetLanguageByKey(propItem.ItemName) + Game.GetLanguageByKey("BagUIName00000006"));
                Debug.Log("no more count " + propItem.ItemName);
                return;
            }
        }
        Game.GetAudioManager().PlayUIAudio(700039);

        // Gift items go to the chooser with the selected quantity, and all other items send a use
        // request with the server tid and the quantity.
        if (DBStore.instance.getItem(packItem.clientInfo.ItemID).ItemType == (int)PlayerBagProxy.ItemType.GIFT)
        {
            //打开礼包
            mUIItemOpenChoose.InitData(packItem.clientInfo.ItemID, useCountNum);
        }
        else
        {
            PlayerBagProxy.SendUseItem((int)packItem.serverInfo.tid, useCountNum);
        }
    }

    public void ShowGemCombineWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(GemCompoundWnd.NAME, true, true, packItem.clientInfo.ItemID);
    }

    public void ShowHorseCombineWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Game.GetUIManager().OpenWnd(GemCompoundWnd.NAME, true, true, packItem.clientInfo.ItemID);
    }

    /// <summary>
    /// Returns how many times the item can be used. If ItemPropLimit is null, this is the stack
    /// count. Otherwise it is the stack count lowered to, for each ItemPropCost entry, the bag's
    /// count of that item divided by the per-use count. For example, a stack of 10 with a cost
    /// needing 3 when 7 are held gives 7/3 = 2.
    /// </summary>
    public int ItemUseLimitCount(PlayerBagProxy.PackItem item)
    {

        if (item.clientInfo.ItemPropLimit == null)
        {
            return (int)item.serverInfo.count;
        }

        PlayerBagProxy bag = (PlayerBagProxy)Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME);
        int count = (int)item.serverInfo.count;
        foreach (IDCount c in item.clientInfo.ItemPropCost)
        {
            int subCount = bag.GetItemCountByID(c.id) / c.count;
            if (subCount < count)
            {
                count = subCount;
            }
        }

        return count;
    }

    public void ShowPackItemInfo(PlayerBagProxy.PackItem item)
    {
        // Every optional section is hidden first, so that nothing from the previously shown item
        // stays visible. The item's own sections are enabled further down.
        NGUITools.SetActive(topIconObj, true);
        NGUITools.SetActive(FuseObj, false);
        NGUITools.SetActive(FuseObj1, false);
        NGUITools.SetActive(countUseObj, false);
        NGUITools.SetActive(combineItemObj, false);
        NGUITools.SetActive(heroCombineObj, false);
        
        packItem = item;

        itemName.text = "[b]"+CommonDefine.NameColor(item.clientInfo.ItemColor,Game.GetLanguageByKey(item.clientInfo.ItemName));
        itemCount.text = string.Format("{0} {1}", Game.GetLanguageByKey("BagUIName00000013"), item.serverInfo.count);
        // Type 5 items are looked up as gems, and their effect values fill the description
        // template. Type 6 items are looked up as mount equipment, and their first property name
        // and "+count" fill ItemDes. If the lookup fails, the description keeps its earlier text.
        if (item.clientInfo.ItemType == 5)
        {
            SanGuo.DB.Gem gem = DBStore.instance.getGem((int)packItem.serverInfo.tid);
            if ((object)gem != null)
            {
                string propName = CommonDefine.PropertyType(gem.PropID).name;
                object[] Eff = gem.Effect.ToArray();
                itemDesc.text = string.Format("[b][754824]{0}", Game.GetLanguageByKey(gem.Des, Eff));
            }
        }
        else if (item.clientInfo.ItemType == 6)
        {
            MountsEquip mountsEquip = DBStore.instance.getMountsEquip((int)packItem.serverInfo.tid);
            if ((object)mountsEquip != null)
            {
                MountsEquip mountsEquipInfo = DBStore.instance.getMountsEquip((int)packItem.serverInfo.tid);
                if (mountsEquipInfo != null && (int)mountsEquipInfo.Prop.Count > 0)
                {
                    string propName = CommonDefine.PropertyType(mountsEquipInfo.Prop[0].id).name;
                    itemDesc.text = string.Format(Game.GetLanguageByKey(item.clientInfo.ItemDes), (Game.GetLanguageByKey(propName) + " +" + mountsEquipInfo.Prop[0].count));
                }
            }
        }
        else if (!string.IsNullOrEmpty(item.clientInfo.ItemDes))
        {
            itemDesc.text = Game.GetLanguageByKey(item.clientInfo.ItemDes);
        }
        else
        {
            itemDesc.text = null;
        }

        // The second label is placed 10 units below the printed height of the first. This must run
        // after itemDesc.text is set, because printedSize depends on that text.
        itemDesc1 = PublicFunction.GetComponentByLocalPath<UILabel>(itemDesc.gameObject, "Desc");
        itemDesc1.transform.localPosition = new Vector3(0, -itemDesc.printedSize.y - 10, 0);

        if (!string.IsNullOrEmpty(item.clientInfo.ItemDes1))
        {
            itemDesc1.text = Game.GetLanguageByKey(item.clientInfo.ItemDes1);
        }
        else
        {
            itemDesc1.text = null;
        }
        

        // ItemPropType 0 marks items without the quantity counter. Of these, only types 5 and 6
        // get the combine section, and the button's click handler is replaced on each call, not
        // added to.
        if (packItem.clientInfo.ItemPropType == 0)
        {
            NGUITools.SetActive(countUseObj, false);

            if (packItem.clientInfo.ItemType == 5 || packItem.clientInfo.ItemType == 6)
            {
                NGUITools.SetActive(combineItemObj, true);
                if (packItem.clientInfo.ItemType == 5)
                {
                    NGUITools.SetActive(itemProperty1.gameObject, false);//暂隐藏原有
                    NGUITools.SetActive(itemProperty2.gameObject, false);

                    UIEventListener.Get(gemCombineBtn.gameObject).onClick = ShowGemCombineWnd;
                }
                else
                {
                    MountsEquip mountsEquipInfo = DBStore.instance.getMountsEquip((int)packItem.serverInfo.tid);//坐骑选择装备获取属性
                    if ((object)mountsEquipInfo != null)
                    {
                        NGUITools.SetActive(itemProperty1.gameObject, false);//暂隐藏原有
                        NGUITools.SetActive(itemProperty2.gameObject, false);
                    }

                    UIEventListener.Get(gemCombineBtn.gameObject).onClick = ShowHorseCombineWnd;
                }
            }
        }
        // Types 1 and 2 show the counter. It starts at 1, or at 0 when the stack is empty or
        // ItemUseLimitCount gives 0, which disables all counter buttons.
        if (packItem.clientInfo.ItemPropType == 1 || packItem.clientInfo.ItemPropType == 2)
        {
            NGUITools.SetActive(countUseObj, true);
            NGUITools.SetActive(combineItemObj, false);
            useCountNum = 0;
            if (item.serverInfo.count > 0 && ItemUseLimitCount(item) > 0)
            {
                useCountNum =1;
            }
            useCount.text = useCountNum.ToString();
            updateCountButton(false);
        }

        // Type 15 shows the first fuse button and type 16 shows the second. All other types keep
        // both hidden from the reset above.
        if (item.clientInfo.ItemType == 15)
        {
            NGUITools.SetActive(FuseObj, true);
        }
        else if (item.clientInfo.ItemType == 16)
        {
            NGUITools.SetActive(FuseObj1, true);
        }


        // The icon is built by PackageWndComponent under iconAttachNode, and the returned object
        // is kept in iconObj.
        iconObj = PackageWndComponent.ShowItemIconInfo(packItem, iconAttachNode.gameObject, 10, false);
    }

    public void ShowHeroItemInfo(PlayerBagProxy.HeroPackItem item)
    {
        // Unlike items, fragments show the hero combine section, and the quantity and combine
        // sections stay hidden.
        NGUITools.SetActive(FuseObj, false);
        NGUITools.SetActive(FuseObj1, false);
        NGUITools.SetActive(countUseObj, false);
        NGUITools.SetActive(combineItemObj, false);
        NGUITools.SetActive(topIconObj, true);
        NGUITools.SetActive(heroCombineObj, true);
        heroFragment = item;
        // The display name comes from the item table entry keyed by Frag. The description is
        // formatted with the fragments needed per combine and the hero name.
        itemName.text = "[b]" + CommonDefine.NameColor(item.clientInfo.ItemColor, Game.GetLanguageByKey(DBStore.instance.ItemDic()[item.clientInfo.Frag].ItemName));
        itemCount.text = string.Format("{0} {1}", Game.GetLanguageByKey("BagUIName00000013"), item.serverInfo.count);
        int heroId = DBStore.instance.getItem((int)item.serverInfo.tid).CombineResult;        //合成武将ID
       
        Hero heroDB = DBStore.instance.getHero(heroId);
        itemDesc.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), item.itemInfo.CombineCount, Game.GetLanguageByKey(item.clientInfo.NameID));

       // itemDesc1 is only refreshed if an earlier ShowPackItemInfo call has cached it. Otherwise
       // the second label keeps whatever text it had.
       if (itemDesc1 != null)
        {
            itemDesc1 = PublicFunction.GetComponentByLocalPath<UILabel>(itemDesc.gameObject, "Desc");
            itemDesc1.transform.localPosition = new Vector3(0, -itemDesc.printedSize.y - 10, 0);
            itemDesc1.text = string.Empty;
        }

       Dictionary<int, HeroBase> heroBase = DBStore.instance.HeroBaseDic();
       int level = heroDB.LevelBase;
       
        iconObj = PackageWndComponent.ShowHeroIconInfo(item, iconAttachNode.gameObject, 10, false);
    }

    /// <summary>
    /// Used when the current tab has nothing to select. It hides every section, including the top
    /// icon, and activates the sibling named "None" under this panel's parent.
    /// </summary>
    public void ShowNoItemInfo(PackageWndComponent.ButtonState showType)
    {
        NGUITools.SetActive(FuseObj, false);
        NGUITools.SetActive(FuseObj1, false);
        NGUITools.SetActive(countUseObj, false);
        NGUITools.SetActive(topIconObj, false);
        NGUITools.SetActive(combineItemObj, false);
        NGUITools.SetActive(heroCombineObj, false);

        PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "None").gameObject.SetActive(true);
        // Each tab shows its own empty message, and PACK_ITEMS and ARTIFACT_ITEMS share the same
        // text key. Any other state leaves both labels unchanged.
        switch (showType)
        {
            case PackageWndComponent.ButtonState.PACK_ITEMS:
                {
                    itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000009");
                    if (itemDesc1 != null)
                    {
                        itemDesc1.text = string.Empty;
                    } 
                    break;
                }
            case PackageWndComponent.ButtonState.HORSE_ITEMS:
                {
                    itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000008");
                    if (itemDesc1 != null)
                    {
                        itemDesc1.text = string.Empty;
                    }
                    break; 
                }
            case PackageWndComponent.ButtonState.GEM_ITEMS:
                {
                    itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000011");
                    if (itemDesc1 != null)
                    {
                        itemDesc1.text = string.Empty;
                    }
                    break;
                }
            case PackageWndComponent.ButtonState.EQUIP_ITEMS:
                {
                    itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000010");
                    if (itemDesc1 != null)
                    {
                        itemDesc1.text = string.Empty;
                    }
                    break;
                }
            case PackageWndComponent.ButtonState.HERO_ITEMS:
                {
                    itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000012");
                    if (itemDesc1 != null)
                    {
                        itemDesc1.text = string.Empty;
                    }
                    break;
                }
            case PackageWndComponent.ButtonState.ARTIFACT_ITEMS:
                {
                    itemDesc.text = "[b][4f392b]" + Game.GetLanguageByKey("BagUIName00000009");
                    if (itemDesc1 != null)
                    {
                        itemDesc1.text = string.Empty;
                    }
                    break;
                }
            default:
                break;
        }
    }
}
