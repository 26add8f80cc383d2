/*
 * Drives the treasure upgrade window. InitTreasure finds the widgets, wires the close and upgrade
 * clicks, loads the chosen treasure from TreasureProxy and looks up the next level's row, then
 * fills the icon, property, material and coin areas. Chosen materials live in the shared
 * three-slot selectuids array. The bag list, the material slots and the upgrade request all read
 * and write that array, and each slot holds either a treasure uid or 0 for empty. RefreshTreasure
 * clears the selection and redraws everything. It relies on the fields that InitTreasure set, so
 * InitTreasure must run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using System.Text;

public class TreasureUpgradeWndComponent : MonoBehaviour {
    private UISprite bg;
    private Transform mainWnd;
    private Transform treasureListWnd;
    /// <summary>
    /// Bag treasures of the current treasure's color, sorted by SortKeys. Its size also decides
    /// whether empty material slots offer the list.
    /// </summary>
    private List<uint> bagList = new List<uint>();
    private PUIWrapContent bagTreasureWrap;
    private Transform iconPar;
    private Transform propertyPar;
    /// <summary>
    /// Parent of the material grid and its type, number and icon labels. It is hidden when the
    /// treasure is at max level.
    /// </summary>
    private Transform consumeItemPar;
    private UILabel coin;
    private UISprite upgradeBtn;
    private UISprite closeBtn;
    private UILabel type1;
    private UILabel type2;
    private UILabel consumeItemNum;
    private Transform consumeItem;
    /// <summary>
    /// Material selection slots, holding treasure uids cast to int with 0 meaning empty. Slot i
    /// lines up with grid child i in ShowConsumeItem. Because there are only three slots, a
    /// CostTreasure above 3 cannot be filled.
    /// </summary>
    private int[] selectuids = new int[3];
    /// <summary>
    /// The bagList entries that were not yet selected when the list was last built. The wrap reads
    /// rows from it by index, and only InitBagTreasureWrap rebuilds it.
    /// </summary>
    private List<uint> selectList = new List<uint>();
    /// <summary>
    /// Shared text buffer. Each use clears it by setting Length to 0 before appending.
    /// </summary>
    private StringBuilder stringbar = new StringBuilder();
    private TreasureProxy treasureProxy;
    private TreasureProxy.TreasureData currentData;
    /// <summary>
    /// Level row for the current level plus one. Null means the treasure is at max level, and most
    /// display and click methods branch on this.
    /// </summary>
    private TreasureLevel nextDB; 
   
	void Start () {
	
	}
	
	
	void Update () {
	
	}

    /// <summary>
    /// 初始化神兵
    /// </summary>
    /// <param name="uid"></param>
    public void InitTreasure(int uid)
    {
        // Must come first: every later call reads the widget fields it fills. The handlers are
        // assigned with =, not +=, so calling InitTreasure again does not stack clicks.
        InitObj();
        treasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
        currentData = treasureProxy.GetTreasureDataInUID((uint)uid);
        // Asks for the row one level up. For example, a level 3 treasure looks up level 4, and a
        // null result marks max level.
        nextDB = NextTreasureLevel(currentData.GetTreasureLevelDB.Level+1);
        if (nextDB != null)
        {
            // Only built when a next level exists, because ShowConsumeItemGrid reads
            // nextDB.CostItem without a null check.
            ShowConsumeItemGrid(nextDB.CostTreasure);
        }
        // The bag list is filtered to the same color (grade) as the treasure being upgraded.
        InitBagTreasure((CommonDefine.NameGrade)(int)currentData.GetTreasureColor);
        InitIcon(currentData);
        ShowPropertyItem(currentData);
        ShowConsumeItem(selectuids);
    }


    public void RefreshTreasure()
    {
        // Drops any materials chosen before and starts again with three empty slots.
        selectuids = new int[3];
        // Recomputes the next level from currentData, the same object InitTreasure fetched.
        nextDB = NextTreasureLevel(currentData.GetTreasureLevelDB.Level + 1);

        //神兵未满级
        if (nextDB != null)
        {
            consumeItemPar.gameObject.SetActive(true);
            // Rebuilds the grid before InitBagTreasure runs. ShowConsumeCoin, called from
            // InitBagTreasure, reads the grid's last child.
            ShowConsumeItemGrid(nextDB.CostTreasure);
        }
        else
        {
            consumeItemPar.gameObject.SetActive(false);
        }
        InitBagTreasure((CommonDefine.NameGrade)(int)currentData.GetTreasureColor);
        InitIcon(currentData);
        ShowPropertyItem(currentData);
        ShowConsumeItem(selectuids);
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    private void InitObj()
    {
        // All paths are relative. mainWnd and consumeItemPar must be found before the lookups that
        // search under them.
        mainWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MainWnd");
        treasureListWnd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Items");
        //关闭按钮
        closeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(mainWnd.gameObject, "BG/Close");
        bagTreasureWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(treasureListWnd.gameObject, "ItemAndTittle/Scroll View/Items");

        iconPar = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd.gameObject, "Right/Icon");
        propertyPar = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd.gameObject, "Right/PropertyPar");
        consumeItemPar = PublicFunction.GetComponentByLocalPath<Transform>(mainWnd.gameObject, "Right/ConsumeItemPar");

        coin = PublicFunction.GetComponentByLocalPath<UILabel>(mainWnd.gameObject, "Right/UpgradeCoinPar/CoinNum");
        upgradeBtn = PublicFunction.GetComponentByLocalPath<UISprite>(mainWnd.gameObject, "Right/UpgradeCoinPar/UpgradeBtn");

        type1 = PublicFunction.GetComponentByLocalPath<UILabel>(consumeItemPar.gameObject, "Type1");
        type2 = PublicFunction.GetComponentByLocalPath<UILabel>(consumeItemPar.gameObject, "Type2");
        consumeItemNum = PublicFunction.GetComponentByLocalPath<UILabel>(consumeItemPar.gameObject, "Num");
        consumeItem = PublicFunction.GetComponentByLocalPath<Transform>(consumeItemPar.gameObject, "Icon");

        bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/BG");
 
 
        // Wiring comes last because it needs bg, closeBtn and upgradeBtn to be assigned already.
        AddEvent();
    }

    private void AddEvent()
    {
        // Clicking the backdrop and clicking the close button both close the window.
        UIEventListener.Get(bg.gameObject).onClick = MSGClose;
        UIEventListener.Get(closeBtn.gameObject).onClick = MSGClose;
        
        UIEventListener.Get(upgradeBtn.gameObject).onClick = MSGUpgrade;
    }

    /// <summary>
    /// Counts the filled (non-zero) slots. For example, {5, 0, 9} gives 2, and an empty array gives
    /// 0.
    /// </summary>
    private int SelectCount(int[] select)
    {
        int count = 0;

        if (select.Length > 0)
        {
            for (int i = 0; i < select.Length; i++)
            {
                if (select[i] != 0)
                    count = count + 1;
            }
        }
        return count;
    }
    /// <summary>
    /// 确认升级（协议）
    /// </summary>
    /// <param name="go"></param>
    private void MSGUpgrade(GameObject go)
    {
        //判断点击升级的时候的提示文本和是否需要选择的升级神兵的个数
        if (nextDB != null)//没有满级
        {
            // Goes on only when no material is needed or at least one is chosen. Then the chosen
            // count must equal CostTreasure exactly. For example, with a cost of 2 and one chosen,
            // control falls through to the Treasure0018 notice at the end.
            if (nextDB.CostTreasure==0 || SelectCount(selectuids)>0)
            {
                if (SelectCount(selectuids) == nextDB.CostTreasure)
                {
                    //提示是否升级神兵
                    NGReqCimeliaUpgrade msg = new NGReqCimeliaUpgrade();
                    // The request carries the treasure's own uid plus every non-zero slot uid, in
                    // slot order.
                    msg.cmuuid =currentData.GetTreasureUID;
                    bool upgradedCostChosen =false;
                    for (int i = 0; i < selectuids.Length; i++)
                    {
                        if (selectuids[i] != 0)
                        {
                            msg.costuuid.Add((uint)selectuids[i]);
                            // If any material treasure is above level 1, the request goes through
                            // a confirmation dialog instead of being sent directly.
                            if (treasureProxy.GetTreasureDataInUID((uint)selectuids[i]).GetTreasureLevelDB.Level > 1)
                            {
                                upgradedCostChosen = true;
                            }
                        }
                    }

                    // Reads CostResourse[0], so the next-level row is expected to list at least
                    // one resource. If the check fails, the method returns without the
                    // Treasure0018 notice.
                    if (ErrorCodeWnd.PlayerInfoCoin(2, nextDB.CostResourse[0].count))
                    {
                        if (upgradedCostChosen == true)
                        {
                            // On the confirmation path, the first missing cost item shows
                            // EquipUI000025 and stops before the dialog opens.
                            for (int i = 0; i < nextDB.CostItem.Count; i++)
                            {
                                if (!ErrorCodeWnd.playerBagCheckJudge(nextDB.CostItem[i].id, nextDB.CostItem[i].count))
                                {
                                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("EquipUI000025"));
                                    return;
                                }
                            }
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Treasure0022"), () =>
                            {
                                // The request is sent only from the dialog's confirm callback.
                                treasureProxy.SendReqCimeliaUpgrade(msg);
                                return;
                            });
                        }
                        else
                        {
                            // Every cost item is checked here. Any missing item blocks the send,
                            // and the request then goes out with no confirmation.
                            bool haveCostItems = true;
                            if (nextDB.CostItem.Count>0)
                            {
                                for (int i = 0; i < nextDB.CostItem.Count; i++)
                                {
                                    if (!ErrorCodeWnd.playerBagCheckJudge(nextDB.CostItem[i].id, nextDB.CostItem[i].count))
                                    {
                                        haveCostItems = false;
                                    }
                                }
                            }
                            if (haveCostItems)
                            {
                                treasureProxy.SendReqCimeliaUpgrade(msg);
                            }
                            else
                            {
                                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("EquipUI000025"));
                            }
                        }
                    }
                    // Once the counts match, this return skips the final notice, whether or not
                    // the coin and item checks passed.
                    return;
                }
            }
        }
        // Reached at max level, or when the chosen count does not match CostTreasure.
        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0018"));
    }

    /// <summary>
    /// 排序：未穿戴的在前，其次按品质和等级从高到低
    /// </summary>
    /// <param name="akeys"></param>
    /// <param name="bkeys"></param>
    /// <returns></returns>
    int SortKeys(uint akeys, uint bkeys)
    {
        // Comparator for List.Sort. Unworn treasures (GetWearHeroID 0) come before worn ones.
        // Within the same group, higher color comes first, then higher level. If either uid has no
        // data, it returns 0.
        TreasureProxy.TreasureData a = treasureProxy.GetTreasureDataInUID(akeys);
        TreasureProxy.TreasureData b = treasureProxy.GetTreasureDataInUID(bkeys);

        if (a != null && b!=null)
        {
            if (a.GetWearHeroID == 0 && b.GetWearHeroID==0)
            {
                if (b.GetTreasureColor != a.GetTreasureColor)
                {
                    // Returns b minus a, so the order is descending. For example, a color 3
                    // against b color 5 returns 2, which puts a after b.
                    return (int)(b.GetTreasureColor - a.GetTreasureColor);
                }
                else
                {
                    return b.GetTreasureLevelDB.Level - a.GetTreasureLevelDB.Level;
                }
            }
            else if (a.GetWearHeroID != 0 && b.GetWearHeroID!=0)
            {
                if (b.GetTreasureColor != a.GetTreasureColor)
                {
                    return (int)(b.GetTreasureColor - a.GetTreasureColor);
                }
                else
                {
                    return b.GetTreasureLevelDB.Level - a.GetTreasureLevelDB.Level;
                }
            }
            else if (b.GetWearHeroID != 0 && a.GetWearHeroID==0)
            {
                // Here a is unworn and b is worn, so a sorts first.
                return -1;
            }
            else if (b.GetWearHeroID == 0 && a.GetWearHeroID != 0)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        return 0;
    } 

    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio((int)CommonDefine.DELEGATE_AUDIO.ClickQuite_Btn, 0.0F);
        Game.GetUIManager().CloseWnd(HeroTreasureUpgradeWnd.NAME);
    }

    /// <summary>
    /// 背包装备
    /// </summary>
    /// <param name="color"></param>
    private void InitBagTreasure(CommonDefine.NameGrade color)
    {
        // Reloaded on every init and refresh, so its contents come from the proxy at that moment.
        bagList =treasureProxy.GetBagTreasureListInColor(color);

        //背包中是否有可用的神兵
        if (bagList != null && bagList.Count>0)
        {
            type2.text = Game.GetLanguageByKey("Treasure0013");
        }
        else
        {
            type2.text = Game.GetLanguageByKey("Treasure0016");
        }
        // The sort order is what the bag list wrap shows, since selectList copies bagList in this
        // order.
        bagList.Sort(SortKeys);
        // The icon inside the consumeItem widget, hidden at max level.
        Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(consumeItem.gameObject, "Icon");

        //神兵最大等级时
        if (nextDB == null)
        {
            type1.gameObject.SetActive(false);
            type2.gameObject.SetActive(true);
            type2.text = Game.GetLanguageByKey("Treasure0015");
            coin.gameObject.SetActive(false);
            upgradeBtn.gameObject.SetActive(false);
            consumeItemNum.gameObject.SetActive(false);
          
           consumeItemPar.gameObject.SetActive(false);
           
            if (icon != null)
            {
                icon.gameObject.SetActive(false);
            }
        }
        else
        {
            consumeItemPar.gameObject.SetActive(true);
            type1.gameObject.SetActive(true);
            type2.gameObject.SetActive(false);
            // Needs the material grid already built: it writes the cost item count onto the grid's
            // last child.
            ShowConsumeCoin();
            coin.gameObject.SetActive(true);
            upgradeBtn.gameObject.SetActive(true);
        }    
    }

    /// <summary>
    /// 显示材料的Item
    /// </summary>
    /// <param name="go"></param>
    private void MSGConItem(GameObject go)
    {
        // The item id was written into the slot's own UILabel by ShowConsumeItem. The clicked
        // object is the slot's BG, so the label is read from its parent.
        int id =int.Parse(go.transform.parent.GetComponent<UILabel>().text);
        ErrorCodeWnd.ShowItemGetTips(id);
    }

    #region 升级神兵
    /// <summary>
    /// 装备Wrap
    /// </summary>
    private void InitBagTreasureWrap()
    {
        // Rebuilds the list from bagList, leaving out any uid already in selectuids. Then it
        // resizes the wrap to that count, and each row is filled by InitTreasureItem.
        selectList.Clear();
        if (bagList.Count > 0)
        {
            for (int i = 0; i < bagList.Count; i++)
            {
                if (Array.IndexOf(selectuids, (int)bagList[i]) == -1)
                {
                    selectList.Add(bagList[i]);
                }
            }
        }
        PublicFunction.SetPUIWrapContent(bagTreasureWrap, false, selectList.Count, 5, null, InitTreasureItem);
    }

    /// <summary>
    /// 显示神兵item
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitTreasureItem(GameObject item, int index)
    {
         // The row index maps straight into selectList.
         uint uid = selectList[index];
        TreasureProxy.TreasureData data =treasureProxy.GetTreasureDataInUID(uid);

        // A fresh build leaves selected uids out of selectList, so this is false then. After
        // MSGSelectItem calls RefreshList without rebuilding selectList, the picked row still
        // shows and becomes true.
        bool blSelected = Array.IndexOf(selectuids, (int)uid) != -1 ? true : false;

        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(item, "BG");
 
        Transform iconpar = PublicFunction.GetComponentByLocalPath<Transform>(item, "Icon");
        UILabel nameLable = PublicFunction.GetComponentByLocalPath<UILabel>(item, "Name");
        UILabel gradeLable =PublicFunction.GetComponentByLocalPath<UILabel>(item, "Grade");

        Transform eqIcon =PublicFunction.GetComponentByLocalPath<Transform>(iconpar.gameObject, "Icon");

        //选择的标志
        UISprite selected = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Selected");
        //文本信息
        Item treasure = DBStore.instance.getItem(data.GetTreasureDB.Id);
        
       UISprite details = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Details");
        if (treasure != null)
        {
            if (eqIcon != null)
            {
                // Reuses the existing "Icon" object when there is one, otherwise creates a new
                // one. Either way it is renamed and reparented under the row's Icon node, so the
                // next fill finds it.
                eqIcon = Game.GetResourceManager().GetIconByKey(eqIcon.gameObject,treasure.ItemID, IconType.ItemIcon, 10, IconSize.Thick).transform;
            }
            else
            {
                eqIcon = Game.GetResourceManager().GetIconByKey(null, treasure.ItemID, IconType.ItemIcon, 10, IconSize.Thick).transform;
            }
            eqIcon.GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
           
            eqIcon.name = "Icon";
            eqIcon.parent = iconpar;
            eqIcon.transform.localPosition = Vector3.zero;
            eqIcon.transform.localScale = Vector3.one * 0.65f;
            nameLable.text = CommonDefine.NameColor((int)data.GetTreasureColor, Game.GetLanguageByKey(treasure.ItemName));
            stringbar.Length = 0;
            stringbar.Append("[b]");
            stringbar.Append(data.GetTreasureLevelDB.Level);
            gradeLable.text = Game.GetLanguageByKey("Treasure0008", data.GetTreasureLevelDB.Level);
            // Stores the uid in the row's UILabel text. MSGSelectItem and MSGCancelItem parse it
            // back with int.Parse.
            item.GetComponent<UILabel>().text = uid.ToString();
        }

        if (blSelected == true)
        {
            // Selected rows get a different tint, and a click cancels them. Other rows get the
            // base tint, and a click selects them.
            bg.color = new Color32(245, 199, 173, 255);
            UIEventListener.Get(item.gameObject).onClick = MSGCancelItem;
        }
        else
        {
            bg.color = new Color32(242, 215, 170, 255);
            UIEventListener.Get(item.gameObject).onClick = MSGSelectItem;
        }
        // The details button opens the treasure tip for the uid this row was filled with.
        UIEventListener.Get(details.gameObject).onClick=delegate(GameObject go) {
            Game.GetAudioManager().PlayUIAudio((int)CommonDefine.DELEGATE_AUDIO.ClickResourceBar, 0.0F);
            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                        proxy.OpenTreasureTipById((int)uid);
        };

    }

    /// <summary>
    /// 放入选择材料的列表
    /// </summary>
    /// <param name="go"></param>
    private void MSGSelectItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio((int)CommonDefine.DELEGATE_AUDIO.FengDieZhuDiao_Btn, 0);
        // A pick is accepted only while fewer than CostTreasure slots are filled and CostTreasure
        // fits the three slots. Otherwise the Treasure0017 notice is shown.
        if (SelectCount(selectuids) < nextDB.CostTreasure && nextDB.CostTreasure < 4)
        {
            int select =int.Parse(go.GetComponent<UILabel>().text);
            if(Array.IndexOf(selectuids,select)==-1){
                // There is always a free slot here, because the count is below CostTreasure, which
                // is at most 3. For example, {7, 0, 0} with a cost of 2 places the pick in slot 1.
                int emptySlot = Array.IndexOf(selectuids, 0);
                selectuids[emptySlot] = select;
                ShowConsumeItem(selectuids);
                bagTreasureWrap.RefreshList();
            }
        }
        else
        {
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0017"));
        }
        // The list closes after every click, including one that was turned away.
        ShowTreasureListWnd(false);
    }

    /// <summary>
    /// 取消选择的材料
    /// </summary>
    /// <param name="go"></param>
    private void MSGCancelItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio((int)CommonDefine.DELEGATE_AUDIO.FengDieZhuDiao_Btn, 0);
        // The uid comes from the list row's label. Its slot is emptied, and then the slots and the
        // list are redrawn.
        int select = int.Parse(go.GetComponent<UILabel>().text);
        if(Array.IndexOf(selectuids, select)!=-1){
           int cancel = Array.IndexOf(selectuids, select);
            selectuids[cancel] = 0;
           
            ShowConsumeItem(selectuids);
            bagTreasureWrap.RefreshList();
        }
    }
    private void MSGCancecostlItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio((int)CommonDefine.DELEGATE_AUDIO.FengDieZhuDiao_Btn, 0);
        // The same as MSGCancelItem, but triggered from a filled material slot's BG. The uid is
        // read from the slot label that ShowConsumeItem wrote.
        int select =int.Parse(go.transform.parent.GetComponent<UILabel>().text);
        if (Array.IndexOf(selectuids, select) != -1)
        {
            int cancel = Array.IndexOf(selectuids, select);
            selectuids[cancel] = 0;

            ShowConsumeItem(selectuids);
            bagTreasureWrap.RefreshList();
        }
    }
    #endregion


    #region 天宝信息

    /// <summary>
    /// 显示天宝信息
    /// </summary>
    /// <param name="data"></param>
    private void InitIcon(TreasureProxy.TreasureData data)
    {
        // Shows the treasure being upgraded at scale 0.7, reusing its "Icon" child the same way as
        // the bag rows do.
        Item treasure = DBStore.instance.getItem(data.GetTreasureDB.Id);
        //天宝
        Transform iconpar = PublicFunction.GetComponentByLocalPath<Transform>(iconPar.gameObject, "IconPar");
        Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(iconpar.gameObject, "Icon");
        UILabel nameLable = PublicFunction.GetComponentByLocalPath<UILabel>(iconPar.gameObject, "Name");
        UILabel grade = PublicFunction.GetComponentByLocalPath<UILabel>(iconPar.gameObject, "Grade");
        if (treasure != null)
        {
            if (icon != null)
            {
                icon = Game.GetResourceManager().GetIconByKey(icon.gameObject, treasure.ItemID, IconType.ItemIcon,10, IconSize.Thick).transform;
            }
            else
            {
                icon = Game.GetResourceManager().GetIconByKey(null, treasure.ItemID, IconType.ItemIcon, 10, IconSize.Thick).transform;
            }
            icon.GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
           
            icon.name = "Icon";
            icon.parent = iconpar;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one*0.7f;
            nameLable.text = CommonDefine.NameColor((int)data.GetTreasureColor, Game.GetLanguageByKey(treasure.ItemName));
            grade.text = Game.GetLanguageByKey("Treasure0008", data.GetTreasureLevelDB.Level);
        }
    }

    /// <summary>
    /// 根据当前的级别获取下一个级别的信息
    /// </summary>
    /// <param name="grade"></param>
    /// <returns></returns>
    private TreasureLevel NextTreasureLevel(int grade)
    {
        // Looks up a row by the treasure's UpgradeId template and a level. Callers treat null as
        // "no such level".
        return DBStore.instance.getTreasureLevelbyTemplateIdAndLevel(currentData.GetTreasureDB.UpgradeId,grade);
    }

    /// <summary>
    /// 计算属性增加的数值
    /// </summary>
    /// <param name="nextDB"></param>
    /// <returns></returns>
    private List<IDCount> NextTreasureProperty(TreasureLevel nextDB)
    {
        // Scales each original property by GrowthRate / 100000 and truncates the result to int.
        // For example, 2000 with a rate of 150000 gives 3000. The list is empty when currentData
        // is null.
        List<IDCount> nextProperties = new List<IDCount>();
        if (currentData != null)
        {
            List<CommonDefine.HeroProperty> l = new List<CommonDefine.HeroProperty>(currentData.GetOriginalProperty.Keys);
            if(l.Count>0){
                for (int i = 0; i < l.Count; i++)
                {
                    IDCount count = new IDCount();
                    count.id = (int)(l[i]);
                    count.count = (int)((float)currentData.GetOriginalProperty[l[i]] * (nextDB.GrowthRate / 100000f));
                    nextProperties.Add(count);
                } 
            }
        }
        return nextProperties;
    }
    /// <summary>
    /// 显示增加的属性
    /// </summary>
    /// <param name="data"></param>
    private void ShowPropertyItem(TreasureProxy.TreasureData data)
    {
       // Builds two blocks: the current level, from data's own level row, and the next level, from
       // nextDB. The blocks named "currentObj" and "nextObjPar" are found again by name on later
       // calls, so refreshing reuses them instead of making copies.
       Transform ObjPar = PublicFunction.GetComponentByLocalPath<Transform>(propertyPar.gameObject, "Scroll View/ObjPar");
        Transform propertyTemplate = PublicFunction.GetComponentByLocalPath<Transform>(ObjPar.gameObject, "BasisProperty");
        UILabel valueObj = PublicFunction.GetComponentByLocalPath<UILabel>(ObjPar.gameObject, "Value");
        //开始显示基本属性相加
        float width = 110;
       List<IDCount> nextproperty = NextTreasureProperty(data.GetTreasureLevelDB);

       GameObject item = null;
        Transform currentTr = null;
        currentTr=PublicFunction.GetComponentByLocalPath<Transform>(ObjPar.gameObject, "currentObj");
        if(currentTr!=null)
        {
            item=currentTr.gameObject;
        }
        else{
            item = UnityEngine.Object.Instantiate(propertyTemplate.gameObject);
        }
        item.transform.parent = ObjPar;
        item.transform.localScale = Vector3.one;
        // width is a running y cursor. The current block sits at 110, and its lines start at 10.
        item.transform.localPosition = new Vector3(0, width);
        item.name="currentObj";
        item.gameObject.SetActive(true);
        UILabel type =PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Type");
        type.text = Game.GetLanguageByKey("Treasure0010");

        width -= 100;
        // InitPropertyObj moves the cursor down past each line. For example, two 20-high lines
        // take 10 down to -40.
        InitPropertyObj(nextproperty, data.GetTreasureLevelDB.SkillId, valueObj, item.transform, ref width);
        //下一级
        currentTr = PublicFunction.GetComponentByLocalPath<Transform>(ObjPar.gameObject, "nextObjPar");
        GameObject nextitem =null ;
        if (nextDB != null)
        {
            List<IDCount> nextnextproperty = NextTreasureProperty(nextDB);
           
            if (currentTr != null)
            {
                nextitem = currentTr.gameObject;
            }
            else
            {
                nextitem = UnityEngine.Object.Instantiate(propertyTemplate.gameObject);
            }
            nextitem.gameObject.SetActive(true);
            nextitem.transform.parent = ObjPar;
            nextitem.transform.localScale = Vector3.one;
            type = PublicFunction.GetComponentByLocalPath<UILabel>(nextitem.gameObject, "Type");
            type.text = Game.GetLanguageByKey("Treasure0011");
            // Moves the cursor back up 50 to place the next block. In the example above, -40
            // becomes 10.
            width += 50;
            nextitem.transform.localPosition = new Vector3(0, width);
            nextitem.name = "nextObjPar";
            nextitem.gameObject.SetActive(true);
            // The next block's lines then restart at 10 inside their own parent.
            width = 10;
            InitPropertyObj(nextnextproperty, nextDB.SkillId, valueObj, nextitem.transform, ref width);
        }
        else if (currentTr != null)
        {
            // At max level, an existing next-level block is hidden instead of removed.
            currentTr.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 显示属性的信息
    /// </summary>
    /// <param name="property"></param>
    /// <param name="skillID"></param>
    /// <param name="valueObj"></param>
    /// <param name="par"></param>
    /// <param name="width"></param>
    private void InitPropertyObj(List<IDCount> property,int skillID,UILabel valueObj,Transform par,ref float width)
    {
        // Reuses the labels already under PropertyPar by index and clones valueObj only when there
        // are too few. Each property line is "name+value", colored by the current treasure's color
        // for that property. The skill description, if any, goes at index property.Count.
        Transform parObj = PublicFunction.GetComponentByLocalPath<Transform>(par.gameObject, "PropertyPar");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(par.gameObject, "BG");
        UILabel[] labels = parObj.GetComponentsInChildren<UILabel>();
        //背景设置
        float bgWidth = 0;
        if (property.Count > 0)
        {
            for (int i = 0; i < property.Count; i++)
            {
                UILabel label;
                if (labels.Length > i)
                {
                    label = labels[i];
                }
                else
                {
                    GameObject itemtext0 = UnityEngine.Object.Instantiate(valueObj.gameObject);
                    label = itemtext0.GetComponent<UILabel>();
                }

                label.gameObject.SetActive(true);
                stringbar.Length = 0;
                stringbar.Append("[b]");
                stringbar.Append(Game.GetLanguageByKey(CommonDefine.PropertyType(property[i].id).name));
                stringbar.Append("+");
                stringbar.Append(property[i].count);
                // GetPropertyColor is indexed by each property id in the list. The list's ids come
                // from GetOriginalProperty's keys.
                InitPropertyItem(CommonDefine.TreasurePropertyColor((int)currentData.GetPropertyColor[(CommonDefine.HeroProperty)(property[i].id)], stringbar.ToString()), label, parObj, ref width, ref bgWidth);
  
            }
        }
        //技能
         Skill skill = DBStore.instance.getSkill(skillID);
        
        if (skill != null)
        {
            UILabel label;
            if (labels.Length > property.Count)
            {
                label = labels[property.Count];
            }
            else
            {
               GameObject itemtext = UnityEngine.Object.Instantiate(valueObj.gameObject);
                label = itemtext.GetComponent<UILabel>();
            }
 
            label.gameObject.SetActive(true);
            stringbar.Length = 0;
            stringbar.Append(Game.GetLanguageByKey(skill.DescID));
            InitPropertyItem(stringbar.ToString(), label, parObj, ref width, ref bgWidth);
        }
        // The background is a fixed 327 wide, and its height is the sum of the line heights plus
        // 10.
        bgWidth = bgWidth + 10;
        bg.SetDimensions(327, (int)bgWidth);
    }

    //初始化
    private void InitPropertyItem(string text, UILabel label, Transform par, ref float width, ref float bgWidth)
    {
        // Places the label at x -150 and the current cursor. Both the cursor and the background
        // height then move by its printed height plus 5. For example, a 22-high label lowers width
        // by 27.
        label.text = text;
        label.transform.parent = par;
        label.transform.localScale = Vector3.one;
        label.transform.localPosition = new Vector3(-150, width, 0);
        width = width - (label.printedSize.y + 5);
        bgWidth = bgWidth + (label.printedSize.y + 5);
    }
    #endregion


    #region 显示需要的材料
    /// <summary>
    /// 初始化消耗品品的格子
    /// </summary>
    private void ShowConsumeItemGrid(int max)
    {
        // Lays out the slots: indexes 0 to max-1 for material treasures, then max to
        // max+CostItem.Count-1 for cost items. Existing children are reused and extras are cloned
        // from ItemPro. Each slot is named by its index.
        Transform itemTemplate = PublicFunction.GetComponentByLocalPath<Transform>(consumeItemPar.gameObject, "ItemPro");
        UIGrid grid =PublicFunction.GetComponentByLocalPath<UIGrid>(consumeItemPar.gameObject, "ItemPar");
        // The child list is read once, so clones made below are not in it. The hide step compares
        // against the original count.
        List<Transform> childList = grid.GetChildList();
        
        if(max>0){
            for (int i = 0; i < max; i++)
            {
                Transform item;
                if (childList.Count != 0 && i < childList.Count)
                {
                    item = childList[i];
                }
                else
                {
                    item = UnityEngine.Object.Instantiate(itemTemplate.gameObject).transform;
                }
                item.gameObject.SetActive(true);
                item.name=i.ToString();
                item.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
            }
        }
        if(nextDB.CostItem.Count>0){
            for (int i = max; i < nextDB.CostItem.Count + max; i++)
            {
                Transform item;
                if (childList.Count != 0 && i < childList.Count)
                {
                    item = childList[i];
                }
                else
                {
                    item = UnityEngine.Object.Instantiate(itemTemplate.gameObject).transform;
                }
                item.name = i.ToString();
                item.gameObject.SetActive(true);
                item.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;
            }
        }
        
        // Hides leftover children. For example, max 2 with one cost item and five existing
        // children leaves 0 to 2 active and hides 3 and 4.
        if (childList.Count > nextDB.CostItem.Count + max)
        {
            for (int i = nextDB.CostItem.Count + max; i < childList.Count; i++)
            {
                childList[i].gameObject.SetActive(false);
            }
        }
        grid.Reposition();
    }


    /// <summary>
    /// 需要的材料
    /// </summary>
    /// <param name="selectItem"></param>
    private void ShowConsumeItem(int[] selectItem)
    {
        // Fills the slots made by ShowConsumeItemGrid. Treasure slots come first and are driven by
        // selectItem, and item slots follow at offset CostTreasure. Nothing is drawn when nextDB
        // is null.
        UIGrid grid = PublicFunction.GetComponentByLocalPath<UIGrid>(consumeItemPar.gameObject, "ItemPar");
        List<Transform> childList = grid.GetChildList();
        if(nextDB!=null){
            if (nextDB.CostTreasure > 0)
            {
                for (int i = 0; i < nextDB.CostTreasure; i++)
                {
                    if (i < childList.Count)
                    {
                        Transform itempar = childList[i];
                        UISprite add = PublicFunction.GetComponentByLocalPath<UISprite>(itempar.gameObject, "Add");
                        UISprite itemBG = PublicFunction.GetComponentByLocalPath<UISprite>(itempar.gameObject, "BG");
                        Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(itempar.gameObject, "Icon");
                        UILabel num = PublicFunction.GetComponentByLocalPath<UILabel>(itempar.gameObject, "Num");
                        num.text = string.Empty;

                        //用来判断点击是进入背包还是点击现实文体域出现
                        if (selectItem[i] != 0)
                        {
                            if(icon!=null){
                                icon = Game.GetResourceManager().GetIconByKey(icon.gameObject, treasureProxy.GetTreasureDataInUID((uint)selectItem[i]).GetTreasureDB.Id, IconType.ItemIcon,10, IconSize.Thick).transform;
                            }
                            else
                            {
                                icon = Game.GetResourceManager().GetIconByKey(null, treasureProxy.GetTreasureDataInUID((uint)selectItem[i]).GetTreasureDB.Id, IconType.ItemIcon,10, IconSize.Thick).transform;
                            }

                            icon.name ="Icon";
                            icon.gameObject.SetActive(true);
                            // The icon's own collider is turned off, and the click is handled on
                            // the slot's BG. Clicking a filled slot cancels its material.
                            icon.GetComponent<BoxCollider>().enabled = false;
                            icon.parent = itempar;
                            icon.transform.localPosition = Vector3.zero;
                            icon.transform.localScale = Vector3.one*0.6f;
                            add.gameObject.SetActive(false);
                            //添加标签方便点击取消
                            itempar.GetComponent<UILabel>().text = selectItem[i].ToString();
                            UIEventListener.Get(itemBG.gameObject).onClick = MSGCancecostlItem;

                        }
                        else
                        {
                            if(icon!=null){
                               icon.gameObject.SetActive(false);
                            }
                            add.gameObject.SetActive(true);
                            // An empty slot offers the list only if unselected bag treasures
                            // remain. For example, with 2 in the bag and 2 chosen, the result is
                            // 0, so the slot shows a static sprite and the Treasure0016 notice
                            // instead.
                            if ((bagList.Count - SelectCount(selectItem)) > 0)
                            {
 
                                UIEventListener.Get(itemBG.gameObject).onClick = MSGShowItemList;
                                add.spriteName ="SG2_UI_BGeneral_Add";
                                add.GetComponent<TweenAlpha>().PlayForward();
                            }
                            else
                            {
                                UIEventListener.Get(itemBG.gameObject).onClick = delegate(GameObject go)
                                {
                                  Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0016"));
                                };
                                add.spriteName = "SG2_UI_Bbw_jiahao";
                                add.GetComponent<TweenAlpha>().enabled = false;
                            }
                        }
                    }
                }
            }
            if (nextDB.CostItem.Count > 0)
            {
                for (int i = 0; i < nextDB.CostItem.Count; i++)
                {
                    // Item slots sit right after the treasure slots. With a cost of 2, the first
                    // cost item is grid child 2.
                    Transform itempar = childList[nextDB.CostTreasure + i];
                    UISprite add = PublicFunction.GetComponentByLocalPath<UISprite>(itempar.gameObject, "Add");
                    UISprite itemBG = PublicFunction.GetComponentByLocalPath<UISprite>(itempar.gameObject, "BG");
                    Transform icon = PublicFunction.GetComponentByLocalPath<Transform>(itempar.gameObject, "Icon");
                    UILabel num = PublicFunction.GetComponentByLocalPath<UILabel>(itempar.gameObject, "Num");
                    #region
                    if (icon != null)
                    {
                        icon = Game.GetResourceManager().GetIconByKey(icon.gameObject, nextDB.CostItem[i].id,IconType.ItemIcon,10,IconSize.Thick).transform;
                    }
                    else
                    {
                        icon = Game.GetResourceManager().GetIconByKey(null, nextDB.CostItem[i].id, IconType.ItemIcon, 10, IconSize.Thick).transform;
                    }


                    icon.name = "Icon";
                    icon.GetComponent<BoxCollider>().enabled = false;
                    icon.parent = itempar;
                    icon.transform.localPosition = Vector3.zero;
                    icon.transform.localScale = Vector3.one * 0.6f;
                    add.gameObject.SetActive(false);
                    //添加标签方便点击
                    itempar.GetComponent<UILabel>().text = nextDB.CostItem[i].id.ToString();
                    UIEventListener.Get(itemBG.gameObject).onClick = MSGConItem;
                    #endregion

                }
            }
        }
    }
    private void MSGShowItemList(GameObject go)
    {
         // Shows the panel first, then builds the wrap, so the wrap fills while active.
         ShowTreasureListWnd(true);
        InitBagTreasureWrap();

    }

    /// <summary>
    /// 显示列表
    /// </summary>
    /// <param name="bl"></param>
    private void ShowTreasureListWnd(bool bl)
    {
        // The panel is switched on or off at once. Only showing restarts its slide and fade
        // tweens. The main window slides forward on show and plays back on hide.
        treasureListWnd.gameObject.SetActive(bl);
        TweenPosition tp = treasureListWnd.GetComponent<TweenPosition>();
        TweenAlpha ta = treasureListWnd.GetComponent<TweenAlpha>();
        if (bl)
        {
            tp.ResetToBeginning();
            tp.PlayForward();
            ta.ResetToBeginning();
            ta.PlayForward();
            mainWnd.gameObject.GetComponent<TweenPosition>().PlayForward(); 
        }
        else
        {
            mainWnd.gameObject.GetComponent<TweenPosition>().PlayReverse();  
        }
    }
    #endregion
    #region 金币和信物

    #region
    /// <summary>
    /// 显示金币
    /// </summary>
    public void ShowConsumeCoin()
    {
        // The coin text is the first resource's cost, tinted by whether the player can afford it.
        // Nothing changes when nextDB is null or has no resources.
        if (nextDB != null)
        {
            if(nextDB.CostResourse.Count>0){
                if (ErrorCodeWnd.PlayerInfoCoin(2, nextDB.CostResourse[0].count, true))
                {
                    coin.color = new Color32(112, 79, 47, 255);
                }
                else
                {
                    coin.color = new Color32(193, 20, 17, 255);
                }
                coin.text = string.Format("[b]{0}", nextDB.CostResourse[0].count);
            }
        }
        UIGrid grid = PublicFunction.GetComponentByLocalPath<UIGrid>(consumeItemPar.gameObject, "ItemPar");
        List<Transform> childList = grid.GetChildList();
        if (childList.Count > 0)
        {
            // Uses the grid's last child on the basis that it is the cost item slot, since
            // ShowConsumeItemGrid puts item slots after treasure slots.
            ShowCostItemNum(childList[childList.Count - 1]);
        }
    }
    #endregion

 
    /// <summary>
    /// 材料个数
    /// </summary>
    /// <param name="consumeItem"></param>
    private void ShowCostItemNum(Transform consumeItem)
    {
        // Shows "required/owned" for the first cost item only, green when the bag holds enough and
        // red otherwise. With no next level or no cost items, it shows 0.
        UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(consumeItem.gameObject, "Num");
        if (nextDB != null && nextDB.CostItem.Count > 0)
        {
            PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            label.text = string.Format("[b]{0}/{1}", nextDB.CostItem[0].count, bagProxy.GetItemCountByID(nextDB.CostItem[0].id));
            if (ErrorCodeWnd.playerBagCheckJudge(nextDB.CostItem[0].id, nextDB.CostItem[0].count))
            {
                label.color = new Color32(87, 217, 0, 255);
            }
            else
            {
                label.color = new Color32(193, 20, 17, 255);
            }
        }
        else
        {
            label.text = string.Format("[b]0");
        }
    }
    #endregion
}
