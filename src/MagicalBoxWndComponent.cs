/*
 * Drives the magic box window. Awake loads the draw costs and the ten-pull replacement item ID
 * from role base rows, and Start wires the buttons. ShowMainWnd must then be called with the
 * recruit proxy and scene component before any refresh, since it assigns playerProxy and starts
 * the once-per-second InvockRepead label update. Draw buttons check bag space, the sendNews flag
 * and funds, then send a request whose first argument selects the draw kind. ShowResult plays the
 * scene box opening, AfterOpen waits and hands off to the single or ten result window, and Fly
 * with FlyCallBack moves an item clone before the single result is shown and sendNews is cleared.
 */
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Holds the draw state shared between handlers: sendNews blocks new requests while one is in
/// flight, isFreeR and countDownR track the diamond free single draw, and isDiamFirst marks the
/// free first diamond ten-pull.
/// </summary>
public class MagicalBoxWndComponent : MonoBehaviour
{
    #region Public GObject
    public GameObject m_oneShowWnd;          //单抽示界面
    public GameObject m_tenShowWnd;          //十连抽展示界面
    public GameObject m_mainShowWnd;         //魔盒主界面
    public GameObject m_vagueObj;            //奔跑的物品
    public GameObject m_close;               //关闭按钮
    public GameObject m_shop;                //商店按钮
    public GameObject m_bag;
    public GameObject m_combine;             //兑换魔盒
    public GameObject m_oneN;                //单抽
    public GameObject m_tenN;                //十连抽
    public GameObject m_oneR;                //单抽
    public GameObject m_tenR;                //十连抽
    public UILabel m_coin;                   //紫气
    public UILabel m_silver;                 //银币
    public UILabel m_diam;                   //钻石
    public UILabel m_oneUseN;                //单抽花费
    public GameObject m_oneUseNFree;         //免费
    public UILabel m_tenUseN;                //十连抽花费
    public UILabel m_oneUseR;                //单抽花费
    public GameObject m_oneUseRFree;         //免费
    public UILabel m_tenUseR;                //十连抽花费
    public UILabel m_countDownN;             //单抽倒计时
    public UILabel m_countDownR;             //单抽倒计时
    public UILabel m_remainTimesN;
    public UILabel m_remainTimesR;
    public UILabel m_firstFreeTenR;
    #endregion

    #region Public Paras
    /// <summary>
    /// Set in Start and replaced in ShowMainWnd; its magicalBox result data feeds both result
    /// windows.
    /// </summary>
    [HideInInspector]
    public HeroRecruitProxy recruitProxy;
    private PlayerProxy playerProxy;
    //------数据保存-------
    public int oneUseN = 0;                  //单抽银币花费
    public int tenUseN = 0;                  //十连抽银币花费
    public int oneUseR = 0;                  //单抽钻石花费
    public int tenUseR = 0;                  //十连抽钻石花费
    /// <summary>
    /// True while the diamond single draw is free; Update sets it once countDownR reaches zero, and
    /// a free draw clears it.
    /// </summary>
    public bool isFreeR = false;             //单抽免费倒计时
    /// <summary>
    /// Item that can stand in for diamonds on the ten-pull; GetBagNum counts it.
    /// </summary>
    private int tenReplaceItemID;
    #endregion

    #region Private Paras
    //------数据定义-------
    float countDownR = 0f;
    GameObject vagueClone;
    /// <summary>
    /// Draw kind of the last result: 1 and 3 take the single path, any other value takes the ten
    /// path in AfterOpen and FlyCallBack.
    /// </summary>
    int boxType;
    /// <summary>
    /// Set after each request is sent; while true every draw button returns early. FlyCallBack
    /// clears it after a single result.
    /// </summary>
    public bool sendNews = false;
    public MagicalBoxSceneComp magicalSceneComp;
    private bool isDiamFirst = false;
    #endregion

