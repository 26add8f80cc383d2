/*
 * Runs a prize wheel window that the player spins with contribution points. It also shows a text
 * log of recent wins on one tab and a score ranking on the other. Start caches the child widgets,
 * requests the win log and fills the wheel from CampProxy. A spin click calls Zhuan, which starts
 * a looping TweenRotation. Update then drives the wheel through speed phases until it settles on
 * slot Signs. WhenFinish snaps the result, queues the flying items, and its parameterless overload
 * later refreshes the wheel and opens the bonus popup.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using CALNEREN;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

using Object = UnityEngine.Object;

/// <summary>
/// Every clickable child is routed to DealClickUIButton, which picks the action from the clicked
/// GameObject's name, so renaming a child in the prefab silently disconnects its button.
/// </summary>
public class HRSceneCampTurntableWndComponent :MonoBehaviour
{
    /// <summary>
    /// Not read anywhere in this class.
    /// </summary>
    public Boolean DebugSign = true;

    /// <summary>
    /// World position of the "Icon" child, captured just before a spin ends; used as the start
    /// point when a single won item flies to the bag.
    /// </summary>
    private Vector3 ComponentObjFly;
    private CampProxy proxy;
    public PUIWrapContent CampShow;
    private TweenRotation ZhuanShow;
    /// <summary>
    /// Phase marker for the spin in Update, not a rotation value: 1 is speeding up, 2 to 2.5 is a
    /// short hold, 2.5 to 4 is slowing down, 4 to 11.2 is a short hold, and above that is the final
    /// approach.
    /// </summary>
    float maxZ = 1;
    /// <summary>
    /// Both are replaced in Start; the initial instances are only placeholders until then.
    /// </summary>
    private PlayerProxy playerProxy = new PlayerProxy();
    private PlayerBaseInfo info = new PlayerBaseInfo();
    public List<CampTurnEvent> mTurnEventListInfo = new List<CampTurnEvent>();

    private GameObject mBtn1;
    private GameObject mBtn2;
    private GameObject mBtnCase;

    /// <summary>
    /// Active tab: 1 shows the win log, 2 shows the score ranking; the tab buttons and the
    /// InitDatas/InitDatass refreshers all test it.
    /// </summary>
    protected int BtnSign = 1;
    private UILabel mLabelText1;
    private UILabel mLabelText2;
    private GameObject mFBI;
    private GameObject mFBI1;
    private UILabel TipIcon1;
    private UILabel TipIcon2;
    private UILabel TipIcon3;
    /// <summary>
    /// Index of the winning slot; the wheel treats each slot as 45 degrees, so slot 3 stops at z =
    /// 135.
    /// </summary>
    public int Signs;
    /// <summary>
    /// True while a spin is running; it gates the Update state machine and keeps the spin button
    /// from starting a second spin.
    /// </summary>
    bool begianbol = false;
    private List<NGRoleScore> mRoleRankDataList = new List<NGRoleScore>();
    //-----------------------------------------------生命周期
    private void Start()
    {
        // Passing true includes inactive children, so buttons on the hidden FBI popups are hooked
        // up now as well; icons created later by InitTurTurntable are hooked separately.
        BoxCollider[] mGos = gameObject.GetComponentsInChildren<BoxCollider>(true);
        foreach (BoxCollider v in mGos)
        {
            UIEventListener tempBtn = UIEventListener.Get(v.gameObject);
            tempBtn.onClick = this.DealClickUIButton;
        }
        proxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // info must be set before RefreshGolds and the ranking code read userID and
        // nationContribute from it.
        info = playerProxy.playerBaseInfo;
        // Widget references must be cached here before InitTurTurntable or any click handler uses
        // them.
        InitData();
        proxy.SendTurnEvent();
        RefreshGolds();
        InitTurTurntable();
    }
  
    private void Update()
    {
        if (begianbol)
        {
            // Phase 1: a TweenRotation's duration is seconds per 360-degree loop, so shrinking it
            // speeds the wheel. Going from 8 to 0.5 at 15 per second takes about 0.5 s and ends at
            // 720 degrees per second.
            if (maxZ == 1)
            {
                if (ZhuanShow.duration > 0.5)
                { ZhuanShow.duration -= 15 * Time.deltaTime; }
                else
                { maxZ = 2; }
            }
            else if (maxZ < 2.5)
            {
                // Short hold at full speed: climbing from 2 to 2.5 at 8 per second lasts about
                // 0.06 s.
                maxZ += 8 * Time.deltaTime;
            }
            else if (maxZ < 4)
            {
                // Slows to a 0.8 s loop, then waits until the wheel is within 10 degrees of slot
                // Signs. Moving on only near the target means the wheel overshoots during the next
                // hold and needs about one more turn to come back.
                if (ZhuanShow.duration < 0.8)
                { ZhuanShow.duration += 13 * Time.deltaTime; }
                else if (ZhuanShow.transform.localEulerAngles.z > Signs * 45 - 10)
                {
                    if (ZhuanShow.transform.localEulerAngles.z < Signs * 45 + 10)
                    {
                        maxZ = 11;
                    }
                }
            }
            else if (maxZ < 11.2)
            {
                // Short hold: from 11 to 11.2 at 5 per second is about 0.04 s, during which the
                // wheel moves past the target window.
                maxZ += 5 * Time.deltaTime;
            }
            else
            {
                // Final approach: duration grows by 2 per second and is capped at 4, which gives
                // 90 degrees per second. At 60 frames per second that is 1.5 degrees per frame,
                // small enough that the 4-degree stop window below cannot be skipped.
                if (ZhuanShow.duration < 12)
                {
                    if (ZhuanShow.duration >= 4)
                        ZhuanShow.duration = 4;
                    else
                        ZhuanShow.duration += 2 * Time.deltaTime;
                
                }
                // While Signs is still 100, as set in Zhuan, this window sits near 4500 degrees.
                // localEulerAngles.z never reaches that, so the wheel keeps spinning until
                // ReprictTurntable replaces Signs.
                if (ZhuanShow.transform.localEulerAngles.z > Signs * 45 - 2)
                {
                    if (ZhuanShow.transform.localEulerAngles.z < Signs * 45 + 2)
                    {
                        // Snapping to the exact slot angle hides the up to 2 degrees of error.
                        // WhenFinish clears begianbol, so this branch runs once per spin.
                        ZhuanShow.transform.localEulerAngles = new Vector3(0,0,Signs*45);
                        ComponentObjFly = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Icon").position;
                        WhenFinish(ComponentObjFly);
                    }
                }
            }
        }
    }

    //------------------------------------------------方法

    //初始化数据
    private void InitData()
    {
        // The wheel's TweenRotation is cached here, but Zhuan replaces it with a fresh component
        // on every spin.
        ZhuanShow = PublicFunction.GetComponentByLocalPath<TweenRotation>(gameObject, "BtnShow");

        mBtn1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SpriteBG/Btn1").gameObject;
        mBtn2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SpriteBG/Btn2").gameObject;
        mBtnCase = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "SpriteBG/BtnCase").gameObject;

        mLabelText1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/LabelText1");
        mLabelText2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/LabelText2");

        TipIcon1 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "FBI/FBI/0");
        TipIcon2 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "FBI/FBI/1");
        TipIcon3 = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "FBI/FBI/2");
        mFBI = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "FBI").gameObject;
        mFBI1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "FBI1").gameObject;

        // Both popups start hidden and are opened only by clicks.
        mFBI.SetActive(false);
        mFBI1.SetActive(false);

        // Neither tab's content is shown until a tab is chosen through InitData(int).
        mLabelText1.gameObject.SetActive(false);
        mLabelText2.gameObject.SetActive(false);

    }

    //刷新大转盘
    public void InitTurTurntable()
    {
        // Shows one of two room labels depending on whether proxy.mTurnCount is above zero.
        if (proxy.mTurnCount <= 0)
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Room/LabelText2").gameObject.SetActive(false);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Room/LabelText1").gameObject.SetActive(true);
        }
        else
        {
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Room/LabelText2").gameObject.SetActive(true);
            PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Room/LabelText1").gameObject.SetActive(false);
        }
        // Prize i is drawn on child "BtnShow/Goods(i+1)"; for example i = 0 fills Goods1. The
        // prefab needs at least as many Goods children as mTurnListInfo has entries.
        for (int i = 0; i < proxy.mTurnListInfo.Count; i++)
        {
            UILabel tipsLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BtnShow/Goods" + (i + 1) + "/Tips");
            tipsLabel.text = string.Format("[b]{0}", proxy.mTurnListInfo[i].itemCount.ToString());

            GameObject mIcon = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BtnShow/Goods" + (i + 1) + "/Icon").gameObject;
            bool iconFound = false;
            GameObject wIcon = null;
            Transform iconParent = mIcon.transform;
            // An icon made by an earlier refresh is named "BtnIcon" and is passed back to
            // GetIconByKey. If none exists, null is passed, so repeated refreshes reuse the same
            // child.
            for (int j = 0; j < iconParent.childCount; j++)
            {
                GameObject vIcon = iconParent.GetChild(j).gameObject;
                if (vIcon.name == "BtnIcon")
                {
                    wIcon = Game.GetResourceManager().GetIconByKey(vIcon, (int)proxy.mTurnListInfo[i].itemId, IconType.GemIcon, 8, IconSize.Fine);
                    iconFound = true;
                }
            }
            if (!iconFound)
            {
                wIcon = Game.GetResourceManager().GetIconByKey(wIcon, (int)proxy.mTurnListInfo[i].itemId, IconType.GemIcon, 8, IconSize.Fine);
            }

            wIcon.transform.parent = mIcon.transform;
            wIcon.transform.localPosition = new Vector3(0, 0, 0);
            wIcon.transform.localScale = new Vector3(1, 1, 1);
            wIcon.transform.localEulerAngles = Vector3.zero;
            wIcon.name = "BtnIcon";
            // The scale of 1 set above is always overwritten here; 0.8 is the size actually shown.
            wIcon.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
            UIEventListener wBtn = UIEventListener.Get(wIcon);
            // These icons did not exist when Start scanned for colliders, so they are hooked here;
            // their clicks reach the "BtnIcon" branch and open an item tip.
            wBtn.onClick = this.DealClickUIButton;

        }
    }
    private void Zhuan()
    {
        // The roll request is sent before the empty-wheel check below, so it goes out even when
        // that check returns.
        proxy.SendTurnRoll();
        uint maxitemNum = 0;
        for (int i = 0; i < proxy.mTurnListInfo.Count; i++)
        {
            maxitemNum += proxy.mTurnListInfo[i].itemCount;
        }
        // If every prize count is zero, the wheel is not animated.
        if (maxitemNum == 0)
        {
            return;
        }
        // Signs starts out of range (100 × 45 = 4500 degrees) so that Update cannot stop the wheel
        // before ReprictTurntable supplies the real slot.
        Signs = 100;
        maxZ = 1;
        GameObject mComponentManager = ZhuanShow.gameObject;
        // Destroy is deferred to the end of the frame. The new component added next starts from
        // default settings, so every tween field it needs is set below.
        UnityEngine.Object.Destroy(ZhuanShow);
        ZhuanShow = mComponentManager.AddComponent<TweenRotation>();

        ZhuanShow.style = UITweener.Style.Loop;
        ZhuanShow.duration = 8f;
        ZhuanShow.ignoreTimeScale = false;
        // Looping from the current angle to that angle plus 360 keeps the wheel turning from where
        // it last stopped instead of jumping back to zero.
        ZhuanShow.from = ZhuanShow.transform.localEulerAngles;
        ZhuanShow.to = new Vector3(0, 0, ZhuanShow.transform.localEulerAngles.z + 360);
        begianbol = true;
        Game.GetAudioManager().PlayUIAudio(1015, 0f);
        ZhuanShow.enabled = true;
    }
    public void ReprictTurntable()//转大转盘
    {
        // Copying proxy.mTurnRoll here moves the stop window in Update onto the real slot. Until
        // this runs, the wheel keeps spinning.
        Signs = proxy.mTurnRoll;//得到后台发送过来的是第几个转盘
    }
    //转动大转盘完成事件需要发送通知到后台
    private void WhenFinish(Vector3 obj)
    {
        // Resets the tween and maxZ to the same values Zhuan uses, so the next spin starts
        // cleanly, and clears begianbol so Update stops driving the wheel.
        Game.GetAudioManager().PlayUIAudio(1016, 0f);
        proxy.SendTurnEvent();
                    
        maxZ = 1;
        ZhuanShow.duration = 8f;
        ZhuanShow.from = ZhuanShow.transform.localEulerAngles;
        ZhuanShow.to = new Vector3(0, 0, ZhuanShow.transform.localEulerAngles.z + 360);
        ZhuanShow.enabled = false;
        begianbol = false;
        //物品飞行
        ErrorCodeWnd.ItemCoinCollect mItemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
        mItemCoinCollect.collects.Clear();
        // With several gifts, useItemPos is false and no start position is set. With exactly one,
        // it flies from the wheel icon at 0.68 scale.
        if (proxy.mNGReqActGetGiftitems.Count > 1)//如果玩家转动的转盘上面的礼物是多个
        {
            for (int i = 0; i < proxy.mNGReqActGetGiftitems.Count; i++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo mItemCoin = new ErrorCodeWnd.ItemCoinCollectInfo();
                mItemCoin.tid = (uint)proxy.mNGReqActGetGiftitems[i].id;
                mItemCoin.count = proxy.mNGReqActGetGiftitems[i].count;
                mItemCoin.type = 0;
                mItemCoinCollect.collects.Add(mItemCoin);
            }
            mItemCoinCollect.useItemPos = false;
        }
        else if (proxy.mNGReqActGetGiftitems.Count == 1)//如果玩家转动的转盘上面的礼物只有一个
        {
            ErrorCodeWnd.ItemCoinCollectInfo mItemCoin = new ErrorCodeWnd.ItemCoinCollectInfo();
            mItemCoin.tid = (uint)proxy.mNGReqActGetGiftitems[0].id;
            mItemCoin.type = 0;
            mItemCoin.pos = ComponentObjFly;
            mItemCoin.localScale = new Vector3(0.68f, 0.68f, 1f);
            mItemCoin.count = proxy.mNGReqActGetGiftitems[0].count;
            mItemCoinCollect.collects.Add(mItemCoin);
            mItemCoinCollect.useItemPos = true;
        }
        else//防止出错显示
        {
            // With no gift entries, one entry is still queued, built from
            // proxy.RetrunAckTurnRollid with count 0.
            ErrorCodeWnd.ItemCoinCollectInfo mItemCoin = new ErrorCodeWnd.ItemCoinCollectInfo();
            mItemCoin.tid = proxy.RetrunAckTurnRollid;
            mItemCoin.type = 0;
            mItemCoin.pos = ComponentObjFly;
            mItemCoin.localScale = new Vector3(0.68f, 0.68f, 1f);
            mItemCoin.count = 0;
            mItemCoinCollect.collects.Add(mItemCoin);
            mItemCoinCollect.useItemPos = true;
        }
        mItemCoinCollect.playItemScale = false;
        mItemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;
        // The handler handed over is the WhenFinish overload whose signature matches
        // playEndCallBack.
        mItemCoinCollect.playEndCallBack = WhenFinish;
        proxy.SetFlyGift(mItemCoinCollect);
    }
    private void WhenFinish()
    {
        // With exactly one gift, the message names that gift and its count. Otherwise it names the
        // wheel prize at index Signs, so Signs must be a valid index into mTurnListInfo.
        if (proxy.mNGReqActGetGiftitems.Count == 1)
        { Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampWar00000010") + Game.GetLanguageByKey(DBStore.instance.ItemDic()[proxy.mNGReqActGetGiftitems[0].id].ItemName) + "×" + proxy.mNGReqActGetGiftitems[0].count); }
        else
        { Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampWar00000010") + Game.GetLanguageByKey(DBStore.instance.ItemDic()[(int)proxy.mTurnListInfo[Signs].itemId].ItemName)); }
        // Redraws the counts and icons, since the prize counts may have changed after the spin.
        InitTurTurntable();
       
        if (proxy.mNGReqActGetGiftBonus.Count > 0)
        {
            RecyclingProxy recyclingProxy = Facade.Instance.RetrieveProxy(RecyclingProxy.NAME) as RecyclingProxy;
            // The shared RecyclingProxy list is cleared first so entries from an earlier popup do
            // not appear in this one.
            recyclingProxy.mRecyclingGoodsList.Clear();
            recyclingProxy.mRecyclingGoodsTips = Game.GetLanguageByKey("Code1000014");
            for (int i = 0; i < proxy.mNGReqActGetGiftBonus.Count; i++)
            {
                HeroBaseInfo.RecycleItem mRecycle = new HeroBaseInfo.RecycleItem();
                mRecycle.tid = proxy.mNGReqActGetGiftBonus[i].id;
                mRecycle.count = proxy.mNGReqActGetGiftBonus[i].count;
                recyclingProxy.mRecyclingGoodsList.Add(mRecycle);
            }
            Game.GetUIManager().OpenWnd(PlayerRecyclingTIPWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
    }
    
    //点左右按钮加载数据
    public void InitData(int sign)//点击左右按钮加载不同的数据
    {
        // Called with 1 for the win log or 2 for the ranking. Any value other than 1 takes the
        // ranking branch.
        BtnSign = sign;
        mTurnEventListInfo = proxy.mTurnEventListInfo;
        if (sign == 1)
        {
            mLabelText1.gameObject.SetActive(true);
            mLabelText2.gameObject.SetActive(false);
            // The log is one text label, so the wrap list is set to zero rows.
            CampShow.maxNum = 0;

            mLabelText1.text = string.Empty;
            for (int i = 0; i < mTurnEventListInfo.Count; i++)
            {
                // The text built so far is passed back in as argument 0, together with the role
                // name, the item name and a newline. The localized pattern therefore decides how
                // each entry is appended.
                mLabelText1.text = string.Format(Game.GetLanguageByKey("CampWar00000002"), mLabelText1.text, mTurnEventListInfo[i].roleName, Game.GetLanguageByKey(DBStore.instance.ItemDic()[(int)mTurnEventListInfo[i].itemId].ItemName), "\n");
            }
            mLabelText1.text = string.Format("[b]{0}", mLabelText1.text);
        }
        else
        {
            mLabelText1.gameObject.SetActive(false);
            mLabelText2.gameObject.SetActive(true);

            // mRoleRankDataList is called here as a proxy method with argument 2, and the result
            // replaces the list that InitItemData reads rows from.
            mRoleRankDataList = proxy.mRoleRankDataList(2);
            CampShow.maxNum = mRoleRankDataList.Count;

            UILabel mText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/LabelText2/LabelText");
            // Defaults to the "not ranked" text. If the player's userID is found at index i, it
            // shows i + 1; for example index 4 shows rank 5.
            mText.text = string.Format("{0}{1}", Game.GetLanguageByKey("CampTurntableUI00000003"), Game.GetLanguageByKey("CampTurntableUI00000004"));
            
            for (int i = 0; i < mRoleRankDataList.Count; i++)
            {
                if (mRoleRankDataList[i].roleId == info.userID)
                {
                    mText.text = string.Format("{0}{1}", Game.GetLanguageByKey("CampTurntableUI00000003"), i + 1);
                    break;
                }
            }
        }

        CampShow.first = 0;
        CampShow.updateItemCallback = this.InitItemData;
        CampShow.clickCallback = this.DealClickUIButton;
        // Reset rebuilds the visible rows through InitItemData using maxNum and first. The
        // callbacks are assigned before it so the new rows use them.
        CampShow.Reset(false);
        
        // Seven or fewer rows fit without scrolling, so the scroll view is switched off.
        if (CampShow.maxNum <= 7)
        {
            CampShow.transform.parent.GetComponent<UIScrollView>().enabled = false;
        }
        else
        {
            CampShow.transform.parent.GetComponent<UIScrollView>().enabled = true;
        }

    }
    //拿数据
    public void InitDatas(int sign)
    {
        // Refreshes only the win log and does nothing while the ranking tab is open. Its text
        // building matches the sign-1 branch of InitData.
        if (BtnSign == 2)
        { return; }
        mTurnEventListInfo = proxy.mTurnEventListInfo;
        mLabelText1.gameObject.SetActive(true);
        mLabelText2.gameObject.SetActive(false);

        mLabelText1.text = string.Empty;
        for (int i = 0; i < mTurnEventListInfo.Count; i++)
        {
            mLabelText1.text = string.Format(Game.GetLanguageByKey("CampWar00000002"), mLabelText1.text, mTurnEventListInfo[i].roleName, Game.GetLanguageByKey(DBStore.instance.ItemDic()[(int)mTurnEventListInfo[i].itemId].ItemName), "\n");
        }
        mLabelText1.text = string.Format("[b]{0}", mLabelText1.text);
        CampShow.maxNum = 0;
        CampShow.first = 0;
        CampShow.updateItemCallback = this.InitItemData;
        CampShow.clickCallback = this.DealClickUIButton;
        CampShow.Reset(false);
    }

    public void InitDatass(int sign)
    {
        // Refreshes only the ranking and does nothing while the log tab is open. Here the rows are
        // rebuilt before the player's rank label is set.
        if (BtnSign == 1)
        { return; }
        mLabelText1.gameObject.SetActive(false);
        mLabelText2.gameObject.SetActive(true);
        mRoleRankDataList = proxy.mRoleRankDataList(2);
        CampShow.maxNum = mRoleRankDataList.Count;

        CampShow.first = 0;
        CampShow.updateItemCallback = this.InitItemData;
        CampShow.clickCallback = this.DealClickUIButton;
        CampShow.Reset(false);

        UILabel mText = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/LabelText2/LabelText");
        mText.text = string.Format("{0}{1}", Game.GetLanguageByKey("CampTurntableUI00000003"), Game.GetLanguageByKey("CampTurntableUI00000004"));

        for (int i = 0; i < mRoleRankDataList.Count; i++)
        {
            if (mRoleRankDataList[i].roleId == info.userID)
            {
                mText.text = string.Format("{0}{1}", Game.GetLanguageByKey("CampTurntableUI00000003"), i + 1);
                break;
            }
        }

    }

    public void RefreshGolds()
    {
        UILabel conLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Text2");
        // Shows info.nationContribute as it is at call time; the label does not change until this
        // is called again.
        conLabel.text = string.Format("[b]{0}", info.nationContribute);
    }

    /// <summary>
    /// Row callback for CampShow. Index counts from 0 into mRoleRankDataList, so row 0 is shown as
    /// rank 1. Rows appear only on the ranking tab, because the log tab sets maxNum to 0.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        UILabel labelLeft = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label1");
        UILabel labelCenter = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label2");
        UILabel labelRight = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Label3");
        UISprite labelside = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "SpriteBG1");

        NGRoleScore Dissipate = mRoleRankDataList[index];
        labelLeft.text = string.Format("[b]{0}", (index + 1).ToString());
        labelCenter.text = string.Format("[b]{0}", Dissipate.roleName);
        labelRight.text = string.Format("[b]{0}", Dissipate.score);

        Dictionary<int, Ranking> dic = DBStore.instance.RankingDic();
    }

    //获取按钮方法
    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {
            Game.GetAudioManager().PlayUIAudio(700007, 0f);
            Game.GetUIManager().CloseWnd(PlayerCampTurntableWnd.NAME, false);
        }
        else if (clickBtn.name.Equals("BtnShowTip"))
        {
            //检测是否有足够的捐贡
            if (proxy.mTurnCount > 0)
            {
                if (!ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, 50, false))
                { return; }
            }
            
            //检测是否有足够的道具
            if (proxy.mAllItemNum <= 0)
            {
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xC502"));
                Game.GetAudioManager().PlayUIAudio(1002, 0f);
                return;
            }
            // Clicks during a spin are ignored, which keeps Zhuan from replacing the tween
            // mid-animation.
            if (!begianbol)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0f);
                Zhuan();
            }
        }
        else if (clickBtn.name.Equals("Btn1"))
        {
            // Clicking the tab already shown does nothing. Otherwise both tab labels are reset to
            // white, the clicked one is tinted, and the mBtnCase highlight moves onto it.
            if (BtnSign == 1)
            {
                return;
            }
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/Btn1/Label").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/Btn2/Label").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            BtnSign = 1;

            InitData(BtnSign);
            mBtnCase.transform.localPosition = mBtn1.transform.localPosition;
        }
        else if (clickBtn.name.Equals("Btn2"))
        {
            // The ranking tab stays locked while the static CampProxy.mTurnBol flag is false.
            if (!CampProxy.mTurnBol)
            {
                Game.GetAudioManager().PlayUIAudio(1002, 0f);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("CampError00000005"));//请先完成转盘
                return;
            }
            if (BtnSign == 2)
            { return; }
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/Btn1/Label").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "SpriteBG/Btn2/Label").color = new Color(1f, 1f, 1f);
            PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn.gameObject, "Label").color = new Color(79f / 255f, 57f / 255f, 44f / 255f);
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            BtnSign = 2;
            InitData(BtnSign);
            mBtnCase.transform.localPosition = mBtn2.transform.localPosition;
        }
        else if (clickBtn.name.Equals("Choose1"))
        {
            int ss = 0;
           // The row index comes from the name of the button's grandparent. If that name is not a
           // number, TryParse leaves ss at 0 and the row is treated as rank 1.
           int.TryParse(clickBtn.transform.parent.parent.gameObject.name, out ss);
           //拿到排名奖励
           //排名对应排名就拿排名
           Game.GetAudioManager().PlayUIAudio(1001, 0f);
           mFBI.SetActive(true);
           GameObject FBI = PublicFunction.GetComponentByLocalPath<Transform>(mFBI.gameObject, "FBI").gameObject;
            // Moves the reward panel onto the clicked row.
            FBI.transform.position = clickBtn.transform.position;


           Dictionary<int, Ranking> dic = DBStore.instance.RankingDic();
           foreach (var item in dic.Values)
           {
               // Matches when rank ss + 1 is at most RankingMin and at least RankingMax, so
               // RankingMin holds the larger bound. For example rank 5 matches an entry with
               // RankingMax 4 and RankingMin 10. If nothing matches, the popup shows whatever it
               // held before.
               if (ss + 1 <= item.RankingMin && ss + 1 >= item.RankingMax)
               {
                   // Only the first three rewards have a slot; any further rewards are not shown.
                   for (int i = 0; i < item.RankingReward.Count; i++)
                   {
                       if (i == 0)
                           SetFBIIcon(TipIcon1.gameObject, item.RankingReward[i]);
                       if (i == 1)
                           SetFBIIcon(TipIcon2.gameObject, item.RankingReward[i]);
                       if (i == 2)
                           SetFBIIcon(TipIcon3.gameObject, item.RankingReward[i]);
                   }
                   break;
               }
           }
        }
        else if (clickBtn.name.Equals("CloseFBI"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            mFBI.SetActive(false); 
        }
        else if (clickBtn.name.Equals("CloseFBI1"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            mFBI1.SetActive(false); 
        }
        else if (clickBtn.name.Equals("BtnAsk"))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0f);
            proxy.OpenSceneExplanation(Game.GetLanguageByKey("CampTurntableUI00000009"), Game.GetLanguageByKey("CampTurntableUI00000010"));
        }
        else if (clickBtn.name.Equals("BtnIcon"))
        {
            // The clicked icon must carry a UIIconManager; its tid is the item whose tip is
            // opened.
            int id = clickBtn.GetComponent<UIIconManager>().tid;
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            // The tip opens only if the VIPProxy can be retrieved.
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001, 0f);
                vipProxy.OpenTipById(id);

            }
        }
    }
    private void SetFBIIcon(GameObject cell,IDCount reward)
    {
        UILabel countLabel =
           PublicFunction.GetComponentByLocalPath<UILabel>(cell.gameObject, "Num");
        GameObject icon =
          PublicFunction.GetComponentByLocalPath<Transform>(cell.gameObject, "Icon").gameObject;

        countLabel.text = reward.count.ToString();

        // Drawn at 0.8 scale, the same size as the wheel icons, after InitIcon resets it to 1.
        InitIcon(reward.id, icon).transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
    }

    /// <summary>
    /// Works like the icon code in InitTurTurntable but uses ItemIcon art. It reuses an existing
    /// "BtnIcon" child when there is one, otherwise it passes null.
    /// </summary>
    private GameObject InitIcon(int itemId, GameObject mIcon)
    {
        bool iconFound = false;
        GameObject wIcon = null;
        Transform iconParent = mIcon.transform;
        for (int j = 0; j < iconParent.childCount; j++)
        {
            GameObject vIcon = iconParent.GetChild(j).gameObject;
            if (vIcon.name == "BtnIcon")
            {
                wIcon = Game.GetResourceManager().GetIconByKey(vIcon, itemId, IconType.ItemIcon, 8, IconSize.Fine);
                iconFound = true;
            }
        }
        if (!iconFound)
        {
            wIcon = Game.GetResourceManager().GetIconByKey(wIcon, itemId, IconType.ItemIcon, 8, IconSize.Fine);
        }

        // Turning the collider off keeps reward icons in the popup from triggering the "BtnIcon"
        // tip branch. The created icon must have a BoxCollider, or this line throws.
        wIcon.GetComponent<BoxCollider>().enabled = false;
        wIcon.transform.parent = mIcon.transform;
        wIcon.transform.localPosition = Vector3.zero;
        wIcon.transform.localScale = Vector3.one;
        wIcon.name = "BtnIcon";
        wIcon.SetActive(true);
        return wIcon.gameObject;
    }
}
