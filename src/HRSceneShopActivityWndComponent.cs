/*
 * Runs one shop window whose behaviour depends on the static PlayerShopWnd.mTypeSign shop type.
 * Each type picks its own currency icon, layout, refresh label and balance. Start wires every
 * collider's click to DealClickUIButton and styles the window. The public callbacks EndInitData,
 * ReturnOnClickBuyBack and ReturnOnClickRefreshBack reload mListShopData from MallProxy and either
 * rebuild the paged PUIWrapContent or redraw it. The wrap asks InitItemDataMain to fill each row,
 * which starts a coroutine that clones the slot objects and writes one shop entry into each slot.
 * A Buy click stores the chosen entry in itd and opens the purchase panel, the stepper buttons
 * change ChooseUseNum, and Yes checks limits and balance before sending the purchase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Every child lookup in this component uses a path relative to its own gameObject, so the named
/// nodes must stay at those paths in the prefab or the lookups fail.
/// </summary>
public class HRSceneShopActivityWndComponent : MonoBehaviour
{
    bool TestBol = false;

    /// <summary>
    /// Shown only while the selected shop entry's item type is 11; it then receives that artifact
    /// through SetArtifact.
    /// </summary>
    public ArtifactInheritItemWnd m_itemDetail;

    /// <summary>
    /// Holds Shopitem.ID of the entry open in the purchase panel, which is not its ShopItemID; the
    /// Yes handler looks this ID up again in the current list to find the ShopItemID it sends.
    /// </summary>
    public int mMainBuyId;
    /// <summary>
    /// Static, so every instance shares it. Update sets it once the timed refresh request has gone
    /// out, so the request is not resent every frame; EndInitData and the BtnSign2 tab clear it
    /// again.
    /// </summary>
    public static bool SendSign = false;
    /// <summary>
    /// Gates the log output; Start sets it to false, so logs only show if another caller sets it
    /// again.
    /// </summary>
    public bool DebugSign = true;

    //商城列表
    private List<Shopitem> mListShopData = new List<Shopitem>();
    //商品info
    private Dictionary<int, Item> mShopXml = new Dictionary<int, Item>();
    //右侧商品栏
    private PUIWrapContent wrap;

    //是否显示为空提示
    public GameObject mGameObjectItems;
    //前往商店按钮
    public GameObject BtnGotoShop;
    //三个为空提示
    public UISprite BlackBangd;
    /// <summary>
    /// Both tip sprites get the same per-shop sprite name in NoDataRephe, and mLabelTips1 is
    /// force-enabled there.
    /// </summary>
    public UISprite mLabelTips;
    public UISprite mLabelTips1;
    /// <summary>
    /// Enabled only when the wrap ends up with zero rows, as the empty-shop message.
    /// </summary>
    public UILabel mLabelShowText;

    //刷新按钮
    public UILabel mLabelRefresh;
    /// <summary>
    /// Refresh button root. Its "Label" and "gold" children show the refresh cost, and its parent
    /// holds the "RefreshAn" and "RefreshAn1" nodes that the refresh flow toggles.
    /// </summary>
    public GameObject mRefresh;

    /// <summary>
    /// Fetched once by the field initializer; Start, EndInitData and RefreshGolds fetch the proxy
    /// again before reading playerBaseInfo.
    /// </summary>
    private PlayerProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

    //获取玩家数据
    private PlayerBaseInfo info;
    /// <summary>
    /// Maximum refresh count, parsed in Start from the Value of role-base row 105. int.Parse throws
    /// if that text is not an integer. The refresh handler compares it with
    /// MallProxy.mHaveReftimeNum to show the remaining refreshes.
    /// </summary>
    private int mMaxValue;

    //钱信息
    //持有钱信息
    public int mShowGold = 0;
    /// <summary>
    /// Always the player's silver, whatever the shop type.
    /// </summary>
    public int mShowSilver = 0;
    public UISprite mSpriteShowGold;
    public UISprite mSpriteShowSilver;
    public UILabel mLabelShowGold;
    public UILabel mLabelShowSilver;
    //前往购买界面相关信息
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

    //前往购买窗口
    public GameObject mPanelBuy;

    //右侧商品列表数量
    public int num = 0;

    /// <summary>
    /// Slots per wrap row, copied from wrap.EachPageNum in InitPropsList before the wrap is reset;
    /// the row coroutine uses it to map a row number to a list index.
    /// </summary>
    protected int EachTypeNum;
    /// <summary>
    /// Horizontal distance between cloned slots in a row, copied from wrap.EachPageSpacing.
    /// </summary>
    protected int EachTypeSpacing;

    /// <summary>
    /// Reloads the shop entries for the current shop type and the item table. Every rebuild or
    /// redraw calls it first, so slot indices match the list the Buy handler later indexes into.
    /// </summary>
    void MoniTest()
    {
        mListShopData = MallProxy.GetListShopDatas(PlayerShopWnd.mTypeSign);
        mShopXml = DBStore.instance.ItemDic();
    }

    /// <summary>
    /// Order matters here. mMaxValue and info must be set before NoDataRephe, because
    /// SetShopLeftRoRight reads info.level. Refreshbol is turned on so row fills are spread over
    /// frames until the first Buy click.
    /// </summary>
    void Start()
    {
        mMaxValue = int.Parse(DBStore.instance.getRoleBase(105).Value);
        proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
        Refreshbol = true;

        DebugSign = false;

        NoDataRephe();

        // Passing true also collects colliders on inactive objects, so nodes in the hidden
        // purchase panel get the click handler too.
        BoxCollider[] boxArray = base.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider collider in boxArray)
        {
            UIEventListener btnListener = UIEventListener.Get(collider.gameObject);
            btnListener.onClick = DealClickUIButton;
        }

        // Shop types 8 to 12 map to tabs BtnSign1 to BtnSign5. For type 10, for example, the
        // BtnSign marker moves to BtnSign3, that tab's text is tinted (79,57,44)/255 and the other
        // four turn white. Any other type leaves the tabs as they are.
        if (PlayerShopWnd.mTypeSign == 8)
        {
            BtnSign.transform.localPosition = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign1").localPosition;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(79f/255f,57f/255f,44f/255f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign3/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign4/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign5/Text").color = new Color(1f, 1f, 1f);
        }
        else if (PlayerShopWnd.mTypeSign == 9)
        {
            BtnSign.transform.localPosition = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign2").localPosition;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign3/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign4/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign5/Text").color = new Color(1f, 1f, 1f);
        }
        else if (PlayerShopWnd.mTypeSign == 10)
        {
            BtnSign.transform.localPosition = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign3").localPosition;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign3/Text").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign4/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign5/Text").color = new Color(1f, 1f, 1f);
        }
        else if (PlayerShopWnd.mTypeSign == 11)
        {
            BtnSign.transform.localPosition = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign4").localPosition;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign3/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign4/Text").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign5/Text").color = new Color(1f, 1f, 1f);
        }
        else if (PlayerShopWnd.mTypeSign == 12)
        {
            BtnSign.transform.localPosition = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign5").localPosition;
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign3/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign4/Text").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign5/Text").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
        }
    }

    /// <summary>
    /// Restyles the window for the current shop type. It sets the tip sprites and currency icon,
    /// toggles the layout for type 16, writes the refresh label, updates the balances and sets the
    /// shop-switch arrows. It runs from Start, EndInitData and InitDataShopItems, so it must keep
    /// working when the type changes while the window is open.
    /// </summary>
    void NoDataRephe()
    {
        mLabelTips1.enabled = true;
        switch (PlayerShopWnd.mTypeSign)
        {
            // Coin rows used for the currency icon: type 1 uses 1, 2 uses 8, 3 uses 6, 4 uses 12,
            // 5 uses 5, 6 uses 11, 8 to 12 use 12, 14 and 15 use 17, and 16 uses 18. These follow
            // the balance fields RefreshGolds reads for the same types.
            case 1:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_YuanBao";
                    mLabelTips1.spriteName = "SG_UI_BShop_YuanBao";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(1).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 2:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_ShenMi";
                    mLabelTips1.spriteName = "SG_UI_BShop_ShenMi";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(8).CoinIcon;
                    // Only this type also resizes the refresh button's "gold" sprite to its pixel
                    // size.
                    PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold").MakePixelPerfect();
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 3:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_ShengWang";
                    mLabelTips1.spriteName = "SG_UI_BShop_ShengWang";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(6).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 4:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                    mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 5:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_YueLi";
                    mLabelTips1.spriteName = "SG_UI_BShop_YueLi";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(5).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 6:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GuoGong";
                    mLabelTips1.spriteName = "SG_UI_BShop_GuoGong";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(11).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 8:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                    mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 9:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                    mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 10:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                    mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 11:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                    mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
            case 12:
                {
                    mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                    mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                    mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                    BtnGotoShop.SetActive(false);
                    mLabelRefresh.enabled = true;
                    break;
                }
			// Types 14, 15 and 16 leave both tip sprites unchanged, so they keep whatever name the
			// previous type set.
			case 14:
			{
				mSpriteShowGold.spriteName   = DBStore.instance.getCoin(17).CoinIcon;
				BtnGotoShop.SetActive(false);
				mLabelRefresh.enabled = true;
			}
			break;
			case 15:
			{
				mSpriteShowGold.spriteName   = DBStore.instance.getCoin(17).CoinIcon;
				BtnGotoShop.SetActive(false);
				mLabelRefresh.enabled = true;
			}
			break;
            case 16:
            {
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(18).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
            }
            break;
            // An unknown type only logs a warning; the layout, label and balance steps below still
            // run.
            default:
                {
                    Debug.LogWarning("Never happen!");
                    break;
                }
        }

        // Each of these nodes is dereferenced right away, so every path has to exist in the
        // prefab.
        GameObject btn1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign1").gameObject;
        GameObject btn2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/BtnSign2").gameObject;
        GameObject bg1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/bg1").gameObject;
        GameObject bg2 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBg/WindegetBg/bg2").gameObject;
        GameObject closeBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/CloseBtn").gameObject;
        GameObject diamond = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/Gold").gameObject;
        GameObject show = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelShow").gameObject;
        GameObject scroll = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/Scroll Bar").gameObject;
        // Type 16 hides both tabs, shows bg2 instead of bg1 and moves the close button, refresh
        // label, currency group, show panel and scroll bar. The else branch writes every one of
        // the same properties back, so switching away from 16 fully restores the layout.
        if (PlayerShopWnd.mTypeSign == 16)
        {
            btn1.SetActive(false);
            btn2.SetActive(false);
            bg1.SetActive(false);
            bg2.SetActive(true);
            closeBtn.transform.localPosition = new Vector3(366f, 328f, 0f);
            mLabelRefresh.transform.localPosition = new Vector3(-353f, -231, 0);
            diamond.transform.localPosition = new Vector3(228f, -229f, 0f);
            show.transform.localPosition = new Vector3(0f, 8.6f, 0);
            scroll.transform.localPosition = new Vector3(-367.53f, 39.7f, 0f);
        }
        else
        {
            btn1.SetActive(true);
            btn2.SetActive(true);
            bg1.SetActive(true);
            bg2.SetActive(false);
            closeBtn.transform.localPosition = new Vector3(417f, 328f, 0f);
            mLabelRefresh.transform.localPosition = new Vector3(-415f, -231f, 0);
            diamond.transform.localPosition = new Vector3(187f, -229f, 0f);
            show.transform.localPosition = new Vector3(-59f, 8.6f, 0);
            scroll.transform.localPosition = new Vector3(-427f, 39.7f, 0f);
        }


        mLabelTips.MakePixelPerfect();
        mLabelTips1.MakePixelPerfect();
        mSpriteShowGold.MakePixelPerfect();
        
        // Coin icons named Icon_8 or Icon_10 are scaled to 0.99 and all others to 1. The same rule
        // is used for slot cost icons and the purchase panel.
        if (mSpriteShowGold.spriteName == "Icon_8" || mSpriteShowGold.spriteName == "Icon_10")
        {
            mSpriteShowGold.transform.localScale = new Vector3(0.99f, 0.99f, 1f);
        }
        else
        {
            mSpriteShowGold.transform.localScale = Vector3.one;
        }

        // For type 2 the label shows a countdown built from mLogictime, truncated to whole
        // seconds. While the timer is still at its initial -1, the time argument is an empty
        // string.
        if (PlayerShopWnd.mTypeSign == 2)
        {
            if (mLogictime >= 0)
            {
                mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"), PublicFunction.TransTimeSecondIntToString((int)mLogictime));
            }
            else
            {
                mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"), string.Empty);
            }
        }
        else
        {
            mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
        }

        // RefreshGolds needs mTypeSign already set, and SetShopLeftRoRight needs info, which Start
        // or EndInitData have fetched by now.
        RefreshGolds();

        SetShopLeftRoRight();
    }

    /// <summary>
    /// Seconds left before the timed refresh of shop type 2. It is seeded from
    /// MallProxy.mShopRefTime in EndInitData, and -1 means not yet seeded.
    /// </summary>
    public float mLogictime = -1f;
    /// <summary>
    /// Does work only for type 2 while SendSign is false. Each frame it subtracts Time.deltaTime
    /// and redraws the countdown. On the first frame the value is below zero, it sends one refresh
    /// request and sets SendSign, which stops further sends until the flag is cleared. With 0.01 s
    /// left and a 0.02 s frame, for example, the value becomes -0.01 and the next frame sends. An
    /// unseeded -1 sends on the first frame.
    /// </summary>
    void Update()
    { 
        if (SendSign == false)
        {
            if (PlayerShopWnd.mTypeSign == 2)
            {
                if (mLogictime >= 0)
                {
                    mLogictime -= Time.deltaTime;
                    mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"), PublicFunction.TransTimeSecondIntToString((int)mLogictime));
                    return;
                }
                else
                {
                    SendSign = true;
                    MallProxy.SendShopRefreshFrag(1);
                    if (DebugSign)
                    {
                        Debug.Log("时间到，发送定时刷新消息");
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Reinitialises the window: fresh player data, restyle, timer seed, list reload, re-armed
    /// timer, full list rebuild. It also hides the RefreshAn1 node that OpenSendResetShopBuyCount
    /// shows. The timer has to be seeded before NoDataRephe's label would need it again, and
    /// MoniTest has to run before InitPropsList counts the list.
    /// </summary>
    public void EndInitData()
    {
        proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
        if (DebugSign)
        {
            Debug.Log("初始化完成");
        }
        NoDataRephe();
        mLogictime = MallProxy.mShopRefTime;
        MoniTest();
        SendSign = false;
        InitPropsList(false);
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);
    }

    /// <summary>
    /// Redraws the existing rows with reloaded data without changing the row count. It relies on
    /// wrap having been assigned by an earlier InitPropsList.
    /// </summary>
    public void ReturnOnClickBuyBack()
    {
        MoniTest();
        wrap.RefreshList();
        RefreshGolds();
    }

    /// <summary>
    /// Rebuilds the list after a refresh reply: it hides RefreshAn1, scrolls back to the first row,
    /// reloads the data and recounts the rows. It then rewrites the refresh button text the same
    /// way InitPropsList does.
    /// </summary>
    public void ReturnOnClickRefreshBack()
    {
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);
        if (DebugSign)
        {
            Debug.LogWarning("刷新成功");
        }
        wrap.first = 0;
        MoniTest();
        this.num = mListShopData.Count;
        // Rounds up with a fixed 4 slots per row, where InitPropsList uses wrap.EachPageNum. With
        // 10 entries, 10 % 4 = 2, so (10 + 2) / 4 = 3 rows; 8 entries give 2 rows and 0 entries
        // give 0.
        if (num % 4 == 0)
        {
            wrap.maxNum = num / 4;
        }
        else
        {
            wrap.maxNum = (num + (4 - (num % 4))) / 4;
        }
        wrap.Reset(false);
        UILabel freeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite goldSprite = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        MallProxy tempProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (PlayerShopWnd.mTypeSign == 2)
        {
            mRefresh.SetActive(true);
            if (tempProxy != null)
            {
                int gold = 0;
                // The refresh count is capped at 14 before looking up the cost of the next
                // refresh. With 20 refreshes used, key 15 is read. A missing key or a zero cost
                // shows the free text and hides the gold sprite.
                int refreshCount = tempProxy.mHaveReftimeNum;
                if (refreshCount >= 14)
                {
                    refreshCount = 14;
                }
                if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(refreshCount + 1))
                {
                    gold = DBStore.instance.MysticshopRefreshCostDic()[refreshCount + 1].Cost;
                }
                if (gold > 0)
                {
                    freeLabel.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), gold);
                    goldSprite.enabled = true;
                }
                else
                {
                    freeLabel.text = string.Format(Game.GetLanguageByKey("TelmeLio1015063"));
                    goldSprite.enabled = false;
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4  
        || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6 
        || PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 
        || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 
        || PlayerShopWnd.mTypeSign == 12)
        {
            int getNum = 0;
            //计算刷新花费
            foreach (ShopReset data in DBStore.instance.ShopResetDic().Values)
            {
                if (data.ShopID == PlayerShopWnd.mTypeSign && data.ResetTime == tempProxy.mHaveReftimeNum + 1)
                {
                    PlayerProxy tempy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    if (PlayerShopWnd.mTypeSign == 3)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 8 
                        || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 
                        || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 5)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 6)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    getNum = data.CostType[1];
                }
            }

			GameObject panel = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn").gameObject;
            if (tempProxy.mHaveReftimeNum >= mMaxValue)
            {
                panel.SetActive(false);
            }
            else
            {
                panel.SetActive(false);
            }
			
			
            Debug.LogWarning("1 = "+tempProxy.mHaveReftimeNum+"//2 = "+mMaxValue);
			
            // For these shop types the button always shows this fixed text with the gold sprite
            // hidden, whatever the cost found above.
            freeLabel.text = string.Format(Game.GetLanguageByKey("TelmeLio1015042"));
            goldSprite.enabled = false;
        }
    }

    /// <summary>
    /// Copies the balance that matches the current shop type into mShowGold and silver into
    /// mShowSilver, then writes both as bold labels. An unknown type logs and keeps the previous
    /// mShowGold.
    /// </summary>
    public void RefreshGolds()
    {
        proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
        switch (PlayerShopWnd.mTypeSign)
        {
            case 1:
                {
                    mShowGold = info.diamond;
                    break;
                }
            case 2:
                {
                    mShowGold = info.jade;
                    break;
                }
            case 3:
                {
                    mShowGold = info.honour;
                    break;
                }
            case 4:
                {
                    mShowGold = info.gong;
                    break;
                }
            case 5:
                {
                    mShowGold = info.exploit;
                    break;
                }
            case 6:
                {
                    mShowGold = info.nationContribute;
                    break;
                }
            case 8:
                {
                    mShowGold = info.gong;
                    break;
                }
            case 9:
                {
                    mShowGold = info.gong;
                    break;
                }
            case 10:
                {
                    mShowGold = info.gong;
                    break;
                }
            case 11:
                {
                    mShowGold = info.gong;
                    break;
                }
            case 12:
                {
                    mShowGold = info.gong;
                    break;
                }
            case 14:
			{
				mShowGold = info.dwEquipBenediction;
			}
			break;
			case 15:
			{
				mShowGold = info.dwEquipBenediction;
			}
			break;
            case 16:
            {
                mShowGold = info.talentCoin;

                // Type 16 also stores the talent coin in TalentChooseCardWnd's static field and in
                // PlayerPrefs. The key is the user ID followed by "lastTalentCoin", so each
                // account keeps its own value.
                TalentChooseCardWnd.lastTalentCoin = info.talentCoin;
                PlayerPrefs.SetInt(proxy.playerBaseInfo.userID.ToString() + "lastTalentCoin", TalentChooseCardWnd.lastTalentCoin);
            }
            break;

            default:
                {
                    Debug.LogWarning("Sign Error!");
                    break;
                }
        }

        mShowSilver = info.silver;

        // The "[b]" prefix is NGUI bold markup, not part of the number.
        mLabelShowGold.text = string.Format("[b]{0}", new object[] { this.mShowGold.ToString() });
        mLabelShowSilver.text = string.Format("[b]{0}", new object[] { this.mShowSilver.ToString() });
    }

    //按钮触发函数
    public void InitDataShopItems(int type)
    {
        // Switches the global shop type, which PlayerShopWnd shares, restyles the window and asks
        // the server for that shop's entries. The list is not rebuilt here; the rebuild comes from
        // EndInitData.
        PlayerShopWnd.mTypeSign = type;
        NoDataRephe();
        MallProxy.SendShopDatasItemsByWnd();
    }

    /// <summary>
    /// Hides both shop-switch arrows, then checks the five other shop ids for types 1 to 6. If the
    /// player's level opens any one of them, both arrows come back, so the order of the calls does
    /// not matter. Types outside 1 to 6 leave the arrows hidden.
    /// </summary>
    void SetShopLeftRoRight()
    {
        GameObject leftGameObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/BtnSign1").gameObject;
        leftGameObject.SetActive(false);
        GameObject rightGameObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/BtnSign2").gameObject;
        rightGameObject.SetActive(false);

        if (PlayerShopWnd.mTypeSign == 6)
        {
            SetFunctionOpenEnumKeys(2);
            SetFunctionOpenEnumKeys(1);
            SetFunctionOpenEnumKeys(3);
            SetFunctionOpenEnumKeys(5);
            SetFunctionOpenEnumKeys(4);
        }
        else if (PlayerShopWnd.mTypeSign == 4)
        {
            SetFunctionOpenEnumKeys(6);
            SetFunctionOpenEnumKeys(2);
            SetFunctionOpenEnumKeys(1);
            SetFunctionOpenEnumKeys(3);
            SetFunctionOpenEnumKeys(5);
        }
        else if (PlayerShopWnd.mTypeSign == 5)
        {
            SetFunctionOpenEnumKeys(6);
            SetFunctionOpenEnumKeys(4);
            SetFunctionOpenEnumKeys(2);
            SetFunctionOpenEnumKeys(1);
            SetFunctionOpenEnumKeys(3);
        }
        else if (PlayerShopWnd.mTypeSign == 3)
        {
            SetFunctionOpenEnumKeys(6);
            SetFunctionOpenEnumKeys(4);
            SetFunctionOpenEnumKeys(5);
            SetFunctionOpenEnumKeys(2);
            SetFunctionOpenEnumKeys(1);
        }
        else if (PlayerShopWnd.mTypeSign == 1)
        {
            SetFunctionOpenEnumKeys(6);
            SetFunctionOpenEnumKeys(4);
            SetFunctionOpenEnumKeys(5);
            SetFunctionOpenEnumKeys(3);
            SetFunctionOpenEnumKeys(2);
        }
        else if (PlayerShopWnd.mTypeSign == 2)
        {
            SetFunctionOpenEnumKeys(6);
            SetFunctionOpenEnumKeys(4);
            SetFunctionOpenEnumKeys(5);
            SetFunctionOpenEnumKeys(3);
            SetFunctionOpenEnumKeys(1);
        }
    }

    /// <summary>
    /// Maps ids 1 to 6 to FunctionOpen keys, with any other id mapping to Recycling. If the
    /// player's level reaches that function's OpenLevel, it shows both arrows. It only ever turns
    /// them on; the caller hides them first.
    /// </summary>
    void SetFunctionOpenEnumKeys(int id)
    {
        FunctionOpen.EnumKeys enum1;
        if (id == 1)
        {
            enum1 = FunctionOpen.EnumKeys.Work;
        }
        else if (id == 2)
        {
            enum1 = FunctionOpen.EnumKeys.ShenMiShop;
        }
        else if (id == 3)
        {
            enum1 = FunctionOpen.EnumKeys.PvpShop;
        }
        else if (id == 4)
        {
            enum1 = FunctionOpen.EnumKeys.ArmyShop;
        }
        else if (id == 5)
        {
            enum1 = FunctionOpen.EnumKeys.CraftShop;
        }
        else if (id == 6)
        {
            enum1 = FunctionOpen.EnumKeys.NcShop;
        }
        else
        {
            enum1 = FunctionOpen.EnumKeys.Recycling;
        }

        if (info.level >= DBStore.instance.getFunctionOpen((int)enum1).OpenLevel)
        {
            GameObject leftGameObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/BtnSign1").gameObject;
            leftGameObject.SetActive(true);
            GameObject rightGameObject = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/BtnSign2").gameObject;
            rightGameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Switches to the nearest unlocked shop in the left direction. Each chain stops at the first
    /// SetEnumKeys call that returns true, because that call has already switched the shop, and the
    /// empty bodies are intentional. The left orders form the ring 6→2→1→3→5→4→6. From type 3, for
    /// example, it tries 5, then 4, 6, 2 and 1. If none is unlocked, nothing changes.
    /// </summary>
    void SetShopLeft()
    {
        if (PlayerShopWnd.mTypeSign == 6)
        {
            if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 4)
        {
            if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 5)
        {
            if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3)
        {
            if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 1)
        {
            if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 2)
        {
            if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
        }
    }

    /// <summary>
    /// Mirror of SetShopLeft: each candidate order is the left order reversed, so it walks the same
    /// ring backwards (6→4→5→3→1→2→6). From type 6 it tries 4 first, and falls through to 5 and so
    /// on only while a candidate is still locked.
    /// </summary>
    void SetShopRight()
    {
        if (PlayerShopWnd.mTypeSign == 6)
        {
            if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 4)
        {
            if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 5)
        {
            if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3)
        {
            if (SetEnumKeys(1))
            {
            }
            else if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 1)
        {
            if (SetEnumKeys(2))
            {
            }
            else if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
        }
        else if (PlayerShopWnd.mTypeSign == 2)
        {
            if (SetEnumKeys(6))
            {
            }
            else if (SetEnumKeys(4))
            {
            }
            else if (SetEnumKeys(5))
            {
            }
            else if (SetEnumKeys(3))
            {
            }
            else if (SetEnumKeys(1))
            {
            }
        }
    }

    /// <summary>
    /// Uses the same id-to-key mapping as SetFunctionOpenEnumKeys. If the player's level reaches
    /// that function's OpenLevel, it switches the shop through InitDataShopItems(id) and returns
    /// true; otherwise it returns false and changes nothing. The shop type becomes the id itself.
    /// </summary>
    bool SetEnumKeys(int id)
    {
        FunctionOpen.EnumKeys enum1;
        if (id == 1)
        {
            enum1 = FunctionOpen.EnumKeys.Work;
        }
        else if (id == 2)
        {
            enum1 = FunctionOpen.EnumKeys.ShenMiShop;
        }
        else if (id == 3)
        {
            enum1 = FunctionOpen.EnumKeys.PvpShop;
        }
        else if (id == 4)
        {
            enum1 = FunctionOpen.EnumKeys.ArmyShop;
        }
        else if (id == 5)
        {
            enum1 = FunctionOpen.EnumKeys.CraftShop;
        }
        else if (id == 6)
        {
            enum1 = FunctionOpen.EnumKeys.NcShop;
        }
        else
        {
            enum1 = FunctionOpen.EnumKeys.Recycling;
        }
        FunctionOpen fo = DBStore.instance.getFunctionOpen((int)enum1);
        if (info.level >= fo.OpenLevel)
        {
            InitDataShopItems(id);
            return true;
        }
        return false;
    }
    #region　右侧商品物体实例化

    /// <summary>
    /// Rebuilds the list. It writes the refresh button text, rebinds click handlers, hides and
    /// recentres the purchase panel, counts rows from the reloaded list and resets the wrap with
    /// the row-fill callback. bol is passed straight to wrap.Reset.
    /// </summary>
    void InitPropsList(bool bol)
    {
        UILabel freeLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite goldSprite = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        MallProxy tempProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (PlayerShopWnd.mTypeSign == 2)
        {
            mRefresh.SetActive(true);
            int gold = 0;
            int refreshCount = tempProxy.mHaveReftimeNum;
            if (refreshCount >= 14)
            {
                refreshCount = 14;
            }
            if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(refreshCount + 1))
            {
                gold = DBStore.instance.MysticshopRefreshCostDic()[refreshCount + 1].Cost;
            }
            if (gold > 0)
            {
                freeLabel.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), gold);
                goldSprite.enabled = true;
            }
            else
            {
                freeLabel.text = string.Format(Game.GetLanguageByKey("TelmeLio1015063"));
                goldSprite.enabled = false;
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4
            || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6
            || PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9
            || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11
            || PlayerShopWnd.mTypeSign == 12)
        {
            int getNum = 0;
            //计算刷新花费
            foreach (ShopReset data in DBStore.instance.ShopResetDic().Values)
            {
                if (data.ShopID == PlayerShopWnd.mTypeSign && data.ResetTime == tempProxy.mHaveReftimeNum + 1)
                {
                    PlayerProxy tempy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                    if (PlayerShopWnd.mTypeSign == 3)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 8
                        || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10
                        || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 5)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 6)
                    {
                        tempy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                    }
                    getNum = data.CostType[1];
                }
            }

            GameObject panel = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn").gameObject;
            if (tempProxy.mHaveReftimeNum >= mMaxValue)
            {
                panel.SetActive(false);
            }
            else
            {
                panel.SetActive(false);
            }
            mLabelRefresh.enabled = true;
            mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
            freeLabel.text = string.Format(Game.GetLanguageByKey("TelmeLio1015042"));
            goldSprite.enabled = false;
        }
        // Without the true argument only active colliders are bound, so the hidden purchase panel
        // keeps the handlers Start gave it.
        BoxCollider[] boxArray = base.gameObject.GetComponentsInChildren<BoxCollider>();
        foreach (BoxCollider collider in boxArray)
        {
            UIEventListener btnListener = UIEventListener.Get(collider.gameObject);
            btnListener.onClick = DealClickUIButton;
        }
        mPanelBuy.SetActive(false);
        mPanelBuy.transform.localPosition = Vector3.zero;
        wrap = mGameObjectItems.GetComponent<PUIWrapContent>();
        num = mListShopData.Count;

        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // Rounds the row count up. With 4 slots per row and 9 entries, 9 % 4 = 1, so (9 + 3) / 4 =
        // 3 rows; an empty list gives 0 rows.
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - (num % EachTypeNum))) / EachTypeNum;
        }

        // Any list of 1 to EachTypeNum entries is pinned to exactly one row.
        if (num <= this.EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }

        wrap.first = 0;
        // The callbacks must be set before Reset, which fills the rows through them.
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(bol);
        // Scrolling is turned off when there are at most two rows.
        if (wrap.maxNum <= 2)
        {
            wrap.gameObject.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            wrap.gameObject.transform.parent.GetComponent<UIScrollView>().enabled = true;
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
    // The fill coroutine last started for each row object, so a newer fill replaces an older one.
    private Dictionary<GameObject, Coroutine> mRowFills = new Dictionary<GameObject, Coroutine>();
    /// <summary>
    /// The wrap calls this with a row object and its row number; the fill itself runs as the
    /// coroutine below, keyed by that row.
    /// </summary>
    private void InitItemDataMain(GameObject item, int index)
    {
        PublicFunction.RestartCoroutine(this, mRowFills, item, InitItemDataMain1(item, index));
    }


    /// <summary>
    /// Fills one wrap row. The row has a template slot named "Item" and clones named Item0, Item1
    /// and so on. The fill finds or creates the clones, writes the row's first entry into the
    /// template and the following entries into the clones in order. Clones past the end of the list
    /// are hidden. While Refreshbol is true, the fill waits a frame at several steps so one row's
    /// work is spread out.
    /// </summary>
    IEnumerator InitItemDataMain1(GameObject item, int index)
    {
        List<bool> intlist = new List<bool>();
        GameObject items = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Item").gameObject;
        List<GameObject> objlist = new List<GameObject>();

        // One flag per clone, since the template takes the row's first slot. With 4 slots per row
        // there are 3 flags, for Item0 to Item2.
        for (int i = 0; i < this.EachTypeNum - 1; i++)
        {
            intlist.Add(false);
        }

        Transform tran = items.transform.parent;
        // Existing clones are hidden and collected here so the fill below can reveal them one by
        // one.
        for (int j = 0; j < tran.childCount; j++)
        {
            GameObject child = tran.GetChild(j).gameObject;
            for (int n = 0; n < this.EachTypeNum; n++)
            {
                if (child.name == "Item" + n)
                {
                    child.SetActive(false);
                    intlist[n] = true;
                    objlist.Add(child);
                }
            }
        }
        // Yielding a plain number makes Unity resume the coroutine on the next frame. After a Buy
        // click sets Refreshbol to false, the whole row fills in one frame.
        if (Refreshbol)
            yield return 1;
        for (int m = 0; m < intlist.Count; m++)
        {
            if (intlist[m] == false)
            {
                GameObject clone = GameObject.Instantiate(items) as GameObject;
                clone.transform.parent = items.transform.parent;
                // Each clone sits (m + 1) spacings to the right of the template. With spacing 200
                // and the template at x -300, Item0 goes to -100, Item1 to 100 and Item2 to 300.
                clone.transform.localPosition = new Vector3(items.transform.localPosition.x + (m + 1) * this.EachTypeSpacing, items.transform.localPosition.y, items.transform.localPosition.z);
                clone.transform.localScale = Vector3.one;
                clone.name = "Item" + m;
                intlist[m] = true;
                objlist.Add(clone);

                // New clones did not exist when Start bound the handlers, so each clone's
                // colliders are bound here.
                BoxCollider[] boxArray = clone.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (BoxCollider collider in boxArray)
                {
                    UIEventListener btnListener = UIEventListener.Get(collider.gameObject);
                    btnListener.onClick = DealClickUIButton;
                }
                clone.SetActive(false);
            }
        }
        // Turns the row number into the list index of its first slot. Row 2 with 4 slots starts at
        // index 8, and its clones get 9, 10 and 11.
        index = index * this.EachTypeNum;
        InitItemData(items, index);
        items.SetActive(false);
        if (Refreshbol)
            yield return 1;
        items.SetActive(true);

        for (int i = 0; i < objlist.Count; i++)
        {
            // Clone i shows entry index + i + 1 and is hidden once that passes the list. With 10
            // entries and a row starting at 8, clone 0 shows 9 while clones 1 and 2 stay hidden.
            if ((index + i + 1) >= this.num)
            {
                objlist[i].SetActive(false);
            }
            else
            {
                objlist[i].SetActive(false);
                //等一下就会显示，暂时隐藏一下
                if (Refreshbol)
                    yield return 1;
                objlist[i].SetActive(true);
                //等一下就会显示
                InitItemData(objlist[i], index + i + 1);
            }
        }
        //创建相应的数量同时相应的消失
        yield return 0.001;
    }

    /// <summary>
    /// Writes one shop entry into a slot. The slot's own UILabel gets the list index as text, which
    /// the Buy handler parses back, so it is written even for indices past the list, where the
    /// method returns right after.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        //获取这个物品的ID
        item.GetComponent<UILabel>().text = index.ToString();
        if (index >= mListShopData.Count)
        {
            return;
        }
        Shopitem tempShopItem = mListShopData[index];
        //商店物品信息---名称
        UILabel vipLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon/Label");
        //商店物品信息---数量
        UILabel NameLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text/Text");
        //商店物品信息---花费
        UILabel goldLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Gold");
        //商店物品信息---数量
        UILabel numLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Text");
        //商店物品信息---图标
        UISprite goldSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Gold/Pic");
        //商店物品信息---图标
        UISprite iconSprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        //商店物品信息---数量不足
        UISprite quantitySprite = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasNone");
        UILabel vipLockLabel = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "VIP");

        // Reuses an existing "BtnIcon" child under the icon if one is there. Otherwise null is
        // passed to GetIconByKey so that it builds a new one. The result is renamed "BtnIcon" so
        // the next fill of the same slot finds it again.
        bool hasBtnIcon = false;
        GameObject gemIcon = null;
        Transform tran = iconSprite.transform;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject child = tran.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                gemIcon = Game.GetResourceManager().GetIconByKey(child, tempShopItem.ShopItemID, IconType.GemIcon, 8, IconSize.Fine);//宝石的小按钮
                hasBtnIcon = true;
            }
        }
        if (hasBtnIcon == false)
        {
            gemIcon = Game.GetResourceManager().GetIconByKey(gemIcon, tempShopItem.ShopItemID, IconType.GemIcon, 8, IconSize.Fine);
        }
        gemIcon.transform.parent = iconSprite.transform;
        gemIcon.transform.localPosition = Vector3.zero;
        gemIcon.transform.localScale = Vector3.one;
        gemIcon.name = "BtnIcon";
        gemIcon.transform.localScale = new Vector3(0.75f, 0.75f, 1f);
        // The generated icon's collider is disabled and the plain icon sprite is hidden, so only
        // the generated icon shows.
        gemIcon.GetComponent<BoxCollider>().enabled = false;
        iconSprite.enabled = false;
        UIEventListener btnListener = UIEventListener.Get(gemIcon);
        btnListener.onClick = DealClickUIButton;

        // An entry missing from the item table logs its id and stops here. The slot's cost, stock
        // and name then keep whatever an earlier fill wrote.
        if (mShopXml.ContainsKey(tempShopItem.ShopItemID))
        {
            if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[tempShopItem.ShopItemID].ItemIcon) != null)
            {
                iconSprite.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[tempShopItem.ShopItemID].ItemIcon);
            }
        }
        else
        {
            Debug.LogWarning(tempShopItem.ShopItemID);
            return;
        }
        iconSprite.spriteName = mShopXml[tempShopItem.ShopItemID].ItemIcon;


        switch (tempShopItem.CostValue[0])
        {
            case 1:
                {
                    goldSprite.spriteName = "SG_UI_AIngame_gold";
                    break;
                }
            case 2:
                {
                    goldSprite.spriteName = "SG_UI_AIngame_silver";
                    break;
                }
            case 5:
                {
                    goldSprite.spriteName = "SG_UI_BTrial_exploit";
                    break;
                }
            case 6:
                {
                    goldSprite.spriteName = "SG_UI_BPvp_reputation";
                    break;
                }
            case 8:
                {
                    goldSprite.spriteName = "JiangHun_Icon";
                    break;
                }
            case 11:
                {
                    goldSprite.spriteName = "SG_UI_BCAMP_Offer";
                    break;
                }
            case 12:
                {
                    goldSprite.spriteName = "SG_UI_BPvp_reputation";
                    break;
                }
        }
        // The cost icon is taken from the coin table by the entry's currency id CostValue[0], so
        // this sprite name is the one that remains set.
        goldSprite.spriteName = DBStore.instance.getCoin(tempShopItem.CostValue[0]).CoinIcon;
        goldSprite.MakePixelPerfect();
        if (goldSprite.spriteName == "Icon_8" || goldSprite.spriteName == "Icon_10")
        {
            goldSprite.transform.localScale = new Vector3(0.99f, 0.99f, 1f);
        }
        else
        {
            goldSprite.transform.localScale = Vector3.one;
        }

        // The name label sits at x -44 by default and moves to x 40 only while the VIP lock text
        // is shown. Every fill resets it, so a reused slot does not keep the old offset.
        vipLabel.transform.localPosition = new Vector3(-44, vipLabel.transform.localPosition.y, vipLabel.transform.localPosition.z);
        vipLockLabel.gameObject.SetActive(false);

        // A Limit whose first value is 1 carries a VIP level in its second value; the lock shows
        // only when that level is above the player's.
        if (tempShopItem.Limit != null && tempShopItem.Limit.Count > 1)
        {
            if (tempShopItem.Limit[0] == 1)
            {
                if (tempShopItem.Limit[1] > info.vipLevel)
                {
                    vipLockLabel.text = string.Format(Game.GetLanguageByKey("TelmeLio1015026"), tempShopItem.Limit[1]);
                    vipLockLabel.gameObject.SetActive(true);
                    vipLabel.transform.localPosition = new Vector3(40, vipLabel.transform.localPosition.y, vipLabel.transform.localPosition.z);
                }
            }
        }
        //判断库存数量正确大于0表示有库存
        if (tempShopItem.Count > 0)
        {
            quantitySprite.gameObject.SetActive(false);
        }
        else
        {
            quantitySprite.gameObject.SetActive(true);

            PublicFunction.GetComponentByLocalPath<UISprite>(quantitySprite.gameObject, "HasNone").spriteName = "SG_UI_BShop_soldout";
            PublicFunction.GetComponentByLocalPath<UILabel>(quantitySprite.gameObject, "HasNone/name").text = Game.GetLanguageByKey("MainUI00029");
        }

        //设置物品花费
        goldLabel.text = string.Format("[b]{0}", tempShopItem.CostValue[1].ToString());
        // CountCondition 1, 2 or 3 picks its own text key for the remaining count; any other value
        // uses the default key.
        if (tempShopItem.CountCondition == 1)
        {
            numLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000015"), tempShopItem.Count);
        }
        else if (tempShopItem.CountCondition == 2)
        {
            numLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000016"), tempShopItem.Count);
        }
        else if (tempShopItem.CountCondition == 3)
        {
            numLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000017"), tempShopItem.Count);
        }
        else
            numLabel.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000007"), tempShopItem.Count);
        vipLabel.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[tempShopItem.ShopItemID].ItemName));
        PlayerShopWnd.AddColourWithLabel(vipLabel, tempShopItem.ShopItemID);
    }
    #endregion

    #region 神秘商店贡献活动商品开放

    /// <summary>
    /// Returns true if any GuildBattleCity row whose Shop equals ind matches one of the player's
    /// cities in LeagueFightProxy.selfInfo.wCity by city id with byHasDefendAward equal to 1. It
    /// returns false when there is no such row or city.
    /// </summary>
    bool SetShopActivityIsCanBuy(int ind)
    {
        foreach (GuildBattleCity tempct in DBStore.instance.GuildBattleCityDic().Values)
        {
            if (tempct.Shop == ind)
            {
                LeagueFightProxy tempBattleProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
                for (int i = 0; i < tempBattleProxy.selfInfo.wCity.Count; i++)
                {
                    if (tempBattleProxy.selfInfo.wCity[i].byCityId == tempct.CityID)
                    {
                        if (tempBattleProxy.selfInfo.wCity[i].byHasDefendAward == 1)
                        {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }
    #endregion

    #region　商品购买界面

    /// <summary>
    /// The entry the Buy handler opened; the stepper buttons read its Count and addvo uses its
    /// price.
    /// </summary>
    SanGuo.DB.Shopitem itd = null;
    /// <summary>
    /// Set to the same entry as itd on Buy; its CostValue decides which balance addvo and the Yes
    /// handler check.
    /// </summary>
    SanGuo.DB.Shopitem gShopItemWhithClick;
    /// <summary>
    /// Icon node of the clicked slot, passed with the purchase request.
    /// </summary>
    private GameObject objclick;
    /// <summary>
    /// Side the purchase feedback is anchored to: RIGHT for the template slot and Item0, LEFT for
    /// the other clones.
    /// </summary>
    private ErrorCodeWnd.POSANCHOR objclickbol;
    //物理购买数量  临时购买数量
    private int ChooseUseNum;
    /// <summary>
    /// When true, row fills wait frames between steps; Start sets it and the Buy handler clears it.
    /// </summary>
    bool Refreshbol = false;
    /// <summary>
    /// Marker that moves onto the selected tab.
    /// </summary>
    public GameObject BtnSign;
    /// <summary>
    /// Shows the total price for quantity indd. The total is CostValue[1] × ChooseUseNum, so a
    /// price of 30 with 4 items gives 120. The price turns red when the balance for that currency
    /// is lower: 1 diamond, 2 silver, 6 honour, 12 gong, 5 exploit, 11 nationContribute, 8 jade, 17
    /// dwEquipBenediction. Other currencies never turn red. The minus buttons are off at indd ≤ 1
    /// and the plus buttons are off at indd ≥ the entry's Count.
    /// </summary>
    private void addvo(Shopitem lis, int indd)
    {
        mBuyText5.text = string.Format("[b][4f392c]{0}", itd.CostValue[1] * ChooseUseNum);
        if (gShopItemWhithClick.CostValue[0] == 1)
        {
            if (proxy.playerBaseInfo.diamond < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 2)
        {
            if (proxy.playerBaseInfo.silver < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 6)
        {
            if (proxy.playerBaseInfo.honour < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 12)
        {
            if (proxy.playerBaseInfo.gong < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 5)
        {
            if (proxy.playerBaseInfo.exploit < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 11)
        {
            if (proxy.playerBaseInfo.nationContribute < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 8)
        {
            if (proxy.playerBaseInfo.jade < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }
        else if (gShopItemWhithClick.CostValue[0] == 17)
        {
            if (proxy.playerBaseInfo.dwEquipBenediction < itd.CostValue[1] * ChooseUseNum)
            {
                mBuyText5.text = string.Format("[b][FF0000]{0}", itd.CostValue[1] * ChooseUseNum);
            }
        }

        //加按钮    减按钮  
        GameObject app5Btn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/PanelBuy/App5").gameObject;
        GameObject appBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/PanelBuy/App").gameObject;
        GameObject add5Btn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/PanelBuy/Add5").gameObject;
        GameObject addBtn = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "PanelBuy/PanelBuy/Add").gameObject;
        Shopitem st = null;
        st = lis;
        int maxvalue = 0;
        maxvalue = lis.Count;
        // With stock 5, quantity 1 disables only minus, quantity 5 disables only plus, and stock 1
        // disables both.
        if (indd <= 1)
        {
            RecyclingProxy.SetAddAndAppBtn(app5Btn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(appBtn.gameObject, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(app5Btn.gameObject, true);
            RecyclingProxy.SetAddAndAppBtn(appBtn.gameObject, true);
        }
        if (indd >= maxvalue)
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
    /// All clickable nodes in this window route here, and the branch is picked by the clicked
    /// object's name. Renaming a node in the prefab removes its behaviour.
    /// </summary>
    void DealClickUIButton(GameObject clickBtn)
    {
        // CloseBtn and BgClose both close the whole window.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerShopActivityWnd.NAME);
        }
        else if (clickBtn.name.Equals("BgClose"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerShopActivityWnd.NAME);
        }
        else if (clickBtn.name.Equals("BgClose1"))
        {
            mPanelBuy.SetActive(false);
            Game.GetAudioManager().PlayUIAudio(700007);
        }
        else if (clickBtn.name.Equals("Buy"))
        {
            Refreshbol = false;
            int shopIndex = 0;
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out shopIndex);
            itd = mListShopData[shopIndex];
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
                Game.GetAudioManager().PlayUIAudio(1002);
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                objclick = PublicFunction.GetComponentByLocalPath<Transform>(clickBtn.transform.parent.gameObject, "Icon").gameObject;
                if (clickBtn.transform.parent.name == "Item0" || clickBtn.transform.parent.name == "Item")
                {
                    objclickbol = ErrorCodeWnd.POSANCHOR.RIGHT;
                }
                else
                {
                    objclickbol = ErrorCodeWnd.POSANCHOR.LEFT;
                }
                mPanelBuy.SetActive(true);
                // Item type 11 shows the artifact detail and shifts the panel to x 167 to make
                // room; every other type puts the panel back at x 0.
                m_itemDetail.gameObject.SetActive(mShopXml[itd.ShopItemID].ItemType == 11);
                if (mShopXml[itd.ShopItemID].ItemType == 11)
                {
                    mPanelBuy.transform.localPosition = new Vector3(167, mPanelBuy.transform.localPosition.y, mPanelBuy.transform.localPosition.z);
                    ArtifactProxy artifactProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
                    if (!artifactProxy.AllArtifactDic.ContainsKey(itd.ShopItemID))
                        Debug.LogWarning("未查找到神兵，id = " + itd.ShopItemID);
                    else
                        m_itemDetail.SetArtifact(artifactProxy.AllArtifactDic[itd.ShopItemID], 0.75f, false, true, false, 20, 0);
                }
                else
                {
                    mPanelBuy.transform.localPosition = new Vector3(0, mPanelBuy.transform.localPosition.y, mPanelBuy.transform.localPosition.z);

                }
                mMainBuyId = itd.ID;
                uint number = 0;
                PlayerBagProxy bagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                // Owned amount: the last matching bag item sets it, and a matching hero fragment
                // then overrides it. It stays 0 if neither has a match, and the owned line is then
                // hidden.
                foreach (PlayerBagProxy.PackItem info in bagProxy.packItems.Values)
                {
                    if (info.serverInfo.tid == itd.ShopItemID)
                    {
                        number = info.serverInfo.count;
                    }
                }
                foreach (PlayerBagProxy.HeroPackItem info in bagProxy.heroFragmentItems.Values)
                {
                    if (info.serverInfo.tid == itd.ShopItemID)
                    {
                        number = info.serverInfo.count;
                        break;
                    }
                }

                // Same icon reuse as in InitItemData, with a larger size argument of 20 and a
                // small upward offset.
                bool hasBtnIcon = false;
                GameObject gemIcon = null;
                Transform tran = mBuyPic1.transform;
                for (int i = 0; i < tran.childCount; i++)
                {
                    GameObject child = tran.GetChild(i).gameObject;
                    if (child.name == "BtnIcon")
                    {
                        gemIcon = Game.GetResourceManager().GetIconByKey(child, itd.ShopItemID, IconType.GemIcon, 20, IconSize.Fine);
                        hasBtnIcon = true;
                    }
                }
                if (hasBtnIcon == false)
                {
                    gemIcon = Game.GetResourceManager().GetIconByKey(gemIcon, itd.ShopItemID, IconType.GemIcon, 20, IconSize.Fine);
                }
                gemIcon.transform.parent = mBuyPic1.transform;
                gemIcon.transform.localPosition = new Vector3(0, 5, 0);
                gemIcon.transform.localScale = Vector3.one;
                gemIcon.name = "BtnIcon";
                gemIcon.transform.localScale = new Vector3(0.999f, 0.999f, 1f);
                mBuyPic1.enabled = false;
                mBuyPic2.spriteName = DBStore.instance.getCoin(itd.CostValue[0]).CoinIcon;
                mBuyPic2.MakePixelPerfect();
                if (mBuyPic2.spriteName == "Icon_8" || mBuyPic2.spriteName == "Icon_10")
                {
                    mBuyPic2.transform.localScale = new Vector3(0.99f, 0.99f, 1f);
                }
                else
                {
                    mBuyPic2.transform.localScale = Vector3.one;
                }
                mBuyText1.text = string.Format("[b]{0}", Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemName));
                PlayerShopWnd.AddColourWithLabel(mBuyText1, itd.ShopItemID);
                mBuyText2.gameObject.SetActive(true);
                mBuyText2.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), number);
                if (number <= 0)
                {
                    mBuyText2.gameObject.SetActive(false);
                }
                // The description depends on item type. Type 4 uses the combine count and the name
                // of the hero it combines into. Type 5 uses the gem's text filled with its Effect
                // values. Type 6 uses the first property name plus its count. Other types use
                // ItemDes filled with ItemEffectValue. For types 5 and 6 a missing table row
                // leaves the previous text in place.
                if (mShopXml[itd.ShopItemID].ItemType == 4)
                    mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), DBStore.instance.getItem(itd.ShopItemID).CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(DBStore.instance.getItem(itd.ShopItemID).CombineResult).NameID));
                else if (mShopXml[itd.ShopItemID].ItemType == 5)
                {
                    SanGuo.DB.Gem tempGem = DBStore.instance.getGem(itd.ShopItemID);
                    if (tempGem != null)
                    {
                        string Cn = CommonDefine.PropertyType(tempGem.PropID).name;
                        var effectArgs = tempGem.Effect.ToArray();
                        mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes), Game.GetLanguageByKey(tempGem.Des, effectArgs));
                    }
                }
                else if (mShopXml[itd.ShopItemID].ItemType == 6)//战骑装备
                {
                    MountsEquip tempGem = DBStore.instance.getMountsEquip(itd.ShopItemID);
                    if (tempGem != null)
                    {
                        MountsEquip nextMaxLevelTemp = DBStore.instance.getMountsEquip(itd.ShopItemID);
                        if (nextMaxLevelTemp != null)
                        {
                            if (nextMaxLevelTemp.Prop.Count > 0)
                            {
                                string Cn_ = CommonDefine.PropertyType(nextMaxLevelTemp.Prop[0].id).name;
                                mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes), Game.GetLanguageByKey(Cn_) + " +" + nextMaxLevelTemp.Prop[0].count);
                            }
                        }
                    }
                }
                else
                    mBuyText3.text = "[90562E]" + string.Format("[b]" + Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes), mShopXml[itd.ShopItemID].ItemEffectValue);

                // These three item ids also get their second description appended after a blank
                // line.
                if (itd.ShopItemID == 40000009 || itd.ShopItemID == 40000010 || itd.ShopItemID == 40000011)
                {
                    mBuyText3.text = string.Format("{0}\n\n{1}", mBuyText3.text, Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1));
                }
                UILabel des = PublicFunction.GetComponentByLocalPath<UILabel>(mBuyText3.gameObject, "Desc");
                // Places the Desc child 20 units below the printed height of the main text; a
                // printed height of 120, for example, gives y = -140.
                des.transform.localPosition = new Vector3(0, -mBuyText3.printedSize.y - 20, 0);
                des.text = Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1);
                mBuyText4.text = string.Format("[b]{0}", Game.GetLanguageByKey("ShopUI00000010"));
                mBuyText6.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Code1000019"), itd.Count);
                // Each opened entry starts at quantity 1, and addvo then sets the price and
                // stepper states to match.
                ChooseUseNum = 1;
                mBuyText99.text = string.Format("[b]{0}", ChooseUseNum);

                addvo(itd, ChooseUseNum);
            }
        }
        else if (clickBtn.name.Equals("Add"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int max = itd.Count;
            ChooseUseNum++;

            if (ChooseUseNum >= max)
            {
                ChooseUseNum = max;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("Add5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int max = itd.Count;
            ChooseUseNum = ChooseUseNum + 10;

            if (ChooseUseNum >= max)
            {
                ChooseUseNum = max;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("App"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            ChooseUseNum--;

            if (ChooseUseNum <= 1)
            {
                ChooseUseNum = 1;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("App5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            ChooseUseNum = ChooseUseNum - 10;

            if (ChooseUseNum <= 1)
            {
                ChooseUseNum = 1;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("Refresh"))
        {
            MallProxy tempProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (tempProxy != null)
            {
                if (PlayerShopWnd.mTypeSign == 2)
                {
                }
                else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4
                        || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6
                        || PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9
                        || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11
                        || PlayerShopWnd.mTypeSign == 12)
                {
                    if (!MallProxy.pMainShopR)
                    {
                        CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Code1000005"));
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                    int getNum = 0;
                    //计算刷新花费
                    foreach (ShopReset data in DBStore.instance.ShopResetDic().Values)
                    {
                        if (data.ShopID == PlayerShopWnd.mTypeSign && data.ResetTime == tempProxy.mHaveReftimeNum + 1)
                        {
                            PlayerProxy tempy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                            if (PlayerShopWnd.mTypeSign == 3)
                            {
                                tempy.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                            }
                            else if (PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 8
                                || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10
                                || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                            {
                                tempy.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                            }
                            else if (PlayerShopWnd.mTypeSign == 5)
                            {
                                tempy.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                            }
                            else if (PlayerShopWnd.mTypeSign == 6)
                            {
                                tempy.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, data.CostType[1], data.ResetTime);
                            }
                            getNum = data.CostType[1];
                        }
                    }
                    // With mMaxValue 10 and 3 refreshes used, the dialog shows 7 left of 10 and
                    // confirming calls OpenSendResetShopBuyCount. With none left, the dialog has
                    // no confirm callback.
                    if ((this.mMaxValue - tempProxy.mHaveReftimeNum) > 0)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(
                            string.Format(Game.GetLanguageByKey("TelmeLio1015043"), getNum, (this.mMaxValue - tempProxy.mHaveReftimeNum), mMaxValue),
                            OpenSendResetShopBuyCount,
                            null,
                            null);
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(
                            string.Format(Game.GetLanguageByKey("TelmeLio1015044")),
                            null,
                            false,
                            0,
                            null,
                            null);
                    }
                }
            }
        }
        else if (clickBtn.name.Equals("Yes"))
        {
            mPanelBuy.SetActive(false);

            if (itd.Limit != null && itd.Limit.Count > 0)
            {
                switch (itd.Limit[0])
                {
                    case 1:
                        {
                            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_VIP_LEVEL, itd.Limit[1], false))
                            {
                                Game.GetAudioManager().PlayUIAudio(1002);
                                return;
                            }
                            break;
                        }
                    case 3:
                        {
                            if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, itd.Limit[1], false))
                            {
                                Game.GetAudioManager().PlayUIAudio(1002);
                                return;
                            }
                            break;
                        }
                    default:
                        break;
                }
            }
            if (gShopItemWhithClick.CostValue[0] == 1)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
                PlayerProxy tempPlayerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                tempPlayerProxy.SetDiamondUse(PlayerProxy.DiamondUse.DIAMOND_SHOP, 1, gShopItemWhithClick.CostValue[1] * ChooseUseNum, gShopItemWhithClick.ShopItemID);
            }
            else if (gShopItemWhithClick.CostValue[0] == 2)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 6)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_HONOUR, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 12)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GONG, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 5)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_EXPLOIT, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 11)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 8)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_JADE, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 17)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_EQUIPBENEDICTION, gShopItemWhithClick.CostValue[1] * ChooseUseNum, false))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }



            // Uses the current list rather than itd, so the ShopItemID comes from data reloaded
            // since Buy. If the ID is gone, realId stays 0.
            int realId = 0;
            for (int i = 0; i < mListShopData.Count; i++)
            {
                if (mListShopData[i].ID == mMainBuyId)
                {
                    realId = mListShopData[i].ShopItemID;
                    break;
                }
            }
            Game.GetAudioManager().PlayUIAudio(1003);
            MallProxy.SendShopingFrag(realId, ChooseUseNum, objclick, objclickbol);
        }
        else if (clickBtn.name.Equals("No"))
        {
            mPanelBuy.SetActive(false);
            Game.GetAudioManager().PlayUIAudio(700007);
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
        }
        else if (clickBtn.name.Equals("BtnSign1"))
        {
            if (PlayerShopWnd.mTypeSign != 14)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                BtnSign.transform.localPosition = clickBtn.transform.localPosition;
                transform.Find("PanelBg/WindegetBg/BtnSign1/SelectedBackground").gameObject.SetActive(true);
                transform.Find("PanelBg/WindegetBg/BtnSign1/Background").gameObject.SetActive(false);
                transform.Find("PanelBg/WindegetBg/BtnSign2/SelectedBackground").gameObject.SetActive(false);
                transform.Find("PanelBg/WindegetBg/BtnSign2/Background").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(245f / 255f, 191f / 255f, 112f / 255f);
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(74f / 255f, 40f / 255f, 17f / 255f);
                InitDataShopItems(14);
            }
        }
        else if (clickBtn.name.Equals("BtnSign2"))
        {
            if (PlayerShopWnd.mTypeSign != 15)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                BtnSign.transform.localPosition = clickBtn.transform.localPosition;
                transform.Find("PanelBg/WindegetBg/BtnSign2/SelectedBackground").gameObject.SetActive(true);
                transform.Find("PanelBg/WindegetBg/BtnSign2/Background").gameObject.SetActive(false);
                transform.Find("PanelBg/WindegetBg/BtnSign1/SelectedBackground").gameObject.SetActive(false);
                transform.Find("PanelBg/WindegetBg/BtnSign1/Background").gameObject.SetActive(true);
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign1/Text").color = new Color(74f/255f, 40f/255f, 17f/255f);
                PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "PanelBg/WindegetBg/BtnSign2/Text").color = new Color(245f / 255f, 191f / 255f, 112f / 255f);
                InitDataShopItems(15);
                SendSign = false;
            }
        }
        else if (clickBtn.name.Equals("BtnGotoShop"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            Game.GetUIManager().CloseWnd(PlayerShopActivityWnd.NAME, false);
            Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
    }

    /// <summary>
    /// Confirm callback for a paid shop refresh. It shows the RefreshAn1 node, which EndInitData or
    /// ReturnOnClickRefreshBack hide again, and sends the reset request. If MallProxy is missing,
    /// nothing happens.
    /// </summary>
    void OpenSendResetShopBuyCount()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        MallProxy tempProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (tempProxy != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(true);
            tempProxy.SendResetShopBuyCount();
        }
    }
    #endregion
}