    void Awake()
    {
        // Each row's Value is parsed into a cost field; TryParse writes 0 when parsing fails.
        RoleBase roleBase = DBStore.instance.getRoleBase(185);
        int.TryParse(roleBase.Value, out tenUseN);
        roleBase = DBStore.instance.getRoleBase(183);
        int.TryParse(roleBase.Value, out oneUseN);
        roleBase = DBStore.instance.getRoleBase(177);
        int.TryParse(roleBase.Value, out tenUseR);
        roleBase = DBStore.instance.getRoleBase(175);
        int.TryParse(roleBase.Value, out oneUseR);
        roleBase = DBStore.instance.getRoleBase(178);
        int.TryParse(roleBase.Value, out tenReplaceItemID);

    }

	// Use this for initialization
	void Start ()
    {
        // Showing the red dot means the window has now been opened, so that is recorded.
        if (MagicalBoxWnd.IsShowDot == true)
        {
            MagicalBoxWnd.IsHaveOpenMagicalBox = true;
        }
        UIEventListener.Get(m_shop).onClick = onClickShop;
        UIEventListener.Get(m_bag).onClick = onClickBag;
        UIEventListener.Get(m_combine).onClick = onClickCombine;
        UIEventListener.Get(m_close).onClick = CloseMagicalBox;
        UIEventListener.Get(m_oneN).onClick = OnClickNomalOne;
        UIEventListener.Get(m_tenN).onClick = OnClickNomalTen;
        UIEventListener.Get(m_oneR).onClick = OnClickRareOne;
        UIEventListener.Get(m_tenR).onClick = OnClickRareTen;
        UIEventListener.Get(m_tenR).onClick = OnClickRareTen;
        // The clickable area of the silver and diamond totals is their child named bg.
        UIEventListener.Get(m_silver.transform.Find("bg").gameObject).onClick = OnClickBuyCoin;
        UIEventListener.Get(m_diam.transform.Find("bg").gameObject).onClick = OnClickBuyDiamond;

        // Fetched here so handlers have a proxy even before ShowMainWnd replaces it.
        recruitProxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
    }

    private void OnClickBuyCoin(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Argument 2 is the same one HandleTwoSureNomal passes, so this opens the same purchase
        // window as the silver shortfall prompt.
        Facade.Instance.SendNotification(ViewID.ID_WND_BUY_RESOURCE, 2);
    }

    private void OnClickBuyDiamond(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);

        // The recharge window opens only when the check for 1 diamond returns true; HandleTwoSure
        // does the same with the real cost.
        if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

	// Update is called once per frame
	void Update ()
    {
        // Counts down by frame time: 5 s left with 0.02 s frames takes 250 frames. The value may
        // end slightly below zero, and isFreeR is set on the frame after that.
        if(countDownR <= 0)
        {
            isFreeR = true;
        }
        else
        {
            countDownR -= Time.deltaTime;
        }
	}

    //初始化物体
    public void ShowMainWnd(HeroRecruitProxy boxinfo, MagicalBoxSceneComp sceneComp)
    {
        magicalSceneComp = sceneComp;
        recruitProxy = boxinfo;
        // A diaFirstFree of 0 marks the first diamond ten-pull as free; RefreshUse then shows the
        // free label instead of the cost.
        if (boxinfo.magicalBoxInfo.diaFirstFree == 0)
        {
            isDiamFirst = true;
        }
        else
        {
            isDiamFirst = false;
        }
        // RefreshUse and InvockRepead read playerProxy, which is assigned only here, so this must
        // come before RefreshUse.
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Seconds left before the diamond single draw is free; 0 makes it free at once.
        countDownR = boxinfo.magicalBoxInfo.freeDiamSeconds;
        if (countDownR == 0)
        {
            isFreeR = true;
        }
        else
        {
            isFreeR = false;
        }
        RefreshUse(true);
        // The silver label shows SilverTotal in green after the localized text.
        m_countDownN.text = string.Format("{0}[9BED53]{1}", Game.GetLanguageByKey("Artifact00146"), recruitProxy.SilverTotal.ToString());
        // Refreshes the diamond single-draw cost and timer labels every second, starting
        // immediately.
        InvokeRepeating("InvockRepead", 0f, 1f);

        RefreshRemainTimes(boxinfo.MagicalNomalRemainTime, boxinfo.MagicalRareRemainTime);
    }

