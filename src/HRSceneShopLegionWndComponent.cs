/*
 * Runs the legion shop window for the shop chosen by the shared PlayerShopWnd.mTypeSign. Five tabs
 * cover signs 8 to 12, and each tab sprite is tinted black unless the player's league defends a
 * city tied to that shop. Switching tabs writes the sign, redraws the header and asks MallProxy
 * for goods. When EndInitData runs, it copies those goods into mListShopData and builds a paged
 * PUIWrapContent whose row callback fills slots one by one. Clicking Buy opens a quantity panel
 * around the chosen Shopitem, and Yes checks limits and balance before sending the purchase.
 * Refresh asks for confirmation, sends a reset request, and its reply is handled by
 * ReturnOnClickRefreshBack.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

/// <summary>
/// All window state lives in instance fields except two statics. The current shop is the static
/// PlayerShopWnd.mTypeSign, and the countdown stop flag SendSign is static too. Both outlive this
/// component and are shared with other code that reads or writes them.
/// </summary>
public class HRSceneShopLegionWndComponent : MonoBehaviour 
{
    #region 商店基础属性
    /// <summary>
    /// 监听后台请求成功失败状态数据
    /// </summary>
    private bool TestBol = false;
    /// <summary>
    /// 赢的购物ID
    /// </summary>
    public int mMainBuyId;
    /// <summary>
    /// 商品列表
    /// </summary>
    List<Shopitem> mListShopData = new List<Shopitem>();
    /// <summary>
    /// 适应数据的滚动列表
    /// </summary>
    PUIWrapContent wrap;
    /// <summary>
    /// 商店表
    /// </summary>
    Dictionary<int, Item> mShopXml = new Dictionary<int, Item>();
    /// <summary>
    /// 滚动容器
    /// </summary>
    public GameObject mGameObjectItems;
    /// <summary>
    /// 按钮跳转商城
    /// </summary>
    public GameObject BtnGotoShop;
    /// <summary>
    /// 无数据提示
    /// </summary>
    public UISprite mLabelTips;
    /// <summary>
    /// Second tip sprite. NoDataRephe always re-enables it and gives it the same sprite name as
    /// mLabelTips for every shop sign.
    /// </summary>
    public UISprite mLabelTips1;
    /// <summary>
    /// 无数据提示文字（把增加改为了刷新）
    /// </summary>
    public UILabel mLabelShowText;
    /// <summary>
    /// 行政强制刷新
    /// </summary>
    public UILabel mLabelRefresh;
    /// <summary>
    /// 刷新按钮
    /// </summary>
    public GameObject mRefresh;
    /// <summary>
    /// 显示的金币数量
    /// </summary>
    public int mShowGold;
    /// <summary>
    /// 显示的银币数量
    /// </summary>
    public int mShowSilver;
    /// <summary>
    /// 显示金币瓦斯贴图
    /// </summary>
    public UISprite mSpriteShowGold;
    /// <summary>
    /// 显示银币瓦斯贴图
    /// </summary>
    public UISprite mSpriteShowSilver;
    /// <summary>
    /// 价格显示金币标签
    /// </summary>
    public UILabel mLabelShowGold;
    /// <summary>
    /// 价格现实银币标签
    /// </summary>
    public UILabel mLabelShowSilver;
    /// <summary>
    /// 购买显示的图片
    /// </summary>
    public UISprite mBuyPic1;
    /// <summary>
    /// Currency icon in the buy panel. The Buy handler sets it from the coin table entry for the
    /// clicked good's cost type CostValue[0].
    /// </summary>
    public UISprite mBuyPic2;
    /// <summary>
    /// Item name in the buy panel, coloured per item by PlayerShopWnd.AddColourWithLabel.
    /// </summary>
    public UILabel mBuyText1;
    /// <summary>
    /// Owned-count line in the buy panel. It is hidden when the bag and hero fragments hold none of
    /// the item.
    /// </summary>
    public UILabel mBuyText2;
    /// <summary>
    /// Description in the buy panel. Its printed height also decides where its "Desc" child label
    /// is placed.
    /// </summary>
    public UILabel mBuyText3;
    public UILabel mBuyText4;
    /// <summary>
    /// Total cost label. addvo rewrites it on every quantity change and turns it red when the
    /// matching balance is below the total.
    /// </summary>
    public UILabel mBuyText5;
    /// <summary>
    /// Remaining stock line in the buy panel, built from the chosen good's Count.
    /// </summary>
    public UILabel mBuyText6;
    /// <summary>
    /// Shows the chosen quantity ChooseUseNum.
    /// </summary>
    public UILabel mBuyText99;
    public UISprite BuyPic1;
    /// <summary>
    /// 购买面板
    /// </summary>
    public GameObject mPanelBuy;

    /// <summary>
    /// 玩家基础数据
    /// </summary>
    PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
    /// <summary>
    /// 倒计时刷新时间
    /// </summary>
    public float mLogictime = -1;

    /// <summary>
    /// Refresh cap, parsed from role base row 105 in Start. Refresh prompts subtract
    /// MallProxy.mHaveReftimeNum from it to show how many resets remain.
    /// </summary>
    private int mMaxValue;

    /// <summary>
    /// Number of goods in mListShopData at the last list build. The row coroutine hides any slot
    /// whose good index reaches this value.
    /// </summary>
    public int num;
    /// <summary>
    /// Slots per wrap row, copied from wrap.EachPageNum in InitPropsList. Both the page count and
    /// the row-to-index conversion depend on it.
    /// </summary>
    protected int EachTypeNum;
    /// <summary>
    /// Horizontal gap between slots, copied from wrap.EachPageSpacing. Cloned slot j sits (j+1)
    /// times this gap to the right of the template.
    /// </summary>
    protected int EachTypeSpacing;
    #endregion

    #region 军团商店所需基本属性
    /// <summary>
    /// Cached player base info, assigned in Start and EndInitData. SetEnumKeys,
    /// SetFunctionOpenEnumKeys, SetShopLegionIsCanBuy and InitItemData dereference it, so it must
    /// be set before any of them runs.
    /// </summary>
    private PlayerBaseInfo info;
    /// <summary>
    /// Background and Text objects of the five tabs, found by FindAllChild. The selectedBtnSign
    /// methods dereference all ten, so FindAllChild has to run before any of them.
    /// </summary>
    private GameObject BtnSign1Spr;
    private GameObject BtnSign1Text;
    private GameObject BtnSign2Spr;
    private GameObject BtnSign2Text;
    private GameObject BtnSign3Spr;
    private GameObject BtnSign3Text;
    private GameObject BtnSign4Spr;
    private GameObject BtnSign4Text;
    private GameObject BtnSign5Spr;
    private GameObject BtnSign5Text;

    /// <summary>
    /// Reloads the goods list for the current sign and the whole item table. Every list build and
    /// refresh calls this first, so mListShopData and mShopXml match the latest data held by the
    /// proxies.
    /// </summary>
    void MoniTest()
    {

        mListShopData = MallProxy.GetListShopDatas(PlayerShopWnd.mTypeSign);
        mShopXml = DBStore.instance.ItemDic();
    }


    // Use this for initialization
    void Start()
    {
        // int.Parse throws when the row value is not a plain integer, which would abort the rest
        // of Start, including click registration.
        mMaxValue = int.Parse(DBStore.instance.getRoleBase(105).Value);

        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
        // While Refreshbol is true, the row coroutine waits a frame between steps, so the first
        // list build appears slot by slot. The first Buy click turns it off.
        Refreshbol = true;
        // Turns off the debug logs for this instance, overriding the field's default of true.
        DebugSign = false;
        // Runs before any goods arrive. It only needs the sign set before the window opened, so
        // the header icons and labels match the incoming shop straight away.
        NoDataRephe();
        // Passing true includes inactive children, so hidden panels such as the buy panel also get
        // DealClickUIButton now. Every button is then told apart by its object name.
        BoxCollider[] btnlist = this.gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider btn in btnlist)
        {
            UIEventListener listener = UIEventListener.Get(btn.gameObject);
            listener.onClick = DealClickUIButton;
        }

        // Signs 8 to 12 map to tabs 1 to 5. A tab sprite turns black when the league holds no city
        // tied to that shop and white when it does; the tab stays clickable either way.
        if (!SetShopLegionIsCanBuy(8))
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign1/Sprite").color = new Color(0, 0, 0);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign1/Sprite").color = new Color(1, 1, 1);
        }

        if (!SetShopLegionIsCanBuy(9))
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign2/Sprite").color = new Color(0, 0, 0);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign2/Sprite").color = new Color(1, 1, 1);
        }

        if (!SetShopLegionIsCanBuy(10))
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign3/Sprite").color = new Color(0, 0, 0);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign3/Sprite").color = new Color(1, 1, 1);
        }

        if (!SetShopLegionIsCanBuy(11))
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign4/Sprite").color = new Color(0, 0, 0);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign4/Sprite").color = new Color(1, 1, 1);
        }

        if (!SetShopLegionIsCanBuy(12))
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign5/Sprite").color = new Color(0, 0, 0);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/WindegetBg/BtnSign5/Sprite").color = new Color(1, 1, 1);
        }


        // FindAllChild must come before the selectedBtnSign calls below, because those calls use
        // the cached tab objects.
        FindAllChild();
        // Highlights the tab that matches the incoming sign. A sign outside 8..12 leaves all tabs
        // as the prefab set them.
        if (PlayerShopWnd.mTypeSign == 8)
        {
            selectedBtnSign1();
        }
        else if (PlayerShopWnd.mTypeSign == 9)
        {
            selectedBtnSign2();
        }
        else if (PlayerShopWnd.mTypeSign == 10)
        {
            selectedBtnSign3();
        }
        else if (PlayerShopWnd.mTypeSign == 11)
        {
            selectedBtnSign4();
        }
        else if (PlayerShopWnd.mTypeSign == 12)
        {
            selectedBtnSign5();
        }
    }

    /// <summary>
    /// Caches the Background and Text child of each tab. A missing path makes Find return null, and
    /// the .gameObject access then throws.
    /// </summary>
    void FindAllChild()
    {
        BtnSign1Spr = this.transform.Find("PanelBg/WindegetBg/BtnSign1/Background").gameObject;
        BtnSign1Text = this.transform.Find("PanelBg/WindegetBg/BtnSign1/Text").gameObject;
        BtnSign2Spr = this.transform.Find("PanelBg/WindegetBg/BtnSign2/Background").gameObject;
        BtnSign2Text = this.transform.Find("PanelBg/WindegetBg/BtnSign2/Text").gameObject;
        BtnSign3Spr = this.transform.Find("PanelBg/WindegetBg/BtnSign3/Background").gameObject;
        BtnSign3Text = this.transform.Find("PanelBg/WindegetBg/BtnSign3/Text").gameObject;
        BtnSign4Spr = this.transform.Find("PanelBg/WindegetBg/BtnSign4/Background").gameObject;
        BtnSign4Text = this.transform.Find("PanelBg/WindegetBg/BtnSign4/Text").gameObject;
        BtnSign5Spr = this.transform.Find("PanelBg/WindegetBg/BtnSign5/Background").gameObject;
        BtnSign5Text = this.transform.Find("PanelBg/WindegetBg/BtnSign5/Text").gameObject;
    }

    /// <summary>
    /// Marks tab 1 as selected: its background gets the selected sprite and its text shows. The
    /// other four tabs get the unselected sprite and hide their text.
    /// </summary>
    void selectedBtnSign1()
    {
        BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
        BtnSign1Text.SetActive(true);
        BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign2Text.SetActive(false);
        BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign3Text.SetActive(false);
        BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign4Text.SetActive(false);
        BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign5Text.SetActive(false);
    }

    /// <summary>
    /// Same pattern as selectedBtnSign1, with tab 2 as the selected one.
    /// </summary>
    void selectedBtnSign2()
    {
        BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign1Text.SetActive(false);
        BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
        BtnSign2Text.SetActive(true);
        BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign3Text.SetActive(false);
        BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign4Text.SetActive(false);
        BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign5Text.SetActive(false);
    }

    /// <summary>
    /// Same pattern, with tab 3 selected and the other four reset.
    /// </summary>
    void selectedBtnSign3()
    {
        BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign1Text.SetActive(false);
        BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign2Text.SetActive(false);
        BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
        BtnSign3Text.SetActive(true);
        BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign4Text.SetActive(false);
        BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign5Text.SetActive(false);
    }

    /// <summary>
    /// Same pattern, with tab 4 selected and the other four reset.
    /// </summary>
    void selectedBtnSign4()
    {
        BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign1Text.SetActive(false);
        BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign2Text.SetActive(false);
        BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign3Text.SetActive(false);
        BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
        BtnSign4Text.SetActive(true);
        BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign5Text.SetActive(false);
    }

    /// <summary>
    /// Same pattern, with tab 5 selected and the other four reset.
    /// </summary>
    void selectedBtnSign5()
    {
        BtnSign1Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign1Text.SetActive(false);
        BtnSign2Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign2Text.SetActive(false);
        BtnSign3Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign3Text.SetActive(false);
        BtnSign4Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap2";
        BtnSign4Text.SetActive(false);
        BtnSign5Spr.GetComponent<UISprite>().spriteName = "SG2_UI_BShop_Tap";
        BtnSign5Text.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Gates the Debug.Log calls around init, refresh, the countdown and purchases. Start sets it
    /// to false.
    /// </summary>
    public bool DebugSign = true;

    /// <summary>
    /// Redraws the header for the current sign: tip sprites, the currency icon from the coin table
    /// and the refresh label. It then updates the balance and the arrow buttons. It reads no goods
    /// data, so it can run on a tab switch before the server answers.
    /// </summary>
    void NoDataRephe()
    {
        mLabelTips1.enabled = true;
        // Signs 1 to 6 each have their own tip sprite and coin id. Signs 8 to 12 all share the
        // GongXun sprite and coin 12, so the five tabs differ only in their goods. Any other sign
        // just logs a warning and keeps the previous sprites.
        switch (PlayerShopWnd.mTypeSign)
        {
            case 1:
                mLabelTips.spriteName = "SG_UI_BShop_YuanBao";
                mLabelTips1.spriteName = "SG_UI_BShop_YuanBao";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(1).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 2:
                mLabelTips.spriteName = "SG_UI_BShop_ShenMi";
                mLabelTips1.spriteName = "SG_UI_BShop_ShenMi";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(8).CoinIcon;
                // For sign 2 the refresh button's gold icon is also resized to its sprite.
                PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold").MakePixelPerfect();
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 3:
                mLabelTips.spriteName = "SG_UI_BShop_ShengWang";
                mLabelTips1.spriteName = "SG_UI_BShop_ShengWang";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(6).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 4:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 5:
                mLabelTips.spriteName = "SG_UI_BShop_YueLi";
                mLabelTips1.spriteName = "SG_UI_BShop_YueLi";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(5).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 6:
                mLabelTips.spriteName = "SG_UI_BShop_GuoGong";
                mLabelTips1.spriteName = "SG_UI_BShop_GuoGong";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(11).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 8:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 9:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 10:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 11:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            case 12:
                mLabelTips.spriteName = "SG_UI_BShop_GongXun";
                mLabelTips1.spriteName = "SG_UI_BShop_GongXun";
                mSpriteShowGold.spriteName = DBStore.instance.getCoin(12).CoinIcon;
                BtnGotoShop.SetActive(false);
                mLabelRefresh.enabled = true;
                break;
            default:
                Debug.LogWarning("Never happen!");
                break;
        }
        // MakePixelPerfect resizes each sprite to its new image, so it has to follow the sprite
        // name changes above.
        mLabelTips.MakePixelPerfect();
        mLabelTips1.MakePixelPerfect();
        mSpriteShowGold.MakePixelPerfect();
        // The sprite names Icon_8 and Icon_10 get a 0.99 scale. Every other icon is reset to one,
        // so a scale left over from a previous shop does not stick.
        if (mSpriteShowGold.spriteName == "Icon_8" || mSpriteShowGold.spriteName == "Icon_10")
        {
            mSpriteShowGold.transform.localScale = new Vector3(0.99f, 0.99f, 1f);
        }
        else
        {
            mSpriteShowGold.transform.localScale = Vector3.one;
        }
        // Only sign 2 shows a countdown. A negative mLogictime means no time is known yet, so the
        // text is formatted with an empty string; other signs get a fixed text.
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
        // Called here so that switching tabs also switches the balance shown next to the new
        // currency icon.
        RefreshGolds();
        SetShopLeftRoRight();
    }
    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // The countdown stops while the static SendSign is set. EndInitData and the tab 2 click
        // clear it again.
        if (!SendSign)
		{
	        if (PlayerShopWnd.mTypeSign == 2)
	        {
	            // mLogictime counts down in seconds of frame time. The label shows whole seconds
	            // left, so 90.7 shows as 90.
	            if (mLogictime >= 0)
	            {
	                mLogictime -= Time.deltaTime;
	                mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000006"), PublicFunction.TransTimeSecondIntToString((int)mLogictime));
	            }
	            else
	            {
	                // Once the time falls below zero, SendSign is set before sending. The refresh
	                // request therefore goes out once, not every frame until new data arrives.
	                SendSign = true;
	                MallProxy.SendShopRefreshFrag(1);
	                if (DebugSign)
	                {
	                    Debug.Log("时间到，发送定时刷新消息");
	                }
	            }
	        }
		}
    }
    /// <summary>
    /// 数据初始化完成
    /// </summary>
    public void EndInitData()
    {
        // Order matters. First the header is redrawn, and the countdown restarts from
        // MallProxy.mShopRefTime. Next MoniTest loads the goods and the timer is re-armed. Only
        // then does InitPropsList build rows from the freshly loaded list.
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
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
        // Hides the RefreshAn1 object that OpenSendResetShopBuyCount shows while a reset request
        // is pending.
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);
    }
    /// <summary>
    /// 强制购买返回
    /// </summary>
    public void ReturnOnClickBuyBack()
    {
        // Reloads the goods so stock counts reflect the purchase, then redraws the rows and
        // balances. wrap is only assigned in InitPropsList, so this needs at least one EndInitData
        // first.
        MoniTest();
        wrap.RefreshList();
        RefreshGolds();
    }
    /// <summary>
    /// 刷新返回
    /// </summary>
    public void ReturnOnClickRefreshBack()
    {
        // Clears the pending-reset marker shown by OpenSendResetShopBuyCount.
        PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(false);
        if (DebugSign)
        {
            Debug.LogWarning("刷新成功");
        }
        // Scrolls back to the first row, then recomputes the page count with four slots per row.
        // For example, 10 goods gives 10 % 4 = 2, so (10 + 2) / 4 = 3 rows, while 8 goods gives 2
        // rows.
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
        wrap.Reset(false);
        UILabel mLabelRef = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite mSppUis = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        // Supplies mHaveReftimeNum, the number of resets already used, for the cost lookups below.
        MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;

        // For sign 2, the next refresh price comes from the mystic shop cost table, keyed by the
        // next refresh number.
        if (PlayerShopWnd.mTypeSign == 2)
        {
            mRefresh.SetActive(true);
            if (mallProxy != null)
            {
                int needUse = 0;
                int hadUseNum = mallProxy.mHaveReftimeNum;
                // The used count is capped at 14, so the lookup key never exceeds 15; 20 used
                // refreshes still read key 15. A missing key leaves the cost at zero, which shows
                // the alternative text and hides the gold icon.
                if (hadUseNum >= 14)
                {
                    hadUseNum = 14;
                }
                if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(hadUseNum + 1))
                {
                    needUse = DBStore.instance.MysticshopRefreshCostDic()[hadUseNum + 1].Cost;
                }
                if (needUse > 0)
                {
                    mLabelRef.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), needUse);
                    mSppUis.enabled = true;
                }
                else
                {
                    mLabelRef.text = string.Format(Game.GetLanguageByKey("LingKai1015063"));
                    mSppUis.enabled = false;
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6
            || PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
        {

            // For the other refreshable signs, the reset table is scanned for this shop's row
            // whose ResetTime is one past the resets already used. That row's CostType[1] is
            // passed to the player proxy under the reset kind matching the sign.
            int XiaoHaoNum = 0;
            foreach (var item in DBStore.instance.ShopResetDic().Values)
            {
                // For example, after 2 resets the row with ShopID equal to the sign and ResetTime
                // 3 is the one matched. Sign 4 matches no SetDiamondUse branch, so nothing is
                // recorded for it.
                if (item.ShopID == PlayerShopWnd.mTypeSign && item.ResetTime == mallProxy.mHaveReftimeNum + 1)
                {
                    PlayerProxy pmain = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    if (PlayerShopWnd.mTypeSign == 3)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BATTLE_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 5)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 6)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    XiaoHaoNum = item.CostType[1];
                }
            }


            GameObject jianli = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn").gameObject;
            if (mallProxy.mHaveReftimeNum >= mMaxValue)
            {
                jianli.SetActive(false);
            }
            else
            {
                jianli.SetActive(false);
            }

            Debug.LogWarning("1 = " + mallProxy.mHaveReftimeNum + "//2 = " + mMaxValue);
            // For these signs the refresh button shows a fixed text and its gold icon is hidden.
            mLabelRef.text = string.Format(Game.GetLanguageByKey("LingKai1015042"));
            mSppUis.enabled = false;
        }
    }

    /// <summary>
    /// 刷新金币和银币
    /// </summary>
    public void RefreshGolds()
    {
        // Picks the balance shown for the sign. Signs 8 to 12 all show info.gong, like sign 4. An
        // unknown sign logs a warning and keeps the previous mShowGold, while silver is always
        // refreshed.
        proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        info = proxy.playerBaseInfo;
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
            case 8:
                mShowGold = info.gong;
                break;
            case 9:
                mShowGold = info.gong;
                break;
            case 10:
                mShowGold = info.gong;
                break;
            case 11:
                mShowGold = info.gong;
                break;
            case 12:
                mShowGold = info.gong;
                break;
            default:
                Debug.LogWarning("Sign Error!");
                break;
        }
        mShowSilver = info.silver;
        // The "[b]" prefix is NGUI bold markup, used by every label this component writes.
        mLabelShowGold.text = string.Format("[b]{0}", mShowGold.ToString());
        mLabelShowSilver.text = string.Format("[b]{0}", mShowSilver.ToString());
    }
    /// <summary>
    /// 初始化商店服务器数据
    /// </summary>
    public void InitDataShopItems(int type)
    {
        // The shared sign is written first because NoDataRephe and the server request both read
        // it. The rows themselves are only rebuilt when EndInitData runs.
        PlayerShopWnd.mTypeSign = type;
        NoDataRephe();
        MallProxy.SendShopDatasItemsByWnd();
    }

    void SetShopLeftRoRight()
    {
        // Both arrow buttons start hidden. For signs 1 to 6 they are shown when any of the other
        // five shops is open at the player's level. Signs 8 to 12 match no branch here, so the
        // arrows stay hidden in this window.
        GameObject Left = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnSign1").gameObject;
        Left.SetActive(false);
        GameObject Right = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnSign2").gameObject;
        Right.SetActive(false);
        if (PlayerShopWnd.mTypeSign == 6)
        {

            // Each call tests one other shop. Order does not change the result, because any single
            // pass shows both arrows and a failure never hides them.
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
    /// Maps ids 1 to 6 to their function-open keys and any other id to the scene key. It shows both
    /// arrows when info.level reaches that key's OpenLevel. getFunctionOpen's result is
    /// dereferenced directly, so every key needs a row.
    /// </summary>
    void SetFunctionOpenEnumKeys(int id)
    {
        FunctionOpen.EnumKeys tmpKey;
        if (id == 1)
        {
            tmpKey = FunctionOpen.EnumKeys.MysticShop_15;
        }
        else if (id == 2)
        {
            tmpKey = FunctionOpen.EnumKeys.RecruitShop_61;
        }
        else if (id == 3)
        {
            tmpKey = FunctionOpen.EnumKeys.HonourShop_27;
        }
        else if (id == 4)
        {
            tmpKey = FunctionOpen.EnumKeys.NuminositShop_28;
        }
        else if (id == 5)
        {
            tmpKey = FunctionOpen.EnumKeys.WorldShrinkShop_16;
        }
        else if (id == 6)
        {
            tmpKey = FunctionOpen.EnumKeys.NationShop_29;
        }
        else
        {
            tmpKey = FunctionOpen.EnumKeys.HRSceneShopScene_1;
        }
        if (info.level >= DBStore.instance.getFunctionOpen((int)tmpKey).OpenLevel)
        {
            GameObject Left = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnSign1").gameObject;
            Left.SetActive(true);
            GameObject Right = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/BtnSign2").gameObject;
            Right.SetActive(true);
        }
        else
        {
        }
    }
    /// <summary>
    /// Walks a fixed order of other shops for the current sign and switches to the first one the
    /// player's level unlocks. For example, from sign 6 it tries 2, 1, 3, 5 and then 4. A
    /// successful SetEnumKeys has already loaded that shop, so the nested ifs stop at the first
    /// pass; if none pass, nothing changes.
    /// </summary>
    void SetShopLeft()
    {
        if (PlayerShopWnd.mTypeSign == 6)
        {
            if (!SetEnumKeys(2))
            {
                if (!SetEnumKeys(1))
                {
                    if (!SetEnumKeys(3))
                    {
                        if (!SetEnumKeys(5))
                        {
                            if (!SetEnumKeys(4))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 4)
        {
            if (!SetEnumKeys(6))
            {
                if (!SetEnumKeys(2))
                {
                    if (!SetEnumKeys(1))
                    {
                        if (!SetEnumKeys(3))
                        {
                            if(!SetEnumKeys(5))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 5)
        {
            if (!SetEnumKeys(4))
            {
                if (!SetEnumKeys(6))
                {
                    if (!SetEnumKeys(2))
                    {
                        if (!SetEnumKeys(1))
                        {
                            if(!SetEnumKeys(3))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3)
        {
            if (!SetEnumKeys(5))
            {
                if (!SetEnumKeys(4))
                {
                    if (!SetEnumKeys(6))
                    {
                        if (!SetEnumKeys(2))
                        {
                            if(!SetEnumKeys(1))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 1)
        {
            if (!SetEnumKeys(3))
            {
                if (!SetEnumKeys(5))
                {
                    if (!SetEnumKeys(4))
                    {
                        if (!SetEnumKeys(6))
                        {
                            if(!SetEnumKeys(2))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 2)
        {
            if (!SetEnumKeys(1))
            {
                if (!SetEnumKeys(3))
                {
                    if (!SetEnumKeys(5))
                    {
                        if (!SetEnumKeys(4))
                        {
                            if (!SetEnumKeys(6))
                            {

                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same as SetShopLeft with a different order per sign. From sign 6, for instance, it tries 4,
    /// 5, 3, 1 and then 2.
    /// </summary>
    void SetShopRight()
    {
        if (PlayerShopWnd.mTypeSign == 6)
        {
            if (!SetEnumKeys(4))
            {
                if (!SetEnumKeys(5))
                {
                    if (!SetEnumKeys(3))
                    {
                        if (!SetEnumKeys(1))
                        {
                            if(!SetEnumKeys(2))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 4)
        {
            if (!SetEnumKeys(5))
            {
                if (!SetEnumKeys(3))
                {
                    if (!SetEnumKeys(1))
                    {
                        if (!SetEnumKeys(2))
                        {
                            if(!SetEnumKeys(6))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 5)
        {
            if (!SetEnumKeys(3))
            {
                if (!SetEnumKeys(1))
                {
                    if (!SetEnumKeys(2))
                    {
                        if (!SetEnumKeys(6))
                        {
                            if(!SetEnumKeys(4))
                            {
                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3)
        {
            if (!SetEnumKeys(1))
            {
                if (!SetEnumKeys(2))
                {
                    if (!SetEnumKeys(6))
                    {
                        if (!SetEnumKeys(4))
                        {
                            if(!SetEnumKeys(5))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 1)
        {
            if (!SetEnumKeys(2))
            {
                if (!SetEnumKeys(6))
                {
                    if (!SetEnumKeys(4))
                    {
                        if (!SetEnumKeys(5))
                        {
                            if (!SetEnumKeys(3))
                            {

                            }
                        }
                    }
                }
            }
        }
        else if (PlayerShopWnd.mTypeSign == 2)
        {
            if (!SetEnumKeys(6))
            {
                if (!SetEnumKeys(4))
                {
                    if (!SetEnumKeys(5))
                    {
                        if (!SetEnumKeys(3))
                        {
                            if (!SetEnumKeys(1))
                            {
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Uses the same id-to-key mapping as SetFunctionOpenEnumKeys. On success it switches the
    /// window to that shop through InitDataShopItems and returns true. When the level is too low it
    /// returns false and changes nothing.
    /// </summary>
    bool SetEnumKeys(int id)
    {
        FunctionOpen.EnumKeys tmpKey;
        if (id == 1)
        {
            tmpKey = FunctionOpen.EnumKeys.MysticShop_15;
        }
        else if (id == 2)
        {
            tmpKey = FunctionOpen.EnumKeys.RecruitShop_61;
        }
        else if (id == 3)
        {
            tmpKey = FunctionOpen.EnumKeys.HonourShop_27;
        }
        else if (id == 4)
        {
            tmpKey = FunctionOpen.EnumKeys.NuminositShop_28;
        }
        else if (id == 5)
        {
            tmpKey = FunctionOpen.EnumKeys.WorldShrinkShop_16;
        }
        else if (id == 6)
        {
            tmpKey = FunctionOpen.EnumKeys.NationShop_29;
        }
        else
        {
            tmpKey = FunctionOpen.EnumKeys.HRSceneShopScene_1;
        }
        // The returned row is dereferenced without a check, so the key must exist in the
        // function-open table.
        FunctionOpen functionOpen = DBStore.instance.getFunctionOpen((int)tmpKey);
        if (info.level >= (functionOpen.OpenLevel))
        {
            InitDataShopItems(id);
            return true;
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="bol">Bol.</param>
    void InitPropsList(bool bol)
    {
        // Builds the refresh button text and the wrap list for the goods in mListShopData. bol is
        // handed to wrap.Reset.
        UILabel mLabelRef = PublicFunction.GetComponentByLocalPath<UILabel>(mRefresh.gameObject, "Label");
        UISprite mSppUis = PublicFunction.GetComponentByLocalPath<UISprite>(mRefresh.gameObject, "gold");
        MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
       

        // Sign 2 uses the same mystic shop cost lookup as the refresh reply, with the used count
        // capped at 14 before adding one.
        if (PlayerShopWnd.mTypeSign == 2)
        {
            mRefresh.SetActive(true);
            int needUse = 0;
            int hadUseNum = mallProxy.mHaveReftimeNum;
            if (hadUseNum >= 14)
            {
                hadUseNum = 14;
            }
            if (DBStore.instance.MysticshopRefreshCostDic().ContainsKey(hadUseNum + 1))
            {
                needUse = DBStore.instance.MysticshopRefreshCostDic()[hadUseNum + 1].Cost;
            }
            if (needUse > 0)
            {
                mLabelRef.text = string.Format(Game.GetLanguageByKey("ShopUI00000012"), needUse);
                mSppUis.enabled = true;
            }
            else
            {
                mLabelRef.text = string.Format(Game.GetLanguageByKey("LingKai1015063"));
                mSppUis.enabled = false;
            }
        }
        else if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6 
            || PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
        {

            // Same reset-row scan as in ReturnOnClickRefreshBack. It passes the next reset's cost
            // to the player proxy for the matching reset kind.
            int XiaoHaoNum = 0;
            foreach (var item in DBStore.instance.ShopResetDic().Values)
            {
                if (item.ShopID == PlayerShopWnd.mTypeSign && item.ResetTime == mallProxy.mHaveReftimeNum + 1)
                {
                    PlayerProxy pmain = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    if (PlayerShopWnd.mTypeSign == 3)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BATTLE_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 5)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }
                    else if (PlayerShopWnd.mTypeSign == 6)
                    {
                        pmain.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                    }

                    XiaoHaoNum = item.CostType[1];
                }
            }

            GameObject jianli = PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn").gameObject;
            if (mallProxy.mHaveReftimeNum >= mMaxValue)
            {
                jianli.SetActive(false);
            }
            else
            {
                jianli.SetActive(false);
            }

            // Re-enables the fixed refresh text for these signs. NoDataRephe only sets countdown
            // text for sign 2.
            mLabelRefresh.enabled = true;
            mLabelRefresh.text = string.Format(Game.GetLanguageByKey("ShopUI00000018"));
            mLabelRef.text = string.Format(Game.GetLanguageByKey("LingKai1015042"));
            mSppUis.enabled = false;
        }
        // Without the inactive flag this covers only active colliders, so it picks up buttons that
        // became active after Start.
        BoxCollider[] btnlist = gameObject.GetComponentsInChildren<BoxCollider>();
        foreach (var btn in btnlist)
        {
            UIEventListener listener = UIEventListener.Get(btn.gameObject);
            listener.onClick = DealClickUIButton;
        }
        // Each rebuild closes the buy panel and moves it back to the origin.
        mPanelBuy.SetActive(false);
        mPanelBuy.transform.localPosition = Vector3.zero;
        //***********************滚动列表设置
        //找滚动数据列表
        wrap = mGameObjectItems.GetComponent<PUIWrapContent>();
        //得到数据数量
        num = mListShopData.Count;
        EachTypeNum = wrap.EachPageNum;
        EachTypeSpacing = wrap.EachPageSpacing;
        // Rows are the good count divided by slots per row, rounded up. For example, 10 goods with
        // 4 slots gives 10 % 4 = 2, so (10 + 2) / 4 = 3 rows, while 8 goods gives exactly 2.
        if (num % EachTypeNum == 0)
        {
            wrap.maxNum = num / EachTypeNum;
        }
        else
        {
            wrap.maxNum = (num + (EachTypeNum - num % EachTypeNum)) / EachTypeNum;

        }
        // One to EachTypeNum goods always make a single row. Zero goods leave maxNum at 0.
        if (num <= EachTypeNum && num > 0)
        {
            wrap.maxNum = 1;
        }
        // Sets the wrap back to its first row and wires the row fill callback and click handler
        // before Reset lays the rows out.
        wrap.first = 0;
        wrap.updateItemCallback = InitItemDataMain;
        wrap.clickCallback = DealClickUIButton;
        wrap.Reset(bol);
        // With two rows or fewer the scroll view is disabled, so the list cannot be dragged.
        if (wrap.maxNum <= 2)
        {
            mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            mGameObjectItems.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }
        // The empty-list text shows only when there are no rows at all.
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
    /// Set true in Start and false on the first Buy click. While true, the row coroutine yields a
    /// frame between its steps.
    /// </summary>
    bool Refreshbol;
    /// <summary>
    /// Called by the wrap content for each row it shows. Each call starts its own coroutine, so
    /// several rows can fill at once.
    /// </summary>
    void InitItemDataMain(GameObject item, int index)
    {
        PublicFunction.RestartCoroutine(this, mRowFills, item, InitItemDataMain1(item, index));
    }
    /// <summary>
    /// The fill coroutine last started for each row object, so a newer fill replaces an older one.
    /// </summary>
    private Dictionary<GameObject, Coroutine> mRowFills = new Dictionary<GameObject, Coroutine>();
    /// <summary>
    /// Fills one wrap row. The child named Item is the first slot, and siblings named Item0, Item1
    /// and so on are the following slots, cloned from it on demand.
    /// </summary>
    IEnumerator InitItemDataMain1(GameObject item, int index)
    {
        // intlist[j] records whether the sibling named Item plus j already exists. Existing ones
        // are hidden and collected in objlist in child order.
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
            GameObject child = tran.GetChild(i).gameObject;
            for (int j = 0; j < EachTypeNum; j++)
            {
                if (child.name == "Item" + j)
                {
                    child.SetActive(false);
                    intlist[j] = true;
                    objlist.Add(child);
                }
            }
        }
        if (Refreshbol)
        {
            // In a Unity coroutine, yielding a plain value waits one frame.
            yield return 1;
        }
        for (int j = 0; j < intlist.Count; j++)
        {
            // Each missing slot is cloned from the template and placed (j+1) * EachTypeSpacing to
            // its right. It gets click handlers and stays hidden until filled.
            if (!intlist[j])
            {
                GameObject go = GameObject.Instantiate(items) as GameObject;
                go.transform.parent = items.transform.parent;
                go.transform.localPosition = new Vector3(items.transform.localPosition.x + (j + 1) * EachTypeSpacing, items.transform.localPosition.y, items.transform.localPosition.z);
                go.transform.localScale = Vector3.one;
                go.name = "Item" + j;
                intlist[j] = true;
                objlist.Add(go);
                BoxCollider[] btnlist = go.gameObject.GetComponentsInChildren<BoxCollider>();
                foreach (var btn in btnlist)
                {
                    UIEventListener listener = UIEventListener.Get(btn.gameObject);
                    listener.onClick = DealClickUIButton;
                }
                go.SetActive(false);
            }
        }
        // The wrap passes a row number, which becomes the index of the row's first good. Row 2
        // with 4 slots starts at 8, and the other slots take 9, 10 and 11.
        index = index * EachTypeNum;
        InitItemData(items, index);
        items.SetActive(false);
        if (Refreshbol)
        {
            yield return 1;
        }
        items.SetActive(true);
        for (int i = 0; i < objlist.Count; i++)
        {
            // A slot whose good index reaches num stays hidden. With 10 goods and 4 slots, the
            // last row shows only indexes 8 and 9.
            if (index + i + 1 >= num)
            {
                objlist[i].SetActive(false);
            }
            else
            {
                // When Refreshbol is true, each slot is hidden, waits a frame, then shows and
                // fills, so slots appear one after another.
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
    /// 初始化数据
    /// </summary>
    /// <param name="item">Item.</param>
    /// <param name="index">Index.</param>
    void InitItemData(GameObject item, int index)
    {
        // The slot's own UILabel holds its good index as text. The Buy handler reads this text
        // back from the button's parent to find the clicked good, so it is written even for
        // indexes past the list.
        item.GetComponent<UILabel>().text = index.ToString();
        // An index past the list stops here, after storing the index and before any good data is
        // read.
        if (index >= mListShopData.Count)
        {
            return;
        }
        //初始化后面的内容
        Shopitem data = mListShopData[index];
        UILabel mLabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Icon/Label");
        UILabel mLabelY = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Text/Text");//现在数量
        UILabel mLabelGoldText = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Gold");
        UILabel mLabelGoldText1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Gold/Text");
        UISprite mSpriteGold = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Gold/Pic");
        UISprite mIcons = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Icon");
        UISprite mHasNone = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "HasNone");
        UILabel mLabelGoldVip = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "VIP");

        bool bolCaiLiao = false;
        GameObject icon = null;
        Transform tran = mIcons.transform;
        // An existing BtnIcon child is handed to GetIconByKey; otherwise null is. The result is
        // reparented under Icon, renamed BtnIcon and scaled to 0.8, so the next fill of this slot
        // finds and passes the same child.
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject child = tran.GetChild(i).gameObject;
            if (child.name == "BtnIcon")
            {
                icon = Game.GetResourceManager().GetIconByKey(child, data.ShopItemID, IconType.GemIcon, 8, IconSize.Fine);
                bolCaiLiao = true;
            }
        }
        if (!bolCaiLiao)
        {
            icon = Game.GetResourceManager().GetIconByKey(icon, data.ShopItemID, IconType.GemIcon, 8, IconSize.Fine);
        }
        icon.transform.parent = mIcons.transform;
        icon.transform.localPosition = Vector3.zero;
        icon.transform.localScale = Vector3.one;
        icon.name = "BtnIcon";
        icon.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        // The generated icon's collider is turned off, and the Icon base sprite is hidden behind
        // it.
        icon.GetComponent<BoxCollider>().enabled = false;
        mIcons.enabled = false;
        UIEventListener listener = UIEventListener.Get(icon);
        listener.onClick = DealClickUIButton;
        // The atlas is only switched when the item is in the table and the resource manager
        // returns an atlas for its icon name. Otherwise the slot keeps its current atlas.
        if (mShopXml.ContainsKey(data.ShopItemID))
        {
            if (Game.GetResourceManager().GetIconAtlasByKey(mShopXml[data.ShopItemID].ItemIcon) != null)
            {
                mIcons.atlas = Game.GetResourceManager().GetIconAtlasByKey(mShopXml[data.ShopItemID].ItemIcon);
            }
            mIcons.spriteName = mShopXml[data.ShopItemID].ItemIcon;
        }
        else
        {
            Debug.LogWarning(data.ShopItemID);
        }
        switch (data.CostValue[0])
        {
            case 1:
                //钻石
                mSpriteGold.spriteName = "SG_UI_AIngame_gold";
                break;
            case 2:
                //银币
                mSpriteGold.spriteName = "SG_UI_AIngame_silver";
                break;
            case 5:
                //功勋
                mSpriteGold.spriteName = "SG_UI_BTrial_exploit";
                break;
            case 6:
                //声望
                mSpriteGold.spriteName = "SG_UI_BPvp_reputation";
                break;
            case 8:
                //将魂
                mSpriteGold.spriteName = "JiangHun_Icon";
                break;
            case 11:
                //国府
                mSpriteGold.spriteName = "SG_UI_BCAMP_Offer";
                break;
            case 12:
                //声望
                mSpriteGold.spriteName = "SG_UI_BPvp_reputation";
                break;
        }
        //軍團的貨幣
        mSpriteGold.spriteName = DBStore.instance.getCoin(data.CostValue[0]).CoinIcon;
        // The cost icon ends up from the coin table entry for CostValue[0]. It then gets the same
        // pixel-perfect resize and Icon_8/Icon_10 scale handling as the header icon.
        mSpriteGold.MakePixelPerfect();
        if (mSpriteGold.spriteName == "Icon_8" || mSpriteGold.spriteName == "Icon_10")
        {
            mSpriteGold.transform.localScale = new Vector3(0.99f, 0.99f, 1f);
        }
        else
        {
            mSpriteGold.transform.localScale = Vector3.one;
        }
        // The name goes back to x 0 on every fill, because a reused slot may have been shifted by
        // the VIP branch below.
        mLabelName.transform.localPosition = new Vector3(0, mLabelName.transform.localPosition.y, mLabelName.transform.localPosition.z);
        mLabelGoldVip.gameObject.SetActive(false);
        // A VIP limit is Limit[0] == 1 with the required level in Limit[1]. When that level
        // exceeds the player's VIP level, the VIP label shows and the name moves to x 40.
        if (data.Limit != null && data.Limit.Count > 1 && data.Limit[0] == 1 && data.Limit[1] > info.vipLevel)
        {
            mLabelGoldVip.text = string.Format(Game.GetLanguageByKey("LingKai1015026"), data.Limit[1]);
            mLabelGoldVip.gameObject.SetActive(true);
            mLabelName.transform.localPosition = new Vector3(40, mLabelName.transform.localPosition.y, mLabelName.transform.localPosition.z);
        }

        // A count of zero or less marks the good as sold out with the HasNone overlay.
        if (data.Count > 0)
        {
            mHasNone.gameObject.SetActive(false);
        }
        else
        {
            mHasNone.gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(mHasNone.gameObject, "HasNone/name").text = Game.GetLanguageByKey("MainUI00029");
        }

        //军团
        if (!SetShopLegionIsCanBuy(PlayerShopWnd.mTypeSign))
        {
            // When the league holds no city for this shop, the window hint shows and the refresh
            // button hides. Every slot also gets the HasNone overlay with a different text,
            // whatever its stock.
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/WindegetBg/Label").gameObject.SetActive(true);
            mRefresh.gameObject.SetActive(false);
            mHasNone.gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<UILabel>(mHasNone.gameObject, "HasNone/name").text = Game.GetLanguageByKey("MainUI00030");
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/WindegetBg/Label").gameObject.SetActive(false);
            mRefresh.gameObject.SetActive(true);
        }



        // Shows the unit price CostValue[1]; addvo works out the total for a chosen quantity.
        mLabelGoldText.text = string.Format("[b]{0}", data.CostValue[1].ToString());
        // CountCondition picks the language text that wraps the remaining count. Values other than
        // 1 to 3 use the default text.
        if (data.CountCondition == 1)
        {
            mLabelGoldText1.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000015"), data.Count);
        }
        else if (data.CountCondition == 2)
        {
            mLabelGoldText1.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000016"), data.Count);
        }
        else if (data.CountCondition == 3)
        {
            mLabelGoldText1.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000017"), data.Count);
        }
        else
        {
            mLabelGoldText1.text = string.Format("[b]" + Game.GetLanguageByKey("ShopUI00000007"), data.Count);
        }
        if (mShopXml.ContainsKey(data.ShopItemID))
        {
            mLabelName.text = string.Format("[b]{0}",Game.GetLanguageByKey( mShopXml[data.ShopItemID].ItemName));
        }
        PlayerShopWnd.AddColourWithLabel(mLabelName, data.ShopItemID);
    }
    /// <summary>
    /// Returns true when any guild battle city whose Shop equals shopId appears in the league proxy's
    /// selfInfo.wCity with dwDefendLegueId equal to the player's leagueID. No tied city or no held
    /// city gives false. It reads info, so info must be assigned first.
    /// </summary>
    bool SetShopLegionIsCanBuy(int shopId)
    {
        foreach (var item in DBStore.instance.GuildBattleCityDic().Values)
        {
            if (item.Shop == shopId)
            {
                LeagueFightProxy pmain = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
                for (int i = 0; i < pmain.selfInfo.wCity.Count; i++)
                {
                    if (pmain.selfInfo.wCity[i].byCityId == item.CityID && pmain.selfInfo.wCity[i].dwDefendLegueId == info.leagueID)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// The good picked by the last Buy click. The quantity buttons, addvo and Yes all read it.
    /// </summary>
    Shopitem itd;
    /// <summary>
    /// Assigned together with itd on every Buy click. Its CostValue[0] chooses which balance addvo
    /// and Yes compare against.
    /// </summary>
    private Shopitem gShopItemWhithClick;
    /// <summary>
    /// Icon object of the clicked good's slot. It is sent along with the purchase request.
    /// </summary>
    GameObject objclick;
    /// <summary>
    /// RIGHT for the slot named Item and the clone named Item0, the two leftmost positions; LEFT
    /// for every other slot. It is sent with the purchase.
    /// </summary>
    ErrorCodeWnd.POSANCHOR objclickbol;

    /// <summary>
    /// Redraws the total cost for quantity buyCount and enables or disables the four quantity buttons
    /// against shopItem.Count.
    /// </summary>
    void addvo(Shopitem shopItem, int buyCount)
    {
        // Total is unit price times quantity; 25 each for 4 gives 100, drawn in the default brown.
        mBuyText5.text = string.Format("[b][4f392c]{0}", itd.CostValue[1] * ChooseUseNum);

        // The total turns red when the balance for the cost type is below it. Cost types not
        // listed here keep the default colour.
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
        GameObject minus10Btn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/App5").gameObject;
        GameObject minusBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/App").gameObject;
        GameObject plus10Btn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/Add5").gameObject;
        GameObject plusBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "PanelBuy/PanelBuy/Add").gameObject;
        Shopitem batlist1 = null;
        batlist1 = shopItem;
        int count = 0;
        count = shopItem.Count;
        // At quantity 1 or less, both minus buttons are disabled; at or above the stock count,
        // both plus buttons are.
        if (buyCount <= 1)
        {
            RecyclingProxy.SetAddAndAppBtn(minus10Btn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(minusBtn.gameObject, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(minus10Btn.gameObject, true);
            RecyclingProxy.SetAddAndAppBtn(minusBtn.gameObject, true);
        }
        if (buyCount >= count)
        {
            RecyclingProxy.SetAddAndAppBtn(plus10Btn.gameObject, false);
            RecyclingProxy.SetAddAndAppBtn(plusBtn.gameObject, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(plus10Btn.gameObject, true);
            RecyclingProxy.SetAddAndAppBtn(plusBtn.gameObject, true);
        }
    }
    /// <summary>
    /// 处理点击UI按钮
    /// </summary>
    /// <param name="clickBtn"></param>
    void DealClickUIButton(GameObject clickBtn)
    {
        // Every click is routed here and told apart by the clicked object's name, so renaming a
        // button in the prefab changes which branch runs.
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerShopLegionWnd.NAME,false);
        }
        //商店道具购买面板
        else if (clickBtn.name.Equals("Buy"))
        {//购买按钮
            // Turns off the frame-staggered row fill for all later row builds.
            Refreshbol = false;
            int buyindex = 0;
            // Recovers the good's index from the text InitItemData wrote into the slot label. A
            // failed parse leaves 0, the first good.
            int.TryParse(clickBtn.transform.parent.GetComponent<UILabel>().text, out buyindex);
            itd = mListShopData[buyindex];
            gShopItemWhithClick = itd;
            if (DebugSign)
            {
                Debug.Log("发送购买消息,购买的物品id = " + itd.ShopItemID);
            }
            // Sold-out goods play the error sound and do not open the panel.
            if (itd.Count <= 0)
            {
                if (DebugSign)
                {
                    Debug.LogWarning("该商品已经达到购买上限！");
                }
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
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
            // The good's ID is kept so Yes can look up its ShopItemID again in the list as it
            // stands at confirm time.
            mMainBuyId = itd.ID;
            uint HaveNum = 0;
            PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            // Owned count comes from the bag, where a later match overwrites an earlier one. A
            // hero fragment match then replaces it.
            foreach (var item in bagProxy.packItems.Values)
            {
                if (item.serverInfo.tid == itd.ShopItemID)
                {
                    HaveNum = item.serverInfo.count;
                }
            }
            foreach (var item in bagProxy.heroFragmentItems.Values)
            {
                if (item.serverInfo.tid == itd.ShopItemID)
                {
                    HaveNum = item.serverInfo.count;
                    break;
                }
            }
            // Same icon reuse as the slots: an existing BtnIcon child under mBuyPic1 is reused,
            // otherwise a new icon is made, with size argument 20.
            bool bolCaiLiao = false;
            GameObject icon = null;
            Transform tran = mBuyPic1.transform;
            for (int i = 0; i < tran.childCount; i++)
            {
                GameObject child = tran.GetChild(i).gameObject;
                if (child.name == "BtnIcon")
                {
                    icon = Game.GetResourceManager().GetIconByKey(child, itd.ShopItemID, IconType.GemIcon, 20, IconSize.Fine);
                    bolCaiLiao = true;
                }
            }
            if (!bolCaiLiao)
            {
                icon = Game.GetResourceManager().GetIconByKey(icon, itd.ShopItemID, IconType.GemIcon, 20, IconSize.Fine);
            }
            icon.transform.parent = mBuyPic1.transform;
            icon.transform.localPosition = new Vector3(0, 5, 0);
            icon.transform.localScale = Vector3.one;
            icon.name = "BtnIcon";
            icon.transform.localScale = new Vector3(0.999f, 0.999f, 1f);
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
            mBuyText2.text = string.Format(Game.GetLanguageByKey("ShopUI00000009"), HaveNum);
            if (HaveNum <= 0)
            {
                mBuyText2.gameObject.SetActive(false);
            }

            // Item type 4 shows the combine count and the hero name of its combine result, and
            // type 5 formats the gem description with its effects. Type 6 shows the mount
            // equipment's first property and bonus. Other types fill the description with
            // ItemEffectValue.
            if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)
            {
                mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey("BagUIName00000018"), DBStore.instance.getItem(itd.ShopItemID).CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(DBStore.instance.getItem(itd.ShopItemID).CombineResult).NameID));
            }
            else if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.GEM)
            {
                SanGuo.DB.Gem gem = DBStore.instance.getGem(itd.ShopItemID);
                if (gem != null)
                {
                    string propertyName = CommonDefine.PropertyType(gem.PropID).name;
                    mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes), Game.GetLanguageByKey(gem.Des, gem.Effect.ToArray()));
                }
            }
            else if (mShopXml[itd.ShopItemID].ItemType == (int)PlayerBagProxy.BagItemType.HORSE_EQUIP)
            {
                MountsEquip equip = DBStore.instance.getMountsEquip(itd.ShopItemID);
                if (equip != null)
                {
                    MountsEquip equipInfo = DBStore.instance.getMountsEquip(itd.ShopItemID);
                    if (equipInfo != null && equipInfo.Prop.Count > 0)
                    {
                        string propertyName = CommonDefine.PropertyType(equipInfo.Prop[0].id).name;
                        mBuyText3.text = string.Format(Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes), Game.GetLanguageByKey(propertyName) + " +" + equipInfo.Prop[0].count);
                    }
                }
            }
            else
            {
                mBuyText3.text = string.Format("[b]" + Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes), mShopXml[itd.ShopItemID].ItemEffectValue);
            }
            // For these three item ids, the second description text is appended after a blank
            // line.
            if (itd.ShopItemID == 40000009 || itd.ShopItemID == 40000010 || itd.ShopItemID == 40000011)
            {
                mBuyText3.text = string.Format("{0}" + "\n\n" + "{1}", mBuyText3.text, Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1));
            }
            UILabel mLabelItemType = PublicFunction.GetComponentByLocalPath<UILabel>(mBuyText3.gameObject, "Desc");
            // The Desc label sits 20 below the description's printed height, so a 60-high
            // description puts it at y -80.
            mLabelItemType.gameObject.transform.localPosition = new Vector3(0, -mBuyText3.printedSize.y - 20, 0);
            mLabelItemType.text = Game.GetLanguageByKey(mShopXml[itd.ShopItemID].ItemDes1);
            mBuyText4.text = string.Format("[b]{0}", Game.GetLanguageByKey("ShopUI00000010"));
            mBuyText6.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("Code1000019"), itd.Count);
            // Each opening of the panel starts at quantity 1, and addvo sets the buttons for that
            // quantity.
            ChooseUseNum = 1;
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum);
            addvo(itd, ChooseUseNum);

        }
        else if (clickBtn.name.Equals("Add"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // Add raises the quantity by 1 and Add5 by 10, both capped at the stock. With stock 7
            // and quantity 1, Add5 gives 11, capped to 7.
            int count = itd.Count;
            ChooseUseNum += 1;
            if (ChooseUseNum >= count)
            {
                ChooseUseNum = count;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("Add5"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            int count = itd.Count;
            ChooseUseNum += 10;
            if (ChooseUseNum >= count)
            {
                ChooseUseNum = count;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("App"))
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            // App and App5 lower the quantity by 1 and 10, with a floor of 1; from 6, App5 gives
            // -4, raised to 1.
            ChooseUseNum -= 1;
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
            ChooseUseNum -= 10;
            if (ChooseUseNum <= 1)
            {
                ChooseUseNum = 1;
            }
            mBuyText99.text = string.Format("[b]{0}", ChooseUseNum.ToString());
            addvo(itd, ChooseUseNum);
        }
        else if (clickBtn.name.Equals("Refresh"))
        {//刷新按钮
            MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (mallProxy != null)
            {
                // Only these signs can be refreshed from this button. Other signs do nothing here.
                if (PlayerShopWnd.mTypeSign == 3 || PlayerShopWnd.mTypeSign == 4 || PlayerShopWnd.mTypeSign == 5 || PlayerShopWnd.mTypeSign == 6
                    || PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                {
                    // The static MallProxy.pMainShopR must be true. Otherwise a notification with
                    // a language text is sent, the error sound plays and no confirmation opens.
                    if (!MallProxy.pMainShopR)
                    {
                        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Code1000005"));
                        Game.GetAudioManager().PlayUIAudio(1002);
                        return;
                    }
                    // Finds the cost of the next reset from this shop's reset row for the next
                    // reset number and also passes it to the player proxy. It stays 0 when no row
                    // matches.
                    int XiaoHaoNum = 0;
                    foreach (var item in DBStore.instance.ShopResetDic().Values)
                    {
                        if (item.ShopID == PlayerShopWnd.mTypeSign && item.ResetTime == mallProxy.mHaveReftimeNum + 1)
                        {
                            PlayerProxy pmain = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                            if (PlayerShopWnd.mTypeSign == 3)
                            {
                                pmain.SetDiamondUse(PlayerProxy.DiamondUse.HONOUR_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                            }
                            else if (PlayerShopWnd.mTypeSign == 8 || PlayerShopWnd.mTypeSign == 9 || PlayerShopWnd.mTypeSign == 10 || PlayerShopWnd.mTypeSign == 11 || PlayerShopWnd.mTypeSign == 12)
                            {
                                pmain.SetDiamondUse(PlayerProxy.DiamondUse.ARMY_BATTLE_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                            }
                            else if (PlayerShopWnd.mTypeSign == 5)
                            {
                                pmain.SetDiamondUse(PlayerProxy.DiamondUse.EXPLOIT_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                            }
                            else if (PlayerShopWnd.mTypeSign == 6)
                            {
                                pmain.SetDiamondUse(PlayerProxy.DiamondUse.NC_SHOP_RESET, 1, item.CostType[1], item.ResetTime);
                            }
                            XiaoHaoNum = item.CostType[1];
                        }
                    }
                    // Remaining resets are the cap minus the used count. With a cap of 5 and 2
                    // used, the prompt shows the cost, 3 left and 5 in total, and confirming calls
                    // OpenSendResetShopBuyCount. With none left, only a text is shown.
                    if (mMaxValue - mallProxy.mHaveReftimeNum > 0)
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015043"), XiaoHaoNum, mMaxValue - mallProxy.mHaveReftimeNum, mMaxValue), OpenSendResetShopBuyCount);
                    }
                    else
                    {
                        ErrorCodeWnd.OpenSecondaryConfirmation(string.Format(Game.GetLanguageByKey("LingKai1015044")));
                    }
                }
            }
        }
        else if (clickBtn.name.Equals("Yes"))
        {
            // The panel closes first, so a failed check below leaves it closed with only the error
            // sound.
            mPanelBuy.SetActive(false);
            //先检查条件是否满足
            if (itd.Limit != null && itd.Limit.Count > 0)
            {
                // Limit type 1 checks VIP level and type 3 checks player level, each against
                // Limit[1]. Other limit types are not checked here.
                switch (itd.Limit[0])
                {
                    case 1:
                        if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_VIP_LEVEL, itd.Limit[1]))
                        {
                            Game.GetAudioManager().PlayUIAudio(1002);
                            return;
                        }
                        break;
                    case 3:
                        if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, itd.Limit[1]))
                        {
                            Game.GetAudioManager().PlayUIAudio(1002);
                            return;
                        }
                        break;
                }
            }
            // Each listed cost type is checked against unit price times quantity. Diamond
            // purchases also record the spend with the player proxy before sending. Unlisted cost
            // types skip the balance check.
            if (gShopItemWhithClick.CostValue[0] == 1)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
                PlayerProxy pmain = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                pmain.SetDiamondUse(PlayerProxy.DiamondUse.DIAMOND_SHOP, 1, gShopItemWhithClick.CostValue[1] * ChooseUseNum, gShopItemWhithClick.ShopItemID);
            }
            else if (gShopItemWhithClick.CostValue[0] == 2)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GOLD, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 6)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_HONOUR, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 12)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_GONG, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 5)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_EXPLOIT, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 11)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            else if (gShopItemWhithClick.CostValue[0] == 8)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_JADE, gShopItemWhithClick.CostValue[1] * ChooseUseNum))
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    return;
                }
            }
            // Looks up the ShopItemID of the good whose ID was remembered on Buy. If that ID is no
            // longer in the list, 0 is sent.
            int indexTmp = 0;
            for (int i = 0; i < mListShopData.Count; i++)
            {
                if (mListShopData[i].ID == mMainBuyId)
                {
                    indexTmp = mListShopData[i].ShopItemID;
                    break;
                }
            }
            Game.GetAudioManager().PlayUIAudio(1003);
            // Sends the item id, the quantity, and the slot icon with its anchor side.
            MallProxy.SendShopingFrag(indexTmp, ChooseUseNum, objclick, objclickbol);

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
            // A tab click acts only when its shop is not already shown. It highlights the tab,
            // then writes the sign and requests that shop's goods.
            if (PlayerShopWnd.mTypeSign != 8)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                selectedBtnSign1();
                InitDataShopItems(8);
            }
        }
        else if (clickBtn.name.Equals("BtnSign2"))
        {
            if (PlayerShopWnd.mTypeSign != 9)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                selectedBtnSign2();
                InitDataShopItems(9);
                // Tab 2 also clears the static SendSign, which re-enables the countdown in Update.
                SendSign = false;
            }
        }
        else if (clickBtn.name.Equals("BtnSign3"))
        {
            if (PlayerShopWnd.mTypeSign != 10)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                selectedBtnSign3();
                InitDataShopItems(10);
            }
        }
        else if (clickBtn.name.Equals("BtnSign4"))
        {
            if (PlayerShopWnd.mTypeSign != 11)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                selectedBtnSign4();
                InitDataShopItems(11);
            }
        }
        else if (clickBtn.name.Equals("BtnSign5"))
        {
            if (PlayerShopWnd.mTypeSign != 12)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                selectedBtnSign5();
                InitDataShopItems(12);
            }
        }
        else if (clickBtn.name.Equals("BtnGotoShop"))
        {//跳转商店按钮
            Game.GetAudioManager().PlayUIAudio(1001);
            // Closes this window before opening the recycling window on the top UI layer.
            Game.GetUIManager().CloseWnd(PlayerShopLegionWnd.NAME,false);
            Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME,true,false,null,EUILayer.MaxLayer);
        }

    }

    /// <summary>
    /// Quantity in the buy panel. The Add and App handlers keep it between 1 and the stock, and
    /// each Buy click resets it to 1.
    /// </summary>
    private int ChooseUseNum;


    

	/// <summary>
	/// Confirmation callback for a reset. It shows RefreshAn1 while the request is pending, and
	/// ReturnOnClickRefreshBack hides it again. Nothing happens when the MallProxy lookup fails.
	/// </summary>
	void OpenSendResetShopBuyCount()
    {
		
        Game.GetAudioManager().PlayUIAudio(1001);
        MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (mallProxy != null)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(mRefresh.transform.parent.gameObject, "RefreshAn1").gameObject.SetActive(true);
            mallProxy.SendResetShopBuyCount();
        }
    }

	/// <summary>
	/// Static, so one value is shared by every instance and survives this window closing. While
	/// true, Update neither counts down nor sends another timed refresh.
	/// </summary>
	public static bool SendSign = false;
}
