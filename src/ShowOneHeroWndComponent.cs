/*
 * Plays the result of a single recruitment draw and handles what the player does next. ShowOne is
 * the entry point. It stores the drawn record, finds the parent HeroRecruitWndComponent (whose
 * flags, costs and panels the rest of the code reads), starts the tween reveal and clones the
 * avatar template. It then refreshes the cost label and starts Card, which after 0.4 seconds hands
 * the record either to the purple window or to the cloned avatar. The again button checks the
 * matching currency, discards the clones, rewinds the tweens and sends a new draw request, guarded
 * by the parent's sendNews flag. The confirm button rewinds and returns to the normal or
 * limited-time panel.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
/// <summary>
/// 单抽页面具体功能
/// </summary>
public class ShowOneHeroWndComponent : MonoBehaviour
{
    public GameObject againBtn;                 //再次召唤按钮
    public GameObject sureBtn;                  //确认按钮
    public UILabel curTime;                     //当前次数
    public GameObject card;                     //神牌
    public GameObject leftScroll;               //左竹签
    public GameObject rightScroll;              //右竹签
    public GameObject paper;                    //宣纸
    public UILabel diaUSE;                      //消耗钻石数
    public UILabel free;                        //倒计时label
    /// <summary>
    /// Template avatar found under this object; only its clone in cItem is ever shown.
    /// </summary>
    private GameObject item;                    //头像（公共类）
    /// <summary>
    /// Clone that displays the drawn hero. It is destroyed before each repeat draw and on confirm,
    /// so CreatacItem builds a fresh one for the next result.
    /// </summary>
    private GameObject cItem;                   //头像（克隆）
    private NGTRecruitHero oneInfo;             //对应的武将类别的Proto类
    private GameObject cardClone;               //高抽特效（克隆）
    private HeroRecruitWndComponent recruitComp;//主界面
    /// <summary>
    /// Set to true after every repeat-draw request is sent; this class never sets it back to false.
    /// </summary>
    public bool isAgain;                        //是否继续抽卡（高抽，钻石，可用抵用券，friend）

    /// <summary>
    /// Cost icon beside diaUSE. RefreshDia assigns it before it can start the repeating rotation
    /// that InvockRepeadOnePlay applies to it.
    /// </summary>
    private GameObject OneChooseObj;
    /// <summary>
    /// Copied from ShowOne's friendType; every non-zero value takes the friend branches in
    /// OnClickAgainBtn and RefreshDia.
    /// </summary>
    private int isFriendBtn;                    //是否执行friend单抽 0：否1：是
    /// <summary>
    /// 按钮点击事件
    /// </summary>
    void Start()
    {
        // Handlers are attached only when the object first becomes active, so clicks before that
        // do nothing.
        UIEventListener.Get(againBtn.gameObject).onClick = OnClickAgainBtn;
        UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
    }

    /// <summary>
    /// Chooses the scroll and paper sprites by the same draw condition that Card tests, then plays
    /// all six reveal tweens forward. resetOnePlay and InitOneShow touch the same six tweens, so
    /// adding a tween here needs matching lines in both.
    /// </summary>
    private void PlayCard()
    {
        if (oneInfo.type == 0 || (oneInfo.type == 1 && oneInfo.status == 1))
        {
            leftScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
            rightScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
            paper.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ4";
        }
        else
        {
            leftScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
            rightScroll.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
            paper.GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ2";
        }
        // 显示打开卡牌动画
        againBtn.transform.parent.GetComponent<TweenColor>().PlayForward();
        card.GetComponent<TweenPosition>().PlayForward();
        card.GetComponent<TweenRotation>().PlayForward();
        leftScroll.GetComponent<TweenPosition>().PlayForward();
        rightScroll.GetComponent<TweenPosition>().PlayForward();
        paper.GetComponent<TweenScale>().PlayForward();
    }
    /// <summary>
    /// 头像（公共类）
    /// </summary>
    void CreatacItem()
    {
        // The template is looked up on every call. A clone is made only when cItem compares equal
        // to null, which Unity's overloaded equality also reports for a destroyed object. The
        // confirm path destroys cItem without nulling it, and a fresh clone is still built.
        item = PublicFunction.FindChildByNameInTager(this.gameObject, "Item");
        if (cItem == null)
        {
            cItem = NGUITools.AddChild(this.gameObject, item);
            cItem.transform.localPosition = item.transform.localPosition;
            // Rotation and scale come from this object, not from the template.
            cItem.transform.localRotation = this.transform.localRotation;
            cItem.transform.localScale = this.transform.localScale;
        }
        // Hiding the template leaves only the clone visible.
        item.SetActive(false);
        cItem.SetActive(true);
    }
    /// <summary>
    /// 单抽调用函数
    /// </summary>
    /// <param name="info"></param>
    /// <param name="isComeActive"></param>
    public void ShowOne(NGTRecruitHero info, bool isComeActive = false, int friendType = 0)
    {
        // Must be stored before RefreshDia below, which branches on isFriendBtn.
        isFriendBtn = friendType;
        // The again button's label text is chosen by friendType.
        UILabel sureLabel = againBtn.transform.Find("Label").GetComponent<UILabel>();
        if (friendType == 0)
        {
            sureLabel.text = Game.GetLanguageByKey("RecruitUI00000008");
        }
        else
        {
            sureLabel.text = Game.GetLanguageByKey("RecruitUI00000043");
        }
        oneInfo = info;
        // Every later method reads recruitComp, so ShowOne must run before any button click,
        // RefreshDia or ShowDetail.
        recruitComp = this.gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        // The flag lives on the parent. The buttons and RefreshDia read it from there, not from a
        // local copy.
        recruitComp.isComeActive = isComeActive;
        if (isComeActive)
        {
            recruitComp.heroRecruitWnd.SetActive(true);
            HeroRecruitProxy pro = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            // The pick count from HeroRecruitProxy is formatted into the language string and shown
            // only for limited-time draws.
            curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), pro.activeTotalPickCount.ToString());

            curTime.gameObject.SetActive(true);
        }
        else
        {
            curTime.gameObject.SetActive(false);
        }
        // Order matters. The tweens start first, the clone exists before Card can fill it, and
        // RefreshDia runs once recruitComp and isFriendBtn are set.
        PlayCard();//展示卡牌
        CreatacItem();//继承公共类
        //同步钻石
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        RefreshDia(player.diamond);
        Game.GetAudioManager().PlayUIAudio(700008);
        StartCoroutine(Card());
    }
    /// <summary>
    /// Waits 0.4 seconds so the reveal tweens run before the result is shown. If card is null,
    /// nothing is shown at all.
    /// </summary>
    private IEnumerator Card()
    {
        if (card != null)
        {
            yield return new WaitForSeconds(0.4f);
            // In this branch, the render texture is prepared and the purple window opened. The
            // close button's parent is hidden and this object deactivated. The tweens are then
            // snapped to their end pose so that confirm later starts from a known state, and
            // finally the purple window receives the record.
            if (oneInfo.type == 0 || (oneInfo.type == 1 && oneInfo.status == 1))   //是否高召唤
            {
                InitPurpleComp();
                recruitComp.purplewnd.SetActive(true);
                recruitComp.closeBtn.transform.parent.gameObject.SetActive(false);
                this.gameObject.SetActive(false);                                   //宣纸关闭
                InitOneShow();
                recruitComp.purplewnd.GetComponent<ShowPurpleHeroInfo>().ShowPurPleInfo(oneInfo);
            }
            else if (cItem != null)
            {
                // Otherwise the record is displayed on the cloned avatar built in ShowOne.
                cItem.GetComponent<HeroInfo>().ShowHeroInfo(oneInfo, false);
            }
        }
    }
    /// <summary>
    /// 初始化StarHeroRecruit
    /// </summary>
    private void InitPurpleComp()
    {
        // Sizes the purple window's texture to the UI root. For a 1280×720 root, the rect is x =
        // -640, y = -6755 - 360 = -7115, width 1280, height 720. A new RenderTexture is created on
        // every call and shared between the texture and the camera.
        Vector2 uiSize = Game.GetUIManager().GetUIRootSize();
        ShowPurpleHeroInfo comp = recruitComp.purplewnd.GetComponent<ShowPurpleHeroInfo>();
        comp.texture.SetRect(-uiSize.x / 2, -6755 - uiSize.y / 2, uiSize.x, uiSize.y);
        RenderTexture renderTexture = new RenderTexture((int)uiSize.x, (int)uiSize.y, 24);
        renderTexture.name = "PurpleRecruit";
        comp.texture.mainTexture = renderTexture;
        comp.camera.targetTexture = renderTexture;
    }
    private void InitOneShow()
    {
        // Fixed end-pose values for card, scrolls and paper; resetOnePlay uses a different set of
        // fixed start values.
        card.transform.localPosition = new Vector3(54, 53, 0);
        card.transform.localEulerAngles = new Vector3(0, 0, 90);
        leftScroll.transform.localPosition = new Vector3(0, 105f, 0);
        rightScroll.transform.localPosition = new Vector3(0, -22f, 0);
        paper.transform.localScale = new Vector3(4, 1, 1);
        // Sets the again button's parent sprite to opaque white, then disables the six tweens so
        // they stop driving these transforms.
        againBtn.transform.parent.GetComponent<UIBasicSprite>().color = new Color(1, 1, 1, 1);
        card.transform.GetComponent<TweenPosition>().enabled = false;
        card.transform.GetComponent<TweenRotation>().enabled = false;
        leftScroll.transform.GetComponent<TweenPosition>().enabled = false;
        rightScroll.transform.GetComponent<TweenPosition>().enabled = false;
        paper.transform.GetComponent<TweenScale>().enabled = false;
        againBtn.transform.parent.GetComponent<TweenColor>().enabled = false;
    }
    /// <summary>
    /// 更改调用
    /// </summary>
    public void ShowDetail()
    {
        // Shows the record again on the clone; cItem must exist, so this works only after ShowOne.
        cItem.GetComponent<HeroInfo>().ShowHeroInfo(oneInfo, false);
    }
    /// <summary>
    /// 重制单抽页面
    /// </summary>
    void resetOnePlay()
    {
        // ResetToBeginning rewinds the tween state. The transforms are then set explicitly, so the
        // next PlayForward starts from the same pose even after InitOneShow moved them.
        againBtn.transform.parent.GetComponent<TweenColor>().ResetToBeginning();
        card.GetComponent<TweenPosition>().ResetToBeginning();
        card.GetComponent<TweenRotation>().ResetToBeginning();
        leftScroll.GetComponent<TweenPosition>().ResetToBeginning();
        rightScroll.GetComponent<TweenPosition>().ResetToBeginning();
        paper.GetComponent<TweenScale>().ResetToBeginning();

        card.transform.localPosition = new Vector3(0, 0, 0);
        card.transform.localEulerAngles = new Vector3(0, 0, 0);
        leftScroll.transform.localPosition = new Vector3(0, 59, 0);
        rightScroll.transform.localPosition = new Vector3(0, 23, 0);
        paper.transform.localScale = new Vector3(1, 1, 1);
    }
    /// <summary>
    /// 单抽确认按钮
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickSureBtn(GameObject obj)
    {
        // Hides this page, rewinds it and destroys the clones. It then asks the proxy for fresh
        // recruit info and re-shows the panel matching isComeActive, finishing with an asset
        // unload and a forced collection.
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
        resetOnePlay();
        GameObject.DestroyImmediate(cItem);
        GameObject.DestroyImmediate(cardClone);
        cardClone = null;
        // The limited-time flag picks the info request and which main panel returns.
        if (recruitComp.isComeActive)
        {
            HeroRecruitProxy.SendReqActiveRecruitInfo();
            recruitComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>().main.SetActive(true);
        }
        else
        {
            HeroRecruitProxy.SendReqGetRecruitInfo();
            recruitComp.main.SetActive(true);
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// 单抽再次点击按钮
    /// </summary>
    /// <param name="obj"></param>
    public void OnClickAgainBtn(GameObject obj)
    {
        // There are three payment paths: the limited-time diamond draw, the normal draw (free,
        // voucher or diamonds) and the friend draw. Every accepted path repeats the same steps:
        // destroy and null the clones, send the request, rewind the tweens and set sendNews.
        // sendNews stops a second request while one is pending; this class never clears it.
        PlayerProxy pPlayer = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // 是否限时武将
        if (recruitComp.isComeActive)
        {
            // 高级次数有限不需要判断
            if (pPlayer.diamond >= recruitComp.m_oneUseAc)
            {
                if (!recruitComp.sendNews)
                {
                    GameObject.DestroyImmediate(cItem);
                    cItem = null;
                    GameObject.DestroyImmediate(cardClone);
                    cardClone = null;
                    PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    // Diamond spending is recorded before the limited-time request code 1 is sent.
                    // The voucher, free and friend paths make no such call.
                    player.SetDiamondUse(PlayerProxy.DiamondUse.ONE_RECRUIT, 1, recruitComp.m_oneUseAc, 0);
                    HeroRecruitProxy.SendReqActiveRecruit(1);
                    resetOnePlay();
                    recruitComp.sendNews = true;
                    isAgain = true;
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), new ErrorCodeWnd.Callback(HandleTwoSure));
            }
        }
        else
        {
            //普通
            if (isFriendBtn == 0)
            {//不是友情单抽
                // A draw that is not free tries vouchers first. Diamonds are checked only when
                // isHaveVouchers is false, even if they would suffice.
                if (!recruitComp.isFree)
                {// 判断点击的是是否时免费
                    if (recruitComp.isHaveVouchers)
                    {//是否拥有抵用抽卡券
                        if (!recruitComp.sendNews)
                        {
                            GameObject.DestroyImmediate(cItem);
                            cItem = null;
                            GameObject.DestroyImmediate(cardClone);
                            cardClone = null;
                            HeroRecruitProxy.SendReqRecruit(0);
                            resetOnePlay();
                            recruitComp.sendNews = true;
                            isAgain = true;
                        }
                    }
                    else
                    {
                        if (pPlayer.diamond >= recruitComp.m_oneUse)
                        {
                            if (!recruitComp.sendNews)
                            {
                                GameObject.DestroyImmediate(cItem);
                                cItem = null;
                                GameObject.DestroyImmediate(cardClone);
                                cardClone = null;
                                PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                player.SetDiamondUse(PlayerProxy.DiamondUse.ONE_RECRUIT, 1,
                                    recruitComp.m_oneUse, 0);
                                HeroRecruitProxy.SendReqRecruit(0);
                                resetOnePlay();
                                recruitComp.sendNews = true;
                                isAgain = true;
                            }
                        }
                        else
                        {
                            Game.GetAudioManager().PlayUIAudio(1002);
                            ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), new ErrorCodeWnd.Callback(HandleTwoSure));
                        }
                    }
                }
                else
                { //免费
                    if (!recruitComp.sendNews)
                    {
                        // A free draw clears isFree and reloads countDown by parsing
                        // getRecruitBase(1).Value as an int. A non-numeric value throws here,
                        // before any request is sent.
                        recruitComp.isFree = false;
                        RecruitBase param = DBStore.instance.getRecruitBase(1);
                        recruitComp.countDown = int.Parse(param.Value);
                        GameObject.DestroyImmediate(cItem);
                        cItem = null;
                        GameObject.DestroyImmediate(cardClone);
                        cardClone = null;
                        HeroRecruitProxy.SendReqRecruit(0);
                        resetOnePlay();
                        recruitComp.sendNews = true;
                        isAgain = true;
                    }
                }
            }
            else
            {//是友情单抽
                // Friend draws compare the bag count of VochersID_Friend with m_Friend. For
                // example, 9 against 10 opens the item-source window instead of sending request
                // code 2.
                PlayerBagProxy pBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                int count = pBag.GetItemCountByID(recruitComp.VochersID_Friend);
                if (count >= recruitComp.m_Friend)
                {
                    if (!recruitComp.sendNews)
                    {
                        GameObject.DestroyImmediate(cItem);
                        cItem = null;
                        GameObject.DestroyImmediate(cardClone);
                        cardClone = null;
                        HeroRecruitProxy.SendReqRecruit(2);
                        resetOnePlay();
                        recruitComp.sendNews = true;
                        isAgain = true;
                    }
                }
                else
                {
                    Game.GetAudioManager().PlayUIAudio(1002);
                    //获取道具
                    ErrorCodeWnd.ItemAndHeroFragGet(recruitComp.VochersID_Friend, 0);
                }
            }
        }
        // Runs on every click, including clicks that sent no request.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// 高级抽卡消钻提示按钮
    /// </summary>
    public void HandleTwoSure()
    {
        // When PlayerInfoCheck returns true, the recharge flag is set and PlayerVIPWnd opens on
        // the top UI layer.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }
    /// <summary>
    /// 循环播放动画
    /// </summary>
    private void InvockRepeadOnePlay()
    {
        // Called each second by InvokeRepeating from RefreshDia. It re-enables the rotation tween
        // and restarts it from the beginning.
        TweenRotation com = OneChooseObj.GetComponent<TweenRotation>();
        com.enabled = true;
        com.ResetToBeginning();
        com.PlayForward();
    }
    /// <summary>
    /// 同步钻石
    /// </summary>
    /// <param name="diamond"></param>
    public void RefreshDia(int diamond)
    {
        // Picks icon, scale and text for the cost label by the same branches OnClickAgainBtn uses.
        // Text is white when the player can pay and red otherwise, using NGUI colour markup. The
        // repeating rotation runs only in the voucher case, and the IsInvoking checks keep it from
        // being started twice or left running.
        GameObject costIcon = diaUSE.transform.Find("diamond").gameObject;
        OneChooseObj = costIcon;
        if (recruitComp.isComeActive)
        {
            if (IsInvoking("InvockRepeadOnePlay")) //移除循环
            {
                CancelInvoke("InvockRepeadOnePlay");
            }
            costIcon.transform.localScale = new Vector3(1, 1, 1);
            costIcon.GetComponent<UISprite>().spriteName = "Icon_1";
            if (diamond >= recruitComp.m_oneUseAc)
            {
                // For example, diamond 100 with m_oneUseAc 280 gives "[b][ff0000]280".
                diaUSE.text = "[b][FFFFFF]" + recruitComp.m_oneUseAc.ToString();
            }
            else
            {
                diaUSE.text = "[b][ff0000]" + recruitComp.m_oneUseAc.ToString();
            }
        }
        else
        {
            // 钻石抽普通武将
            if (isFriendBtn == 0)
            {
                // The voucher case ignores the diamond parameter.
                if (recruitComp.isHaveVouchers)  //是否抵用券
                {
                    PlayerBagProxy pBat = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                    costIcon.GetComponent<UISprite>().spriteName = "Icon_21";
                    costIcon.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);

                    if (!IsInvoking("InvockRepeadOnePlay"))
                    {
                        InvokeRepeating("InvockRepeadOnePlay", 0, 1f);
                    }
                    // Shows the number of vouchers owned, not a cost.
                    diaUSE.text = "[b][FFFFFF]" + pBat.GetItemCountByID(recruitComp.VouchersID).ToString();
                }
                else
                {
                    if (IsInvoking("InvockRepeadOnePlay")) //移除循环
                    {
                        CancelInvoke("InvockRepeadOnePlay");
                    }
                    costIcon.transform.localScale = new Vector3(1, 1, 1);
                    costIcon.GetComponent<UISprite>().spriteName = "Icon_1";
                    if (diamond >= recruitComp.m_oneUse)
                    {
                        diaUSE.text = "[b][FFFFFF]" + recruitComp.m_oneUse.ToString();
                    }
                    else
                    {
                        diaUSE.text = "[b][ff0000]" + recruitComp.m_oneUse.ToString();
                    }
                }
            }
            else
            {
                if (IsInvoking("InvockRepeadOnePlay")) //移除循环
                {
                    CancelInvoke("InvockRepeadOnePlay");
                }
                costIcon.transform.localScale = new Vector3(1, 1, 1);
                costIcon.GetComponent<UISprite>().spriteName = "Icon40000734s";
                PlayerBagProxy pBag = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                int count = pBag.GetItemCountByID(recruitComp.VochersID_Friend);
                // The friend case also ignores diamond and colours the m_Friend cost by the bag
                // count instead.
                if (count >= recruitComp.m_Friend)
                {
                    diaUSE.text = "[b][FFFFFF]" + recruitComp.m_Friend.ToString();
                }
                else
                {
                    diaUSE.text = "[b][ff0000]" + recruitComp.m_Friend.ToString();
                }
            }
        }
    }
}