    //展示抽奖结果
    public void ShowResult(NGAckMagicalBox box)
    {
        // Kept for AfterOpen and FlyCallBack, which run later and choose the single or ten window
        // by it.
        boxType = box.type;
        m_mainShowWnd.SetActive(false);
        // When no scene component was given, only the main window is hidden and no result window
        // follows.
        if (magicalSceneComp != null)
        {
            magicalSceneComp.HideBox(box.type);
            // Both coroutines start together; AfterOpen waits a fixed time rather than for OpenBox
            // to finish.
            StartCoroutine(magicalSceneComp.OpenBox(box.type));
            StartCoroutine(AfterOpen());
        }
    }

    IEnumerator AfterOpen()
    {
        // The fixed 1.3 s delay lets the box opening play before results appear.
        yield return new WaitForSeconds(1.3f);
        if (boxType == 1 || boxType == 3)
        {
            bool isNomal = false;
            if (boxType == 1)
            {
                isNomal = true;
            }
            // For single draws the one window starts its fly animation; isNomal is true only for
            // type 1, the type the silver single draw sends.
            m_oneShowWnd.GetComponent<MagicalBoxOneComp>().FlyAni(isNomal);
        }
        else
        {
            m_tenShowWnd.SetActive(true);
            // Ten results come from recruitProxy.magicalBox, so that data must already hold this
            // draw's items.
            m_tenShowWnd.GetComponent<MagicalBoxTenComp>().Init(boxType, recruitProxy.magicalBox.vecItemInfo);
        }
    }

    /// <summary>
    /// Sets isHaveVouchers if any bag stack's clientInfo matches the item ID from role base row
    /// 222, skipping stacks without clientInfo. Unlike the TryParse reads, int.Parse here throws if
    /// the value is not an integer.
    /// </summary>
    private void IsHaveVouchers()
    {
        PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        RoleBase roleBase = DBStore.instance.getRoleBase(222);
        VouchersID = int.Parse(roleBase.Value);
        isHaveVouchers = false;
        foreach (var itemval in proxy.packItems.Values)
        {
            if (itemval.clientInfo !=null && itemval.clientInfo.ItemID == VouchersID)
            {
                isHaveVouchers = true;
            }
        }
    }
    /// <summary>
    /// Runs every second. When free, it clears the timer and cost text and shows the free marker.
    /// Otherwise it shows the voucher icon and count when a voucher exists, or else the diamond
    /// icon and cost, red when diamonds fall short, plus the timer.
    /// </summary>
    private void InvockRepead()
    {
        if (countDownR > 0)
        {
            // The timer text written here is then overwritten or cleared by the branch below.
            m_countDownR.text = string.Format(Game.GetLanguageByKey("Artifact00109"), PublicFunction.TransTimeSecondIntToString((int)countDownR));
        }
        if (isFreeR)
        {
            m_countDownR.text = string.Empty;
            m_oneUseR.text = string.Empty;
            m_oneUseRFree.SetActive(true);
            GameObject objSliver = PublicFunction.FindChildByNameInTager(m_oneUseR.gameObject, "diamond");
            if (objSliver != null)
            {
                objSliver.SetActive(false);
            }
        }
        else
        {
            m_oneUseRFree.SetActive(false);
            GameObject objSliver = PublicFunction.FindChildByNameInTager(m_oneUseR.gameObject, "diamond");
            if (objSliver != null)
            {
                objSliver.SetActive(true);
            }
            if (isHaveVouchers)
            {
                // Enlarges the cost icon and spins it once a second through InvockRepeadOnePlay;
                // the IsInvoking check keeps one repeating call no matter how many ticks pass.
                objSliver.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                OneChooseObj = objSliver;
                if (!IsInvoking("InvockRepeadOnePlay"))
                {
                    InvokeRepeating("InvockRepeadOnePlay", 0, 1);
                }
                PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

                SanGuo.DB.Item _Item = DBStore.instance.getItem(VouchersID);
                objSliver.GetComponent<UISprite>().spriteName = _Item.ItemIcon;
                int voucherCount = 0;
                voucherCount = proxy.GetItemCountByID(VouchersID);
                // Shows how many vouchers are held, not a cost.
                m_oneUseR.text = "[b]" + voucherCount.ToString();
            }
            else
            {
                // Without vouchers the spin stops and the icon returns to normal size and the
                // Icon_1 sprite.
                if (IsInvoking("InvockRepeadOnePlay"))
                {
                    CancelInvoke("InvockRepeadOnePlay");
                }
                objSliver.transform.localScale = new Vector3(1, 1, 1);
                objSliver.GetComponent<UISprite>().spriteName = "Icon_1";
                // Example: 80 diamonds and oneUseR 100 give [b][ff0000]100, red text.
                if(playerProxy.diamond >= oneUseR)
                {
                    m_oneUseR.text = "[b]"+ oneUseR.ToString();
                }
                else
                {
                    m_oneUseR.text = "[b][ff0000]" + oneUseR.ToString();
                }
                m_countDownR.text = string.Format(Game.GetLanguageByKey("Artifact00109"), PublicFunction.TransTimeSecondIntToString((int)countDownR));
            }
        }
    }

