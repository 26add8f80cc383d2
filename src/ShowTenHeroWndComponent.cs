/*
 * Plays the ten-card recruit reveal. ShowTen builds ten card objects from a template, marks which
 * results are special (type 0, or type 1 with status 1), and starts the Card coroutine. Card flips
 * one card about every half second and adds a HeroInfo item to the matching infoPosList slot. On a
 * special card the chain stops, this object hides itself and the purple hero window opens until
 * ContiniuShowCard resumes the chain. After the tenth card, showBtn brings back the cost label and
 * buttons, and mainwndComp.isComeActive chooses the limited-time or normal recruit path
 * throughout.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowTenHeroWndComponent : MonoBehaviour
{
    public UILabel diaUse;

    public GameObject againBtn;

    public GameObject retureBtn;

    public UILabel curTime;

    // Mark -- 招募英雄位置
    public List<Transform> infoPosList;
    /// <summary>
    /// Start and end positions for each card tween, indexed 0 to 9. Indices 0 to 4 form the top row
    /// and 5 to 9 the bottom row.
    /// </summary>
    private List<Vector3> fromList = new List<Vector3>();
    private List<Vector3> toList = new List<Vector3>();

    public GameObject skipBtn;

    private GameObject infoitem;

    private HeroRecruitWndComponent mainwndComp;

    private List<NGTRecruitHero> message;

    private int cardCount;

    /// <summary>
    /// Indices into message of the special results, in the order set by SortPurpleList.
    /// </summary>
    private List<int> purpleList = new List<int>();

    /// <summary>
    /// When set, Card reveals the remaining cards without waiting or stopping at special ones.
    /// </summary>
    public bool isSkip;

    private GameObject TenChooseObj;

    /// <summary>
    /// The special results copied in purpleList order. Card writes them back into message one by
    /// one as it reaches each special index.
    /// </summary>
    private List<NGTRecruitHero> purpleListInfo = new List<NGTRecruitHero>();

    private List<GameObject> cardObjList = new List<GameObject>();

    public GameObject m_cardPar;

    public GameObject m_card;

    /// <summary>
    /// Index of the next card to reveal, from 0 to 10. At 10 the reveal is finished.
    /// </summary>
    private int cardID;
    /// <summary>
    /// Position in purpleListInfo of the next special result to place.
    /// </summary>
    private int purpleIndex;

    private void Start()
    {
        UIEventListener.Get(againBtn).onClick = new UIEventListener.VoidDelegate(OnClickAgainBtn);
        UIEventListener.Get(retureBtn).onClick = new UIEventListener.VoidDelegate(OnClickReturn);
        UIEventListener.Get(skipBtn).onClick = new UIEventListener.VoidDelegate(OnClickSkip);
        InitPosList();
    }

    /// <summary>
    /// The lists are filled only while empty, so calling this from both Start and ShowTen never
    /// adds duplicate entries. Each end point is shifted up and to the right of its start point,
    /// for example (-326,103) to (-289,140).
    /// </summary>
    private void InitPosList()
    {
        #region 等比 1280*720 
        if (fromList.Count == 0 )
        {
            //--1
            fromList.Add(new Vector3(-326, 103, 0));
            fromList.Add(new Vector3(-166, 103, 0));
            fromList.Add(new Vector3(-2, 103, 0));
            fromList.Add(new Vector3(162, 103, 0));
            fromList.Add(new Vector3(326, 103, 0));
            //--2
            fromList.Add(new Vector3(-326, -99, 0));
            fromList.Add(new Vector3(-166, -99, 0));
            fromList.Add(new Vector3(-2, -99, 0));
            fromList.Add(new Vector3(162, -99, 0));
            fromList.Add(new Vector3(326, -99, 0));
        }
        if (toList.Count == 0)
        {
            //--1
            toList.Add(new Vector3(-289, 140, 0));
            toList.Add(new Vector3(-126, 140, 0));
            toList.Add(new Vector3(39, 140, 0));
            toList.Add(new Vector3(204, 140, 0));
            toList.Add(new Vector3(369, 140, 0));
            //--2
            toList.Add(new Vector3(-289, -62, 0));
            toList.Add(new Vector3(-126, -62, 0));
            toList.Add(new Vector3(39, -62, 0));
            toList.Add(new Vector3(204, -62, 0));
            toList.Add(new Vector3(369, -62, 0));
        }
        #endregion
    }
    // Mark -- 点击十次按钮
    public void ShowTen(List<NGTRecruitHero> info, bool isComeActive = false)
    {
        InitPosList();
        // Clearing only drops the references. The card objects themselves are removed by
        // DestroyOldItem, which finds them by name.
        if (cardObjList.Count != 0)
        {
            cardObjList.Clear();
        }

        isSkip = false;
        // The parent component is looked up again on each call, and isComeActive is stored on it
        // so that showBtn, RefreshDia and the buttons can read the mode.
        mainwndComp = this.gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        mainwndComp.isComeActive = isComeActive;

        //限时招募 初始化界面
        if (isComeActive)
        {
            mainwndComp.heroRecruitWnd.SetActive(true);
        }

        // Reset for a new batch: the first Card call waits 0.2 seconds only while cardID is 0.
        cardID = 0;
        purpleIndex = 0;
        message = info;
        infoitem = PublicFunction.FindChildByNameInTager(gameObject, "InfoItem");
        
        //生成10张卡牌
        InitCardList();
        
        cardCount = cardObjList.Count;
        purpleList.Clear();
        // This loop reads every result in info, while setScrollAndPaper and InitCardList assume
        // exactly ten cards. info needs at least ten entries.
        for (int i = 0; i < message.Count; i++)
        {
            if (message[i].type == 0 || (message[i].type == 1 && message[i].status == 1))
            {
                purpleList.Add(i);
            }
        }
        // Example: indices 2 and 5 hold the same tid with types 1 and 0. The comparer returns 1,
        // so 5 sorts before 2. When Card reaches card 2 it shows original result 5, and at card 5
        // it shows original result 2.
        purpleList.Sort(SortPurpleList);
        purpleListInfo.Clear();
        for (int i = 0; i < purpleList.Count; i++)
        {
            purpleListInfo.Add(message[purpleList[i]]);
        }
        setScrollAndPaper();
        // The reveal starts before RefreshDia runs, but Card waits 0.2 seconds before its first
        // card, so the cost label is already set.
        StartCoroutine(Card());
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        RefreshDia(playerProxy.diamond);
    }
    /// <summary>
    /// Styles each card's scrolls and paper as special or normal from the results as they are
    /// before any swaps. Swaps only move special results between special positions, so the styling
    /// still matches.
    /// </summary>
    private void setScrollAndPaper()
    {
        for (int i = 0; i < 10; i++)
        {
            GameObject cardobj = PublicFunction.FindChildByNameInTager(m_cardPar, i.ToString());
            if (message[i].type == 0 || (message[i].type == 1 && message[i].status == 1))
            {
                cardobj.transform.Find("leftScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
                cardobj.transform.Find("rightScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
                cardobj.transform.Find("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ4";
            }
            else
            {
                cardobj.transform.Find("leftScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
                cardobj.transform.Find("rightScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
                cardobj.transform.Find("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ2";
            }   
        }
    }
    /// <summary>
    /// For results with the same tid, this orders by type, so a lower type comes first. Otherwise
    /// it keeps index order, so results keep their original places unless a tid repeats.
    /// </summary>
    private int SortPurpleList(int a, int b)
    {
        if (message[a].tid == message[b].tid)
        {
            return message[a].type - message[b].type;
        }
        return a - b;
    }
    
    // Mark -- 生成10张卡牌
    private void InitCardList()
    {
        // Each clone is named after its index so that the lookups by name in setScrollAndPaper,
        // Card, PlayCardTween and DestroyOldItem can find it. The tweens stay disabled until
        // PlayCardTween starts them.
        for (int i = 0; i < 10; i++)
        {
            GameObject card =  NGUITools.AddChild(m_cardPar, m_card);
            card.SetActive(true);
            card.name = i.ToString();
            card.transform.localPosition = fromList[i];
            card.transform.localScale = new Vector3(0.9f, 0.9f, 1f);
            card.transform.localEulerAngles = new Vector3(0, 0, 0);
            card.GetComponent<TweenPosition>().from = fromList[i];
            card.GetComponent<TweenPosition>().to = toList[i];
            card.GetComponent<TweenRotation>().enabled = false;
            card.GetComponent<TweenPosition>().enabled = false;
            card.transform.Find("leftScroll").GetComponent<TweenPosition>().enabled = false;
            card.transform.Find("rightScroll").GetComponent<TweenPosition>().enabled = false;
            card.transform.Find("paper").GetComponent<TweenScale>().enabled = false;
            cardObjList.Add(card);
        }
    }

    /// <summary>
    /// Each step reveals one card and then starts a fresh coroutine for the next one instead of
    /// looping, which is how ContiniuShowCard can resume the chain later.
    /// </summary>
    private IEnumerator Card()
    {
        if (cardID == 0)
        {
            yield return new WaitForSeconds(0.2f);
        }
        if (isSkip)
        {
            // In skip mode the remaining cards are revealed within one frame, with no tweens or
            // waits. Special cards do not open the purple window here.
            if (cardID < 10)
            {
                GameObject cardobj = PublicFunction.FindChildByNameInTager(m_cardPar, cardID.ToString());
                if (cardobj != null)
                {
                    cardobj.GetComponentInChildren<UISprite>().spriteName = "9";
                }
                ShowCardDetail();
                cardID += 1;
                StartCoroutine(Card());
            }
            else
            {
                showBtn();
            }
        }
        else if (cardID < 10)
        {
            // The sorted special result replaces this slot before the tween and the info item use
            // it. purpleIndex moves forward once for each special card reached.
            if (purpleList.Contains(cardID))
            {
                message[cardID] = purpleListInfo[purpleIndex];
                purpleIndex++;
            }
            Game.GetAudioManager().PlayUIAudio(int.Parse("700008"));
            PlayCardTween();
            yield return new WaitForSeconds(0.5f);
            // A special card ends this chain. Deactivating this object stops its coroutines, so
            // the next card comes only from ContiniuShowCard, which must be called after the
            // object is active again.
            if (purpleList.Contains(cardID))
            {
                InitPurpleComp();
                mainwndComp.closeBtn.transform.parent.gameObject.SetActive(false);
                gameObject.SetActive(false);
                mainwndComp.purplewnd.SetActive(true);
                // The last two arguments to ShowPurPleInfo are passed as false and 10.
                mainwndComp.purplewnd.GetComponent<ShowPurpleHeroInfo>().ShowPurPleInfo(message[cardID], false, 10);
                ShowCardDetail();
                // cardID is advanced before the chain resumes, so the special card is not shown
                // twice.
                cardID++;
            }
            else
            {
                ShowCardDetail();
                cardID += 1;
                StartCoroutine(Card());
            }
        }
        else
        {
            showBtn();
        }
    }
    /// <summary>
    /// Creates a render texture the size of the UI root, with a 24-bit depth buffer, for each
    /// special card. The same texture is set as the purple window camera's target and as its UI
    /// texture's image.
    /// </summary>
    private void InitPurpleComp()
    {
        Vector2 screenSize = Game.GetUIManager().GetUIRootSize();
        ShowPurpleHeroInfo whScript = mainwndComp.purplewnd.GetComponent<ShowPurpleHeroInfo>();

        whScript.texture.SetRect(-screenSize.x / 2, -6755f - screenSize.y / 2, screenSize.x, screenSize.y);
        RenderTexture targetRT = new RenderTexture((int)screenSize.x, (int)screenSize.y, 24);
        targetRT.name = "PurpleRecruit";
        whScript.texture.mainTexture = targetRT;
        whScript.camera.targetTexture = targetRT;
    }

    /// <summary>
    /// Sets the card's look again from message, because Card may have swapped a special result into
    /// this slot. It then plays the card, scroll and paper tweens forward.
    /// </summary>
    private void PlayCardTween()
    {
        GameObject cardobj = PublicFunction.FindChildByNameInTager(m_cardPar, cardID.ToString());
        if (message[cardID].type == 0 || (message[cardID].type == 1 && message[cardID].status == 1))
        {
            cardobj.transform.Find("leftScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
            cardobj.transform.Find("rightScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ3";
            cardobj.transform.Find("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ4";
        }
        else
        {
            cardobj.transform.Find("leftScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
            cardobj.transform.Find("rightScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";
            cardobj.transform.Find("paper").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ2";
        }
        cardobj.GetComponent<TweenRotation>().PlayForward();
        cardobj.GetComponent<TweenPosition>().PlayForward();
        cardobj.transform.Find("leftScroll").GetComponent<TweenPosition>().PlayForward();
        cardobj.transform.Find("rightScroll").GetComponent<TweenPosition>().PlayForward();
        cardobj.transform.Find("paper").GetComponent<TweenScale>().PlayForward();
    }
    
    // Mark -- 十连抽出卡牌结束后显示次数和按钮
    private void showBtn()
    {
        diaUse.gameObject.SetActive(true);
        againBtn.SetActive(true);
        retureBtn.SetActive(true);
        // The total pick count line appears only in limited-time mode.
        if (mainwndComp.isComeActive)
        {
            curTime.gameObject.SetActive(true);
            HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
            curTime.text = string.Format(Game.GetLanguageByKey("Legend00004"), proxy.activeTotalPickCount.ToString());
        }
        // Clearing sendNews lets the again button send a new request.
        mainwndComp.sendNews = false;
        StartCoroutine(refreshEffects());
    }

    private void PlayEffects()
    {
        for (int i = 0; i < message.Count; i++)
        {
            if (message[i].type == 0 || (message[i].type == 1 && message[i].status == 1))
            {
                // The lookup uses the clone name that NGUITools.AddChild gives the info item in
                // ShowCardDetail.
                GameObject itemObj = PublicFunction.FindChildByNameInTager(infoPosList[i].gameObject, "InfoItem(Clone)");
                if (itemObj != null)
                {
                    HeroInfo heroInfo = itemObj.GetComponent<HeroInfo>();
                    // mInitFlag on the parent particle fixer is reset before the upgrade effect is
                    // turned on.
                    heroInfo.SG_Eft_UI_UpStar.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
                    heroInfo.SG_Eft_UI_UpStar.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// PlayEffects runs after a 0.01 second wait rather than right away.
    /// </summary>
    IEnumerator refreshEffects()
    {
        yield return new WaitForSeconds(0.01f);
        PlayEffects();
    }
    /// <summary>
    /// Resumes the reveal after a special card. It must be called while this object is active.
    /// </summary>
    public void ContiniuShowCard()
    {
        StartCoroutine(Card());
    }
    
    // Mark -- 十连抽出卡牌时，显示卡牌信息
    private void ShowCardDetail()
    {
        if (cardID < 10)
        {
            // Every revealed card gets a new info item at its slot. DestroyOldItem removes these
            // items before the next batch.
            GameObject infoObj = NGUITools.AddChild(infoPosList[cardID].gameObject, infoitem);
            infoObj.transform.localPosition = Vector3.zero;
            infoObj.transform.localRotation = transform.localRotation;
            infoObj.transform.localScale = new Vector3(0.73f, 0.73f, 1f);
            if (isSkip)
            {
                // In skip mode, all ten cards are snapped to their end state and their tweens are
                // disabled. This is repeated for each remaining card, and the result is the same
                // each time.
                for (int i = 0; i < cardObjList.Count; i++)
                {
                    cardObjList[i].transform.localPosition = toList[i];
                    cardObjList[i].transform.localEulerAngles = new Vector3(0, 0, 90);
                    cardObjList[i].transform.Find("leftScroll").GetComponent<UISprite>().spriteName = "SG2_UI_Bre_JZ1";

                    cardObjList[i].transform.Find("leftScroll").localPosition = new Vector3(0, 105, 0);
                    cardObjList[i].transform.Find("rightScroll").localPosition = new Vector3(0, -22, 0);
                    cardObjList[i].transform.Find("paper").localScale = new Vector3(4, 1.1f, 0);
                    cardObjList[i].GetComponent<TweenRotation>().enabled = false;
                    cardObjList[i].GetComponent<TweenPosition>().enabled = false;
                    cardObjList[i].transform.Find("leftScroll").GetComponent<TweenPosition>().enabled = false;
                    cardObjList[i].transform.Find("rightScroll").GetComponent<TweenPosition>().enabled = false;
                    cardObjList[i].transform.Find("paper").GetComponent<TweenScale>().enabled = false;
                }
            }
            infoObj.SetActive(true);
            infoObj.GetComponent<HeroInfo>().ShowHeroInfo(message[cardID], true, this);
        }
    }
        
    public void OnClickAgainBtn(GameObject obj)
    {
        PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (mainwndComp == null)
        {
            mainwndComp = this.gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        }
        // Limited-time mode spends diamonds only. Normal mode uses ten-recruit vouchers first,
        // then diamonds.
        if (mainwndComp.isComeActive)  //-- 限时招募
        {
            if (proxy.diamond >= mainwndComp.m_tenUseAc)
            {
                // sendNews blocks a second request until showBtn clears it.
                if (!mainwndComp.sendNews)
                {
                    PlayerProxy proxy2 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    proxy2.SetDiamondUse(PlayerProxy.DiamondUse.TEN_RECRUIT, 1, mainwndComp.m_tenUseAc, 0);
                    HeroRecruitProxy.SendReqActiveRecruit(10);
                    mainwndComp.sendNews = true;
                    DestroyOldItem();
                    diaUse.gameObject.SetActive(false);
                    againBtn.SetActive(false);
                    retureBtn.SetActive(false);
                    curTime.gameObject.SetActive(false);
                }
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(int.Parse("1002"));
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), new ErrorCodeWnd.Callback(HandleTwoSure), null, null);
            }
        }
        else //-- 英雄招募
        {
            if (mainwndComp.isHaveVouchers_Ten)
            {
                // The voucher branch sends its request without checking sendNews and without
                // recording diamond use.
                HeroRecruitProxy.SendReqRecruit(1);
                mainwndComp.sendNews = true;
                DestroyOldItem();
                diaUse.gameObject.SetActive(false);
                againBtn.SetActive(false);
                retureBtn.SetActive(false);
                curTime.gameObject.SetActive(false);
            }
            else if (proxy.diamond >= mainwndComp.m_tenUse)
            {
                if (!mainwndComp.sendNews)
                {
                    PlayerProxy proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    proxy1.SetDiamondUse(PlayerProxy.DiamondUse.TEN_RECRUIT, 1, mainwndComp.m_tenUse, 0);
                    HeroRecruitProxy.SendReqRecruit(1);
                    mainwndComp.sendNews = true;
                    DestroyOldItem();
                    diaUse.gameObject.SetActive(false);
                    againBtn.SetActive(false);
                    retureBtn.SetActive(false);
                    curTime.gameObject.SetActive(false);
                }
            }
            else
            {
                // When the player cannot pay, an error sound plays and a confirmation opens. Its
                // confirm callback is HandleTwoSure.
                Game.GetAudioManager().PlayUIAudio(int.Parse("1002"));
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), new ErrorCodeWnd.Callback(HandleTwoSure), null, null);
            }
        }
        // Asset unloading and garbage collection run after every click, whichever branch was
        // taken.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    public void OnClickReturn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(int.Parse("700039"));
        Return();
    }

    /// <summary>
    /// Removes the old cards and items, hides this view, and returns to the main panel for the
    /// current mode. The matching info request is sent so that panel is refreshed.
    /// </summary>
    public void Return()
    {
        DestroyOldItem();
        diaUse.gameObject.SetActive(false);
        againBtn.SetActive(false);
        retureBtn.SetActive(false);
        curTime.gameObject.SetActive(false);
        gameObject.SetActive(false);
        if (mainwndComp == null)
        {
            mainwndComp = this.gameObject.GetComponentInParent<HeroRecruitWndComponent>();
        }
        if ( !mainwndComp.isComeActive) //-- 战神招募
        {
            mainwndComp.main.SetActive(true);
            HeroRecruitProxy.SendReqGetRecruitInfo();
        }
        else //-- 限时招募
        {
            HeroRecruitProxy.SendReqActiveRecruitInfo();
            mainwndComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>().main.SetActive(true);
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    private void OnClickSkip(GameObject obj)
    {
        // Skipping works only in limited-time mode. In normal mode the click does nothing.
        if (mainwndComp.isComeActive) //-- 限时招募
        {
            isSkip = true;
        }
    }

    private void DestroyOldItem()
    {
        //销毁十次抽卡卡牌信息
        for (int i = 0; i < 10; i++)
        {
            // DestroyImmediate removes each object at once, so lookups by name in the same frame
            // can no longer find the old cards or items.
            GameObject obj = PublicFunction.FindChildByNameInTager(m_cardPar, i.ToString());
            if (obj != null)
            {
                GameObject.DestroyImmediate(obj);
            }
        }      
        
        //销毁十次选择的卡牌信息
        for (int i = 0; i < infoPosList.Count; i++)
        {
            GameObject obj = PublicFunction.FindChildByNameInTager(infoPosList[i].gameObject, "InfoItem(Clone)");
            if (obj != null)
            {
                GameObject.DestroyImmediate(obj);
            }
        }
    }

    public void HandleTwoSure()
    {
        // The VIP window opens with the recharge flag set only when PlayerInfoCheck returns true.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }
    
    //--Mark 刷新钻石
    public void RefreshDia(int diamond)
    {   
        GameObject diamondObj = diaUse.transform.Find("diamond").gameObject;
        // TenChooseObj is stored before InvokeRepeating can start, because InvockRepeadTenPlay
        // rotates this object.
        TenChooseObj = diamondObj;

        if (mainwndComp.isComeActive) //-- 限时招募
        {
            // The repeating icon spin from voucher mode is stopped and the icon scale is reset, so
            // the diamond icon is shown unrotated.
            if (IsInvoking("InvockRepeadTenPlay"))
            {
                CancelInvoke("InvockRepeadTenPlay");
            }   
            diamondObj.transform.localScale = new Vector3(1f, 1f, 1f);
            diamondObj.GetComponent<UISprite>().spriteName = "Icon_1";
            if (diamond >= mainwndComp.m_tenUseAc)
            {
                diaUse.text = "[b]" + mainwndComp.m_tenUseAc.ToString();
            }
            else
            {
                diaUse.text = "[b][ff0000]" + mainwndComp.m_tenUseAc.ToString();
            }
        }
        else //-- 战神招募
        {
            if (mainwndComp.isHaveVouchers_Ten)
            {
                PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;    
                diamondObj.GetComponent<UISprite>().spriteName = "Icon40000419S";
                diamondObj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);

                // The spin is started only if it is not already running, so repeated refreshes do
                // not stack timers. It replays once per second.
                if (!IsInvoking("InvockRepeadTenPlay"))
                {
                     InvokeRepeating("InvockRepeadTenPlay", 0f, 1f);
                }

                // In voucher mode the label shows how many vouchers the player owns, not a cost.
                diaUse.text = "[b][FFFFFF]" + playerBagProxy.GetItemCountByID(mainwndComp.VochersID_Ten);
            }
            else
            {
                if (IsInvoking("InvockRepeadTenPlay"))
                {
                    CancelInvoke("InvockRepeadTenPlay");
                }    
                diamondObj.transform.localScale = new Vector3(1f, 1f, 1f);
                diamondObj.GetComponent<UISprite>().spriteName = "Icon_1";
                if (diamond >= mainwndComp.m_tenUse)
                {
                    diaUse.text = "[b]" + mainwndComp.m_tenUse.ToString();
                }
                else
                {
                    diaUse.text = "[b][ff0000]" + mainwndComp.m_tenUse.ToString();
                }
            }
        }
    }
    
    // Mark -- 召唤十个代金券
    private void InvockRepeadTenPlay()
    {
        // Rewinds and replays the rotation tween on the cost icon. RefreshDia calls this once per
        // second while vouchers are available.
        TweenRotation tweenR = TenChooseObj.GetComponent<TweenRotation>();
        tweenR.enabled = true;
        tweenR.ResetToBeginning();
        tweenR.PlayForward();
    }
}
