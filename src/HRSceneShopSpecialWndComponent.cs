/*
 * Runs a special shop window for shop key 2015. Start loads configuration and proxies, wires every
 * child collider to DealClickUIButton, starts a once-per-second countdown and asks MallProxy for
 * the shop list. EndInitData, called once the list has arrived, builds a PUIWrapContent grid whose
 * rows are filled by coroutines. ReturnOnClickBuyBack and ReturnOnClickRefreshBack re-read the
 * list after a purchase or reset reply. DealClickUIButton dispatches on the clicked object's name;
 * Buy sets itd, gShopItemWhithClick and ChooseUseNum, and the quantity and Yes handlers then read
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class HRSceneShopSpecialWndComponent : MonoBehaviour
{
    private bool TestBol = false;
    /// <summary>
    /// Start sets this to false before anything logs, so the guarded Debug calls only run if
    /// something sets it back to true afterwards.
    /// </summary>
    public bool DebugSign = true;   //debug敲入
    /// <summary>
    /// Item id of the entry opened in the purchase panel; the Yes handler searches mListShopData
    /// for it to choose the id sent with the purchase.
    /// </summary>
    public uint mMainBuyId;
    /// <summary>
    /// Assigned only in InitPropsList, so ReturnOnClickBuyBack and ReturnOnClickRefreshBack need
    /// EndInitData to have built the grid first.
    /// </summary>
    private PUIWrapContent wrap;

    public GameObject mGameObjectItems;
    public UISprite BlackBangd;
    public UILabel mLabelShowText;
    public UILabel mLabelRefresh;
    public GameObject mRefresh;
    public int mShowGold;//金券
    public int mShowSilver;//银币

    public UILabel mLabelShowGold;
    public UILabel mLabelShowSilver;
    public UISprite mBuyPic1;
    public UISprite mBuyPic2;
    public UILabel mBuyText1;
    public UILabel mBuyText2;
    public UILabel mBuyText3;
    public UILabel mBuyText4;
    public UILabel mBuyText5;
    public UILabel mBuyText6;
    public UILabel mBuyText99;
    public UISprite BuyPic1;
    public GameObject mPanelBuy;
    /// <summary>
    /// Reassigned from the proxy's ShopItemList after each reply; every grid cell stores its index
    /// into this list as label text.
    /// </summary>
    private List<TSpecialShopping> mListShopData = new List<TSpecialShopping>();//道具数据
    /// <summary>
    /// Item table keyed by item id, loaded in Start; lookups use the indexer, which throws
    /// KeyNotFoundException for a shop item missing from it.
    /// </summary>
    private Dictionary<int, Item> mShopXml = new Dictionary<int, Item>();

    private int mMaxValue;

    private MallProxy Mallproxys;
    private PlayerProxy proxy;
    private PlayerBaseInfo info;
    public int num = 0;             //总数据
    protected int EachTypeNum;      //每行个数
    /// <summary>
    /// Horizontal offset between cloned cells in a row, copied from wrap.EachPageSpacing.
    /// </summary>
    protected int EachTypeSpacing;  //每行个数
    /// <summary>
    /// The Buy handler sets this and gShopItemWhithClick to the same entry; addvo, the quantity
    /// buttons and Yes read them afterwards.
    /// </summary>
    private TSpecialShopping itd;
    private TSpecialShopping gShopItemWhithClick;
    /// <summary>
    /// The clicked cell's Icon object and the anchor side chosen for it, both passed unchanged into
    /// SendNGReqSpecialShopping.
    /// </summary>
    private GameObject objclick;
    private ErrorCodeWnd.POSANCHOR objclickbol;
    /// <summary>
    /// Quantity in the purchase panel; Buy resets it to 1 and the Add/App handlers keep it between
    /// 1 and the item's nBuyCount.
    /// </summary>
    private int ChooseUseNum = 0;

    public GameObject BtnSign;
    /// <summary>
    /// While true, the row-fill coroutine yields a frame between steps. Start sets it true and the
    /// first Buy click sets it false, after which fills no longer wait between steps.
    /// </summary>
    private Boolean Refreshbol = false;
    /// <summary>
    /// -1 until EndInitData computes the remaining seconds; fiveSecondRun skips the countdown while
    /// it is negative.
    /// </summary>
    public float mLogictime = -1;

    void Start()
    {
        // int.Parse throws if the configured value is not an integer, which would stop the rest of
        // Start.
        mMaxValue = int.Parse(DBStore.instance.getRoleBase(105).Value);
        Mallproxys = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // info must be set before NoDataRephe, which reads the player's balances through it.
        info = proxy.playerBaseInfo;
        mShopXml = DBStore.instance.ItemDic();
        Refreshbol = true;

        DebugSign = false;
        NoDataRephe();

        // Passing true includes inactive children, so colliders inside the hidden purchase panel
        // get the click handler too.
        BoxCollider[] needCollideroEntityr = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider tmpCollide in needCollideroEntityr)
        {
            UIEventListener listener = UIEventListener.Get(tmpCollide.gameObject);
            listener.onClick = DealClickUIButton;
        }

        // Despite its name, fiveSecondRun runs immediately and then every 1.0 seconds.
        InvokeRepeating("fiveSecondRun", 0.0f, 1.0f);
        // Only the request is sent here; the grid is built when EndInitData is called after the
        // reply.
        Mallproxys.SendNGReqSpecialShopList(2015u);
    }
    //无数据初始化UI
    private void NoDataRephe()
    {
        RefreshGolds();
    }

    /// <summary>
    /// 刷新倒计时，时间到则关闭窗口
    /// </summary>
    private void fiveSecondRun()
    {
        // The countdown runs only after EndInitData has set mLogictime and only for players whose
        // vipLevel is below the speBase(3) value.
        if (mLogictime >= 0 && info.vipLevel < DBStore.instance.getSpeBase(3).Value)
        {

            uint timeClient = (uint)Game.GetTimeManager().serverTime;
            // Remaining seconds = stored timestamp + speBase(5) offset − server time; e.g.
            // timestamp 1000, offset 3600 and server time 4000 give 600, shown through
            // TransTimeSecondIntToString. A result below zero closes the window instead.
            mLogictime = (float)(Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - timeClient);
            if (mLogictime < 0)
            {
                Game.GetUIManager().CloseWnd(PlayerShopSpecialWnd.NAME);
            }
            else
            { mLabelRefresh.text = string.Format(Game.GetLanguageByKey("LingKai1015060"), PublicFunction.TransTimeSecondIntToString((int)mLogictime)); }
        }
        else if (DebugSign == true)
        {
            Debug.Log("时间到，发送定时刷新消息");
        }

    }

    // Update is called once per frame
    void Update() { }

    /// <summary>
    /// 初始化已经完成了，可能性达成了的样式初始化
    /// </summary>
    public void EndInitData()
    {
        if (DebugSign == true)
        {
            Debug.Log("初始化完成");
        }
        NoDataRephe();


        // One server-time snapshot is used for both remaining-time calculations below.
        uint clientTime = (uint)Game.GetTimeManager().serverTime;

        // Without an entry for this shop the window closes before any grid is built or mLogictime
        // is set.
        if (!Mallproxys.mSpecialShopList.ContainsKey(2015u))
        {
            Game.GetUIManager().CloseWnd(PlayerShopSpecialWnd.NAME);
            Debug.Log("特殊商店未开启");
            return;
        }

        // Assigning mLogictime here is what lets fiveSecondRun start updating the countdown.
        mLogictime = (float)(Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - clientTime);
        Debug.LogWarning(Mallproxys.mSpecialShopList[2015].unRemianTimestamp);
        Debug.LogWarning(mLogictime);
        mListShopData = Mallproxys.mSpecialShopList[2015].ShopItemList;

        InitPropsList(false);

        // Hides the RefreshAn1 indicator that OpenSendResetShopBuyCount shows while a reset is
        // pending.
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);

        // Below the VIP threshold the label shows the countdown, clamped at 0. At or above it, a
        // fixed text replaces the countdown.
        if (info.vipLevel < DBStore.instance.getSpeBase(3).Value)
        {
            mLogictime = (float)(Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - clientTime);
            if (mLogictime < 0)
            {
                mLogictime = 0;
            }
            mLabelRefresh.text = string.Format(Game.GetLanguageByKey("LingKai1015060"), PublicFunction.TransTimeSecondIntToString((int)mLogictime));
        }
        else
        {
            mLabelRefresh.text = Game.GetLanguageByKey("LingKai1015045");
        }

    }


    /// <summary>
    /// 商城刷新返回用
    /// </summary>
    public void ReturnOnClickBuyBack()
    {
        //刷新
        mListShopData = Mallproxys.mSpecialShopList[2015].ShopItemList;

        // Re-fills the rows from the updated list; RefreshGolds then shows the balances after the
        // purchase.
        wrap.RefreshList();
        RefreshGolds();
    }

    /// <summary>
    /// 刷新返回用
    /// </summary>
    public void ReturnOnClickRefreshBack()
    {
        //刷新
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);

        if (DebugSign == true) { Debug.LogWarning("刷新成功"); }

        // Restarts the grid from the first row so the reset list is shown from the top.
        wrap.first = 0;
        mListShopData = Mallproxys.mSpecialShopList[2015].ShopItemList;
        num = mListShopData.Count;
        // Row count here uses a fixed 4 cells per row: 10 items give 10 % 4 = 2, so (10 + 2) / 4 =
        // 3 rows, and 8 items give exactly 2.
        if (num % 4 == 0)
        { wrap.maxNum = num / 4; }
        else
        {
            wrap.maxNum = (num + (4 - num % 4)) / 4;
        }
        wrap.Reset(false);
        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite mPingSprite = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        mRefresh.SetActive(true);

    }


    //刷新金币显示
    public void RefreshGolds()
    {
        mShowGold = info.diamond;
        mShowSilver = info.silver;

        // The "[b]" prefix is label markup for bold text.
        mLabelShowGold.text = string.Format("[b]{0}", mShowGold.ToString());
        mLabelShowSilver.text = string.Format("[b]{0}", mShowSilver.ToString());
    }

    private void InitPropsList(Boolean resetPosition)
    {
        // Closes any open purchase panel and returns it to its origin before the grid is rebuilt.
        mPanelBuy.SetActive(false);
        mPanelBuy.transform.localPosition = Vector3.zero;
        wrap = mGameObjectItems.GetComponent<PUIWrapContent>();

        num = mListShopData.Count;

        EachTypeNum = wrap.EachPageNum;//一行几个

        EachTypeSpacing = wrap.EachPageSpacing;
        // Ceiling division of items by cells per row: 10 items with 4 per row give 3 rows, and 0
        // items give 0 rows.
        if (num % EachTypeNum == 0)
        { wrap.maxNum = num / EachTypeNum; }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }

        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0;
        // The wrap calls InitItemDataMain with a row object and its row index; clicks inside rows
        // go to DealClickUIButton.
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(resetPosition);

        // Scrolling is turned on only when there are more than two rows.
        if (wrap.maxNum <= 2)
        {
            mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = false;

        }
        else
        {
            mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // The empty-shop text is shown only when there are no rows.
        if (wrap.maxNum > 0)
        {
            mLabelShowText.enabled = false;
        }
        else
        {
            mLabelShowText.enabled = true;
        }
    }
    // The fill coroutine last started for each row object, so a newer fill replaces an older one.
    private Dictionary<GameObject, Coroutine> mRowFills = new Dictionary<GameObject, Coroutine>();
    /// <summary>
    /// 初始化
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        // The row index passed here is turned into an item index inside the coroutine.
        PublicFunction.RestartCoroutine(this, mRowFills, item, InitItemDataMain1(item, index));
    }
    /// <summary>
    /// Each row has a template child named "Item" for its first cell. The other cells are siblings
    /// named Item0, Item1 and so on, cloned from the template on first use and reused after that.
    /// intlist records which of those slots already exist.
    /// </summary>
    private IEnumerator InitItemDataMain1(GameObject item, int index)
    {
        List<Boolean> intlist = new List<bool>();
        GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> objlist = new List<GameObject>();
        // One slot per extra cell, since the template covers the first cell of the row.
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            intlist.Add(false);
        }
        Transform tran = items.transform.parent;
        // Existing clones are found by name, hidden and collected before any new ones are made.
        for (int j = 0; j < tran.childCount; j++)
        {
            GameObject obj = tran.GetChild(j).gameObject;
            for (int i = 0; i < EachTypeNum; i++)
            {
                if (obj.name == "Item" + i)
                {
                    obj.SetActive(false);
                    intlist[i] = true;
                    objlist.Add(obj);
                }
            }
        }
        if (Refreshbol)
        {
            yield return 1;
        }
        for (int i = 0; i < intlist.Count; i++)
        {
            if (!intlist[i])
            {
                // Clone i sits (i + 1) × spacing to the right of the template; with spacing 200
                // and the template at x = 0, Item0 is at 200 and Item1 at 400.
                GameObject itemCopy = UnityEngine.Object.Instantiate(items);
                itemCopy.transform.parent = items.transform.parent;
                itemCopy.transform.localPosition = new Vector3(items.transform.localPosition.x + (i + 1) * EachTypeSpacing,
                                           items.transform.localPosition.y,
                                           items.transform.localPosition.z);
                itemCopy.transform.localScale = Vector3.one;
                itemCopy.name = "Item" + i;
                intlist[i] = true;
                objlist.Add(itemCopy);

                // Clones need their own handlers, because Start wired only the colliders that
                // existed at that moment.
                BoxCollider[] needCollideroEntityr = itemCopy.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider tmpCollide in needCollideroEntityr)
                {
                    UIEventListener listener = UIEventListener.Get(tmpCollide.gameObject);
                    listener.onClick = DealClickUIButton;
                }

                itemCopy.SetActive(false);
            }
        }
        // Converts the row to its first item index: row 2 with 4 per row starts at item 8, and the
        // clones then show items 9, 10 and 11.
        index *= EachTypeNum;
        InitItemData(items, index);
        items.SetActive(false);
        if (Refreshbol)
        {
            yield return 1;
        }
        items.SetActive(true);
        for (int i = 0; i < objlist.Count; i++)
        {
            // Cells past the end of the list are hidden; with 10 items and row start 8, the clone
            // for item 9 is shown and the one for item 10 is hidden.
            if (index + i + 1 >= num)
            {
                objlist[i].SetActive(false);
            }
            else
            {
                objlist[i].SetActive(false);
                if (Refreshbol)
                {
                    yield return 1;
                }
                objlist[i].SetActive(true);
                InitItemData(objlist[i], index + i + 1);
            }

        }
        yield return 0.001;

    }

    private void InitItemData(GameObject item, int index)
    {
        // The cell's own label keeps its item index, written before the bounds check; the Buy
        // handler parses the parent's label to find which item was clicked.
        item.GetComponent<UILabel>().text = index.ToString();
        // An index past the end of the list leaves the rest of the cell as it was.
        if (index >= mListShopData.Count)
        {
            return;
        }
        TSpecialShopping shopItem = mListShopData[index];
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon/Label"); //名字
        UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text/Text");
        UILabel mNumLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Gold");
        UILabel mLabel1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Text");
        UISprite mPingSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Gold/Pic");
        UISprite IconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UISprite HasNo = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasNone");
        UILabel MoneyLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "VIP");

        //显示物品图标
        Boolean foundBtnIcon = false;
        GameObject btnicon = null;
        Transform iconTransform = IconSprite.transform;
        // Reuses an existing BtnIcon child if there is one. Otherwise GetIconByKey is called with
        // null, and the returned object is parented under Icon and named BtnIcon, so later fills
        // of this cell find it.
        for (int j = 0; j < iconTransform.childCount; j++)
        {
            GameObject obj = iconTransform.GetChild(j).gameObject;
            if (obj.name == "BtnIcon")
            {
                btnicon = Game.GetResourceManager().GetIconByKey(obj,
                                           (int)shopItem.unItemID,
                                           IconType.GemIcon, 8, IconSize.Fine);
                foundBtnIcon = true;
            }
        }
        if (!foundBtnIcon)
        {
            btnicon = Game.GetResourceManager().GetIconByKey(btnicon,
                                           (int)shopItem.unItemID,
                                           IconType.GemIcon, 8, IconSize.Fine);
        }
        btnicon.transform.parent = IconSprite.transform;
        btnicon.transform.localPosition = Vector3.zero;
        btnicon.transform.localScale = Vector3.one;
        btnicon.name = "BtnIcon";

        btnicon.transform.localScale = new Vector3(0.8f, 0.8f, 1);
        btnicon.GetComponent<BoxCollider>().enabled = false;
        IconSprite.enabled = false;

        UIEventListener listener = UIEventListener.Get(btnicon);
        listener.onClick = DealClickUIButton;

        switch ((uint)shopItem.nCostType)
        {
            case (uint)ShopMoneyType.SMT_DIAMOND:
                mPingSprite.spriteName = "SG_UI_AIngame_gold";
                break;

            case (uint)ShopMoneyType.SMT_GOLD:
                mPingSprite.spriteName = "SG_UI_AIngame_silver";
                break;
        }
        // The currency icon is finally taken from the coin table entry for nCostType.
        mPingSprite.spriteName = DBStore.instance.getCoin(shopItem.nCostType).CoinIcon;
        mPingSprite.MakePixelPerfect();
        // These two sprite names are drawn at 0.99 scale and every other currency icon at 1.
        if (mPingSprite.spriteName == "Icon_8" || mPingSprite.spriteName == "Icon_10")
        {
            mPingSprite.transform.localScale = new Vector3(0.99f, 0.99f, 1);
        }
        else
        {
            mPingSprite.transform.localScale = Vector3.one;
        }


        MoneyLabel.gameObject.SetActive(false);


        // The HasNone marker shows when the remaining buy count is zero.
        if (shopItem.nBuyCount > 0)
        {
            HasNo.gameObject.SetActive(false);
        }
        else
        {
            HasNo.gameObject.SetActive(true);
        }

        mNumLabel.text = string.Format("[b]{0}", shopItem.nCostNum.ToString());
        mLabel1.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000015"), shopItem.nBuyCount);

        // Throws if the item id is missing from mShopXml.
        nameLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[(int)shopItem.unItemID].ItemName));
        PlayerShopWnd.AddColourWithLabel(nameLabel, (int)shopItem.unItemID);

    }

    /// <summary>
    /// Shows the total cost, unit cost × quantity, in red when the matching balance is too low. For
    /// example, cost 50 × 3 = 150 turns red with 120 diamonds. Cost types not listed here are never
    /// shown in red.
    /// </summary>
    private void addvo(TSpecialShopping shopItem, int buyCount)
    {
        mBuyText5.text = string.Format("[b]{0}", (itd.nCostNum * ChooseUseNum));
        if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_DIAMOND)
        {
            if (info.diamond < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }
        else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_GOLD)
        {
            if (info.silver < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }
        else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_HONOUR)
        {
            if (info.honour < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }
        else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_GONG)
        {
            if (info.gong < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }
        else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_EXPLOIT)
        {
            if (info.exploit < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }
        else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_NATION)
        {
            if (info.nationContribute < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }
        else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_JADE)
        {
            if (info.jade < itd.nCostNum * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", (itd.nCostNum * ChooseUseNum));
            }
        }


        GameObject app5Btn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/App5").gameObject;
        GameObject appBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/App").gameObject;
        GameObject add5Btn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/Add5").gameObject;
        GameObject addBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/Add").gameObject;
        // The minus buttons are disabled at a quantity of 1 or less, and the plus buttons at or
        // above the item's remaining nBuyCount.
        if (buyCount <= 1)
        {
            RecyclingProxy.SetAddAndAppBtn(app5Btn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(appBtn.gameObject, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(app5Btn.gameObject, true);
            RecyclingProxy.SetAddAndAppBtn(appBtn.gameObject, true);
        }
        if (buyCount >= shopItem.nBuyCount)
        {
            RecyclingProxy.SetAddAndAppBtn(add5Btn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(addBtn.gameObject, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(add5Btn.gameObject, true);
            RecyclingProxy.SetAddAndAppBtn(addBtn.gameObject, true);
        }
    }


    /// <summary>
    /// 点击事件
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {

        // Handlers are chosen by object name only, so a clickable object whose name matches no
        // branch does nothing.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);

            Game.GetUIManager().CloseWnd(PlayerShopSpecialWnd.NAME);
        }

        else if (clickBtn.name.Equals("Buy"))
        {
            // From now on row fills no longer yield frames between steps.
            Refreshbol = false;
            int itemIndex = 0;
            // The parent cell's label holds the index written by InitItemData; if parsing fails,
            // itemIndex stays 0 and the first item is used.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out itemIndex);
            itd = mListShopData[itemIndex];
            gShopItemWhithClick = itd;

            if (DebugSign == true) { Debug.Log("发送购买消息,购买的物品id = " + itd.unItemID); }

            // A sold-out item plays the error sound and the panel stays closed.
            if (itd.nBuyCount <= 0)
            {
                if (DebugSign == true) { Debug.LogWarning("该商品已经达到购买上限！"); }
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                objclick = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon").gameObject;
                // The template cell "Item" and Item0 anchor to the right and every other cell to
                // the left; the anchor goes with the purchase request.
                if (clickBtn.transform.parent.name == "Item0" || clickBtn.transform.parent.name == "Item")
                {
                    objclickbol = ErrorCodeWnd.POSANCHOR.RIGHT;
                }
                else
                {
                    objclickbol = ErrorCodeWnd.POSANCHOR.LEFT;
                }

                mPanelBuy.SetActive(true);

                mMainBuyId = itd.unItemID;

                uint count = 0;

                PlayerBagProxy playerBagPro = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

                // Bag items set count on every match, so the last matching one wins; a matching
                // hero fragment then overrides it with its first match.
                foreach (PlayerBagProxy.PackItem tempPackItem in playerBagPro.packItems.Values)
                {
                    if (tempPackItem.serverInfo.tid == itd.unItemID)
                    {
                        count = tempPackItem.serverInfo.count;
                    }
                }

                foreach (PlayerBagProxy.HeroPackItem fragmentItem in playerBagPro.heroFragmentItems.Values)
                {
                    if (fragmentItem.serverInfo.tid == itd.unItemID)
                    {
                        count = fragmentItem.serverInfo.count;
                        break;
                    }
                }


                Boolean foundBtnIcon = false;


                GameObject btnicon = null;
                Transform iconTransform = mBuyPic1.transform;
                for (int j = 0; j < iconTransform.childCount; j++)
                {
                    GameObject obj = iconTransform.GetChild(j).gameObject;
                    if (obj.name == "BtnIcon")
                    {
                        btnicon = Game.GetResourceManager().GetIconByKey(obj, (int)itd.unItemID, IconType.GemIcon, 20, IconSize.Fine);
                        foundBtnIcon = true;
                    }
                }
                if (!foundBtnIcon)
                {
                    btnicon = Game.GetResourceManager().GetIconByKey(btnicon, (int)itd.unItemID, IconType.GemIcon, 20, IconSize.Fine);
                }
                btnicon.transform.parent = mBuyPic1.transform;
                btnicon.transform.localPosition = new Vector3(0, 5, 0);
                btnicon.transform.localScale = Vector3.one;
                btnicon.name = "BtnIcon";
                btnicon.transform.localScale = new Vector3(0.999f, 0.999f, 1);
                mBuyPic1.enabled = false;

                mBuyPic2.spriteName = DBStore.instance.getCoin(itd.nCostType).CoinIcon;
                mBuyPic2.MakePixelPerfect();
                if (mBuyPic2.spriteName == "Icon_8" || mBuyPic2.spriteName == "Icon_10")
                {
                    mBuyPic2.transform.localScale = new Vector3(0.99f, 0.99f, 1);
                }
                else
                {
                    mBuyPic2.transform.localScale = Vector3.one;
                }





                mBuyText1.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[(int)itd.unItemID].ItemName));
                PlayerShopWnd.AddColourWithLabel(mBuyText1, (int)itd.unItemID);
                mBuyText2.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), count);
                // Clears the owned-count line when none are owned.
                if (count <= 0)
                {
                    mBuyText2.text = null;
                }
                // The description depends on item type: a hero fragment shows its combine count
                // and hero name, a gem its effect text, a mount equipment its first property, and
                // any other item ItemDes with its effect value. A missing gem or equipment entry
                // leaves the previous text.
                if (mShopXml[(int)itd.unItemID].ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
                {
                    mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), DBStore.instance.getItem((int)itd.unItemID).CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(DBStore.instance.getItem((int)itd.unItemID).CombineResult).NameID));
                }
                else if (mShopXml[(int)itd.unItemID].ItemType == (int)PlayerBagProxy.BagItemType.GEM)
                {
                    SanGuo.DB.Gem gemItemInfo = DBStore.instance.getGem((int)itd.unItemID);
                    if (gemItemInfo != null)
                    {
                        string propertyName = CommonDefine.PropertyType(gemItemInfo.PropID).name;
                        mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[(int)itd.unItemID].ItemDes), Game.GetLanguageByKey(gemItemInfo.Des, gemItemInfo.Effect.ToArray()));
                    }
                }
                else if (mShopXml[(int)itd.unItemID].ItemType == (int)PlayerBagProxy.BagItemType.HORSE_EQUIP)
                {
                    MountsEquip EquipItemInfo = DBStore.instance.getMountsEquip((int)itd.unItemID);
                    if (EquipItemInfo != null)
                    {
                        MountsEquip equipInfo = DBStore.instance.getMountsEquip((int)itd.unItemID);
                        if (equipInfo != null && equipInfo.Prop.Count > 0)
                        {
                            string propertyName = CommonDefine.PropertyType(equipInfo.Prop[0].id).name;
                            mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[(int)itd.unItemID].ItemDes), Game.GetLanguageByKey(propertyName) + " +" + equipInfo.Prop[0].count);
                        }
                    }
                }
                else
                {
                    mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey(mShopXml[(int)itd.unItemID].ItemDes), mShopXml[(int)itd.unItemID].ItemEffectValue);
                }

                // For these three item ids the secondary description is added under the main one.
                if (itd.unItemID == 40000009 || itd.unItemID == 40000010 || itd.unItemID == 40000011)
                {
                    mBuyText3.text = string.Format("{0}\n\n{1}", mBuyText3.text, Game.GetLanguageByKey(mShopXml[(int)itd.unItemID].ItemDes1));
                }

                UILabel linelabel = PublicFunction.GetComponentByLocalPath<UILabel>(mBuyText3.gameObject, "Desc");
                // Places Desc 20 units below the printed description; a printed height of 80 puts
                // it at y = −100.
                linelabel.transform.localPosition = new Vector3(0, -mBuyText3.printedSize.y - 20, 0);
                linelabel.text = Game.GetLanguageByKey(mShopXml[(int)itd.unItemID].ItemDes1);

                mBuyText4.text = string.Format("[b]{0}", Game.GetLanguageByKey("ShopUI00000010"));
                mBuyText6.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Code1000019"), itd.nBuyCount);
                ChooseUseNum = 1;

                mBuyText99.text = string.Format("[b]{0}", ChooseUseNum);

                addvo(itd, ChooseUseNum);
            }
        }
        //增加按钮
        else if (clickBtn.name.Equals("Add"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            uint buyLimit = itd.nBuyCount;
            int newCount = ChooseUseNum;
            // Capped at nBuyCount: with a limit of 5, a quantity of 4 becomes 5 and stays 5 on
            // later clicks.
            if (ChooseUseNum + 1 >= buyLimit)
            {
                newCount = (int)buyLimit;
            }
            else
            {
                newCount = ChooseUseNum + 1;
            }
            ChooseUseNum = newCount;
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        //增加10按钮
        else if (clickBtn.name.Equals("Add5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            uint buyLimit = itd.nBuyCount;
            int newCount = ChooseUseNum;
            // Steps by 10 but stops at the limit: with a limit of 5, a quantity of 3 goes to 5.
            if (ChooseUseNum + 10 >= buyLimit)
            {
                newCount = (int)buyLimit;
            }
            else
            {
                newCount = ChooseUseNum + 10;
            }
            ChooseUseNum = newCount;
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        //减少按钮
        else if (clickBtn.name.Equals("App"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int newCount = ChooseUseNum;
            // Never goes below 1: App5 from 7 gives −3, which is clamped to 1.
            if (ChooseUseNum - 1 <= 1)
            {
                newCount = 1;
            }
            else
            {
                newCount = ChooseUseNum - 1;
            }
            ChooseUseNum = newCount;
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        //减少10按钮
        else if (clickBtn.name.Equals("App5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);

            int newCount = ChooseUseNum;
            if (ChooseUseNum - 10 <= 1)
            {
                newCount = 1;
            }
            else
            {
                newCount = ChooseUseNum - 10;
            }
            ChooseUseNum = newCount;

            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());

            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("Refresh"))
        {
            // Refreshing is allowed while the stored refresh count is below the number of
            // refresh-cost entries. With 3 entries and a count of 1, entry 2 gives the price, and
            // the message shows 3 − 1 = 2 of 3. The player's diamonds are checked before
            // confirmation, and confirming calls OpenSendResetShopBuyCount.
            if (Mallproxys.mSpecialShopList[2015].unRemainRereshCount < DBStore.instance.SpeRefCostDic().Count)
            {
                int refreshCost = DBStore.instance.getSpeRefCost((int)Mallproxys.mSpecialShopList[2015].unRemainRereshCount + 1).Cost;
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, refreshCost))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
                else
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015061"),
                        refreshCost, (DBStore.instance.SpeRefCostDic().Count - Mallproxys.mSpecialShopList[2015].unRemainRereshCount), DBStore.instance.SpeRefCostDic().Count), OpenSendResetShopBuyCount);
                }
            }
            else
            {
                // Once the count reaches the number of entries, only a message is shown, with no
                // callback.
                ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015044")));
            }


        }
        else if (clickBtn.name.Equals("Yes"))
        {
            // Diamond and gold costs (unit × quantity) are checked here, and diamond purchases are
            // also recorded through SetDiamondUse. Other currency types are sent with no local
            // check.
            mPanelBuy.SetActive(false);
            if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_DIAMOND)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, (int)gShopItemWhithClick.nCostNum * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.DIAMOND_SHOP, 1, (int)(gShopItemWhithClick.nCostNum * ChooseUseNum), (int)gShopItemWhithClick.unItemID);
            }
            else if (gShopItemWhithClick.nCostType == (int)ShopMoneyType.SMT_GOLD)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, (int)gShopItemWhithClick.nCostNum * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }

            // If mMainBuyId is no longer in the list, buyitemId stays 0 and 0 is sent.
            uint buyitemId = 0;
            for (int i = 0; i < mListShopData.Count; i++)
            {
                if (mListShopData[i].unItemID == mMainBuyId)
                {
                    buyitemId = mListShopData[i].unItemID;
                    break;
                }
            }

            Game.GetAudioManager().PlayUIAudio(1003);
            // The purchase result comes back outside this class; ReturnOnClickBuyBack re-reads the
            // list afterwards.
            Mallproxys.SendNGReqSpecialShopping(2015u, buyitemId, (uint)ChooseUseNum, objclick, objclickbol);
        }
        else if (clickBtn.name.Equals("No"))
        {
            mPanelBuy.SetActive(false);
            Game.GetAudioManager().PlayUIAudio(700007);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
        }
    }



    private void OpenSendResetShopBuyCount()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (mallProxy != null)
        {

            // The indicator stays visible until ReturnOnClickRefreshBack or EndInitData hides it,
            // and it is shown only when the proxy was found and the request is sent.
            PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(true);
            mallProxy.SendNGReqSpecialShopReset(2015u);
        }
    }

}