    void InvockRepeadOnePlay()
    {
        // Restarts the tween from its start so each call plays one full turn.
        var tween = OneChooseObj.GetComponent<TweenRotation>();
        tween.enabled = true;
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    public void InvockRepeadTenPlay()
    {
        // Same one-turn restart for the ten-pull icon chosen in changeReplaceState.
        var tween = TenChooseObj.GetComponent<TweenRotation>();
        tween.enabled = true;
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    private void RefreshRemainTimes(int timesN, int timesR)
    {
        // Each count fills a localized format string.
        m_remainTimesN.text = string.Format(Game.GetLanguageByKey("Artifact00116"), timesN.ToString());
        m_remainTimesR.text = string.Format(Game.GetLanguageByKey("Artifact00110"), timesR.ToString());
    }

    //刷新花费
    public void RefreshUse(bool onlyRefreshMain=true)
    {
        // Refreshes isHaveVouchers and VouchersID first, which the next InvockRepead tick reads.
        IsHaveVouchers();
        // Costs turn red when the balance is below them: silver 500 with oneUseN 1000 gives
        // [b][ff0000]1000.
        if (playerProxy.silver >= oneUseN)
        {
            m_oneUseN.text = "[b]" + oneUseN.ToString();
        }
        else
        {
            m_oneUseN.text = "[b][ff0000]" + oneUseN.ToString();
        }
        if (playerProxy.silver >= tenUseN)
        {
            m_tenUseN.text = "[b]" + tenUseN.ToString();
        }
        else
        {
            m_tenUseN.text = "[b][ff0000]" + tenUseN.ToString();
        }

        // While the first ten-pull is free, the cost label is hidden and the free text shown;
        // otherwise the cost shows and changeReplaceState may swap it for the replacement item.
        if (isDiamFirst)
        {
            m_tenUseR.gameObject.SetActive(false);
            m_firstFreeTenR.gameObject.SetActive(true);
            m_firstFreeTenR.text = "[9bed53]" + Game.GetLanguageByKey("Artifact00130");
        }
        else
        {
            m_firstFreeTenR.gameObject.SetActive(false);
            m_tenUseR.gameObject.SetActive(true);
            if (playerProxy.diamond >= tenUseR)
            {
                m_tenUseR.text = "[b]" + tenUseR.ToString();
            }
            else
            {
                m_tenUseR.text = "[b][ff0000]" + tenUseR.ToString();
            }
            changeReplaceState(m_tenUseR);
        }
        // Passing false also refreshes whichever result window is active.
        if (!onlyRefreshMain)
        {
            if (m_oneShowWnd.activeInHierarchy)
            {
                m_oneShowWnd.GetComponent<MagicalBoxOneComp>().RefreshDiam();
            }
            if (m_tenShowWnd.activeInHierarchy)
            {
                m_tenShowWnd.GetComponent<MagicalBoxTenComp>().RefreshDiam();
            }
        }
        // The top bar totals come from playerBaseInfo.
        m_coin.text = "[b]" + playerProxy.playerBaseInfo.dwEquipBenediction.ToString();
        m_diam.text = "[b]" + playerProxy.playerBaseInfo.diamond.ToString();
        m_silver.text = "[b]" + playerProxy.playerBaseInfo.silver.ToString();
    }

    /// <summary>
    /// Returns the count of the first stack matching tenReplaceItemID, searching normal items
    /// before hero fragments; further matching stacks are not added, and 0 means none.
    /// </summary>
    public int GetBagNum()
    {
        int count = 0;
        PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach(var item in proxy.packItems.Values)
        {
            if(item.serverInfo.tid == tenReplaceItemID)
            {
                count = (int)item.serverInfo.count;
                return count;
            }
        }
        foreach (var item in proxy.heroFragmentItems.Values)
        {
            if (item.serverInfo.tid == tenReplaceItemID)
            {
                count = (int)item.serverInfo.count;
                return count;
            }
        }
        return 0;
    }

    /// <summary>
    /// Cancels any running ten-pull icon spin before deciding, so repeated refreshes never stack
    /// repeating calls. With replacement items and isDiam true, the icon grows, spins and shows the
    /// item sprite with a gold X count; otherwise it returns to normal size with Icon_1 for
    /// diamonds, or Icon_2 when isDiam is false. Returns early if the label has no diamond child.
    /// </summary>
    public void changeReplaceState(UILabel changeBtn, bool isDiam=true)
    {
        int replaceItemCount = GetBagNum();
        GameObject objSliver = PublicFunction.FindChildByNameInTager(changeBtn.gameObject, "diamond");
        if(objSliver == null)
        {
            return;
        }

        if (IsInvoking("InvockRepeadTenPlay"))
        {
            CancelInvoke("InvockRepeadTenPlay");
        }
        if (replaceItemCount > 0 && isDiam == true)
        {

            objSliver.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            TenChooseObj = objSliver;
            InvokeRepeating("InvockRepeadTenPlay", 0, 1);

            SanGuo.DB.Item _Item = DBStore.instance.getItem(tenReplaceItemID);
            // If the item row is missing, the icon still spins but the label keeps the diamond
            // cost.
            if(_Item != null)
            {
                changeBtn.text = string.Format("[b][ffdb00]X {0}", replaceItemCount);
                objSliver.GetComponent<UISprite>().spriteName = _Item.ItemIcon;
            }
        }
        else
        {
            objSliver.transform.localScale = new Vector3(1, 1, 1);
            if(isDiam == true)
            {
                objSliver.GetComponent<UISprite>().spriteName = "Icon_1";
            }
            else
            {
                objSliver.GetComponent<UISprite>().spriteName = "Icon_2";
            }
        }
    }

    /// <summary>
    /// Reuses a child named IconPrefab(Clone) by passing it to GetIconByKey and destroys every
    /// other child; when none is found, a new icon is requested. Renaming the result keeps it
    /// reusable on the next call.
    /// </summary>
    public void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale, int count)
    {
        GameObject goIcon = null;
        Transform tran = iconPar.transform;
        bool isFindIcon = false;
        for (int i = tran.childCount - 1; i >= 0; i--)
        {
            GameObject go = tran.GetChild(i).gameObject;
            if (go.name == "IconPrefab(Clone)")
            {
                goIcon = Game.GetResourceManager().GetIconByKey(go, heroId, iconType, 10, IconSize.Fine);
                isFindIcon = true;
            }
            else
            {
                NGUITools.Destroy(go);
            }
        }
        if (isFindIcon == false)
        {
            goIcon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }
        if (goIcon != null)
        {
            BoxCollider boxCollider = goIcon.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }

            // Clicking the icon opens the item tip through OnClickRewardIcon.
            UIEventListener.Get(goIcon).onClick = OnClickRewardIcon;

            Transform graIconTran = goIcon.transform;
            graIconTran.parent = iconPar.transform;
            graIconTran.localPosition = Vector3.zero;
            graIconTran.localRotation = Quaternion.identity;
            graIconTran.localScale = new Vector3(scale, scale, scale);

            goIcon.name = "IconPrefab(Clone)";
            var iconMgr = goIcon.GetComponent<UIIconManager>();
            if(iconMgr!=null)
            {
                iconMgr.SetRotateLight(PlayerBagProxy.BagItemType.ARTIFACT, 3);
                // A count of 1 shows no count badge.
                if (count != 1)
                {

                    iconMgr.SetIconCount(count);
                }
            }
        }
    }

