/*
 * Drives the lucky-wheel window: it requests the base info and the winner log on start, then fills
 * the slot labels, icons, jackpot pool and a self-scrolling log from the proxy's lists. A spin
 * click locks input through startZ and sends a 1- or 10-draw request. The draw response picks the
 * landing slot and either rotates the wheel or, when skeep is active, goes straight to the reward
 * step. Every path ends in OverMove or OverMove10, which clears startZ, shows the rewards and
 * restarts the idle rotation. A special award inserts its panel first, and closing that panel
 * resumes the same finish path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class HRSceneTurntableWndComponent : MonoBehaviour
{
    private LegionCheckpointProxy proxy;
    UILabel LabelList;
    UILabel LesstimeLabelDay;
    UILabel LesstimeLabelHour;
    /// <summary>
    /// Counted in seconds by oneSecondRun; a zero value still ticks once to -1 before the expired
    /// branch runs.
    /// </summary>
    public long Lesstime;                         //剩余时间
    public UILabel luckyStar;                       //持有幸运星数量
    public UILabel awardPond;                      //奖池数量
    //重复出现： true 重复出现，false 不重复出现
    public GameObject skeep;

    public GameObject effects;
    public bool DebugSign = true;
    public List<string> strlist = new List<string>();
    //--次数消息
    public UILabel OnceAddLabel;//次数label
    List<string> tipsLists = new List<string>();

    //大奖
    public GameObject specialAwardPanel;
    public UILabel specialAwardDiamond;
    /// <summary>
    /// Item id for the special award; it gets a language-key name in the log and is left out of the
    /// ten-draw reward list.
    /// </summary>
    int specialAwardID = 161001;
    /// <summary>
    /// Slot id for the special award; in a two-entry draw result, it marks the entry that is not
    /// the landing slot.
    /// </summary>
    int specialslotID = 2016;
    /// <summary>
    /// Amount won from the special award in the current draw; it is reset at each response and
    /// subtracted from the local pool.
    /// </summary>
    int specialAwardCount = 0;

    public GameObject closeCurBtn;
    public GameObject SpriteZhen;
    TweenRotation zhenRotation;

    /// <summary>
    /// Landing slot of a single draw; it is used for the icon path of the flying reward and the
    /// wheel's target angle.
    /// </summary>
    int now;
    /// <summary>
    /// Set when a spin request goes out and cleared when rewards are shown or the result is empty;
    /// while set, spin and close clicks are ignored.
    /// </summary>
    bool startZ;
    /// <summary>
    /// Entries of a ten-draw result; OverMove10 walks this many entries.
    /// </summary>
    List<PIDCOUNT> nows = new List<PIDCOUNT>();
    List<int> giftlist10;

    void Start()
    {
        DebugSign = false;

        zhenRotation = SpriteZhen.GetComponent<TweenRotation>();
        // Includes inactive children, so every collider under the window, spin, skip and close
        // buttons alike, routes to one dispatcher.
        BoxCollider[] childs = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (var item in childs)
        {
            UIEventListener.Get(item.gameObject).onClick = DealClickUIButton;
        }
        // Assigned after the loop so it replaces the dispatcher on this button.
        UIEventListener.Get(closeCurBtn).onClick = OnClickCloseCurPanel;
        LesstimeLabelDay = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelDay");
        LesstimeLabelHour = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "LabelHour");
        LabelList = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelShow/LabelList");

        proxy = (LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME);
        //请求大转盘数据
        proxy.SendReqRouletteBaseInfo();
        //请求战报数据
        proxy.SendReqRouletteLog();
    }

    /// <summary>
    /// Rebuilds the winner lines from proxy.mRouletteLogList and then redraws the scrolling label.
    /// </summary>
    public void ReturnAckPanelLog()
    {
        strlist.Clear();
        string strcount = null;
        foreach (var logs in proxy.mRouletteLogList)
        {
            // A count of 0 or less adds no suffix, 999 shows "×999", and 2500 shows "×2k" because
            // integer division drops the remainder.
            if (logs.count <= 0)
            {
                strcount = null;
            }
            else if (logs.count < 1000)
            {
                strcount = string.Format("[3CFFDC]×{0}[-]", logs.count);
            }
            else
            {
                strcount = string.Format("[3CFFDC]×{0}k[-]", logs.count / 1000);
            }
            string strname = logs.szName;
            string itemname;
            // The special award item gets its name from a language key instead of an item table
            // lookup.
            if (logs.itemid == specialAwardID)
            {
                itemname = string.Format(Game.GetLanguageByKey("CampMineTitle00031"), string.Empty);
            }
            else
            {
                itemname = Game.GetLanguageByKey(SanGuo.DB.DBStore.instance.ItemDic()[logs.itemid].ItemName);
            }
            // The count suffix goes after the localized format string, so it always ends the line.
            strlist.Add(string.Format(Game.GetLanguageByKey("LuckyTurntable006") + strcount, strname, itemname));
        }
        InitListData();
    }

    /// <summary>
    /// Applies the base-info response: slot labels and icons, pool, button prices, the tip cycle
    /// and the idle rotation.
    /// </summary>
    public void RetrunAckPanelRecordTurntable()
    {
        specialAwardCount = 0;
        //刷新label
        foreach (var item in proxy.mRouletteBaseList.Values)
        {
            if (item.count <= 0)
            {
                var countLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, string.Format("List/{0}/Pic/Num", item.slotid));
                countLabel.text = null;
            }
            else if (item.count < 1000)
            {
                var countLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, string.Format("List/{0}/Pic/Num", item.slotid));
                countLabel.text = string.Format("[b]×{0}", item.count);
            }
            else
            {
                var countLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, string.Format("List/{0}/Pic/Num", item.slotid));
                countLabel.text = string.Format("[b]×{0}k", item.count / 1000);
            }

            SetPic(PublicFunction.GetComponentByLocalPath<Transform>(gameObject, string.Format("List/{0}/Pic", item.slotid)).gameObject, item.itemid, 20, IconType.ItemIcon);
        }
        effects.SetActive(false);
        specialAwardPanel.SetActive(false);
        // Stops the earlier tip timer so repeated responses don't stack extra InvokeRepeating
        // calls.
        CancelInvoke("InvockRepead");

        OnceAddLabel.GetComponent<TweenColor>().ResetToBeginning();
        tipsStartIndex = 0;
        firstOpen = true;
        OnceAdd = proxy.mNGAckRouletteBaseInfo.unEachAdd;
        int baseOddsW = 100000;
        // Worked example: unTopPrizeRate 5000 gives 500000 / 100000 = 5 in the first tip.
        int topPrizeRate = proxy.mNGAckRouletteBaseInfo.unTopPrizeRate * 100 / baseOddsW;

        if (tipsLists.Count != 0)
        {
            tipsLists.Clear();
        }
        //广1提示
        tipsLists.Add(string.Format(Game.GetLanguageByKey("LuckDes00004"), topPrizeRate));
        //广2提示
        tipsLists.Add(string.Format(Game.GetLanguageByKey("LuckDes00002"), OnceAdd));

        // Fires every 4 s starting now; firstOpen makes the first tick fade a tip in without
        // fading out first.
        InvokeRepeating("InvockRepead", 0, 4);
        InitData();
        toMoveSlowly();
    }

    /// <summary>
    /// Restarts the idle rotation tween on the List object from its start; it is called after setup
    /// and when the reward display ends.
    /// </summary>
    private void toMoveSlowly()
    {
        GameObject wheel = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "List").gameObject;
        TweenRotation tr = wheel.GetComponent<TweenRotation>();
        tr.enabled = true;
        tr.ResetToBeginning();
        tr.PlayForward();
    }

    /// <summary>
    /// Only disables the idle tween, so the spin tween added later starts from the wheel's current
    /// angle.
    /// </summary>
    private void toStopMove()
    {
        GameObject wheel = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "List").gameObject;
        TweenRotation tr = wheel.GetComponent<TweenRotation>();
        tr.enabled = false;
    }
    bool firstOpen = true;

    /// <summary>
    /// After the first tick, each tick fades the current tip out, and showTipsIE fades the next one
    /// in 1 s later.
    /// </summary>
    void InvockRepead()
    {
        if (firstOpen)
        {
            firstOpen = false;
            showTips();
            return;
        }
        OnceAddLabel.GetComponent<TweenColor>().ResetToBeginning();
        OnceAddLabel.GetComponent<TweenColor>().from = new Color32(0xF8, 0xF2, 0xC8, 0xFF);
        OnceAddLabel.GetComponent<TweenColor>().to = new Color32(0xF8, 0xF2, 0xC8, 0x00);
        OnceAddLabel.GetComponent<TweenColor>().PlayForward();
        StartCoroutine("showTipsIE");
    }

    /// <summary>
    /// tipsLists holds two entries, so the index alternates 0, 1, 0, 1 and wraps once it passes 1.
    /// </summary>
    void showTips()
    {
        OnceAddLabel.GetComponent<TweenColor>().ResetToBeginning();
        OnceAddLabel.GetComponent<TweenColor>().from = new Color32(0xF8, 0xF2, 0xC8, 0x00);
        OnceAddLabel.GetComponent<TweenColor>().to = new Color32(0xF8, 0xF2, 0xC8, 0xFF);
        if (tipsStartIndex > 1)
        {
            tipsStartIndex = 0;
        }
        OnceAddLabel.text = tipsLists[tipsStartIndex];
        OnceAddLabel.GetComponent<TweenColor>().PlayForward();
        tipsStartIndex = tipsStartIndex + 1;
    }

    private IEnumerator showTipsIE()
    {
        yield return new WaitForSeconds(1.0f);
        showTips();
    }

    int tipsStartIndex = 0;

    /// <summary>
    /// Dispatches on the size of proxy.mRouletteList: one entry is a single draw, two entries are a
    /// single draw plus the special award, and more entries are a ten-draw.
    /// </summary>
    public void RetrunAckTurnPanelTurntable()
    {
        specialAwardCount = 0;
        //单抽奖
        if (proxy.mRouletteList.Count == 1)
        {
            RetrunAckTurnPanelTurntable(proxy.mRouletteList[0].slot);
            return;
        }
        if (proxy.mRouletteList.Count == 2)
        {
            // If neither entry matches specialslotID, show ends up as the second entry's slot.
            uint show = 0;
            for (int i = 0; i < 2; i++)
            {
                if (proxy.mRouletteList[i].slot == specialslotID)
                {

                    specialAwardCount = (int)proxy.mRouletteList[i].ic.count;
                    // With skeep active, the effect plays at once; otherwise it waits for
                    // ShowEffects' default 4 s.
                    if (skeep.activeSelf)
                    {
                        ShowEffect();
                    }
                    else
                    {
                        StartCoroutine(ShowEffects());
                    }
                }
                else
                {
                    show = proxy.mRouletteList[i].slot;
                }
            }
            RetrunAckTurnPanelTurntable(show);
            return;
        }
        if (proxy.mRouletteList.Count > 2)
        {
            RetrunAckTurnPanelTurntable(proxy.mRouletteList);
            return;
        }
        // An empty result unlocks input at once, because no finish step will run to clear startZ.
        startZ = false;
        Debug.LogWarning("IDCOUNT ERROR = " + proxy.mRouletteList.Count);
    }

    private void ShowEffect()
    {
        effects.SetActive(true);
        // Clearing mInitFlag on the particle component each time lets the effect replay whenever
        // it is shown again.
        effects.GetComponent<PFixParticle>().mInitFlag = false;
        Game.GetAudioManager().PlayUIAudio(1018);
    }

    private IEnumerator ShowEffects(float time = 4.0f)
    {
        yield return new WaitForSeconds(time);
        ShowEffect();
    }

    public int test = 0;
    int showSign = 0;
    //持有数量
    uint havenum = 0;
    /// <summary>
    /// Caches the ticket count that the spin buttons check; with havenum above 0, the diamond price
    /// check is skipped.
    /// </summary>
    void InitStarHaveNum()
    {
        havenum = 0;
        havenum = proxy.mNGAckRouletteBaseInfo.unPrizeTickets;
        if (havenum <= 0)
        {
            luckyStar.text = string.Empty;
        }
        else
        {
            luckyStar.text = string.Format("[b]{0}", havenum);
        }
    }

    void InitData()
    {
        InitStarHaveNum();
        InitSkeepBtn();
        InitAwardPond();
        InitBtnShow();

    }

    //按钮花费提示
    private void InitBtnShow()
    {
        UILabel oncePriceLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BtnTurn1/LabelGold");
        oncePriceLabel.text = string.Format("[b]{0}", proxy.mNGAckRouletteBaseInfo.unOncePrice);
        UILabel tenPriceLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BtnTurn10/LabelGold");
        tenPriceLabel.text = string.Format("[b] {0}", proxy.mNGAckRouletteBaseInfo.unTenPrice);
    }

    void InitSkeepBtn()
    {
        skeep.SetActive(false);
    }

    //次数
    int OnceAdd = 8;

    private int awardPondValue = 0;

    //1表示单抽，10表示10抽，0表示初始化
    void InitAwardPond(int times = 0)
    {
        // Times 0 loads the server pool. A single draw adds OnceAdd and a ten-draw adds ten times
        // OnceAdd, each minus any special award: pool 1000, OnceAdd 8, no award gives 1008 after
        // one draw or 1080 after ten.
        if (times == 0)
        {
            awardPondValue = proxy.mNGAckRouletteBaseInfo.unPrizePool;
            awardPond.text = string.Format("[b]{0}", awardPondValue);
        }
        else if (times == 1)
        {
            awardPondValue = awardPondValue + OnceAdd;
            awardPondValue -= specialAwardCount;
            awardPond.text = string.Format("[b]{0}", awardPondValue);
        }
        else if (times == 10)
        {
            awardPondValue = awardPondValue + OnceAdd * 10;
            awardPondValue -= specialAwardCount;
            awardPond.text = string.Format("[b]{0}", awardPondValue);
        }
    }

    /// <summary>
    /// Replaces the locally accumulated pool with the proxy's value, which drops any drift from the
    /// per-draw estimate.
    /// </summary>
    public void RefreshAwardPond()
    {
        awardPondValue = proxy.mRouletteAwardPondValue;
        awardPond.text = string.Format("[b]{0}", awardPondValue);
    }

    /// <summary>
    /// More than six lines show a 7-line window starting at showSign, scrolled by a position tween;
    /// six or fewer are listed once with no tween added.
    /// </summary>
    void InitListData()
    {
        LabelList.text = null;
        if (strlist.Count > 6)
        {
            Vector3 from = new Vector3(-156, 85, 0);
            Vector3 to = new Vector3(-156, 115, 0);
            if (LabelList.GetComponent<TweenPosition>() == null)
            {
                addTweenPosition(LabelList.gameObject, from, to);
            }

            // Indices wrap with modulo: with 9 lines, showSign 5 and i 6, j = 11 % 9 = 2.
            for (int i = 0; i < 7; i++)
            {
                int j = showSign + i;
                if (showSign + i >= strlist.Count)
                {
                    if (showSign + i == 0)
                    {
                        j = showSign + i - strlist.Count;
                    }
                    else
                    {
                        j = (showSign + i) % strlist.Count;
                    }
                }
                LabelList.text = String.Format("{0}{1}{2}", LabelList.text, strlist[j], "\n");
            }
        }
        else
        {
            for (int i = 0; i < strlist.Count; i++)
            {
                LabelList.text = String.Format("{0}{1}{2}", LabelList.text, strlist[i], "\n");
            }
        }
    }

    /// <summary>
    /// Decrements first and then shows whole days and the remainder: 90061 becomes 90060, which
    /// shows 1 day plus 3660 s.
    /// </summary>
    void oneSecondRun()
    {
        if (Lesstime >= 0)
        {
            Lesstime--;
            LesstimeLabelDay.text = string.Format(Game.GetLanguageByKey("LuckyTurntable005"), (int)(Lesstime / 86400));
            LesstimeLabelHour.text = string.Format("[b]{0}", PublicFunction.TransTimeSecondIntToString(Lesstime % 86400));
        }
        else//活动到期，1.通知服务器，及时刷新活动时间 2.关闭当前窗口
        {
            // After expiry, the promotion flag is cleared if present, the notification is sent and
            // the window closes.
            PromotionsProxy proxys = (PromotionsProxy)Facade.Instance.RetrieveProxy(PromotionsProxy.NAME);

            if (proxys.PromotionISOpenDic.ContainsKey(9001))
            {
                proxys.PromotionISOpenDic[9001] = false;
            }
            Facade.Instance.SendNotification(2097177);

            Game.GetUIManager().CloseWnd(PlayerTurntableWnd.NAME, false);
        }

    }

    /// <summary>
    /// 设置图片
    /// </summary>
    GameObject SetPic(GameObject objs, int id, int depth, IconType icon)
    {
        //判断Btn是否有子节点，有的话，Destroy
        bool hasChild = false;
        // Reuses an existing child named BtnIcon if there is one, so repeated refreshes don't add
        // a second icon.
        GameObject iconObj = null;
        Transform tr = objs.transform;
        for (int i = 0; i < tr.childCount; i++)
        {
            GameObject childObj = tr.GetChild(i).gameObject;
            if (childObj.name == "BtnIcon")
            {
                //子节点名字是BtnIcon，判断已存在
                iconObj = Game.GetResourceManager().GetIconByKey(childObj, id, icon, depth, IconSize.Fine);
                hasChild = true;
            }
        }
        if (!hasChild)
        {
            // Without a child, null is passed as the object, so the resource manager has no
            // existing icon to reuse.
            iconObj = Game.GetResourceManager().GetIconByKey(iconObj, id, icon, depth, IconSize.Fine);
        }
        //修改子节点的位置信息
        iconObj.transform.parent = objs.transform;
        iconObj.transform.localPosition = Vector3.zero;
        iconObj.transform.localEulerAngles = Vector3.zero;
        iconObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // The name makes later SetPic calls find this icon, and it sends clicks to the BtnIcon
        // branch of DealClickUIButton.
        iconObj.name = "BtnIcon";
        iconObj.GetComponent<BoxCollider>().enabled = true;

        UIEventListener lis = UIEventListener.Get(iconObj.gameObject);
        lis.onClick = DealClickUIButton;
        return iconObj;
    }

    //动画结束后
    void OverMoveEvent()
    {
        // After the animation, a special award shows its panel first, and that panel's close
        // button calls OverMove; with no award, the finish runs at once.
        if (specialAwardCount != 0 && skeep.activeSelf == false)
        {
            StartCoroutine(ShowSpecialAwardPanel(0.001f));
        }
        else
        {
            OverMove();
        }
    }

    private void OverMove()
    {
        Game.GetAudioManager().PlayUIAudio(700009);
        // Looks up the icon of the landed slot; if it is missing, the flying item keeps its
        // default position.
        UIIconManager bagGrid = PublicFunction.GetComponentByLocalPath<UIIconManager>(gameObject, string.Format("List/{0}/Pic/BtnIcon", now));

        // Flies the first result entry, or in a two-entry result the entry that is not the
        // special award.
        PIDCOUNT count = proxy.mRouletteList[0];
        if (proxy.mRouletteList.Count == 2 && count.slot == specialslotID)
        {
            count = proxy.mRouletteList[1];
        }

        CampProxy campp = (CampProxy)Facade.Instance.RetrieveProxy(CampProxy.NAME);
        ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect();
        collect.collects.Clear();
        ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
        info.tid = count.ic.id;
        info.type = 0;
        if (bagGrid != null)
        {
            info.pos = bagGrid.transform.position;
        }
        info.localScale = new Vector3(0.64f, 0.64f, 0.64f);
        info.count = (int)count.ic.count;
        collect.collects.Add(info);

        collect.useItemPos = true;
        collect.playItemScale = false;
        collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
        // When the fly animation ends, WhenFinish restarts the idle wheel rotation.
        collect.playEndCallBack = WhenFinish;
        campp.SetFlyGift(collect);
        // Unlocks the spin and close buttons after the single-draw reward is shown.
        startZ = false;
        test++;
        InitListData();
    }

    private void WhenFinish()
    {
        toMoveSlowly();
    }

    //动画结束后
    private void OverMove10Event()
    {
        if (specialAwardCount != 0 && skeep.activeSelf == false)
        {
            StartCoroutine(ShowSpecialAwardPanel(0.001f));
        }
        else
        {
            OverMove10();
        }
    }

    private void OverMove10()
    {
        // Fills the recycling proxy's list with the ten-draw rewards and opens the bag tip window
        // to show them.
        RecyclingProxy rePro = (RecyclingProxy)Facade.Instance.RetrieveProxy(RecyclingProxy.NAME);
        rePro.mRecyclingGoodsList.Clear();
        rePro.mRecyclingGoodsTips = Game.GetLanguageByKey("CampWar00000010");
        for (int i = 0; i < nows.Count; i++)
        {
            PIDCOUNT count = proxy.mRouletteList[i];
            HeroBaseInfo.RecycleItem resolveTmp = new HeroBaseInfo.RecycleItem();
            resolveTmp.tid = (int)count.ic.id;
            resolveTmp.count = (int)count.ic.count;
            // The special award is left out because it is shown in its own panel.
            if (resolveTmp.tid != specialAwardID)
            {
                rePro.mRecyclingGoodsList.Add(resolveTmp);
            }
            test++;
        }
        // Unlike a single draw, the ten-draw pool is updated here instead of when the response
        // arrives.
        InitAwardPond(10);
        InitListData();
        PlayerBagProxy.CampResSign = true;
        PlayerBagProxy.CampResSignShow = true;
        // Closing the bag tip window calls WhenFinish, which restarts the idle rotation.
        PlayerBagProxy.mCallback = WhenFinish;
        Game.GetUIManager().OpenWnd(PlayerBagTipWnd.NAME, true, false, null, EUILayer.MaxLayer);
        startZ = false;
    }

    public void OverShowMove()
    {
        // Runs each time the 1 s scroll tween ends: it advances the window by one line, rebuilds
        // the text and starts the tween again, so the log keeps scrolling.
        showSign++;
        LabelList.text = null;

        for (int i = 0; i < 7; i++)
        {
            int j = showSign + i;
            if (showSign + i >= strlist.Count)
            {
                if (showSign + i == 0)
                {
                    j = j = showSign + i - strlist.Count;
                }
                else
                {
                    j = (showSign + i) % strlist.Count;
                }
            }
            LabelList.text = String.Format("{0}{1}{2}", LabelList.text, strlist[j], "\n");
        }
        // Keeps showSign inside the list: with 9 lines, 9 becomes 0.
        if (showSign >= strlist.Count)
        {
            showSign = showSign - strlist.Count;
        }
        Vector3 froms = new Vector3(-156, 85, 0);
        Vector3 tos = new Vector3(-156, 115, 0);
        addTweenPosition(LabelList.gameObject, froms, tos);
    }

    void addTweenPosition(GameObject obj, Vector3 from, Vector3 to)
    {
        // Destroys the old tween so only one TweenPosition drives the label and only one
        // OverShowMove callback fires.
        if (obj.GetComponent<TweenPosition>() != null)
        {
            GameObject.Destroy(obj.GetComponent<TweenPosition>());
        }
        // Snaps the label back to the start before the 30-unit rise, so every rebuilt window
        // starts from the same place.
        obj.transform.localPosition = from;
        //添加回归动画
        TweenPosition tween = obj.AddComponent<TweenPosition>();
        tween.from = from;
        tween.to = to;
        tween.duration = 1f;
        tween.delay = 0f;
        tween.ignoreTimeScale = false;
        EventDelegate tweenerFinished = new EventDelegate();
        tweenerFinished.target = this;
        // The callback is found by method name, so renaming OverShowMove breaks the scroll loop.
        tweenerFinished.methodName = "OverShowMove";
        tween.onFinished.Add(tweenerFinished);
    }

    void DealClickUIButtonAndr()
    {
        // Closes the window the same way as CloseBtn and is ignored while a spin is in progress.
        if (startZ) return;
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerTurntableWnd.NAME, false);
    }

    private void OnClickCloseCurPanel(GameObject obj)
    {
        // Hides the special award panel and resumes the finish step for the draw type last
        // clicked.
        specialAwardPanel.SetActive(false);
        if (isOnClickOnce)
        {
            OverMove();
        }
        else
        {
            OverMove10();
        }
    }

    bool isOnClickOnce = false;

    /// <summary>
    /// Checks are separate ifs keyed on the object name, so one click runs every branch whose name
    /// matches.
    /// </summary>
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            if (startZ) return;

            Game.GetAudioManager().PlayUIAudio(700007);
            Game.GetUIManager().CloseWnd(PlayerTurntableWnd.NAME, false);
        }
        if (clickBtn.name.Equals("BtnIcon"))
        {
            int id = clickBtn.GetComponent<UIIconManager>().tid;
            // This local proxy shadows the field only inside this block.
            VIPProxy proxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
            if (proxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                proxy.OpenTipById(id);
            }
        }
        if (clickBtn.name.Equals("BtnTurn1"))
        {
            //请求服务器
            // isOnClickOnce and the effect reset run only when no spin is in progress.
            if (startZ) return;
            isOnClickOnce = true;
            effects.SetActive(false);

            // Blocks the draw only when there are no tickets and the diamond check fails for the
            // once price.
            if (havenum <= 0 && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, proxy.mNGAckRouletteBaseInfo.unOncePrice))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            // The pointer tween is reset only when the wheel will animate; with skeep active, no
            // animation runs.
            if (!(skeep.activeSelf))
            {
                //动画
                zhenRotation.ResetToBeginning();
                zhenRotation.duration = 0.8f;
            }
            // Locks input before sending; only a finish step or an empty response clears it.
            startZ = true;
            PlayerProxy playerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            playerproxy.SetDiamondUse(PlayerProxy.DiamondUse.DAZHUANPAN, 1, proxy.mNGAckRouletteBaseInfo.unOncePrice);

            Game.GetAudioManager().PlayUIAudio(1001);
            proxy.SendReqRoulette(1); //单抽转盘
            proxy.SendReqRouletteLog();
        }
        if (clickBtn.name.Equals("BtnTurn10"))
        {
            //10次请求服务器
            if (startZ) return;
            isOnClickOnce = false;
            effects.SetActive(false);
            if (havenum <= 0 && !ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, proxy.mNGAckRouletteBaseInfo.unTenPrice))
            {
                Game.GetAudioManager().PlayUIAudio(1002);
                return;
            }
            if (!(skeep.activeSelf))
            {
                //动画
                zhenRotation.ResetToBeginning();
                zhenRotation.duration = 0.8f;
            }
            startZ = true;
            Game.GetAudioManager().PlayUIAudio(1001);
            PlayerProxy playerproxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
            playerproxy.SetDiamondUse(PlayerProxy.DiamondUse.DAZHUANPAN10, 1, proxy.mNGAckRouletteBaseInfo.unTenPrice);

            // Also asks for the log again, so the winner list updates after the draw.
            proxy.SendReqRoulette(10); //10连抽转盘
            proxy.SendReqRouletteLog();
        }
        if (clickBtn.name.Equals("SkeepBtn"))
        {
            // Toggles skeep; its state is read when the next draw response arrives, not when the
            // request is sent.
            if (skeep.activeSelf)
            {
                skeep.SetActive(false);
            }
            else
            {
                skeep.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Waits, then shows the special award panel with specialAwardCount as set by the draw
    /// response.
    /// </summary>
    private IEnumerator ShowSpecialAwardPanel(float time = 1f)
    {
        yield return new WaitForSeconds(time);
        Game.GetAudioManager().PlayUIAudio(1019);
        specialAwardPanel.SetActive(true);
        specialAwardDiamond.text = string.Format("[b]{0}", specialAwardCount);
    }

    void RetrunAckTurnPanelTurntable(uint mnow)
    {
        toStopMove();
        // Stops the idle tween so the added spin tween alone sets the wheel's rotation.
        now = (int)mnow;

        //重复抽取，不显示转动
        InitAwardPond(1);
        // With skeep active, there is no spin: a special award shows its panel after 1 s,
        // otherwise the reward is shown at once.
        if (skeep.activeSelf)
        {
            if (specialAwardCount != 0)
            {
                StartCoroutine(ShowSpecialAwardPanel(1f));
            }
            else
            {
                OverMove();
            }
        }
        else
        {
            zhenRotation.enabled = true;
            // Pointer speed changes while the wheel spins follow zhenRest's timeline.
            zhenRotation.PlayForward();
            StartCoroutine(zhenRest());
            //播放声音
            Game.GetAudioManager().PlayUIAudio(1017);
            //设置播放速度的曲线
            var listkey = new Keyframe[3];
            listkey[0] = new Keyframe(0f, 0f);
            listkey[0].inTangent = 0f;
            listkey[0].outTangent = 0f;
            // The curve reaches 91.8% of the rotation at 62.9% of the 5 s duration and then eases
            // to a flat stop.
            listkey[1] = new Keyframe(0.629f, 0.918f);
            listkey[1].inTangent = 0.685f;
            listkey[1].outTangent = 0.685f;
            listkey[2] = new Keyframe(1, 1);
            listkey[2].inTangent = 0f;
            listkey[2].outTangent = 0f;

            GameObject wheel = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "List").gameObject;
            TweenRotation tr = wheel.AddComponent<TweenRotation>();
            tr.animationCurve = new AnimationCurve(listkey);
            // Starts four full turns (1440°) ahead and stops at (slot − 1) × 45°, so slot 3 lands
            // at 90°.
            tr.from = wheel.transform.localEulerAngles + new Vector3(0, 0, 1440);
            tr.to = new Vector3(0, 0, (now - 1) * 45);
            tr.duration = 5f;
            tr.delay = 0f;
            tr.ignoreTimeScale = false;
            EventDelegate tweenerFinished = new EventDelegate();
            tweenerFinished.target = this;
            tweenerFinished.methodName = "OverMoveEvent";
            tr.onFinished.Add(tweenerFinished);
            // Removes the added tween just after its 5 s run, so spins don't pile up TweenRotation
            // components.
            Destroy(tr, 5.1f);
        }
    }

    /// <summary>
    /// Pointer timeline: 0.8 s duration for 0.6 s, 0.1 s for 2.4 s, 0.8 s again for 1.4 s, then it
    /// stops at 4.4 s and resets to 0°.
    /// </summary>
    private IEnumerator zhenRest()
    {
        yield return new WaitForSeconds(0.6f);
        zhenRotation.duration = 0.1f;
        yield return new WaitForSeconds(2.4f);
        zhenRotation.duration = 0.8f;
        yield return new WaitForSeconds(1.4f);
        zhenRotation.enabled = false;
        SpriteZhen.transform.localEulerAngles = new Vector3(0, 0, 0);
    }

    void RetrunAckTurnPanelTurntable(List<PIDCOUNT> mnows)
    {
        toStopMove();
        // In this path, mnows is proxy.mRouletteList itself, so nows[i] and proxy.mRouletteList[i]
        // are the same entry.
        nows = mnows;

        //显示特殊奖励面板
        for (int i = 0; i < nows.Count; i++)
        {
            PIDCOUNT count = proxy.mRouletteList[i];
            HeroBaseInfo.RecycleItem resolveTmp = new HeroBaseInfo.RecycleItem();
            resolveTmp.tid = (int)count.ic.id;
            resolveTmp.count = (int)count.ic.count;
            // If several entries are the special award, the last one's count wins.
            if (resolveTmp.tid == specialAwardID)
            {
                Debug.Log("------------大奖----------------------");
                specialAwardCount = resolveTmp.count;
                if (skeep.activeSelf)
                {
                    ShowEffect();
                    // With skeep active, the panel opens after 1 s, and closing it runs
                    // OverMove10.
                    StartCoroutine(ShowSpecialAwardPanel());
                }
                else
                {
                    StartCoroutine(ShowEffects());
                }
            }
        }

        //重复抽取，不显示转动
        if (skeep.activeSelf)
        {
            //结束翻转
            if (specialAwardCount == 0)
            {
                // With a special award, OverMove10 is left to the panel's close button.
                OverMove10();
            }
        }
        else
        {
            zhenRotation.enabled = true;
            zhenRotation.PlayForward();
            StartCoroutine(zhenRest());
            //播放声音
            Game.GetAudioManager().PlayUIAudio(1017);
            //设置播放速度的曲线
            var listkey = new Keyframe[3];
            listkey[0] = new Keyframe(0f, 0f);
            listkey[0].inTangent = 0f;
            listkey[0].outTangent = 0f;
            listkey[1] = new Keyframe(0.629f, 0.918f);
            listkey[1].inTangent = 0.685f;
            listkey[1].outTangent = 0.685f;
            listkey[2] = new Keyframe(1, 1);
            listkey[2].inTangent = 0f;
            listkey[2].outTangent = 0f;

            GameObject wheel = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "List").gameObject;
            TweenRotation tr = wheel.AddComponent<TweenRotation>();
            tr.animationCurve = new AnimationCurve(listkey);
            // Five full turns (1800°) for ten draws against four for a single draw.
            tr.from = wheel.transform.localEulerAngles + new Vector3(0, 0, 1440 + 360);
            // The pointer lands on the first entry unless it is the special slot, in which case it
            // lands on the second.
            uint showNum = nows[0].slot;
            if (nows[0].slot == specialslotID)
            {
                showNum = nows[1].slot;            //大于2的地方目前下标不等于指示块
            }
            tr.to = new Vector3(0, 0, (showNum - 1) * 45f);
            tr.duration = 5f;
            tr.delay = 0f;
            tr.ignoreTimeScale = false;
            EventDelegate tweenerFinished = new EventDelegate();
            tweenerFinished.target = this;
            tweenerFinished.methodName = "OverMove10Event";
            tr.onFinished.Add(tweenerFinished);
            Destroy(tr, 5.1f);
        }
    }

    /// <summary>
    /// Delayed finish: after the wait, it runs the single-draw or ten-draw reward step.
    /// </summary>
    private IEnumerator ShowOnceRotationPanel(float time = 6.0f)
    {
        yield return new WaitForSeconds(time);
        OverMove();
    }

    private IEnumerator ShowTenRotationPanel(float time = 6.0f)
    {
        yield return new WaitForSeconds(time);
        OverMove10();
    }
}
