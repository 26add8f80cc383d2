/*
 * Runs a seven-tab shop window: the static PlayerShopWnd.mTypeSign picks the tab, and every
 * header, currency, refresh and buy step branches on it. Switching tabs goes through
 * InitDataShopItems, which redraws the header and asks MallProxy for the tab's goods; EndInitData
 * then reloads mListShopData and mShopXml and rebuilds the paged list, whose rows are filled one
 * frame at a time by InitItemDataMain1. A Buy click opens the purchase panel for the clicked entry
 * (itd), the Add/App buttons adjust ChooseUseNum, and Yes checks limits and currency before
 * sending the purchase. The mystic tab (2) also counts down to a timed refresh in Update, while
 * tabs 3 to 7 refresh through a confirmation dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class HRSceneShopWndComponent : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; it stops Update from sending the timed refresh
    /// request more than once, and only EndInitData clears it again.
    /// </summary>
    public static bool SendSign = false;

    /// <summary>
    /// Private and initialised false, it gates the two-section test list built by TestsWrapVod,
    /// both in Start and on the Refresh1 click.
    /// </summary>
    private bool TestBol = false;
    /// <summary>
    /// Gates the debug log lines; Start forces it back to false whatever the inspector holds.
    /// </summary>
    public bool DebugSign = false;
    /// <summary>
    /// ID of the shop entry shown in the buy panel; RefreshOnclickYesBtn uses it to find the
    /// ShopItemID to send.
    /// </summary>
    public int mMainBuyId = 0;
    /// <summary>
    /// Assigned only in InitWrap, so ReturnOnClickBuyBack and RefreshWrap need InitPropsList to
    /// have run before them.
    /// </summary>
    private PUIWrapContent wrap;
    public GameObject mGameObjectItems;
    public GameObject BtnGotoShop;


    public UISprite BlackBangd;

    public UISprite mLabelTips;
    public UISprite mLabelTips1;
    public UILabel mLabelShowText;

    public UILabel mLabelRefresh;
    public GameObject mRefresh;
    /// <summary>
    /// Item table keyed by item id, reloaded by MoniTest; cards and the buy panel read icon, name,
    /// type and description from it.
    /// </summary>
    private Dictionary<int, Item> mShopXml = new Dictionary<int, Item>();
    /// <summary>
    /// Entries of the current tab in display order; a card's global index (row × EachTypeNum +
    /// slot) indexes this list.
    /// </summary>
    private List<Shopitem> mListShopData = new List<Shopitem>();

    /// <summary>
    /// Seconds left before the timed refresh of tab 2; a negative value means no countdown, and
    /// EndInitData loads it from MallProxy.mShopRefTime.
    /// </summary>
    public float mLogictime = -1;
    /// <summary>
    /// Balance of the currency that belongs to the current tab, chosen by ShowGoldByType.
    /// </summary>
    public int mShowGold = 0;
    public int mShowSilver = 0;
    public UISprite mSpriteShowGold;
    public UISprite mSpriteShowSilver;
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

    /// <summary>
    /// Entry opened by the last Buy click; RefreshOnclickBuy sets it and gShopItemWhithClick to the
    /// same object, and the price and currency checks read one or the other.
    /// </summary>
    Shopitem itd;
    Shopitem gShopItemWhithClick;

    /// <summary>
    /// Icon object of the clicked card, passed with the anchor side below to
    /// MallProxy.SendShopingFrag.
    /// </summary>
    GameObject objclick;
    ErrorCodeWnd.POSANCHOR objclickbol;

    /// <summary>
    /// Purchase quantity in the buy panel: set to 1 when the panel opens, kept at least 1 by
    /// App/App5 and at most itd.Count by Add/Add5.
    /// </summary>
    int ChooseUseNum;

    public UISprite BuyPic1;

    public GameObject BtnSign;

    /// <summary>
    /// When true, row filling waits a frame between steps; Start and the arrow buttons set it, a
    /// Buy click clears it.
    /// </summary>
    private bool Refreshbol;

    public GameObject mPanelBuy;

    /// <summary>
    /// Item counts of the first and second sections of the test list.
    /// </summary>
    public int Long1 = 0;
    public int Long2 = 0;

    /// <summary>
    /// Vertical gaps in the test list: TipsT before the second section, EachTipsT multiplied by the
    /// second-section index.
    /// </summary>
    public float TipsT;
    public int EachTipsT;
    protected int EachTypeNumT;
    protected int EachTypeSpacingT;

    public PUIWrapContent TestsWrap;

    /// <summary>
    /// Cap on resets for tabs 3 to 7, parsed in Awake; int.Parse throws if the table value is not a
    /// whole number.
    /// </summary>
    private int mMaxValue;

    /// <summary>
    /// Fetched again in Awake, EndInitData and RefreshGolds, so reads after those calls see the
    /// current proxy.
    /// </summary>
    private PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
    /// <summary>
    /// Player info used for the level, VIP and currency checks; Awake must set it before
    /// isOpenEnumKeys reads info.level.
    /// </summary>
    private PlayerBaseInfo info;
    /// <summary>
    /// Set in Awake and never cleared in this class, so Update calls NoDataRephe on every frame.
    /// </summary>
    private bool startupdata;
    /// <summary>
    /// Number of shop entries; a row fill hides every slot whose global index reaches this count.
    /// </summary>
    public int num;

    /// <summary>
    /// Reloads the current tab's entries and the item table; the buy callback, refresh and
    /// EndInitData call it before they redraw.
    /// </summary>
    void MoniTest()
    {
        mListShopData = MallProxy.GetListShopDatas(PlayerShopWnd.mTypeSign);
        mShopXml = DBStore.instance.ItemDic();
    }

	void Awake ()
	{
        // Reads the reset cap first, because the refresh button handler later compares it with
        // mp.mHaveReftimeNum.
        mMaxValue = int.Parse( DBStore.instance.getRoleBase(105).Value); 

		var Allbtn = PublicFunction.GetComponentByLocalPath<UIGrid> (gameObject, string.Format ("PanelBg/WindegetBg/line"));

		proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		info = proxy.playerBaseInfo; 	
		// Tabs 1 to 7 map to buttons BtnSign1..BtnSign7; a button is hidden when the player's
		// level is below that shop's OpenLv.
		for (int i = 1; i < 8; i++) {
			if (isOpenEnumKeys (i)==false) {
				PublicFunction.GetComponentByLocalPath<Transform> (gameObject, string.Format ("PanelBg/WindegetBg/line/BtnSign{0}", i)).gameObject.SetActive (false);
			}
		}
		Allbtn.gameObject.SetActive (true);
		startupdata = true;
	}

    void Start()
    {
        // Moves the selection highlight onto the button of the tab that was active when the window
        // opened.
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg/BtnSign")).position =
        PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg/line/BtnSign{0}",PlayerShopWnd.mTypeSign)).position;
        Refreshbol = true;
        DebugSign = false;
        NoDataRephe();
        // The true argument also collects inactive children, so buttons shown later still route
        // clicks to DealClickUIButton.
        BoxCollider[] btn = gameObject.GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < btn.Length; i++)
        {
            UIEventListener.Get(btn[i].gameObject).onClick = DealClickUIButton;
        }
        if (TestBol)
        {
            TestsWrapVod();
        }        
    }

	/// <summary>
	/// Redraws the header for the current tab: banner, tip, currency icon, refresh text and
	/// balances, then sets the arrow buttons.
	/// </summary>
	void NoDataRephe ()
	{
		mLabelTips1.enabled = true;
        RefreshTipsByType();

        mLabelTips.MakePixelPerfect();
        mLabelTips1.MakePixelPerfect();
        mSpriteShowGold.MakePixelPerfect();
        // These two coin sprites get a 0.99 scale after MakePixelPerfect; every other sprite is
        // reset to 1 so no scale is left over from a previous tab.
        if (mSpriteShowGold.spriteName == "Icon_8" || mSpriteShowGold.spriteName == "Icon_10")
        {
            mSpriteShowGold.transform.localScale = new Vector3(0.99f, 0.99f, 1);
        }
        else
        {
            mSpriteShowGold.transform.localScale = Vector3.one;  
        }
        // Only tab 2 shows the countdown; before a refresh time is known (mLogictime < 0) the time
        // slot is left empty.
        if (PlayerShopWnd.mTypeSign == 2)
        {
            if (mLogictime >= 0)
            {
                mLabelRefresh.text = string.Format (Game.GetLanguageByKey ("ShopUI00000006"), PublicFunction.TransTimeSecondIntToString ((int)mLogictime));
            }
            else
            {
                mLabelRefresh.text = string.Format (Game.GetLanguageByKey ("ShopUI00000006"), string.Empty);
            }
        }
        else
        {
            mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
        }
        RefreshGolds();
        SetShopLeftRoRight();
	}

    /// <summary>
    /// Each tab picks its banner sprite, tip text key and the coin id whose icon marks the currency
    /// (1, 8, 6, 12, 5, 11, 15 for tabs 1 to 7); tab 1 is the only one that hides the refresh
    /// button.
    /// </summary>
    void RefreshTipsByType()
    {
        switch (PlayerShopWnd.mTypeSign)
        {
            case 1:
                mLabelTips.spriteName = "SG_UI_BShop_YuanBao";
                mLabelTips1.spriteName = "SG_UI_BShop_YuanBao";
                SetTips(Game.GetLanguageByKey("MainUI00035"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(1).CoinIcon;
                mRefresh.SetActive(false);
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 2:
                mLabelTips.spriteName = "SG_UI_BShop_ShenMi";
                mLabelTips1.spriteName = "SG_UI_BShop_ShenMi";
                SetTips(Game.GetLanguageByKey("MainUI00036"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(8).CoinIcon;
                mRefresh.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold").MakePixelPerfect();
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 3:
                mLabelTips.spriteName = "SG_UI_BShop_ShengWang";
                mLabelTips1.spriteName = "SG_UI_BShop_ShengWang";
                SetTips(Game.GetLanguageByKey("MainUI00037"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(6).CoinIcon;
                mRefresh.SetActive(true);
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;

            case 4:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                SetTips(Game.GetLanguageByKey("MainUI00039"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                mRefresh.SetActive(true);
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 5:
                mLabelTips.spriteName = "SG_UI_BShop_YueLi";
                mLabelTips1.spriteName = "SG_UI_BShop_YueLi";
                SetTips(Game.GetLanguageByKey("MainUI00034"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(5).CoinIcon;
                mRefresh.SetActive(true);
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 6:
                mLabelTips.spriteName = "SG_UI_BShop_GuoGong";
                mLabelTips1.spriteName = "SG_UI_BShop_GuoGong";
                SetTips(Game.GetLanguageByKey("MainUI00038"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(11).CoinIcon;
                mRefresh.SetActive(true);
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 7:
                mLabelTips.spriteName = "SG_UI_BShop_wushuang";
                mLabelTips1.spriteName = "SG_UI_BShop_wushuang";
                SetTips(Game.GetLanguageByKey("MainUI00033"));
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(15).CoinIcon;
                mRefresh.SetActive(true);
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            default:
                Debug.LogWarning("Never happen!");
                break;
        }
    }

    /// <summary>
    /// Writes the tip text, moves the highlight onto the current tab's button and lines the tip
    /// label up with that button's local x.
    /// </summary>
    void SetTips(string tipText)
    {
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(mLabelTips1.gameObject, "Tip");
        Transform tans = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("PanelBg/WindegetBg/line/BtnSign{0}", PlayerShopWnd.mTypeSign));
        lab.text = tipText;
        SetBtnSign(tans.gameObject);
        lab.transform.localPosition = new Vector3(tans.localPosition.x, lab.transform.localPosition.y, lab.transform.localPosition.z);
    }

    void Update()
    {
        // The countdown runs only on tab 2 while no timed request is pending. For example, from
        // 2.5 s it ticks down each frame, the label shows (int)2.5 = 2, and once the value drops
        // below 0 one request with argument 1 is sent.
        if (SendSign == false && PlayerShopWnd.mTypeSign == 2)
        {
			if (mLogictime >= 0) {
				mLogictime -= Time.deltaTime;
				mLabelRefresh.text = string.Format (Game.GetLanguageByKey ("ShopUI00000006"), PublicFunction.TransTimeSecondIntToString ((int)mLogictime));
			} else {
				// Set before sending so that later frames skip this block until EndInitData resets
				// the flag.
				SendSign = true;
				MallProxy.SendShopRefreshFrag (1);
				if (DebugSign) {
					Debug.Log ("时间到，发送定时刷新消息");
				}
			}
        }
        if (startupdata)
        {
            NoDataRephe();
        }
    }

    /// <summary>
    /// Order matters: info first, then the header, the refresh time and the data reload; SendSign
    /// is cleared so the countdown can resume, then the list is rebuilt with its scroll position
    /// reset.
    /// </summary>
    public void EndInitData()
    {
        proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		info = proxy.playerBaseInfo; 	
        NoDataRephe();
        mLogictime = MallProxy.mShopRefTime;
        MoniTest();
              
        SendSign = false;
        InitPropsList(true);
        // Hides the reset animation that OpenSendResetShopBuyCount shows when a reset is
        // requested.
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false );
    }

    /// <summary>
    ///商店购买回调 
    /// </summary>
    public void ReturnOnClickBuyBack()
    {
        // Reloads the entries before wrap.RefreshList so the cards show the new remaining counts;
        // wrap must already exist from InitWrap.
        MoniTest();
        wrap.RefreshList();
        RefreshGolds();	
    }

    /// <summary>
    ///商店刷新回调
    /// </summary>
    public void ReturnOnClickRefreshBack()
    {
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);
        if (DebugSign)
        {
            Debug.LogWarning("刷新成功");
        }
        // Recomputes the row count from the new data before the refresh button label is redrawn.
        RefreshWrap();
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        MallProxy mp = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (PlayerShopWnd.mTypeSign == 2)
        {

            mRefresh.SetActive(true);
            if (mp != null )
            {
                //刷新消耗
                int haveReftimeNum = 0;
                // The cost key is the done-refresh count plus one, with the count capped at 14: 3
                // refreshes gives key 4, while 20 gives key 15. A missing key leaves the cost at
                // 0.
                int refreshCount = mp.mHaveReftimeNum;
                if (refreshCount >= 14)
                {
                    refreshCount = 14;
                }
                if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(refreshCount + 1))
                {
                    haveReftimeNum = DBStore.instance.MysticshopRefreshCostDic()[refreshCount + 1].Cost;
                }
                // A cost of 0 shows the free-refresh text and hides the gold icon.
                if (haveReftimeNum > 0)
                {
                    lab.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), haveReftimeNum);
                    sp.enabled = true;
                }
                else
                {
                    lab.text = Game.GetLanguageByKey("LingKai1015063").Replace(" ", string.Empty);
                    sp.enabled = false;
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6 || PlayerShopWnd.mTypeSign == 7)
        {
            // Looks for the ShopReset row of this shop whose ResetTime is the next reset (done +
            // 1) and passes its CostType[1] amount on.
            foreach (ShopReset shopRes in DBStore.instance.ShopResetDic().Values)
            {
                if (shopRes.ShopID == PlayerShopWnd.mTypeSign && shopRes.ResetTime == (mp.mHaveReftimeNum + 1))
                {
                    RefreshDiamondUse(shopRes.CostType[1], shopRes.ResetTime);

                }
            }

            GameObject refreshAnim = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn").gameObject;
            refreshAnim.SetActive(false);
            Debug.LogWarning("1 = " + mp.mHaveReftimeNum + "//2 = " + mMaxValue);
            lab.text = Game.GetLanguageByKey("LingKai1015042").Replace(" ", string.Empty);
            sp.enabled = false;
        }
    }

    /// <summary>
    /// Maps tabs 3 to 7 to their own DiamondUse kind and passes the amount and the reset number on
    /// to PlayerProxy.SetDiamondUse.
    /// </summary>
    private void RefreshDiamondUse(int itemCurrency, int resetTimes)
    {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        switch (PlayerShopWnd.mTypeSign)
        {
            case 3:
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, itemCurrency, resetTimes);
                break;
            case 4:
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_SHOP_RESET, 1, itemCurrency, resetTimes);
                break;
            case 5:
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, itemCurrency, resetTimes);
                break;
            case 6:
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, itemCurrency, resetTimes);
                break;

            case 7:
                proxy.SetDiamondUse(PlayerProxy.DiamondUse.PEERLESS_SHOP_RESET, 1, itemCurrency, resetTimes);
                break;
            default:
                Debug.LogWarning("Never happen!");
                break;
        }
    }

    /// <summary>
    /// Row count is ceil(num / 4) with a fixed 4 per row, for example num 10 gives 10 % 4 = 2 and
    /// (10 + 2) / 4 = 3 rows, whereas InitWrap uses wrap.EachPageNum.
    /// </summary>
    private void RefreshWrap()
    {
        wrap.first = 0;
        MoniTest();
        num = mListShopData.Count;
        if (num % 4 == 0)
        {
            wrap.maxNum = num / 4;
        }
        else
        {
            wrap.maxNum = (num + (4 - num % 4)) / 4;
        }
        // Passes false here, while EndInitData goes through InitWrap with true.
        wrap.Reset(false);
    }

    /// <summary>
    /// 刷新金钱
    /// </summary>
    public void RefreshGolds()
    {
		proxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		info = proxy.playerBaseInfo; 
        // The first balance depends on the tab; silver is shown on every tab.
        ShowGoldByType();
        mShowSilver = info.silver;
        mLabelShowGold.text = string.Format("[b]{0}", mShowGold.ToString());
        mLabelShowSilver.text = string.Format("[b]{0}", mShowSilver.ToString());
    }

    /// <summary>
    /// Picks the info field that matches the tab's currency; an unknown tab logs a warning and
    /// leaves the previous mShowGold on screen.
    /// </summary>
    private void ShowGoldByType()
    {
        switch (PlayerShopWnd.mTypeSign)
        {
            case 1:
                mShowGold = info.diamond;
                break;
            case 2:
                mShowGold = info.jade;
                break;
            case 3:
                mShowGold = info.honour;
                break;
            case 4:
                mShowGold = info.gong;
                break;
            case 5:
                mShowGold = info.exploit;
                break;
            case 6:
                mShowGold = info.nationContribute;
                break;
            case 7:
                mShowGold = info.dwHeroCoin;
                break;
            default:
                Debug.LogWarning("Sign Error!");
                break;
        }
    }

    /// <summary>
    /// 初始化物品
    /// </summary>
    /// <param name="type">Type.</param>
    public void InitDataShopItems(int type)
    {
        // The static tab has to be set first, because NoDataRephe and everything after it read it;
        // the list itself is rebuilt later in EndInitData, not here.
        PlayerShopWnd.mTypeSign = type;
        NoDataRephe();
        MallProxy.SendShopDatasItemsByWnd();
    }

    /// <summary>
    /// Both arrows start hidden and are shown together if any other shop in the Shopturn table is
    /// open at the player's level.
    /// </summary>
    void SetShopLeftRoRight()
    {
        GameObject leftBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnLeft").gameObject;
        leftBtn.SetActive(false);
        GameObject rightBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnRight").gameObject;
        rightBtn.SetActive(false);
        List<Shopturn> listschengx = new List<Shopturn>(DBStore.instance.ShopturnDic().Values);
        for (int i = 0; i < listschengx.Count; i++)
        {
            if (PlayerShopWnd.mTypeSign != listschengx[i].ShopID)
            {
                SetFunctionOpenEnumKeys(listschengx[i].ShopID);
            }
        }
    }

    void SetFunctionOpenEnumKeys(int id)
    {
        if (info.level >= DBStore.instance.getShopturn(id).OpenLv)
        {
            GameObject leftBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnLeft").gameObject;
            leftBtn.SetActive(true);
            GameObject rightBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnRight").gameObject;
            rightBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Finds the current shop's position i in the Shopturn list and steps backwards with
    /// wrap-around until SetEnumKeys opens an unlocked shop. With 7 shops and i = 1, j = 1 gives
    /// index 0 and j = 2 gives -1 + 7 = 6. At j = Count the step reaches the current shop again.
    /// </summary>
    void SetShopLeft()
    {
        List<Shopturn> listschengx = new List<Shopturn>(DBStore.instance.ShopturnDic().Values);
        for (int i = 0; i < listschengx.Count; i++)
        {
            if (PlayerShopWnd.mTypeSign == listschengx[i].ShopID)
            {
                for (int j = 1; j < listschengx.Count + 1; j++)
                {
                    if (i - j >= 0)
                    {
                        if (SetEnumKeys(listschengx[i - j].ShopID))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (SetEnumKeys(listschengx[i - j + listschengx.Count].ShopID))
                        {
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Mirror of SetShopLeft, stepping forwards: with 7 shops and i = 5, j = 1 gives 6 and j = 2
    /// gives 7 - 7 = 0. The order follows the order in which the dictionary yields its values.
    /// </summary>
    void SetShopRight()
    {
        List<Shopturn> listschengx = new List<Shopturn>(DBStore.instance.ShopturnDic().Values);
        for (int i = 0; i < listschengx.Count; i++)
        {
            if (PlayerShopWnd.mTypeSign == listschengx[i].ShopID)
            {
                for (int j = 1; j < listschengx.Count + 1; j++)
                {
                    if (i + j >= listschengx.Count)
                    {
                        if (SetEnumKeys(listschengx[i + j - listschengx.Count].ShopID))
                        {
                            return;
                        }
                    }
                    else
                    {
                        if (SetEnumKeys(listschengx[i + j].ShopID))
                        {
                            return;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 切换Tag
    /// </summary>
    bool SetEnumKeys(int id)
    {
        if (info.level >= DBStore.instance.getShopturn(id).OpenLv)
        {
            InitDataShopItems(id);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 切换Tag
    /// </summary>
    bool isOpenEnumKeys(int id)
    {
        if (info.level >= DBStore.instance.getShopturn(id).OpenLv)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Sets up the refresh button for the tab, re-binds click handlers, closes the buy panel and
    /// rebuilds the list. Scrolling is turned off when there are 2 rows or fewer, and the
    /// empty-shop label shows when there are none.
    /// </summary>
    void InitPropsList(bool resetPosition)
    {
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite sp = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        UISprite ling = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "Ling"); ; 
        UILabel lingLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "LingLabel"); ; 
        // The token icon and count are cleared first, so they show only when the tab 2 branch
        // below turns them on again.
        ling.enabled = false;
        lingLabel.text = null;
        MallProxy mp = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (PlayerShopWnd.mTypeSign == 2)
        {
            mRefresh.SetActive(true);
            
            int mValue = 40000011;
            // The id of the token item used to pay for refreshes is read from the role base table.
            int.TryParse(DBStore.instance.RoleBaseDic()[156].Value, out mValue);
            uint ownedCount = HaveNumValue(mValue);
            //刷新消耗
            int haveReftimeNum = CostValue();
            if (haveReftimeNum > 0)
            {
                // With a cost due, a player without tokens sees the price and gold icon; a player
                // with tokens sees a blank price and "×count" beside the token icon.
                if (ownedCount <= 0)
                {
                    lab.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), haveReftimeNum);
                    sp.enabled = true;
                }
                else
                {
                    lab.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), "    ");
                    ling.enabled = true;
                    lingLabel.text = string.Format("[b]×{0}", ownedCount);
                    sp.enabled = false;
                }
            }
            else
            {
                lab.text = Game.GetLanguageByKey("LingKai1015063").Replace("  ", string.Empty);
                sp.enabled = false;
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6 || PlayerShopWnd.mTypeSign == 7)
        {
            mRefresh.SetActive(true);
            foreach (ShopReset shopRes in DBStore.instance.ShopResetDic().Values)
            {
                if (shopRes.ShopID == PlayerShopWnd.mTypeSign && shopRes.ResetTime == (mp.mHaveReftimeNum+1))
                {
                    RefreshDiamondUse(shopRes.CostType[1], shopRes.ResetTime);
                    
                }
            }

            GameObject refreshAnim = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn").gameObject;
            refreshAnim.SetActive(false);
            mLabelRefresh.enabled = true;
            mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
            lab.text = Game.GetLanguageByKey("LingKai1015042").Replace(" ", string.Empty);
            sp.enabled = false;
        }

        // Unlike Start, inactive children are skipped here, so only the buttons active at this
        // moment are re-bound.
        BoxCollider[] btn = gameObject.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < btn.Length; i++)
        {
            UIEventListener.Get(btn[i].gameObject).onClick = DealClickUIButton;
        }
        mPanelBuy.SetActive(false);
        // Closes the buy panel and puts it back at the origin, so a purchase left open before a
        // data reload does not stay on screen.
        mPanelBuy.transform.localPosition = Vector3.zero;
        InitWrap(resetPosition);
        if (wrap.maxNum <= 2)
        {
            mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }

        if (wrap.maxNum > 0)
        {
            mLabelShowText.enabled = false;
        }
        else
        {
            mLabelShowText.enabled = true;
        }
    }

    /// <summary>
    /// Returns the owned count of an item id: in the normal bag the last match wins, a
    /// hero-fragment match replaces it and ends the search, and no match returns 0.
    /// </summary>
    uint HaveNumValue(int mValue)
    {
        uint have = 0;
        PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach (PlayerBagProxy.PackItem packItem in proxy.packItems.Values)
        {
            if (packItem.serverInfo.tid == mValue)
            {
                have = packItem.serverInfo.count;
            }
        }
        foreach (PlayerBagProxy.HeroPackItem herobagItem in proxy.heroFragmentItems.Values)
        {
            if (herobagItem.serverInfo.tid == mValue)
            {
                have = herobagItem.serverInfo.count;
                break;
            }
        }
        return have;
    }

    /// <summary>
    /// Same refresh price lookup as in ReturnOnClickRefreshBack: the done count, capped at 14, plus
    /// one is the key, and a missing key costs 0.
    /// </summary>
    int CostValue()
    {
        MallProxy mp = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        int haveReftimeNum = 0;
        int refreshCount = mp.mHaveReftimeNum;
        if (refreshCount >= 14)
        {
            refreshCount = 14;
        }
        if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(refreshCount + 1))
        {
            haveReftimeNum = DBStore.instance.MysticshopRefreshCostDic()[refreshCount + 1].Cost;
        }
        return haveReftimeNum;
    }

    private void InitWrap(bool resetPosition)
    {
        // Row count is ceil(num / EachPageNum): with 3 per row and num 7, 7 % 3 = 1 gives (7 + 2)
        // / 3 = 3 rows, and num 0 gives 0 rows.
        wrap = mGameObjectItems.GetComponent<PUIWrapContent>();
        num = mListShopData.Count;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;
        }
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        wrap.first = 0;
        // The wrap calls InitItemDataMain with a row object and a row index whenever it needs that
        // row drawn.
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(resetPosition);
    }

	/// <summary>
	/// Copied from the wrap in InitWrap; the row-filling code reads them, so they hold 0 until
	/// InitWrap has run.
	/// </summary>
	protected int EachTypeNum;
	protected int EachTypeSpacing;
    // The fill coroutine last started for each row object, so a newer fill replaces an older one.
    private Dictionary<GameObject, Coroutine> mRowFills = new Dictionary<GameObject, Coroutine>();
    /// <summary>
    /// Starts the fill coroutine for this row through mRowFills.
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        PublicFunction.RestartCoroutine(this, mRowFills, item, InitItemDataMain1(item, index));
    }

    /// <summary>
    /// The row template "Item" is the first slot; the other slots are siblings named Item0, Item1
    /// and so on. Existing ones are hidden and collected, missing ones are cloned, and each is then
    /// filled with a global item index.
    /// </summary>
    IEnumerator InitItemDataMain1(GameObject item, int index)
    {
		List<bool> intlist = new List<bool>();
        GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
		List<GameObject> objlist = new List<GameObject>();
        for (int i = 0; i < EachTypeNum - 1; i++)
        {
            intlist.Add(false);
        }
        Transform tran = items.transform.parent;
		for (int i = 0; i < tran.childCount; i++)
		{
			GameObject tarobj = tran.GetChild(i).gameObject;
			for(int j = 0; j < EachTypeNum;j++)
			{
				if (tarobj.name == "Item" + j)
				{
					tarobj.SetActive(false);
					intlist[j] = true;
					objlist.Add(tarobj);
				}
			}
		}
        // "yield return 1" waits one frame, so with Refreshbol set a row appears over several
        // frames instead of all at once.
        if (Refreshbol)
        {
            yield return 1;
        }
		CreateItemPrefab(intlist, objlist, items);
		// Turns the row index into the template's global index, for example row 2 with 4 per row
		// gives 8, and the extra slots get 9, 10 and 11.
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
			// A slot past the end of the data stays hidden: with num 10, items 8 and 9 are shown
			// and the slots for 10 and 11 are not.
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

	/// <summary>
	/// Clones the template for each slot not found, placing slot i at (i + 1) × EachTypeSpacing to
	/// the right of the template (spacing 200 puts Item0 at +200), binds its buttons and leaves it
	/// hidden for the caller to show.
	/// </summary>
	private void CreateItemPrefab(List<bool> intlist, List<GameObject> objlist, GameObject items)
	{
		for(int i = 0; i < intlist.Count; i++)
		{
			if (intlist[i] == false)
			{
				GameObject newItem = GameObject.Instantiate(items) as GameObject;
				newItem.transform.parent = items.transform.parent;
				newItem.transform.localPosition = new Vector3(items.transform.localPosition.x + (i +1)*EachTypeSpacing, items.transform.localPosition.y, items.transform.localPosition.z);
				newItem.transform.localScale = Vector3.one;
				newItem.name = "Item" + i;
				intlist[i] = true;
				objlist.Add(newItem);

                BoxCollider[] btn = newItem.gameObject.GetComponentsInChildren<BoxCollider>();
                for (int j = 0; j < btn.Length; j++)
                {
                    UIEventListener.Get(btn[j].gameObject).onClick = DealClickUIButton;
                }
                newItem.SetActive(false);
			}
		}
	}



    /// <summary>
    /// Fills one card from mListShopData[index]; the index goes into the card's own UILabel first,
    /// because RefreshOnclickBuy reads it back from the Buy button's parent.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        #region offical
        item.GetComponent<UILabel>().text = index.ToString();
        if (index > mListShopData.Count-1)
        {
            return;
        }
        Shopitem data = mListShopData[index];
        UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon/Label");
        UILabel textLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text/Text");
        UILabel costLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Gold");
        UILabel limitLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Text");
        UISprite Gold = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Gold/Pic");
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UISprite buynone = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasNone");
        UILabel lab = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "VIP");
        bool iniborol = false;
        GameObject Newitem = null;
        Transform icony = icon.transform;
        // Reuses the card's existing BtnIcon child when there is one; otherwise null is passed so
        // the resource manager supplies the icon object.
        for (int i = 0; i < icony.childCount; i++)
        {
            GameObject tarobj = icony.GetChild(i).gameObject;
            if (tarobj.name == "BtnIcon")
            {
                Newitem = Game.GetResourceManager().GetIconByKey(tarobj, data.ShopItemID, IconType.GemIcon, 8, IconSize.Fine);
                iniborol = true;
            }
        }
        if (!iniborol)
        {
            Newitem = Game.GetResourceManager().GetIconByKey(Newitem, data.ShopItemID, IconType.GemIcon, 8, IconSize.Fine);
        }
        Newitem.transform.parent = icon.transform;
        Newitem.transform.localPosition = Vector3.zero;
        Newitem.transform.localScale = Vector3.one;
        Newitem.name = "BtnIcon";
        Newitem.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        // The icon's collider is disabled and the plain icon sprite is hidden, leaving the created
        // icon object as the visible picture.
        Newitem.GetComponent<BoxCollider>().enabled = false;
        icon.enabled = false;
        UIEventListener.Get(Newitem).onClick = DealClickUIButton;
        if (mShopXml.ContainsKey(data.ShopItemID))
        {
            if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[data.ShopItemID].ItemIcon) != null)
            {
                icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[data.ShopItemID].ItemIcon);
            }
            
        }
        else
        {
            // An item missing from the item table is logged and the card's remaining fields are
            // left as they were.
            Debug.LogWarning(data.ShopItemID);
            return;
        }
        icon.spriteName = mShopXml[data.ShopItemID].ItemIcon;
        Gold.spriteName = DBStore.instance.getCoin(data.CostValue[0]).CoinIcon;
        Gold.MakePixelPerfect();
        if (Gold.spriteName == "Icon_8" || Gold.spriteName == "Icon_10")
        {
            Gold.transform.localScale = new Vector3(0.99f, 0.99f, 1);
        }
        else
        {
            Gold.transform.localScale = Vector3.one;  
        }

        lab.gameObject.SetActive(false);
        // Limit[0] == 1 marks a VIP requirement; the VIP label appears only while Limit[1] is
        // above the player's VIP level.
        if (data.Limit != null && data.Limit.Count > 1 && data.Limit[0] == 1 && data.Limit[1] > info.vipLevel)
        {
            lab.text = string.Format(Game.GetLanguageByKey("LingKai1015026"), data.Limit[1]);
            lab.gameObject.SetActive(true);
        }

        // The sold-out marker shows when no purchases remain.
        buynone.gameObject.SetActive(data.Count <= 0);

        costLabel.text = string.Format("[b]{0}", data.CostValue[1].ToString());
        if (data.CountCondition == 1)
        {
            limitLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000015"), data.Count);//每日可买
        }
        else if (data.CountCondition == 2)
        {
            limitLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000016"), data.Count); //每周可买
        }
        else if (data.CountCondition == 3)
        {
            limitLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000017"), data.Count); //每月可买
        }
        else
        {
            limitLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000007"), data.Count);
        }
            nameLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[data.ShopItemID].ItemName));
        PlayerShopWnd.AddColourWithLabel(nameLabel, data.ShopItemID);
        #endregion
    }

    /// <summary>
    /// Enables the minus buttons when the quantity is above 1 and the plus buttons when it is below
    /// the entry's Count. With Count 1 and quantity 1, every collider is off and BlackBangd is
    /// shown over the buttons.
    /// </summary>
    void addvo(Shopitem shopItem,int buyCount)
    {
        RefreshBuyText5();
        GameObject app5Btn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/App5").gameObject;
        GameObject appBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/App").gameObject;
        GameObject add5Btn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/Add5").gameObject;
        GameObject addBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/Add").gameObject;
        Shopitem data = null;
        data = shopItem;
        int maxCount = 0;
        maxCount = shopItem.Count;
        RecyclingProxy.SetAddAndAppBtn(app5Btn.gameObject, buyCount > 1);
        RecyclingProxy.SetAddAndAppBtn(appBtn.gameObject, buyCount > 1);
        RecyclingProxy.SetAddAndAppBtn(add5Btn.gameObject, buyCount < maxCount);
        RecyclingProxy.SetAddAndAppBtn(addBtn.gameObject, buyCount < maxCount);
        if (add5Btn.GetComponent<BoxCollider>().enabled == false && addBtn.GetComponent<BoxCollider>().enabled == false && app5Btn.GetComponent<BoxCollider>().enabled == false && appBtn.GetComponent<BoxCollider>().enabled == false)
        {
            BlackBangd.enabled = true;
        }
        else
        {
            BlackBangd.enabled = false;
        }   

    }

	void RefreshBuyText5()
	{
        // Total price is unit price × quantity, in brown; it turns red when the tab currency,
        // chosen by CostValue[0], is short. For example, 50 × 3 = 150 against 120 diamonds shows
        // red, and an unlisted currency id keeps brown.
        mBuyText5.text = string.Format("[b][4f392c]{0}", itd.CostValue[1] * ChooseUseNum);
        if (gShopItemWhithClick.CostValue[0] == 1)////1钻石2铜钱3体力4级别经验6荣誉12枭雄值5功勋11国家贡献8玉佩
		{
			if (proxy.playerBaseInfo.diamond < (itd.CostValue [1] * ChooseUseNum)) {
				mBuyText5.text = string.Format ("[b][FF0000]{0}", itd.CostValue [1] * ChooseUseNum);
			}
		}
		else if(gShopItemWhithClick.CostValue[0] == 2)
		{
			if (proxy.playerBaseInfo.silver < (itd.CostValue [1] * ChooseUseNum)) {
				mBuyText5.text = string.Format ("[b][FF0000]{0}", itd.CostValue [1] * ChooseUseNum);
			}
		}
		else if(gShopItemWhithClick.CostValue[0] == 6)
		{
			if (proxy.playerBaseInfo.honour < (itd.CostValue [1] * ChooseUseNum)) {
				mBuyText5.text = string.Format ("[b][FF0000]{0}", itd.CostValue [1] * ChooseUseNum);
			}
		}
        else if (gShopItemWhithClick.CostValue[0] == 12)
        {
            if (proxy.playerBaseInfo.gong < (itd.CostValue[1] * ChooseUseNum))
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 5)
        {
            if (proxy.playerBaseInfo.exploit < (itd.CostValue[1] * ChooseUseNum))
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 11)
        {
            if (proxy.playerBaseInfo.nationContribute < (itd.CostValue[1] * ChooseUseNum))
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 8)
        {
            if (proxy.playerBaseInfo.jade < (itd.CostValue[1] * ChooseUseNum))
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 15)
        {
            if (proxy.playerBaseInfo.dwHeroCoin < (itd.CostValue[1] * ChooseUseNum))
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
	}

    /// <summary>
    /// Dispatches on the clicked object's name, so prefab names must match these strings exactly.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        #region ClickBtn
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerShopWnd.NAME);
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            RefreshOnclickBuy(clickBtn);
		}
		else if(clickBtn.name.Equals("Add"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			int maxCount = 0;
			maxCount = itd.Count;
            // Plus steps are capped at itd.Count: with Count 25 and quantity 20, Add5 gives 30,
            // which is cut to 25.
            ChooseUseNum++;
            if (ChooseUseNum >= maxCount)
            {
                ChooseUseNum = maxCount;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
		}
		else if(clickBtn.name.Equals("Add5"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			int maxCount = 0;
			maxCount = itd.Count;
			// Add5 and App5 move the quantity by 10.
			ChooseUseNum += 10;
			if (ChooseUseNum >= maxCount)
			{
				ChooseUseNum = maxCount;
			}
			mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());   
			addvo(itd, ChooseUseNum);
		}
		else if(clickBtn.name.Equals("App"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			ChooseUseNum--;
			// Minus steps never go below 1: quantity 3 after App5 is -7, which becomes 1.
			if (ChooseUseNum <= 1)
			{
				ChooseUseNum = 1;
			}
			mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());   
			addvo(itd, ChooseUseNum);   
		}
		else if(clickBtn.name.Equals("App5"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			ChooseUseNum-=10;
			if (ChooseUseNum <= 1)
			{
				ChooseUseNum = 1;
			}
			mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());   
			addvo(itd, ChooseUseNum);
		}
        else if (clickBtn.name.Equals("Refresh"))
        {
            RefreshOnclickRefreshBtn();
        }
        else if (clickBtn.name.Equals("Refresh1"))
        {
            if (TestBol)
            {
                TestsWrapVod();
            }
        }
        else if (clickBtn.name.Equals("Yes"))
        {
            RefreshOnclickYesBtn();
        }
        else if (clickBtn.name.Equals("No"))
        {
            mPanelBuy.SetActive(false);
            Game.GetAudioManager().PlayUIAudio(700007);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {

        }
        else if (clickBtn.name.Equals("BtnLeft"))
        {
            // Switching shops with the arrows turns the frame-by-frame row filling back on.
            Refreshbol= true;
            Game.GetAudioManager().PlayUIAudio(1001);
            SetShopLeft();
        }
        else if (clickBtn.name.Equals("BtnRight"))
        {
            Refreshbol= true;
            Game.GetAudioManager().PlayUIAudio(1001);
            SetShopRight();
        }
        else if (clickBtn.name.Equals("BtnSign1"))
        {
            RefreshShopByType(1, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnSign2"))
        {
            RefreshShopByType(2, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnSign3"))
        {
            RefreshShopByType(3, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnSign4"))
        {
            RefreshShopByType(4, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnSign5"))
        {
            RefreshShopByType(5, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnSign6"))
        {
            RefreshShopByType(6, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnSign7"))
        {
            RefreshShopByType(7, clickBtn);
        }
        else if (clickBtn.name.Equals("BtnGotoShop"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().CloseWnd(PlayerShopWnd.NAME);
            Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME);
        }
        #endregion
    }

    /// <summary>
    /// Closes the panel first, then stops at the first failed check: a Limit gate (1 = VIP level, 3
    /// = player level), then the balance of the currency for quantity × price. Only when every
    /// check passes is the purchase sent.
    /// </summary>
    void RefreshOnclickYesBtn()
    {
		mPanelBuy.SetActive(false);
        //判断所购物品属性不足
        if (itd.Limit != null && itd.Limit.Count > 0)
        {
            switch (itd.Limit[0])
            {
                case 1:
                    if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_VIP_LEVEL, itd.Limit[1])) return;
                    break;
                case 3:
                    if (proxy.playerBaseInfo.level < itd.Limit[1])
                    {
                        Facade.Instance.SendNotification(CALNERENDefine.CLIENT_MESSAGE,
                            string.Format(Game.GetLanguageByKey("ShopUI00000021"), itd.Limit[1]));
                        return;
                    }
                    break;
            }
        }
        if (gShopItemWhithClick.CostValue[0] == 1)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_DIAMOND, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
            PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Only diamond purchases also record the spend through SetDiamondUse before the
            // request goes out.
            proxy.SetDiamondUse(PlayerProxy.DiamondUse.DIAMOND_SHOP, 1,
                gShopItemWhithClick.CostValue[1] * ChooseUseNum, gShopItemWhithClick.ShopItemID);
        }
        else if (gShopItemWhithClick.CostValue[0] == 2)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_GOLD, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
        }
        else if (gShopItemWhithClick.CostValue[0] == 6)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_HONOUR, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
        }
        else if (gShopItemWhithClick.CostValue[0] == 12)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_GONG, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
        }
        else if (gShopItemWhithClick.CostValue[0] == 5)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_EXPLOIT, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
        }
        else if (gShopItemWhithClick.CostValue[0] == 11)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
        }
        else if (gShopItemWhithClick.CostValue[0] == 8)
        {
            if (RoleAttrUnenoughByType(PlayerProxy.RoleAttrType.RA_JADE, gShopItemWhithClick.CostValue[1] * ChooseUseNum)) return;
        }

        int itemId = 0;
        // The ShopItemID is looked up again by entry ID in the current list rather than taken from
        // itd.
        for (int i = 0; i < mListShopData.Count; i++)
        {
            if (mListShopData[i].ID == mMainBuyId)
            {
                itemId = mListShopData[i].ShopItemID;
                break;
            }
        }
        Game.GetAudioManager().PlayUIAudio(1003);
        MallProxy.SendShopingFrag(itemId, ChooseUseNum, objclick, objclickbol);
    }

    /// <summary>
    /// Tab 2 with no free refreshes left uses a token when one is owned and otherwise checks and
    /// records the diamond price. Tabs 3 to 7 need MallProxy.pMainShopR and ask for confirmation
    /// first.
    /// </summary>
    void RefreshOnclickRefreshBtn()
    {
        MallProxy mp = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (mp != null)
        {
            if (PlayerShopWnd.mTypeSign == 2)
            {
                if (mp.mLessReftimeNum <= 0)
                {
                    Game.GetAudioManager().PlayUIAudio(1001);

                    int mValue = 40000011;
                    int.TryParse(DBStore.instance.RoleBaseDic()[156].Value, out mValue);
                    uint ownedCount = HaveNumValue(mValue);
                    // A token is used whenever at least one is owned; with none, the diamond
                    // balance must cover the price or nothing is sent.
                    MallProxy.isUseLing = ownedCount != 0;
                    PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    if (MallProxy.isUseLing==false)
                    {
                        //刷新消耗
                        int haveReftimeNum = 0;
                        int refreshCount = mp.mHaveReftimeNum;
                        if (refreshCount >= 14)
                        {
                            refreshCount = 14;
                        }
                        if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(refreshCount + 1))
                        {
                            haveReftimeNum = DBStore.instance.MysticshopRefreshCostDic()[refreshCount + 1].Cost;
                        }
                        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, haveReftimeNum) == false)
                        {
                            return;
                        }
                        proxy.SetDiamondUse(PlayerProxy.DiamondUse.JADE_SHOP_REFRSH, 1, haveReftimeNum, refreshCount);
                    }

                    MallProxy.SendShopRefreshFrag(2);
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1001);

                    PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    MallProxy.isUseLing = false;
                    MallProxy.SendShopRefreshFrag(2);
                }
            }
            else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6 || PlayerShopWnd.mTypeSign == 7)
            {
				if (MallProxy.pMainShopR == false)
				{
					Facade.Instance.SendNotification (CALNERENDefine.CLIENT_MESSAGE, 
						Game.GetLanguageByKey ("Code1000005"));
					Game.GetAudioManager().PlayUIAudio(1002);
					return;
				}
                int ahaveReftimeNum = 0;

                foreach (ShopReset shopRes in DBStore.instance.ShopResetDic().Values)
                {
                    if (shopRes.ShopID == PlayerShopWnd.mTypeSign && shopRes.ResetTime == (mp.mHaveReftimeNum+1))
                    {
                        RefreshDiamondUse(shopRes.CostType[1], shopRes.ResetTime);
                        ahaveReftimeNum = shopRes.CostType[1];
                    }
                }

                // Shows remaining resets against the cap: with cap 5 and 2 done, the dialog reads
                // 3 of 5 and confirming calls OpenSendResetShopBuyCount. At 0 or below, the dialog
                // has no callback.
                if (mMaxValue - mp.mHaveReftimeNum > 0)
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(
                        string.Format(Game.GetLanguageByKey("LingKai1015043"), ahaveReftimeNum, mMaxValue - mp.mHaveReftimeNum, mMaxValue), 
                        OpenSendResetShopBuyCount);
                }
                else
                {
                    ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015044")));
                }
            }
        }
    }

    /// <summary>
    /// Opens the buy panel for the card whose index is stored in the Buy button's parent label; if
    /// the text fails to parse, the index is 0.
    /// </summary>
    void RefreshOnclickBuy(GameObject clickBtn)
    {
        // Clearing this makes later row fills run without waiting between frames.
        Refreshbol = false;
        int index = 0;
        int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out index);
        itd = mListShopData[index];
        gShopItemWhithClick = itd;
        if (DebugSign)
        {
            Debug.Log("发送购买消息,购买的物品id = " + itd.ShopItemID);
        }
        if (itd.Count <= 0)
        {
            if (DebugSign)
            {
                Debug.LogWarning("该商品已经达到购买上限！");
            }
            Game.GetAudioManager().PlayUIAudio (1002);
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio (1001);
            objclick = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon").gameObject;
            // The first card of a row ("Item" or "Item0") anchors its popup to the right; every
            // other card anchors it to the left.
            if (clickBtn.transform.parent.name == "Item0" || clickBtn.transform.parent.name == "Item")
            {
                objclickbol = ErrorCodeWnd.POSANCHOR.RIGHT;
            }
            else
            {
                objclickbol = ErrorCodeWnd.POSANCHOR.LEFT;
            }
            mPanelBuy.SetActive(true);
            mMainBuyId = itd.ID;

            #region offical
            int iconItemId = itd.ShopItemID;
            // One shop item id has its owned count read under another id; the icon and name still
            // use ShopItemID.
            if (iconItemId == 40000330)
            {
                iconItemId = 40000033;
            }
            uint ownedCount = HaveNumValue(iconItemId);
            bool iconFound = false;
            GameObject newItem = null;
            Transform mbuypictrans = mBuyPic1.transform;
            for (int i = 0; i < mbuypictrans.childCount; i++)
            {
                GameObject tarobj = mbuypictrans.GetChild(i).gameObject;
                if (tarobj.name == "BtnIcon")
                {
                    newItem = Game.GetResourceManager().GetIconByKey(tarobj, itd.ShopItemID, IconType.GemIcon, 20, IconSize.Fine);
                    iconFound = true;
                }
            }
            if (!iconFound)
            {
                newItem = Game.GetResourceManager().GetIconByKey(newItem, itd.ShopItemID, IconType.GemIcon, 20, IconSize.Fine);
            }

            newItem.transform.parent = mBuyPic1.transform;
            newItem.transform.localPosition = new Vector3(0, 5, 0);
            newItem.transform.localScale = Vector3.one;
            newItem.name = "BtnIcon";
            newItem.transform.localScale = new Vector3(0.8999f, 0.8999f, 1f);
            mBuyPic1.enabled = false;
            mBuyPic2.spriteName = DBStore.instance.getCoin(itd.CostValue[0]).CoinIcon;
            mBuyPic2.MakePixelPerfect();
            if (mBuyPic2.spriteName == "Icon_8" || mBuyPic2.spriteName == "Icon_10")
            {
                mBuyPic2.transform.localScale = new Vector3(0.99f, 0.99f, 1);
            }
            else
            {
                mBuyPic2.transform.localScale = Vector3.one;
            }

            mBuyText1.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemName));

            PlayerShopWnd.AddColourWithLabel(mBuyText1, itd.ShopItemID);

            mBuyText2.gameObject.SetActive(true);
            mBuyText2.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), ownedCount);
            if (ownedCount <= 0)
            {
                mBuyText2.gameObject.SetActive(false);
            }

            // The description is filled first so printedSize holds the new height; the Desc label
            // goes 20 units below it, for example at y -80 for a height of 60.
            RefreshBuyText3();
            UILabel desclab = PublicFunction.GetComponentByLocalPath<UILabel>(mBuyText3.gameObject, "Desc");
            desclab.transform.localPosition = new Vector3(0, -mBuyText3.printedSize.y - 20, 0);
            desclab.text = Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1);
            mBuyText4.text = string.Format("[b]{0}", Game.GetLanguageByKey("ShopUI00000010"));
            mBuyText6.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Code1000019"), itd.Count);
            ChooseUseNum = 1;
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum);
            addvo(itd, ChooseUseNum);
            #endregion
        }
    }

    /// <summary>
    /// Chooses the detail text by item type: hero fragments show the combine count and the hero's
    /// name, gems their effect values, mount equipment its first property and amount, and other
    /// items ItemEffectValue.
    /// </summary>
    void RefreshBuyText3()
    {
        if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
        {
            mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"),
                DBStore.instance.getItem(itd.ShopItemID).CombineCount,
                Game.GetLanguageByKey(DBStore.instance.getHero(DBStore.instance.getItem(itd.ShopItemID).CombineResult).NameID));
        }
        else if(mShopXml[itd.ShopItemID].ItemType==(int)PlayerBagProxy.BagItemType.GEM)
        {
            SanGuo.DB.Gem gem=  DBStore.instance.getGem(itd.ShopItemID);
            if (gem != null)
            {
                string propertyName = CommonDefine.PropertyType(gem.PropID).name;
                object[] effects = gem.Effect.ToArray();
                mBuyText3.text =  string.Format( Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes),
                Game.GetLanguageByKey(gem.Des, effects));
            }
        }
        else if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.HORSE_EQUIP)
        {
            MountsEquip equip = DBStore.instance.getMountsEquip(itd.ShopItemID);
            if (equip != null)
            {
                MountsEquip equipInfo = DBStore.instance.getMountsEquip(itd.ShopItemID);
                if (equipInfo != null && equipInfo.Prop.Count>0)
                {
                    string propertyName = CommonDefine.PropertyType(equipInfo.Prop[0].id).name;
                    mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes),
                    Game.GetLanguageByKey(propertyName) + " +" + equipInfo.Prop[0].count.ToString());
                }
            }
        }
        else
        {
            mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes),
                mShopXml[itd.ShopItemID].ItemEffectValue);
        }
    }

    /// <summary>
    /// Returns true when the player lacks the needed amount of the attribute and plays the failure
    /// sound, so callers can simply return.
    /// </summary>
    bool RoleAttrUnenoughByType(PlayerProxy.RoleAttrType type, int need)
    {
        if (!ErrorCodeWnd.PlayerInfoCheck(type, need, false))
        {
            Game.GetAudioManager().PlayUIAudio(1002);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clicking the tab that is already open does nothing.
    /// </summary>
    void RefreshShopByType(int type, GameObject clickBtn)
    {
        if (PlayerShopWnd.mTypeSign != type)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            SetBtnSign(clickBtn);
            InitDataShopItems(type);
        }
    }

    /// <summary>
    /// The highlight copies the tab's background sprite; MakePixelPerfect runs before the 1.2
    /// scale, so the scale is applied to the pixel-exact size.
    /// </summary>
    public void SetBtnSign(GameObject obj)
    {
        BtnSign.transform.position = obj.transform.position;
        PublicFunction.GetComponentByLocalPath<UISprite>(BtnSign, "Background").spriteName = PublicFunction.GetComponentByLocalPath<UISprite>(obj, "Background").spriteName;
        PublicFunction.GetComponentByLocalPath<UISprite>(BtnSign, "Background").MakePixelPerfect();
        PublicFunction.GetComponentByLocalPath<UISprite>(BtnSign, "Background").transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
    }

    /// <summary>
    /// Shows the reset animation, which EndInitData or ReturnOnClickRefreshBack later hide, and
    /// sends the reset request.
    /// </summary>
    void OpenSendResetShopBuyCount()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        MallProxy mp = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;

        if (mp != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(true);
            mp.SendResetShopBuyCount();
        }
    }

    /// <summary>
    /// Row count is ceil(Long1 / per) plus ceil(Long2 / per), with at least one row for the first
    /// section. With 4 per row, Long1 6 and Long2 0 give 2 + 0 = 2 rows; Long1 0 still gives 1 row.
    /// </summary>
    void TestsWrapVod()
    {
        EachTypeNumT = TestsWrap.EachPageNum;
        EachTypeSpacingT = TestsWrap.EachPageSpacing;
        int pageCount = 0;
        if (Long1 <= EachTypeNumT && Long1>0)
        {
            pageCount++;
        }
        else if (Long1 % EachTypeNumT == 0)
        {
            pageCount += Long1 / EachTypeNumT;
        }
        else
        {
            pageCount += (Long1 + (EachTypeNumT - Long1 % EachTypeNumT)) / EachTypeNumT;
        }
        if (pageCount == 0)
        {
            pageCount++;
        }       
        if (Long2 <= EachTypeNumT && Long2 > 0)
        {
            pageCount++;
        }
        else if (Long2 % EachTypeNumT == 0)
        {
            pageCount += Long2 / EachTypeNumT;
        }
        else
        {
            pageCount += (Long2 + (EachTypeNumT - Long2 % EachTypeNumT)) / EachTypeNumT;
        }
        TestsWrap.maxNum = pageCount;
        TestsWrap.first = 0;
        TestsWrap.updateItemCallback = InitItemDataMainTest;
        TestsWrap.clickCallback = DealClickUIButton;
        TestsWrap.Reset(false);
    }

    private void InitItemDataMainTest(GameObject item, int index)
    {
        
        #region offical
	item.name = index.ToString();
        // Same slot setup as the shop rows, except that slots are neither hidden while scanning
        // nor filled over several frames.
        List<bool> intlist = new List<bool>();
        GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item/Item").gameObject;
        GameObject itemss = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        GameObject itemsf = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Background").gameObject;
        List<GameObject> objlist = new List<GameObject>();
        for (int i = 0; i < EachTypeNumT - 1; i++)
        {
            intlist.Add(false);
        }
        Transform tran = items.transform.parent;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject tarobj = tran.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNumT; j++)
            {
                if (tarobj.name == "Item" + j)
                {
                    intlist[j] = true;
                    objlist.Add(tarobj);
                }
            }
        }
        for (int i = 0; i < intlist.Count; i++)
        {
            if (intlist[i] == false)
            {
                GameObject newItem = GameObject.Instantiate(items) as GameObject;
                newItem.transform.parent = items.transform.parent;
                newItem.transform.localPosition = new Vector3(items.transform.localPosition.x + (i + 1) * EachTypeSpacingT, items.transform.localPosition.y, items.transform.localPosition.z);
                newItem.transform.localScale = Vector3.one;
                newItem.name = "Item" + i;
                intlist[i] = true;
                objlist.Add(newItem);
                BoxCollider[] btn = newItem.gameObject.GetComponentsInChildren<BoxCollider>();
                for (int j = 0; j < btn.Length; j++)
                {
                    UIEventListener.Get(btn[j].gameObject).onClick = DealClickUIButton;
                }
            }
        }
        index *= EachTypeNumT;
        int labelOffset = 0;
        int.TryParse(item.GetComponent<UILabel>().text, out labelOffset);
        if (index - Long1 + 1 <= 0)
        {
            if (Long1 == 0)
            {
                if (index == 0)
                {
                    itemsf.SetActive(true);
                }
                itemss.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
                itemss.SetActive(false);
                itemss.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
                itemsf.transform.localPosition = new Vector3(0, -100 + TestsWrap.itemSize.y, 0);
            }
            else
            {
                itemss.SetActive(true);
                InitItemDataT(items, index);
                for (int i = 0; i < objlist.Count; i++)
                {
                    if (index + i + 1 >= Long1)
                    {
                        objlist[i].SetActive(false);
                    }
                    else
                    {
                        objlist[i].SetActive(true);
                        InitItemDataT(objlist[i], index + i + 1);

                    }
                }
            }
        }
        else if (index == 0 && Long1 == 0)
        {
            itemsf.SetActive(true);
            itemss.transform.GetComponent<UILabel>().text = (-TestsWrap.itemSize.y).ToString();
            itemss.SetActive(false);
            itemss.transform.localPosition = new Vector3(-330, TestsWrap.itemSize.y, 0);
            itemsf.transform.localPosition = new Vector3(0, -100 + TestsWrap.itemSize.y, 0);
        }
        else
        {
            if (Long1 == 0)
            {
                // The placeholder takes row 0, so the later rows step back by one row.
                index -= EachTypeNumT;
            }
            // The second section starts on a fresh row, so the index is moved back by the first
            // section's empty slots. With 4 per row and Long1 6, row 2 gives 8 - 2 = 6, the first
            // item of section two.
            if (Long1 % EachTypeNumT != 0)
            {
                itemss.SetActive(true);
                InitItemDataT(items, index - (EachTypeNumT - Long1 % EachTypeNumT));
                for (int i = 0; i < objlist.Count; i++)
                {
                    if (index - (EachTypeNumT - Long1 % EachTypeNumT) + i + 1 >= Long2 + Long1)
                    {
                        objlist[i].SetActive(false);
                    }
                    else
                    {
                        objlist[i].SetActive(true);
                        InitItemDataT(objlist[i], index - (EachTypeNumT - Long1 % EachTypeNumT) + i + 1);
                    }
                }
            }
            else
            {
                itemss.SetActive(true);
                InitItemDataT(items, index);
                for (int i = 0; i < objlist.Count; i++)
                {
                    if (index + i + 1 >= Long2 + Long1)
                    {
                        objlist[i].SetActive(false);
                    }
                    else
                    {
                        objlist[i].SetActive(true);
                        InitItemDataT(objlist[i], index + i + 1);
                    }
                }
            }
        }
        if (Long2 == 0)
        {
            itemsf.SetActive(false);
        }
        #endregion
    }

    /// <summary>
    /// Shows the row's section background only on the last first-section item. Each second-section
    /// row is shifted down by TipsT plus index × EachTipsT, and the shift is stored in the row
    /// label so the next fill of that row object can undo it first.
    /// </summary>
    void InitItemDataT(GameObject item, int index)
    {
        GameObject itemssb = PublicFunction.GetComponentByLocalPath<Transform>(item.transform.parent.parent.gameObject, "Background").gameObject;
        if (index == Long1 - 1)
        {
            itemssb.gameObject.SetActive(true);
        }
        else
        {
            itemssb.gameObject.SetActive(false);
        }
        if (index >= Long1)
        {
            // From here the index counts within the second section, so index 0 is its first item.
            index -= Long1;
            if (index % EachTypeNumT == 0)
            {
                int scrollOffset = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out scrollOffset);
                item.transform.parent.localPosition += new Vector3(0, scrollOffset, 0);
                itemssb.transform.localPosition += new Vector3(0, scrollOffset, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";
                int newOffset = 0;
                if (Long1 == 0)
                {
                    item.transform.parent.localPosition += new Vector3(0, TestsWrap.itemSize.y, 0);
                    itemssb.transform.localPosition += new Vector3(0, TestsWrap.itemSize.y, 0);
                    newOffset -= (int)TestsWrap.itemSize.y;
                }
                item.transform.parent.localPosition += new Vector3(0, -TipsT, 0);
                itemssb.transform.localPosition += new Vector3(0, -TipsT, 0);
                newOffset += (int)TipsT;
                item.transform.parent.localPosition += new Vector3(0, -(index * EachTipsT), 0);
                itemssb.transform.localPosition += new Vector3(0, -(index * EachTipsT), 0);
                newOffset += (index * EachTipsT);
                item.transform.parent.GetComponent<UILabel>().text = newOffset.ToString();
            }
            InitListOnBranch1(item, index);
        }
        else
        {
            // First-section rows only undo any stored shift and reset it to 0, so no gap is left
            // over from an earlier fill.
            if (index % EachTypeNumT == 0)
            {
                int scrollOffset = 0;
                int.TryParse(item.transform.parent.GetComponent<UILabel>().text, out scrollOffset);
                item.transform.parent.localPosition += new Vector3(0, scrollOffset, 0);
                itemssb.transform.localPosition += new Vector3(0, scrollOffset, 0);
                item.transform.parent.GetComponent<UILabel>().text = "0";
            }
            InitListOnBranch2(item, index);
        }
        item.GetComponent<UILabel>().text = index.ToString();
    }

    /// <summary>
    /// Second-section items show their own background.
    /// </summary>
    void InitListOnBranch1(GameObject item, int index)
    {
        UISprite _Background = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Background");
        _Background.gameObject.SetActive(true);
    }

    /// <summary>
    /// First-section items hide their own background.
    /// </summary>
    void InitListOnBranch2(GameObject item, int index)
    {
        UISprite _Background = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Background");
        _Background.gameObject.SetActive(false);       
    }

}