    #region 按钮处理
    //商城
    void onClickShop(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        Game.GetUIManager().OpenWnd(PlayerShopActivityWnd.NAME, true, true, null, EUILayer.MaxLayer);

        // The shop is set to the magic box tab and fresh shop data is requested; isRecvData is
        // cleared first.
        MallProxy proxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
        if (proxy != null)
        {
            proxy.isRecvData = false;
            PlayerShopWnd.mTypeSign = (int)ShopToggleType.MAGICAL;
            proxy.SendShopDatasItems();
        }
    }

    void onClickBag(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        Game.GetUIManager().OpenWnd(MagicalBookWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    void onClickCombine(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        // The bag window opens on the artifact item tab; this static state must be set before
        // OpenWnd.
        PackageWndComponent.buttonState = PackageWndComponent.ButtonState.ARTIFACT_ITEMS;
        Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    void CloseMagicalBox(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0);
        // The fade callback does the scene switch after the loading overlay has faded in.
        Facade.Instance.SendNotification(ViewID.ID_LOADING_TOP_WND, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    void FadeInSceneLoadingEnd()
    {
        // Closes this window before changing scene, then opens the main scene window.
        Game.GetUIManager().CloseWnd(MagicalBoxWnd.NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }

    //免费招募单抽英雄
    void OnClickNomalOne(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        // Refused while a request is pending or when fewer than 1 free artifact slot remains.
        if (sendNews || IsBagFull(1))
        {
            return;
        }
        // SilverTotal must cover the number of draws, 1 here and 10 for the ten-pull; below that a
        // message shows and nothing is sent. With too little silver, the confirmation offers
        // HandleTwoSureNomal.
        if (recruitProxy.SilverTotal < 1)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_ERROR_WARNNING);
            Facade.Instance.SendNotification(ViewID.ID_WND_GENERAL_BUTTON_WND, Game.GetLanguageByKey("Artifact00112"));
            return;
        }
        else if(playerProxy.silver >= oneUseN)
        {
            // Type 1 is the silver single draw; the second argument is 0 because no substitute
            // item is used.
            HeroRecruitProxy.SendReqMagicalBox(1, 0);
            sendNews = true;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_ERROR_WARNNING);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), HandleTwoSureNomal);
        }
    }

