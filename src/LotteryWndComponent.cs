/*
 * Runs the lottery panel: a day-and-time countdown, the next tier's cost, VIP requirement and top
 * prize, a draw button, and a list of recent winners. Init is the entry point for server data. It
 * splits the remaining seconds into days and a sub-day countdown that Update ticks down, and it
 * takes the next tier, unCurLottery + 1, from the login or regular table. A click sends the draw
 * request and locks the button until RefreshData plays the reveal, after which boxCallback moves
 * to the next tier. With five or more winners, the list scrolls endlessly by renaming rows as they
 * move.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class LotteryWndComponent : MonoBehaviour
{
    /// <summary>
    /// This is the number of visible winner rows and slot positions; scrolling needs at least this
    /// many entries.
    /// </summary>
    private const int ROLLNUM = 5;
    public GameObject m_close;
    public UILabel m_time;
    public UILabel m_day;
    public UILabel m_maygetDiam;
    public UILabel m_needDiam;
    public UILabel m_allDiam;
    public UILabel m_Vip;
    public GameObject m_lotteryBtn;
    public GameObject m_rollview;
    public GameObject m_effectWnd;
    public UITexture bg_day;
    public UITexture bg_night;
    public UISprite m_diamSpri;
    public UILabel titleLabel;

    private NGAckLotteryInfo lotteryinfo = new NGAckLotteryInfo();
    private PlayerProxy playerproxy;
    /// <summary>
    /// Seconds left within the current day; day holds the whole days that remain.
    /// </summary>
    private float countDown = 0.0f;
    /// <summary>
    /// Seconds between scroll steps and also the length of each row's move, read from entry 2 of
    /// the base table.
    /// </summary>
    private float viewGap;
    /// <summary>
    /// Index in rollData of the entry shown in the top row; it wraps to 0 at rollData.Count.
    /// </summary>
    private int rollCount = 0;
    private int day;
    private int needvipLevel;
    private int needDiam;

    private bool getMax = false;
    private bool isInfoGet = false;
    /// <summary>
    /// Set after a draw request and cleared by RefreshData, so repeated clicks send only one
    /// request.
    /// </summary>
    private bool isClick = false;
    /// <summary>
    /// Keeps HandleRoll, and therefore its InvokeRepeating, to a single run.
    /// </summary>
    private bool hasHandleRoll = false;
    public bool isLogin;

    private List<Vector3> posList = new List<Vector3>();
    private List<NGTUserLottery> rollData = new List<NGTUserLottery>();

    public void ComponentInit()
    {
        ComponentAwake();
        ComponentStart();
    }

    private void ComponentAwake()
    {
        if (isLogin)
        {
            var loginLotteryBase = DBStore.instance.getLoginLotteryBase(2);
            viewGap = loginLotteryBase.Value;
        }
        else 
        {
            var lotteryBase = DBStore.instance.getLotteryBase(2);
            viewGap = lotteryBase.Value;
        }
        // Five row slots 30 units apart, from the top (y 60) to the bottom (y -60); each TextData
        // step moves a row one slot up.
        posList.Add(new Vector3(0.0f, 60f, 0.0f));
        posList.Add(new Vector3(0.0f, 30f, 0.0f));
        posList.Add(new Vector3(0.0f, 0.0f, 0.0f));
        posList.Add(new Vector3(0.0f, -30f, 0.0f));
        posList.Add(new Vector3(0.0f, -60f, 0.0f));
        var UISize = Game.GetUIManager().GetUIRootSize();

        var risingid = 0;
        var risings = new List<SanGuo.DB.Rising>(DBStore.instance.RisingDic().Values);
        var nowTime = 0;
        nowTime = Game.GetTimeManager().serverRemainTime();
        // Every rising entry whose Time is below the server time draws a weighted random id from
        // its State list, and later matches overwrite earlier ones. With no match, risingid stays
        // 0 and the backgrounds are left alone.
        for (var i = 0; i < risings.Count; i++)
        {
            if (nowTime > risings[i].Time)
            {
                var advertList = new List<Advert>();
                for (var j = 0; j < risings[i].State.Count; j++)
                {
                    var advert = new Advert();
                    advert.id = risings[i].State[j].id;
                    advert.Weight = risings[i].State[j].count;
                    advertList.Add(advert);
                }
                risingid = PublicFunction.GetRandomList(advertList, 1)[0].id;
            }
        }

        if (risingid == 1)
        {
            bg_day.gameObject.SetActive(true);
            bg_night.gameObject.SetActive(false);
            // Sizes the chosen background 8 units larger than the UI root in both directions.
            bg_day.SetDimensions((int)UISize.x + 8, (int)UISize.y + 8);
        }
        else if (risingid == 2)
        {
            bg_day.gameObject.SetActive(false);
            bg_night.gameObject.SetActive(true);
            bg_night.SetDimensions((int)UISize.x + 8, (int)UISize.y + 8);
        }
    }

    private void ComponentStart()
    {
        UIEventListener.Get(m_lotteryBtn).onClick = onClickLotteryBtn;
        // If Init has already run, the winner list starts here; otherwise Init starts it.
        if (!hasHandleRoll && isInfoGet)
        {
            HandleRoll();
            hasHandleRoll = true;
        }
    }

    private void HandleRoll()
    {
        // With five or more winners the list scrolls: the first step runs at once, then one step
        // every viewGap seconds.
        if (rollData.Count >= ROLLNUM)
        {
            InvokeRepeating("TextData", 0.0f, viewGap);
        }
        else if (rollData.Count < ROLLNUM)
        {
            // Fewer winners are shown statically in rows named 1 to 4. For example, with 2 winners
            // rows 1 and 2 show them and rows 3 and 4 are hidden.
            for (int i = 0; i < 4; i++)
            {
                var tmpRollObj = PublicFunction.FindChildByNameInTager(m_rollview, (i + 1).ToString()).gameObject;
                if (tmpRollObj != null)
                {
                    if (i + 1 <= rollData.Count)
                    {
                        tmpRollObj.SetActive(true);
                        UILabel tmpNameUI = PublicFunction.FindChildByNameInTager(tmpRollObj, "nameLabel").GetComponent<UILabel>();
                        UILabel tmpCoinLabel = PublicFunction.FindChildByNameInTager(tmpRollObj, "coinLabel").GetComponent<UILabel>();
                        tmpNameUI.text = "[b]" + rollData[i].name;
                        tmpCoinLabel.text = "[b]" + rollData[i].unDiamondCount;
                    }
                    else
                    {
                        tmpRollObj.SetActive(false);
                    }
                }
            }
        }
    }

    private void Update()
    {
        if (isInfoGet)
        {

            // When the countdown drops below zero on the last day, the lottery ends: the variant's
            // open flag is cleared and the matching end notification is sent.
            if (countDown < 0.0f && day == 0)
            {
                if (isLogin)
                {
                    var proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(LotteryProxy.NAME) as LotteryProxy;
                    proxy.loginLotteryOpen = false;
                    CALNEREN.Patterns.Facade.Instance.SendNotification(ArtifactProent.GET_LOGINLOTTERYOVE);
                    m_day.text = "[b]0";
                    m_time.text = "[b]0";
                }
                else
                {
                    var promotionsProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PromotionsProxy.NAME) as PromotionsProxy;
                    if (promotionsProxy.PromotionISOpenDic.ContainsKey(6001))
                    {
                        promotionsProxy.PromotionISOpenDic[6001] = false;
                    }
                    CALNEREN.Patterns.Facade.Instance.SendNotification(ArtifactProent.GET_LOTTERYOVE);
                }
            }
            else if (countDown < 0.0f && day > 0)
            {
                // Below zero with days left, one day is borrowed and the countdown restarts at
                // 86400 seconds.
                day--;
                countDown = 24 * 60 * 60;
                m_day.text = "[b]" + day.ToString();
                m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
            else
            {
                countDown -= Time.deltaTime;
                m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }
    }

    public void Init(NGAckLotteryInfo data)
    {
        lotteryinfo = data;

        // Splits the remaining seconds: 200000 gives day 2 and countDown 27200, which is 200000 -
        // 2 x 86400.
        day = (int)data.unRemainTimeSeconds/(24*60*60);
        countDown = data.unRemainTimeSeconds%(24*60*60);
        isInfoGet = true;
        m_day.text = "[b]" + day.ToString();
        m_time.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int) countDown);
        rollData.Clear();
        // The winner list is replaced on every Init, including the calls that come from
        // boxCallback.
        rollData.AddRange(data.unUserListSize);

        playerproxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        int lotteryDicCount = 0;
        if (isLogin)
        {
            lotteryDicCount = DBStore.instance.LoginLotteryDic().Count;
        }
        else
        {
            lotteryDicCount = DBStore.instance.LotteryDic().Count;
        }

        if (titleLabel != null)
        {
            titleLabel.text = Game.GetLanguageByKey("Lottery1000013");
            if (isLogin)
            {
                titleLabel.text = Game.GetLanguageByKey("LoginLottery001");
            }
        }

        // unCurLottery counts the draws already taken, so the next tier is unCurLottery + 1. Past
        // the table size, every tier is used: needDiam becomes 0 and the cost, prize and VIP
        // labels are hidden.
        if (data.unCurLottery + 1 > lotteryDicCount)
        {
            needDiam = 0;

            m_maygetDiam.gameObject.SetActive(false);
            m_needDiam.gameObject.SetActive(false);
            m_Vip.gameObject.SetActive(false);
        }
        else
        {
            m_maygetDiam.gameObject.SetActive(true);
            m_needDiam.gameObject.SetActive(true);
            if (isLogin)
            {
                var tmpLL = DBStore.instance.getLoginLottery((int) data.unCurLottery + 1);
                needvipLevel = tmpLL.VIP;
                // Only the first Cost entry is charged and shown.
                needDiam = tmpLL.Cost[0].count;
                m_maygetDiam.text = "[b]" + tmpLL.Largest;
            }
            else
            {
                var tmpL = DBStore.instance.getLottery((int) data.unCurLottery + 1);
                needvipLevel = tmpL.VIP;
                needDiam = tmpL.Cost[0].count;
                m_maygetDiam.text = "[b]" + tmpL.Largest;
            }

            // The cost shows red when the player has fewer diamonds than needed, and white
            // otherwise.
            if (playerproxy.playerBaseInfo.diamond < needDiam)
            {
                m_needDiam.text = "[b][ff0000]" + needDiam;
            }
            else
            {
                m_needDiam.text = "[b][FFFFFF]" + needDiam;
            }
            // The VIP label appears only when the player's VIP level is below the tier's
            // requirement.
            if (playerproxy.playerBaseInfo.vipLevel >= needvipLevel)
            {
                m_Vip.gameObject.SetActive(false);
            }
            else
            {
                m_Vip.gameObject.SetActive(true);
                m_Vip.text = "[b]VIP" + needvipLevel;
            }
        }

        if (!hasHandleRoll && isInfoGet)
        {
            HandleRoll();
            hasHandleRoll = true;
        }

    }

    public void RefreshData(NGAckRequestLottery getdata)
    {
        // Unlocks the draw button now that the result has arrived, then starts the reveal with the
        // won count.
        isClick = false;
        m_effectWnd.SetActive(true);
        m_effectWnd.GetComponent<LotteryEffectWnd>().ShowEffect((int)getdata.unDiamondCount);

    }

    public void boxCallback()
    {
        m_diamSpri.gameObject.SetActive(true);
        // Rebuilds the remaining seconds from the local countdown so Init keeps the running timer:
        // day 1 and countDown 3600.7 give 3600 + 86400 = 90000.
        lotteryinfo.unRemainTimeSeconds = (uint)countDown + (uint)day * 24 * 60 * 60;
        // Moves to the next tier; Init then shows its cost, or hides the labels if no tier is
        // left.
        lotteryinfo.unCurLottery++;
        Init(lotteryinfo);
    }

    private void onClickLotteryBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (!isClick)
        {
            // The diamond check comes first. Once every tier is used, needDiam is 0, so this check
            // passes and the exhausted message below is shown.
            if (playerproxy.playerBaseInfo.diamond < needDiam)
            {
                var hint = Game.GetLanguageByKey("RecruitCode00000011");
                ErrorCodeWnd.OpenSecondaryConfirmation(hint, HandleTwoSure, null, null);
            }
            else
            {
                int lotteryDicCount = 0;
                if (isLogin)
                {
                    lotteryDicCount = DBStore.instance.LoginLotteryDic().Count;
                }
                else
                {
                    lotteryDicCount = DBStore.instance.LotteryDic().Count;
                }
                if (lotteryinfo.unCurLottery + 1 > lotteryDicCount)
                {    
                    CALNEREN.Patterns.Facade.Instance.SendNotification(ArtifactProent.UI_ALARM_WND, Game.GetLanguageByKey("Lottery1000009"));
                }
                else if (playerproxy.playerBaseInfo.vipLevel >= needvipLevel)
                {
                    
                    var headerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    // Records the diamond use before sending the request; isClick is set last so
                    // the button stays locked until RefreshData runs.
                    headerProxy.SetDiamondUse(PlayerProxy.DiamondUse.JUBAOPEN, 1, needDiam, 0);
                    if (isLogin)
                    {
                        // Requests the next tier number, not the count of draws taken.
                        LotteryProxy.SendReqLoginLottery(lotteryinfo.unCurLottery + 1);
                    }
                    else
                    {
                        LotteryProxy.SendReqLottery(lotteryinfo.unCurLottery + 1);
                    }
                    isClick = true;
                }
                else
                {
                    CALNEREN.Patterns.Facade.Instance.SendNotification(ArtifactProent.UI_ALARM_WND, string.Format(Game.GetLanguageByKey("Lottery1000008"), needvipLevel));
                }   
            }
        }
    }

    private void HandleTwoSure()
    {
        // When the diamond check passes, sets VIPProxy.mPanelRechargeSign and opens PlayerVIPWnd
        // on the top layer.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    private void TextData()
    {
        // Rows are found by their current names, 0 to 4. tweenCallBack shifts those names after
        // every move, so name i always means slot i.
        for (int i = 0; i < ROLLNUM; i++)
        {
            GameObject tmpPerItem = PublicFunction.FindChildByNameInTager(m_rollview, i.ToString()).gameObject;
            if (tmpPerItem != null)
            {
                UILabel tmpNameUI = PublicFunction.FindChildByNameInTager(tmpPerItem, "nameLabel").GetComponent<UILabel>();
                UILabel tmpLabel = PublicFunction.FindChildByNameInTager(tmpPerItem, "Label").GetComponent<UILabel>();
                UILabel tmpCoinLabel = PublicFunction.FindChildByNameInTager(tmpPerItem, "coinLabel").GetComponent<UILabel>();
                // Indices wrap once: with 6 winners and rollCount 4, rows 0 to 4 show entries 4,
                // 5, 0, 1 and 2. One wrap is enough because rollCount stays below rollData.Count,
                // and rollData holds at least ROLLNUM entries whenever scrolling runs.
                if ((rollCount + i) > rollData.Count - 1)
                {
                    tmpNameUI.text = "[b]" + rollData[rollCount + i - rollData.Count].name;
                    tmpCoinLabel.text = "[b]" + rollData[rollCount + i - rollData.Count].unDiamondCount;
                }
                else
                {
                    tmpNameUI.text = "[b]" + rollData[rollCount + i].name;
                    tmpCoinLabel.text = "[b]" + rollData[rollCount + i].unDiamondCount;
                }
                // Row 3, second from the bottom, is drawn at full opacity; the others use 0.7.
                if (i == ROLLNUM - 2)
                {
                    tmpNameUI.alpha = 1.0f;
                    tmpCoinLabel.alpha = 1.0f;
                    tmpLabel.alpha = 1.0f;
                }
                else
                {
                    tmpNameUI.alpha = 0.7f;
                    tmpCoinLabel.alpha = 0.7f;
                    tmpLabel.alpha = 0.7f;
                }
                // The top row jumps straight to the bottom slot, since its from and to are equal,
                // while every other row moves one slot up.
                if (i - 1 < 0)
                {
                    TweenPos(tmpPerItem, posList[4], posList[4]);
                }
                else
                {
                    TweenPos(tmpPerItem, posList[i], posList[i - 1]);
                }
            }
        }
        rollCount++;
        if (rollCount == rollData.Count)
        {
            rollCount = 0;
        }
    }

    private void TweenPos(GameObject obj, Vector3 fromPos, Vector3 toPos)
    {
        TweenPosition tmpTween;
        // Replaces any earlier TweenPosition so each step starts with fresh values and a single
        // finish callback.
        if (obj.GetComponent<TweenPosition>() == null)
        {
            tmpTween = obj.AddComponent<TweenPosition>();
        }
        else
        {
            Destroy(obj.GetComponent<TweenPosition>());
            tmpTween = obj.AddComponent<TweenPosition>();
        }
        // The tangents used inside the 0 to 1 range are both 1, so the move is linear.
        Keyframe[] arr = new Keyframe[2];
        arr[0] = new Keyframe(0, 0);
        arr[0].inTangent = 0.0f;
        arr[0].outTangent = 1f;
        arr[1] = new Keyframe(1f, 1f);
        arr[1].inTangent = 1f;
        arr[1].outTangent = 0f;
        tmpTween.animationCurve = new AnimationCurve(arr);
        tmpTween.from = fromPos;
        tmpTween.to = toPos;
        // The move lasts viewGap, the same as the scroll interval, so it ends just as the next
        // step begins.
        tmpTween.duration = viewGap;
        tmpTween.ignoreTimeScale = false;
        tmpTween.style = UITweener.Style.Once;
        EventDelegate.Add(tmpTween.onFinished, delegate { tweenCallBack(obj); });
    }

    private void tweenCallBack(GameObject obj)
    {
        int tmpName = 0;
        // Shifts the row's numeric name down one slot and wraps 0 to 4, so "3" becomes "2" and "0"
        // becomes "4". A non-numeric name parses as 0 and also becomes "4".
        int.TryParse(obj.name, out tmpName);
        if ((tmpName - 1) < 0)
        {
            tmpName = ROLLNUM;
        }
        obj.name = (tmpName - 1).ToString();
    }
}