    //免费招募十连奖英雄
    void OnClickNomalTen(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        if (sendNews || IsBagFull(10))
        {
            return;
        }
        // Runs before the SilverTotal check, so assets are unloaded and a collection is forced
        // even when the draw is then refused.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        if (recruitProxy.SilverTotal < 10)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_ERROR_WARNNING);
            Facade.Instance.SendNotification(ViewID.ID_WND_GENERAL_BUTTON_WND, Game.GetLanguageByKey("Artifact00112"));
            return;
        }
        else if (playerProxy.playerBaseInfo.silver >= tenUseN)
        {
            // Type 2 is the silver ten-pull.
            HeroRecruitProxy.SendReqMagicalBox(2, 0);
            sendNews = true;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_ERROR_WARNNING);
            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), HandleTwoSureNomal);
        }
    }

    //钻石招募单抽英雄
    void OnClickRareOne(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        if (sendNews || IsBagFull(1))
        {
            return;
        }
        // The free draw sends type 3 and restarts the timer locally from role base row 184; a
        // value of 600 makes Update count 600 s before isFreeR returns.
        if (isFreeR)
        {
            HeroRecruitProxy.SendReqMagicalBox(3, 0);

            int time = 0;
            RoleBase roleBase = DBStore.instance.getRoleBase(184);
            int.TryParse(roleBase.Value, out time);
            countDownR = time;
            isFreeR = false;
            sendNews = true;
        }
        else
        {
            // A paid draw prefers vouchers: with any voucher the request carries 1 as the second
            // argument and no diamond check is made. Otherwise diamonds must cover oneUseR, or the
            // recharge check runs.
            if (!isHaveVouchers)
            {
                if (playerProxy.diamond >= oneUseR)
                {
                    // The spend is passed to the player proxy before the request is sent.
                    playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_ONE, 1, oneUseR);
                    HeroRecruitProxy.SendReqMagicalBox(3, 0);
                    sendNews = true;
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_ERROR_WARNNING);
                    HandleTwoSure(oneUseR);
                }

            }
            else
            {
                HeroRecruitProxy.SendReqMagicalBox(3, 1);
                sendNews = true;
            }
        }
    }

    //钻石招募十连奖英雄
    public void OnClickRareTen(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_NORMAL_CLICK);
        if (sendNews || IsBagFull(10))
        {
            return;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        // The first free ten-pull sends type 5 with no diamond or replacement checks.
        if (isDiamFirst)
        {
            HeroRecruitProxy.SendReqMagicalBox(5, 0);
            isDiamFirst = false;
            sendNews = true;
        }
        else
        {
            // Replacement items in the bag take priority over diamonds: any count from GetBagNum
            // sends type 4 with second argument 1.
            if (GetBagNum() > 0)
            {
                HeroRecruitProxy.SendReqMagicalBox(4, 1);
                sendNews = true;
            }
            else if (playerProxy.diamond >= tenUseR)
            {
                playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_TEN, 1, tenUseR);
                HeroRecruitProxy.SendReqMagicalBox(4, 0);
                sendNews = true;
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.UAT_ERROR_WARNNING);
                HandleTwoSure(tenUseR);
            }
        }
    }

    /// <summary>
    /// Opens the recharge window only when the diamond check for needCount returns true.
    /// </summary>
    public void HandleTwoSure(int needCount)
    {
        if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, needCount))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    public void HandleTwoSureNomal()
    {
        Facade.Instance.SendNotification(ViewID.ID_WND_BUY_RESOURCE, 2);
    }

    #endregion

    #region 右键处理
    #region 右键点击事件
    /// <summary>
    /// Only icons whose UIIconManager has a non-zero tid open a tip, looked up by that tid.
    /// </summary>
    private void OnClickRewardIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (go.GetComponent<UIIconManager>() != null && go.GetComponent<UIIconManager>().tid != 0)
        {

            VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (proxy != null)
            {
                proxy.OpenTipById(go.GetComponent<UIIconManager>().tid);
            }
        }
    }
    #endregion
    #endregion

    //飞行物品
    public void Fly(Vector3 from, Vector3 to)
    {
        // Creates the clone only if none exists and adds each tween only if missing, so from and
        // to apply only to a fresh clone; FlyCallBack destroys the clone so the next fly starts
        // fresh.
        Game.GetAudioManager().PlayUIAudio(700008);
        if (vagueClone == null)
        {
            vagueClone = NGUITools.AddChild(gameObject, m_vagueObj);
            vagueClone.name = "modelItem(Clone)";
            vagueClone.transform.localPosition = from;
            vagueClone.SetActive(true);
        }
        if (vagueClone.GetComponent<TweenPosition>() == null)
        {
            TweenPosition tweenPosition = vagueClone.AddComponent<TweenPosition>();
            // Keyframe tangents of 0 at the start and 2 at the end make the motion start slow and
            // speed up.
            tweenPosition.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2));
            tweenPosition.from = from;
            tweenPosition.to = to;
            tweenPosition.duration = 0.4f;
            tweenPosition.ignoreTimeScale = false;
            EventDelegate ed = new EventDelegate();
            ed.target = this;
            // NGUI calls FlyCallBack by this name when the 0.4 s move ends, so renaming the method
            // breaks the hand-off.
            ed.methodName = "FlyCallBack";
            tweenPosition.onFinished.Add(ed);
        }
        if (vagueClone.GetComponent<TweenRotation>() == null)
        {
            TweenRotation tweenRotation = vagueClone.AddComponent<TweenRotation>();
            tweenRotation.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2));
            tweenRotation.from = new Vector3(0, 0, 1);
            tweenRotation.to = new Vector3(0, 0, 360);
            tweenRotation.duration = 0.5f;
            tweenRotation.ignoreTimeScale = false;
            // Spins around z in a loop until the clone is destroyed, while the scale grows from 1
            // to 2 over 0.5 s.
            tweenRotation.style = UITweener.Style.Loop;
        }
        if (vagueClone.GetComponent<TweenScale>() == null)
        {
            TweenScale tweenScale = vagueClone.AddComponent<TweenScale>();
            tweenScale.animationCurve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2));
            tweenScale.to = new Vector3(2, 2, 2);
            tweenScale.from = Vector3.one;
            tweenScale.duration = 0.5f;
            tweenScale.ignoreTimeScale = false;
        }
    }

    void FlyCallBack()
    {
        if (vagueClone != null)
        {
            // DestroyImmediate removes the clone and its tweens now, so a Fly in the same frame
            // builds a new one.
            DestroyImmediate(vagueClone);
            vagueClone = null;
        }
        // Single draws open the one window with the proxy's result, close the scene box and clear
        // sendNews; ten draws only reveal the next item in the ten window.
        if (boxType == 1 || boxType == 3)
        {
            m_oneShowWnd.SetActive(true);
            m_oneShowWnd.GetComponent<MagicalBoxOneComp>().Init(recruitProxy.magicalBox.type, recruitProxy.magicalBox.vecItemInfo);
            bool isNomal = false;
            if (boxType == 1)
            {
                isNomal = true;
            }
            magicalSceneComp.CloseBox(isNomal);
            sendNews = false;
        }
        else
        {
            m_tenShowWnd.GetComponent<MagicalBoxTenComp>().SetItemActive();
        }
    }

    //判断背包是否已满
    public bool IsBagFull(int needCount)
    {
        // Capacity comes from role base row 171; a missing row or a non-integer value leaves
        // maxNum 0, so every draw reports full.
        RoleBase roleBaseBagMax = DBStore.instance.getRoleBase(171);
        int maxNum = 0;
        if (roleBaseBagMax != null)
        {
            int.TryParse(roleBaseBagMax.Value, out maxNum);
        }
        ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
        // Example: capacity 200 with 195 artifacts leaves 5, enough for a single draw but not a
        // ten-pull, which shows the bag-full message and returns true.
        if (maxNum - proxy.BagArtufactDic.Count >= needCount)
        {
            return false;
        }

        Facade.Instance.SendNotification(ViewID.ID_WND_GENERAL_BUTTON_WND, Game.GetLanguageByKey("Artifact00115"));
        return true;
    }

    /// <summary>
    /// Cost icon spun for the voucher single draw; set in InvockRepead.
    /// </summary>
    private GameObject OneChooseObj;
    /// <summary>
    /// Cost icon spun for the replacement ten-pull; set in changeReplaceState.
    /// </summary>
    public GameObject TenChooseObj;
    bool isHaveVouchers = false;//是否拥有替换物品
    /// <summary>
    /// Voucher item ID, read in IsHaveVouchers.
    /// </summary>
    int VouchersID = 0;//物品ID
}
