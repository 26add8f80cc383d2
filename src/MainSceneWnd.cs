/*
 * The main city screen's mediator: it turns the notifications in its interest list into refreshes
 * of MainSceneWndComponent (player info, red dots on module icons, chat panel data, activity and
 * charge buttons), and it wires the component's buttons to handlers that check load state and
 * player level, ask the matching proxy for data and open the target window or scene. On open it
 * binds the component, restores the green-dot flag from PlayerPrefs and, if PlayerProxy already
 * holds its info, refreshes everything at once; otherwise the root stays hidden. Most notification
 * branches do nothing while the component is null. Static flags carry state to and from other
 * windows.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;

public class MainSceneWnd : BaseWnd
{
    #region 成员变量

    /// <summary>
    /// Key under which the UI manager opens this window and under which ShowtravelBtn fetches it
    /// back with Facade.RetrieveMediator.
    /// </summary>
    public static string NAME = "MainSceneWnd";

    /// <summary>
    /// Starts true and is cleared when the promotions button is clicked; nothing in this class sets
    /// it back to true.
    /// </summary>
    public static bool IsOpenAct = true;

    /// <summary>
    /// Persisted in PlayerPrefs as 1 or -1 by saveLocalData. It is set true once, when a recruited
    /// hero with StartStar of 3 or more comes in. Being static, it keeps its value across window
    /// reopenings within a session.
    /// </summary>
    public static bool IsShowGreenDot = false;

    /// <summary>
    /// Starts true and is cleared only by OpenHome, once the player level allows the home window.
    /// </summary>
    public static bool IsShowHomeGreenDot = true;

    public static bool IsFromJump = false;

    /// <summary>
    /// Set true by the star pavilion button just before HeroRecruitWnd opens; this class never
    /// clears it.
    /// </summary>
    public static bool IsOpenstarPavilion = false;

    /// <summary>
    /// Bound in OnOpen from the window root; null before that, which is why most handlers test it
    /// first.
    /// </summary>
    public MainSceneWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// Only these IDs reach HandleNotification, so a new branch there also needs its ID added here.
    /// The order of the list does not matter; the branch chain tests IDs one by one.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        NotificationDefine.GSNtyLoginInitInfo,
        NotificationDefine.GSOtherInfoSync,
        PlayerCommand.CheckNavUpdate,
        PlayerCommand.CheckNotNavUpdate,
        PlayerCommand.GetModulePrompt,
        ChatCommand.OpenChat,
        ChatCommand.GetMinorGameDir,
        ChatCommand.GetBigRPGDir,
        VIPCommand.NtyRewardStatus,
        VIPCommand.NtyRewardRecord,
        ChatCommand.AckHPGroupSimpleInfo,
        ChatCommand.SendChat,
        PlayerCommand.GetPlayerVIP,
        PlayerCommand.AckLevelUp,
        PlayerCommand.AckLevelUpUseExp,
        PlayerCommand.NtySyncPower,
        HeroRecruitCommand.AckRecruitHero,
        HeroRecruitCommand.AckHeroRecruitCallBack,
        PlayerCommand.CheckModuleIconChange,
        PlayerCommand.AckRoleModuleEntry,
        RolandCommand.AckPowerAdd,
        VIPCommand.AckGetBun,
        VIPCommand.AckBunState,
        ActivityCommand.OpenUnder7Active,
        ActivityCommand.OpenLoginLottery,
        ActivityCommand.OpenActiveTable,
        ActivityCommand.OpenHaveAGoodSnowman,
        ActivityCommand.OpenSevenActive,
        ActivityCommand.OpenASevenDayTask,
        ActivityCommand.OpenActiveShop,
        VIPCommand.NtyRewardRecord1,
        FriendsCommand.AckGetFriendsActive,
        StatueCommand.PlayerKingStatue,
        PeakednessArenaCommand.GetPeakednessProgress,
    };

    #endregion

    #region 处理消息列表

    /// <summary>
    /// Returns the same list instance on every call rather than a copy.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// Forwards an NPC key to the component; does nothing before OnOpen has bound it.
    /// </summary>
    public void SetAgentLocomotion(string npcKey)
    {
        if (null != mMainSceneWndComp)
        {
            mMainSceneWndComp.SetAgentLocomotion(npcKey);
        }
    }

    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a missing key, and 0 leaves IsShowGreenDot as it is (false
    /// at start, or whatever this session set). A stored -1 restores false and any other non-zero
    /// value restores true; for example, a saved 1 gives true.
    /// </summary>
    void loadLocalData()
    {
        int i = PlayerPrefs.GetInt("IsShowGreenDot");
        if (i != 0)
        {
            if (PlayerPrefs.GetInt("IsShowGreenDot") == -1)
            {
                IsShowGreenDot = false;
            }
            else
            {
                IsShowGreenDot = true;
            }
        }
    }
    /// <summary>
    /// Never writes 0, so a saved false (-1) stays distinguishable from "never saved" when
    /// loadLocalData reads it back.
    /// </summary>
    public void saveLocalData()
    {
        if (IsShowGreenDot)
        {
            PlayerPrefs.SetInt("IsShowGreenDot", 1);
        }
        else
        {
            PlayerPrefs.SetInt("IsShowGreenDot", -1);
        }
    }



    /// <summary>
    /// One if/else chain on notification.ID; PlayerProxy is fetched once up front and shared by the
    /// branches below.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        PlayerProxy playProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);

        if (notification.ID == NotificationDefine.GSNtyLoginInitInfo)
        {
            // While PlayerProxy.hasPVESweep is set, the login info and both nav checks are ignored
            // entirely.
            if (playProxy.hasPVESweep == false)
            {
                if (PublicFunction.ShowLogSign)
                    Debug.Log("Handle GSNtyLoginInitInfo");
                // The body must be a bool here; the cast throws for any other type. Only a new
                // login (true) activates the root from this branch.
                bool isNew = (bool)notification.Body;
                if (isNew)
                {
                    WndRootGameobject.SetActive(true);

                    GuideProxy guideProxy = (GuideProxy)Facade.RetrieveProxy("GuideProxy");
                    // As in OnOpen, a forced guide sitting at sub-step 0 gets LodingGuide so it
                    // can continue once the screen is up.
                    if (guideProxy.topForceGuideStep != null && guideProxy.topForceGuideStep.curSubGuideIndex == 0)
                        SendNotification(GuideProxy.LodingGuide);
                }

                // Runs for new and returning logins alike; it refreshes only when both the root
                // and the component exist.
                HandleNtyLoginInitInfo(playProxy.playerBaseInfo);
            }
        }
        else if (notification.ID == NotificationDefine.GSOtherInfoSync)
        {
            if (mMainSceneWndComp != null)
            {
                // The UIOtherPlayers child is looked up by local path twice; when the child is
                // missing nothing is cloned.
                if (PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(mMainSceneWndComp.gameObject, "UIOtherPlayers") != null)
                {
                    PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(mMainSceneWndComp.gameObject, "UIOtherPlayers").CloneOtherPlayers();
                }
            }
        }
        else if (notification.ID == PlayerCommand.CheckNavUpdate)
        {
            if (playProxy.hasPVESweep == false)
            {
                if (PublicFunction.ShowLogSign)
                    Debug.Log("Handle CheckNavUpdate");
                // Nav dots are recomputed only while the screen is active in the hierarchy; a
                // hidden screen skips the update and relies on the next notification or OnOpen to
                // catch up.
                if (mMainSceneWndComp != null && WndRootGameobject.activeInHierarchy == true)
                {
                    GetNavSystemUpdate();
                }
            }
        }
        else if (notification.ID == PlayerCommand.CheckNotNavUpdate)
        {
            if (playProxy.hasPVESweep == false)
            {
                if (PublicFunction.ShowLogSign)
                    Debug.Log("Handle CheckNotNavUpdate");
                if (mMainSceneWndComp != null && WndRootGameobject.activeInHierarchy == true)
                {
                    GetNotNavSystemUpdate();
                }
            }
        }
        else if (notification.ID == PlayerCommand.GetModulePrompt)
        {
            if (notification.Body != null)
            {
                // The body is cast to UpdateSytemType, so a null body is skipped above and any
                // other type throws.
                UpdateSytemType type = (UpdateSytemType)notification.Body;

                if (mMainSceneWndComp != null && WndRootGameobject.activeInHierarchy == true)
                {
                    // GetModulePrompt sets the type's own dot first; the checks after it add extra
                    // refreshes for specific types only.
                    GetModulePrompt(type);
                    if (type == UpdateSytemType.UP_GUILD)
                    {
                        mMainSceneWndComp.HandelFriendSpot();
                    }
                    if (type == UpdateSytemType.UP_TASK)
                    {
                        GetNavSystemUpdate();
                    }
                    // 启服活动
                    if (type == UpdateSytemType.UI_ACTIVITY)
                    {
                        // The activity dot is 1 when PlayerProxy reports the MODULE_TIPS_ACTIVITY
                        // server tip and 0 otherwise, so it is cleared as well as set here.
                        int noticeCount = 0;
                        if (playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_ACTIVITY))
                        {
                            noticeCount = 1;
                        }
                        mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_ACTIVITY, noticeCount);
                    }
                    // 活动
                    if (type == UpdateSytemType.UP_PROMOTIONS)
                    {
                        mMainSceneWndComp.ReFresh(playProxy.playerBaseInfo);
                    }
                }
            }
        }
        else if (notification.ID == ChatCommand.OpenChat)
        {
            if (mMainSceneWndComp != null)
            {
                // Opening chat clears the chat panel through two calls in this order:
                // ClearAllData10 first, then ClearAllData(false).
                mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == ChatCommand.GetMinorGameDir)
        {
            if (mMainSceneWndComp != null)
            {
                ChatProxy ChatP = (ChatProxy)Facade.RetrieveProxy(ChatProxy.NAME);
                // ChatProxy.GunMain3 selects which of the two clear calls runs before the shared
                // ClearAllData(false); BarbarianIsOpen then unlocks the matching button.
                if (ChatP.GunMain3)
                {
                    mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                }
                else
                {
                    mMainSceneWndComp.ChatWndComponent.ClearAllData11();
                }
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
                if (ChatP.BarbarianIsOpen)
                {
                    mMainSceneWndComp.isUnLockBtn();
                }

            }
        }
        else if (notification.ID == ChatCommand.GetBigRPGDir)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.InitRPGData();
            }
        }
        else if (notification.ID == VIPCommand.NtyRewardStatus)
        {
            if (mMainSceneWndComp != null)
            {
                // Both reward status and reward record notifications rebuild the same gift record
                // on the chat panel.
                mMainSceneWndComp.ChatWndComponent.InitActGiftRecord();
            }
        }
        else if (notification.ID == VIPCommand.NtyRewardRecord)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.InitActGiftRecord();
            }
        }
        else if (notification.ID == ChatCommand.AckHPGroupSimpleInfo)
        {
            if (mMainSceneWndComp != null)
            {
                // The group summary reply is passed straight on to the chat panel, which shows the
                // roles.
                mMainSceneWndComp.ChatWndComponent.AckRolesShowInfo();
            }
        }
        else if (notification.ID == ChatCommand.SendChat)
        {
            if (PublicFunction.ShowLogSign)
                Debug.Log("发送成功");
            if (mMainSceneWndComp != null)
            {
                // A successful send clears the chat input state with ClearAllData1(true).
                mMainSceneWndComp.ChatWndComponent.ClearAllData1(true);
            }
        }
        else if (notification.ID == PlayerCommand.GetPlayerVIP)
        {
            if (mMainSceneWndComp != null)
            {
                PlayerProxy ps = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                // VIP, level-up, power sync and peak arena progress all lead to the same full
                // refresh from PlayerProxy.playerBaseInfo.
                mMainSceneWndComp.ReFresh(ps.playerBaseInfo);
            }
        }
        else if (notification.ID == PlayerCommand.AckLevelUp || notification.ID == PlayerCommand.AckLevelUpUseExp)
        {
            if (mMainSceneWndComp != null)
            {
                PlayerProxy ps = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                mMainSceneWndComp.ReFresh(ps.playerBaseInfo);
            }
        }
        else if (notification.ID == PlayerCommand.NtySyncPower)
        {
            if (mMainSceneWndComp != null)
            {
                PlayerProxy ps = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                mMainSceneWndComp.ReFresh(ps.playerBaseInfo);
            }
        }
        else if (notification.ID == HeroRecruitCommand.AckRecruitHero)
        {
            if (mMainSceneWndComp != null)
            {
                HeroRecruitProxy mHeroRecruitProxy = (HeroRecruitProxy)Facade.RetrieveProxy(HeroRecruitProxy.NAME);
                // Only entries with type 0 are looked up in DBStore. The first hero of 3 stars or
                // more sets the flag, saves it and updates the icon; later heroes skip this
                // because the flag is already true. Example: two type-0 entries of 3 and 4 stars
                // lead to a single save and one HandelIconBtn call.
                for (int i = 0; i < mHeroRecruitProxy.heroRec.Count; i++)
                {
                    if (mHeroRecruitProxy.heroRec[i].type == 0)
                    {
                        Hero mHero = DBStore.instance.getHero((int)mHeroRecruitProxy.heroRec[i].tid);
                        if (mHero.StartStar >= 3 && !IsShowGreenDot)
                        {
                            IsShowGreenDot = true;
                            saveLocalData();
                            mMainSceneWndComp.HandelIconBtn();
                        }
                    }
                }
            }
        }
        else if (notification.ID == HeroRecruitCommand.AckHeroRecruitCallBack)
        {
            if (mMainSceneWndComp != null)
            {
                // The body must be a uint hero template id. The NGTRecruitHero built here only
                // carries that id into the same 3-star check as above.
                uint hTID = (uint)notification.Body;
                NGTRecruitHero hNGTRecruitHero = new NGTRecruitHero();
                hNGTRecruitHero.tid = hTID;
                hNGTRecruitHero.status = 0;
                Hero mHero = DBStore.instance.getHero((int)hNGTRecruitHero.tid);
                if (mHero.StartStar >= 3 && !IsShowGreenDot)
                {
                    IsShowGreenDot = true;
                    saveLocalData();
                    mMainSceneWndComp.HandelIconBtn();
                }
            }
        }
        else if (notification.ID == PlayerCommand.CheckModuleIconChange)
        {
            if (mMainSceneWndComp != null)
            {
                // Module icon changes, role module entry replies and power additions all refresh
                // the doorplate the same way.
                mMainSceneWndComp.SetMajorDoorplateUIStatus();
            }
        }
        else if (notification.ID == PlayerCommand.AckRoleModuleEntry)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.SetMajorDoorplateUIStatus();
            }
        }
        else if (notification.ID == RolandCommand.AckPowerAdd)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.SetMajorDoorplateUIStatus();
            }
        }
        else if (notification.ID == VIPCommand.AckGetBun)
        {
            if (mMainSceneWndComp != null)
            {
                // The bun claim reply and the bun state reply each drive their own component call.
                mMainSceneWndComp.FinishGetBun();
            }
        }
        else if (notification.ID == VIPCommand.AckBunState)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.SetBunState();
            }
        }
        else if (notification.ID == ActivityCommand.OpenUnder7Active)
        {
            if (mMainSceneWndComp != null)
            {
                // Each activity-open notification shows or updates its own button through a
                // matching component method.
                mMainSceneWndComp.handleLotteryBtn();
            }
        }
        else if (notification.ID == ActivityCommand.OpenLoginLottery)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.handleLoginLotteryBtn();
            }
        }
        else if (notification.ID == ActivityCommand.OpenActiveTable)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.handleActiveTableBtn();
            }
        }
        else if (notification.ID == ActivityCommand.OpenHaveAGoodSnowman)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.SetSnowManState();
            }
        }
        else if (notification.ID == ActivityCommand.OpenSevenActive)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.handleSevenTaskBtn();
            }
        }
        else if (notification.ID == ActivityCommand.OpenASevenDayTask)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.handleASevenTaskBtn();
            }
        }
        else if (notification.ID == ActivityCommand.OpenActiveShop)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.handleActiveShopBtn();
            }
        }
        else if (notification.ID == VIPCommand.NtyRewardRecord1)  //  基金
        {
            if (mMainSceneWndComp != null)
            {
                // Uses VIPProxy.mRewardRecordType, which OpenSign sets to 0 and OpenHaoli sets to
                // 1, so the red dot refreshed here is the one for the gift window opened last.
                InitActGiftRecord(VIPProxy.mRewardRecordType);
            }
        }
        else if (notification.ID == FriendsCommand.AckGetFriendsActive)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.HandelFriendSpot();
            }
        }
        else if (notification.ID == StatueCommand.PlayerKingStatue)
        {
            // 雕像
            DoStatue();
        }
        else if (notification.ID == PeakednessArenaCommand.GetPeakednessProgress)
        {
            // 获取巅峰竞技场数据

            if (mMainSceneWndComp != null)
            {
                PlayerProxy ps = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
                mMainSceneWndComp.ReFresh(ps.playerBaseInfo);
            }

        }
    }

    // 雕像
    public void DoStatue()
    {
        // The statue is shown only when the peak arena lobby data and its champion info are both
        // present; otherwise the call does nothing.
        if (mMainSceneWndComp != null)
        {
            PeakednessArenaProxy mPeakednessArenaProxy = (PeakednessArenaProxy)Facade.RetrieveProxy(PeakednessArenaProxy.NAME);
            if (mPeakednessArenaProxy.PeakednessLobbyData != null && mPeakednessArenaProxy.PeakednessLobbyData.GetChampionInfo != null)
            {
                mMainSceneWndComp.AckStatueBaseInfo();
            }
        }
    }

    /// <summary>
    /// Returns early unless both the sign and gift buttons exist. With sign 0, the sign dot shows
    /// when mRewardRecordNum exceeds the number of records received; for example, 5 against 3 turns
    /// it on. Any other sign counts claimable gifts instead.
    /// </summary>
    public void InitActGiftRecord(int sign)
    {
        if(mMainSceneWndComp.signBtn == null || mMainSceneWndComp.haoliBtn == null)
        {
            return;
        }
        VIPProxy mVIPProxy = (VIPProxy)Facade.RetrieveProxy(VIPProxy.NAME);
        if (sign == 0)        //签到红点
        {
            if (mVIPProxy.mRewardRecordNum > mVIPProxy.mListRewardRecord.Count)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.signBtn, "Sign").enabled = true;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.signBtn, "Sign").enabled = false;
            }
        }
        else        //好礼红点
        {
            // Counts status-1 entries: level gifts only while act2 is set, the second gift list
            // only while act3 is set, and funds always. Example: two status-1 level gifts with
            // act2 false plus one status-1 fund give 1, so the dot shows.
            int claimableCount = 0;
            for (int i = 0; i < mVIPProxy.mlevelgift.Count; i++)
            {
                if (mVIPProxy.mlevelgift[i].status == 1 && mVIPProxy.act2)
                {
                    claimableCount++;
                }
            }

            for (int i = 0; i < mVIPProxy.mlevelgift1.Count; i++)
            {
                if (mVIPProxy.mlevelgift1[i].status == 1 && mVIPProxy.act3)
                {
                    claimableCount++;
                }
            }
            for (int i = 0; i < mVIPProxy.mListFundStatus.Count; i++)
            {
                if (mVIPProxy.mListFundStatus[i].status == 1)
                {
                    claimableCount++;
                }
            }

            if (claimableCount > 0)
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.haoliBtn, "Sign").enabled = true;
            }
            else
            {
                PublicFunction.GetComponentByLocalPath<UISprite>(mMainSceneWndComp.haoliBtn, "Sign").enabled = false;
            }
        }
    }

    //模块提示
    private void GetModulePrompt(UpdateSytemType type)
    {
        // With a stored entry, the dot follows the stored bool, except UP_RECRUIT, whose dot is
        // left untouched here. A type with no entry always has its dot hidden.
        PlayerProxy playProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);

        if (playProxy.ShowMainPrompt.ContainsKey(type))
        {
            if (type != UpdateSytemType.UP_RECRUIT) //酒馆
            {
                mMainSceneWndComp.NoticeSpriteModulePrompt(type, playProxy.ShowMainPrompt[type]);
            }
        }
        else
        {
            mMainSceneWndComp.NoticeSpriteModulePrompt(type, false);
        }
    }


    //导航栏更新
    private void GetNavSystemUpdate()
    {
        TaskProxy mTaskProxy = (TaskProxy)Facade.RetrieveProxy(TaskProxy.NAME);
        // The task dot is the sum of main and daily task counts. Only when that sum is 0 does the
        // MODULE_TIPS_TASK server tip force it to 1. Example: 0+0 with the tip gives 1; 2+1 gives
        // 3 either way.
        int noticeCount = mTaskProxy.CheckTaskUpdata() + mTaskProxy.CheckDailyTaskUpdata();
        if (noticeCount == 0)
        {
            PlayerProxy playProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
            if (playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_TASK))
            {
                noticeCount = 1;
            }
        }
        mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_TASK, noticeCount);
    }

    //非导航栏更新
    private void GetNotNavSystemUpdate()
    {
        // Refreshes the dots that are not in the nav bar, in a fixed order: mail, mount, daily
        // task, promotions, shop, VIP, the two charge buttons and the return reward.
        MailProxy mMailProxy = (MailProxy)Facade.RetrieveProxy(MailProxy.NAME);
        mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_MAIL, mMailProxy.CheckMailUpdate());

        MountProxy mMountProxy = (MountProxy)Facade.RetrieveProxy(MountProxy.NAME);
        mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_MOUNT, mMountProxy.MountOperation);

        TaskProxy mTaskProxy = (TaskProxy)Facade.RetrieveProxy(TaskProxy.NAME);
        // While daily tasks are closed, their dot is not touched at all, so it keeps its last
        // value.
        if (mTaskProxy.IsDailyTaskOpen())
        {
            mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_DAILYTASK, mTaskProxy.CheckDailyTaskUpdata());
        }

        PromotionsProxy PromProxy = (PromotionsProxy)Facade.RetrieveProxy(PromotionsProxy.NAME);
        PlayerProxy playProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);

        // Each show or hide of a right-column button is followed by rightGrid.Reposition so that
        // the remaining buttons close up.
        if (PromProxy.PromotionsNum == 0)//隐藏公告
        {
            mMainSceneWndComp.promotionsBtn.SetActive(false);
            mMainSceneWndComp.rightGrid.Reposition();
        }
        else
        {
            mMainSceneWndComp.promotionsBtn.SetActive(true);
            mMainSceneWndComp.rightGrid.Reposition();
            if (playProxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_PROMOTIONS))
            {
                // The promotions dot changes only when ShowMainPrompt holds an UP_PROMOTIONS
                // entry; otherwise it keeps its last value.
                mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_PROMOTIONS, playProxy.ShowMainPrompt[UpdateSytemType.UP_PROMOTIONS] ? 1 : 0);
            }
        }

        if (playProxy.wareFareStatus != null)
        {
            mMainSceneWndComp.wareFareBtn.SetActive(true);
            mMainSceneWndComp.rightGrid.Reposition();
            #region 商城
            // && binds tighter than ||, so the test reads (status 1 and reward status 0) or the
            // charge server tip. Example: status 1, reward status 1 and no tip gives 0.
            if (playProxy.wareFareStatus.status == 1 && playProxy.wareFareStatus.rewardStatus == 0 || playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_CHARGE))
            {
                mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_WARE_FARE, 1);
            }
            else 
            {
                mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_WARE_FARE, 0);
            }
            #endregion
        }
        else
        {
            // Without a shop status, it is requested from the server. Meanwhile the button shows
            // only with the charge tip, and the dot is set to 1 in that case and otherwise left as
            // it was.
            playProxy.SendReqWareFareStatus();
            mMainSceneWndComp.wareFareBtn.SetActive(playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_CHARGE));
            if (playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_CHARGE))
            {
                mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_WARE_FARE, 1);
            }
            mMainSceneWndComp.rightGrid.Reposition();
        }

        if (VIPProxy.VipGiftHaveSign)
        {
            mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_VIP, 1);
        }
        else
        {
            mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_VIP, 0);
        }
        VIPProxy mVIPProxy = (VIPProxy)Facade.RetrieveProxy(VIPProxy.NAME);
        // The daily charge button hides only when both mIsFirst2 and mIsFirst3 are negative and
        // neither UI tip is on. Otherwise it shows, and a non-negative mIsFirst2 takes precedence
        // over mIsFirst3.
        if (mVIPProxy.mIsFirst2 < 0 && mVIPProxy.mIsFirst3 < 0 && !playProxy.GetServerSytemTypeUI(ServerSytemType.MODULE_TIPS_DAYFIRSTCHARGE_UI) && !playProxy.GetServerSytemTypeUI(ServerSytemType.MODULE_TIPS_DAYSECONDCHARGE_UI))
        {
            if (mMainSceneWndComp.firstChargeDayBtn != null)
            {
                mMainSceneWndComp.firstChargeDayBtn.SetActive(false);
                mMainSceneWndComp.rightGrid.Reposition();
            }
        }
        else
        {
            if (mMainSceneWndComp.firstChargeDayBtn != null)
            {
                mMainSceneWndComp.firstChargeDayBtn.SetActive(true);
                mMainSceneWndComp.rightGrid.Reposition();
                if (mVIPProxy.mIsFirst2 >= 0)
                {
                    int noticeCount = 0;
                    noticeCount = mVIPProxy.mIsFirst2;
                    // A count of 0 becomes 1 when the matching server tip is on. Example:
                    // mIsFirst2 -1, mIsFirst3 0 and the second-charge tip on lead to the else
                    // branch with a count of 1.
                    if (noticeCount == 0 && playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_DAYFIRSTCHARGE))
                    {
                        noticeCount = 1;
                    }
                    mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_FIRSTCHARGRDAY, noticeCount);
                    PublicFunction.GetComponentByLocalPath<UILabel>(mMainSceneWndComp.firstChargeDayBtn, "Label").text = Game.GetLanguageByKey("AddTxt1000004");
                }
                else
                {
                    int noticeCount = 0;
                    noticeCount = mVIPProxy.mIsFirst3;
                    if (noticeCount == 0 && playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_DAYSECONDCHARGE))
                    {
                        noticeCount = 1;
                    }
                    PublicFunction.GetComponentByLocalPath<UILabel>(mMainSceneWndComp.firstChargeDayBtn, "Label").text = Game.GetLanguageByKey("MainUI00054");
                    mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_FIRSTCHARGRDAY, noticeCount);
                }
            }
        }

        // Same rule for the first charge button, using mIsFirst1 and its own UI tip and tip.
        if (mVIPProxy.mIsFirst1 < 0 && !playProxy.GetServerSytemTypeUI(ServerSytemType.MODULE_TIPS_FIRSTCHARGE_UI))
        {
            if (mMainSceneWndComp.firstChargeBtn != null)
            {
                mMainSceneWndComp.firstChargeBtn.SetActive(false);
                mMainSceneWndComp.rightGrid.Reposition();
            }
        }
        else
        {
            if (mMainSceneWndComp.firstChargeBtn != null)
            {
                mMainSceneWndComp.firstChargeBtn.SetActive(true);
                mMainSceneWndComp.rightGrid.Reposition();
                int noticeCount = 0;
                noticeCount = mVIPProxy.mIsFirst1;
                if (noticeCount == 0 && playProxy.GetServerSytemType(ServerSytemType.MODULE_TIPS_FIRSTCHARGE))
                {
                    noticeCount = 1;
                }
                mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_FIRSTCHARGR, noticeCount);
            }
        }

        // 回归奖励
        LegionCheckpointProxy checkPointProxy = (LegionCheckpointProxy)Facade.RetrieveProxy(LegionCheckpointProxy.NAME);
        // The return reward dot is 1 only when LegionCheckpointProxy exists and reports something
        // to claim; otherwise it is 0.
        if (checkPointProxy != null && checkPointProxy.mCanGetSign())
        {
            mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_BACKREWARD, 1);
        }
        else
        {
            mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UI_BACKREWARD, 0);
        }
    }

    private void HandleNtyLoginInitInfo(PlayerBaseInfo data)
    {
        if (WndRootGameobject != null && mMainSceneWndComp != null)
        {
            // Refreshes the player info first, then both dot groups, then has HeroProxy rebuild
            // its hero list.
            mMainSceneWndComp.ReFresh(data);

            GetNavSystemUpdate();
            GetNotNavSystemUpdate();

            HeroProxy heroProxy = (HeroProxy)Facade.RetrieveProxy(HeroProxy.NAME);
            heroProxy.RefreshHeroList();
        }
    }

    #endregion

    #region 处理Open & Close 的回调

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        // Binding the component first matters, because everything below in this method
        // dereferences it.
        mMainSceneWndComp = WndRootGameobject.GetComponent<MainSceneWndComponent>();

        PlayerProxy playProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);

        // The green-dot flag is restored before any refresh runs.
        loadLocalData();

        if (playProxy != null)
        {
            // When PlayerProxy already has its info, the screen is shown and refreshed now.
            // Otherwise it stays hidden until GSNtyLoginInitInfo arrives.
            if (playProxy.isInfoUpdate)
            {
                WndRootGameobject.SetActive(true);

                mMainSceneWndComp.ReFresh(playProxy.playerBaseInfo);

                GetNavSystemUpdate();
                GetNotNavSystemUpdate();
                // Beyond the nav groups, the hero and relics prompts are refreshed only here on
                // open.
                GetModulePrompt(UpdateSytemType.UP_HERO);
                GetModulePrompt(UpdateSytemType.UI_RELICS);

                GuideProxy guideProxy = (GuideProxy)Facade.RetrieveProxy("GuideProxy");
                if (guideProxy.topForceGuideStep != null && guideProxy.topForceGuideStep.curSubGuideIndex == 0)
                    SendNotification(GuideProxy.LodingGuide);

            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);

        }

        // Buttons are wired whether or not the screen was shown above, so they work as soon as it
        // becomes visible.
        AddEventListener();
        // A non-null transData must be a bool; true hides the root's parent, so the window stays
        // open but invisible.
        if (transData != null && (bool)transData == true)
        {
            WndRootGameobject.transform.parent.gameObject.SetActive(false);
        }


    }
    protected override void OnClose()
    {
        base.OnClose();

    }

    #endregion

    #region 主UI界面的按钮事件处理
    /// <summary>
    /// onClick is assigned rather than added, so reopening rebinds each button instead of stacking
    /// handlers. The buttons in this first group are used without null checks.
    /// </summary>
    private void AddEventListener()
    {
        if (mMainSceneWndComp != null)
        {
            UIEventListener.Get(mMainSceneWndComp.testDataBtn.gameObject).onClick = OpenChat;
            UIEventListener.Get(mMainSceneWndComp.tVIPBtn.gameObject).onClick = OnClickOpentTVIP;
            UIEventListener.Get(mMainSceneWndComp.dailyTaskBtn).onClick = OpenDailyTask;
            UIEventListener.Get(mMainSceneWndComp.addPowerBtn).onClick = OnClickAddPowerBtn;
            UIEventListener.Get(mMainSceneWndComp.addStaminaBtn).onClick = OnClickAddStaminaBtn;
            UIEventListener.Get(mMainSceneWndComp.addSilverBtn).onClick = OnClickAddSilverBtn;
            UIEventListener.Get(mMainSceneWndComp.addDiamondBtn).onClick = OnClickAddDiamondBtn;
            UIEventListener.Get(mMainSceneWndComp.promotionsBtn).onClick = OnClickPromotionsBtn;
            UIEventListener.Get(mMainSceneWndComp.guildCallBtn).onClick = OnClickGuildCall;
            UIEventListener.Get(mMainSceneWndComp.campBattleBtn).onClick = OnClickCampBattle;
            UIEventListener.Get(mMainSceneWndComp.lotteryBtn).onClick = OnClickLotteryBtn;
            UIEventListener.Get(mMainSceneWndComp.aSevenTaskBtn).onClick = OnClickASevenTaskBtn;
            UIEventListener.Get(mMainSceneWndComp.loginLotteryBtn).onClick = OnClickLoginLotteryBtn;
            UIEventListener.Get(mMainSceneWndComp.activeTableBtn).onClick = OnClickActiveTableBtn;
            UIEventListener.Get(mMainSceneWndComp.ActiveGiftBtn).onClick = OnClickActiveGiftBtn;
            UIEventListener.Get(mMainSceneWndComp.shopSpecialBtn).onClick = OnClickShopSpecialBtnBtn;
            UIEventListener.Get(mMainSceneWndComp.fiveOpenBtn).onClick = OnClickFiveOpenBtn;
            UIEventListener.Get(mMainSceneWndComp.backRewardBtn).onClick = OnClickBackRewardBtn;

            UIEventListener.Get(mMainSceneWndComp.heroBtn).onClick = ShowHeroWnd;
			UIEventListener.Get(mMainSceneWndComp.teamPVEBtn).onClick = ShowTeamPVEWnd;
            
            UIEventListener.Get(mMainSceneWndComp.travelBtn).onClick = ShowtravelBtn;
            UIEventListener.Get(mMainSceneWndComp.topMatchBtn).onClick = ShowTopMatchWnd;
            UIEventListener.Get(mMainSceneWndComp.worldBossBtn).onClick = ShowWorldBossWnd;

            // The top-bar copies of the arena, barbarian and boss buttons share the handlers of
            // the main buttons.
            UIEventListener.Get(mMainSceneWndComp.topMatchBtn_top).onClick = ShowTopMatchWnd;

            UIEventListener.Get(mMainSceneWndComp.barbarianBreakoutBtn).onClick = ShowBarbarianBreakoutWnd;
            UIEventListener.Get(mMainSceneWndComp.barbarianBreakoutBtn_top).onClick = ShowBarbarianBreakoutWnd;

            UIEventListener.Get(mMainSceneWndComp.worldBossBtn_top).onClick = ShowWorldBossWnd;
            UIEventListener.Get(mMainSceneWndComp.skillBtn).onClick = ShowSkillWnd;
            UIEventListener.Get(mMainSceneWndComp.emBattleBtn).onClick = ShowEmbattleWnd;
            UIEventListener.Get(mMainSceneWndComp.bagButton).onClick = ShowBagWnd;
            UIEventListener.Get(mMainSceneWndComp.taskBtn).onClick = OpenTask;
            UIEventListener.Get(mMainSceneWndComp.artifactBtn).onClick = OpenArtifact;
            UIEventListener.Get(mMainSceneWndComp.mineBtn).onClick = OpenMine;
            UIEventListener.Get(mMainSceneWndComp.homeBtn).onClick = OpenHome;
            UIEventListener.Get(mMainSceneWndComp.signBtn).onClick = OpenSign;
            UIEventListener.Get(mMainSceneWndComp.haoliBtn).onClick = OpenHaoli;
            UIEventListener.Get(mMainSceneWndComp.appointBtn).onClick = OpenAppoint;

            // 活动
            if (mMainSceneWndComp.activeShopBtn != null)
            {
                UIEventListener.Get(mMainSceneWndComp.activeShopBtn).onClick = OnClickActiveShopBtn;
            }
            if (mMainSceneWndComp.firstChargeBtn != null)
            {
                UIEventListener.Get(mMainSceneWndComp.firstChargeBtn).onClick = OnClickFirstCharge;
            }
            if (mMainSceneWndComp.firstChargeDayBtn != null)
            {
                UIEventListener.Get(mMainSceneWndComp.firstChargeDayBtn).onClick = OnClickFirstDayCharge;
            }
            if (mMainSceneWndComp.shareBtn != null)
            {
                UIEventListener.Get(mMainSceneWndComp.shareBtn).onClick = OnClickShareBtn;
            }
            if (mMainSceneWndComp.starPavilionBtn != null)
            {
                UIEventListener.Get(mMainSceneWndComp.starPavilionBtn).onClick = OnClickActiveRecruitBtn;
            }
            if (mMainSceneWndComp.wareFareBtn != null)
            {
                #region 商城
                UIEventListener.Get(mMainSceneWndComp.wareFareBtn).onClick = OnClickWareFare;
                #endregion
            }

        }
    }
	

    #region 杂谈事件处理
    private void ShowPeakedness(GameObject go) // 竞技场按钮事件
    {
        PeakednessArenaProxy.SendReqProgress();
        Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME, false, false);
    }
    #endregion

    public void ShowBlurBG(bool show)
    {
        if (mMainSceneWndComp != null)
        {
            // CameraWay.Rans 1 selects the first blur sprite and any other value selects the
            // second; the unselected one is always hidden.
            if (CameraWay.Rans == 1)
            {
                mMainSceneWndComp.blurBGSprite1.gameObject.SetActive(show);
                mMainSceneWndComp.blurBGSprite2.gameObject.SetActive(false);
            }
            else
            {
                mMainSceneWndComp.blurBGSprite1.gameObject.SetActive(false);
                mMainSceneWndComp.blurBGSprite2.gameObject.SetActive(show);
            }

            Vector2 uiroot = Game.GetUIManager().GetUIRootSize();
            // Both sprites are sized to the UI root plus 2 on each axis; for example, a 1280x720
            // root gives 1282x722. The doorplate is hidden while the blur shows.
            mMainSceneWndComp.blurBGSprite1.width = (int)uiroot.x + 2;
            mMainSceneWndComp.blurBGSprite1.height = (int)uiroot.y + 2;
            mMainSceneWndComp.blurBGSprite2.width = (int)uiroot.x + 2;
            mMainSceneWndComp.blurBGSprite2.height = (int)uiroot.y + 2;
            if (mMainSceneWndComp.mainSceneDoorplate != null)
            {
                mMainSceneWndComp.mainSceneDoorplate.SetActive(!show);
            }
        }

    }

    public void ClickMenuBtn()
    {
        if (mMainSceneWndComp != null)
        {
            // Guide entry point: it presses the menu button with a null sender and true, and does
            // nothing before OnOpen.
            mMainSceneWndComp.OnClickMenuBtn(null, true);
        }
    }

    public void GuideClickMenu2Btn(bool hideBoxColllider = false)
    {
        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.GuideClickMenuBtn2(null);
            // With hideBoxColllider, the second menu sprite's BoxCollider is turned off so it no
            // longer takes clicks.
            if (hideBoxColllider && mMainSceneWndComp.menuSpr2 != null)
                mMainSceneWndComp.menuSpr2.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>Opens the second menu (activities and fights), as the guide asks.</summary>
    public void ClickMenuActivity()
    {
        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.OnClickMenuBtn2(null, true);
        }
    }

    /// <summary>The main screen holds no event of its own for a new server: the guide goes on at once.</summary>
    public void EnterNewServerEvent(System.Action onEnd)
    {
        if (onEnd != null)
        {
            onEnd();
        }
    }

    public void ClickMenuInterior()
    {
        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.OnClickInteriorBtn(null, true);
        }
    }

    public void ClickMenuSpr(string btnName)
    {
        // ClickName receives a throwaway object named after the button to act on. Destroy removes
        // it at the end of the frame.
        GameObject obj = new GameObject();
        obj.name = btnName;
        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.ClickName(obj);
        }
        GameObject.Destroy(obj);
    }

    /// <summary>
    /// The camp guide's choice: opens the camp window, handing it the entry index.
    /// </summary>
    public void SeleCamp(int index)
    {
        Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, true, index, EUILayer.MaxLayer);
    }

    /// <summary>
    /// The team battle guide's choice: opens the team battle lobby, as its menu button does.
    /// </summary>
    public void SeleTeamBattle(int index)
    {
        // The index is not used. The load and level checks of ShowTeamPVEWnd still apply.
        ShowTeamPVEWnd(null);
    }

    public void ShowRoleInfo()
    {
        // Most entry points start with this guard: until PlayerProxy.allInitDataLoaded is set,
        // they show the "LoginGameDataLoading" text through ErrorCodeWndCmd and stop.
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        if (mMainSceneWndComp != null)
        {
            mMainSceneWndComp.OnClickRoleInfoBtn(null);
        }
    }

    #region 主界面的按钮事件处理
    public void OnClickOpentTVIP(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        else
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            // The VIP button opens PlayerVIPWnd with mPanelRechargeSign false; the diamond button
            // opens the same window after setting it true.
            VIPProxy.mPanelRechargeSign = false;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    public void ToTrialSceneFadeInSceneLoadingEnd()
    {
        // Scene-switch callbacks: the entry points hand them over with SBSceneLoadingFadeInEnd,
        // and each enters its scene once the loading fade-in ends.
        HeroTrialScene htScene = (HeroTrialScene)Game.GetScenesManager().GetHeroTrialScene();
        htScene.EnterScene(HeroTrialScene.NAME);
    }
    public void ToGetStarSceneFadeInSceneLoadingEnd()
    {
        GetStarScene htScene = (GetStarScene)Game.GetScenesManager().GetGetStarScene();
        htScene.EnterScene(GetStarScene.NAME);
    }

    public void ToTravelSceneFadeInSceneLoadingEnd()
    {
        TravelScene travelScene = (TravelScene)Game.GetScenesManager().GetTravelScene();
        // The travel scene is given its main scene name before it is entered.
        travelScene.SetScene(TravelScene.SceneNameMain);
        travelScene.EnterScene(TravelScene.NAME);
    }

    public void OpenHeroTrial(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        this.SendNotification(StoryBattleCommand.SBSceneLoadingFadeInEnd, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToTrialSceneFadeInSceneLoadingEnd));
    }

    public void OpenMagicalBoxAndTalentChooseCardPanel()
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        // The box and talent choice panel is shown directly, with no request sent and no window
        // opened.
        mMainSceneWndComp.magicalBoxAndTalentChooseCard.SetActive(true);
    }

    public void OpenGetStar(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        this.SendNotification(StoryBattleCommand.SBSceneLoadingFadeInEnd, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToGetStarSceneFadeInSceneLoadingEnd));
    }


    public void OpenTravel(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        this.SendNotification(StoryBattleCommand.SBSceneLoadingFadeInEnd, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToTravelSceneFadeInSceneLoadingEnd));
    }

    public void OpenChat(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        mMainSceneWndComp.OpenChat();
    }

    public void OnClickAddPowerBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        this.SendNotification(AccessCommand.OpenFunc, AccessWnd.AccessWay.AccessWay_Power);
    }

    public void OnClickAddStaminaBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        this.SendNotification(AccessCommand.OpenFunc, AccessWnd.AccessWay.AccessWay_Stamina);
    }

    public void OnClickAddSilverBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        this.SendNotification(AccessCommand.OpenFunc, AccessWnd.AccessWay.AccessWay_Money);
    }

    public void OnClickAddDiamondBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // PlayerInfoCheck on diamonds with 1 and false decides whether the recharge page opens at
        // all.
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
             VIPProxy.mPanelRechargeSign=true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    public void OpenDailyTask(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // The task type is set as a static before the daily list request and the window opening.
        TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
        TaskProxy taskProxy = (TaskProxy)Facade.RetrieveProxy(TaskProxy.NAME);
        taskProxy.SendReqDailyTaskList();

        Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
    #region 公告


    private void OnClickPromotionsBtn(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        // Clicking promotions clears IsOpenAct and zeroes the dot before the window opens. It then
        // requests the active list, resets IsOrBL and asks the proxy to show its hint.
        IsOpenAct = false;
        mMainSceneWndComp.NoticeSpriteUpdate(UpdateSytemType.UP_PROMOTIONS, 0);


        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(PromotionsWnd.NAME, true, true, null, EUILayer.MaxLayer);
        PromotionsProxy.SendReqGMTActiveList();
        PromotionsProxy ppProxy = (PromotionsProxy)Facade.RetrieveProxy(PromotionsProxy.NAME);
        ppProxy.IsOrBL = false;
        ppProxy.ShowPromotionHint();
    }

    #endregion
    private void OnClickFirstCharge(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // mOpenAct 1 or 2 tells PlayerFirstWnd which of the two charge buttons opened it.
        VIPProxy.mOpenAct = 1;
        Game.GetUIManager().OpenWnd(PlayerFirstWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }


    private void OnClickFirstDayCharge(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        VIPProxy.mOpenAct = 2;
        Game.GetUIManager().OpenWnd(PlayerFirstWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }
    #region 商城
    private void OnClickWareFare(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        PlayerProxy playProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(WareFareWnd.NAME, true, false, null, EUILayer.MaxLayer);
        // The charge server tip is passed to OverServerSytemType after the shop window opens.
        playProxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_CHARGE);
    }
    #endregion

    private void OnClickCampBattle(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);

        // 阵营战入口
        Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false);
    }
    /// <summary>
    /// 点击军团召集
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickGuildCall(GameObject obj)
    {
        // No load guard here. The player level must reach guild base 68 and the guild's level must
        // reach guild base 87; both values are parsed from strings. Example: a value of "30" at
        // level 25 shows GuildBattleDes00006 with 30.
        PlayerProxy pps = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        GuildProxy gProxy = (GuildProxy)Facade.RetrieveProxy(GuildProxy.NAME);
        if (int.Parse(DBStore.instance.getGuildBase(68).Value) > pps.level)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("GuildBattleDes00006", DBStore.instance.getGuildBase(68).Value));

            return;
        }
        if (int.Parse(DBStore.instance.getGuildBase(87).Value) > gProxy.lobbyGuildInfo.serverInfo.level)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("GuildBattleDes00005", DBStore.instance.getGuildBase(87).Value));
            return;
        }
        // 军团召集
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        // Passing both checks sends the self info request and then the guild member list request.
        LeagueFightProxy.SendReqSelfInfo();
        if (gProxy != null)
        {

            gProxy.SendReqGuildMemberList(0);
        }

    }



    /// <summary>
    /// 点击抽卡按钮
    /// </summary>
    /// <param name="obj"></param>
    private void OnClickLotteryBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);


        LotteryProxy lotteryProxy = (LotteryProxy)Facade.RetrieveProxy(LotteryProxy.NAME);
        lotteryProxy.SendReqGetRecruitInfo();
        // LotteryWnd is opened with transData false here and true from the login lottery button,
        // with a different info request sent first.
        Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true, false, false, EUILayer.MaxLayer);

    }
    private void OnClickASevenTaskBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        TaskWnd.s_taskType = TaskProxy.TaskType.ASevenDayTask;
        TaskProxy taskProxy = (TaskProxy)Facade.RetrieveProxy(TaskProxy.NAME);
        taskProxy.SendReqASevenDayTasks();


        // The seven-day task type is set and the tasks are requested before ASevenTaskWnd opens.
        Game.GetUIManager().OpenWnd(ASevenTaskWnd.NAME, true, false, false, EUILayer.MaxLayer);
    }
    private void OnClickLoginLotteryBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);

        LotteryProxy lotteryProxy = (LotteryProxy)Facade.RetrieveProxy(LotteryProxy.NAME);
        lotteryProxy.SendReqGetLoginLotteryInfo();

        Game.GetUIManager().OpenWnd(LotteryWnd.NAME, true, false, true, EUILayer.MaxLayer);
    }
    private void OnClickShareBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);

        FBShareProxy FBShareP = (FBShareProxy)Facade.RetrieveProxy(FBShareProxy.NAME);
        FBShareP.SendReqShareInfo();

        Game.GetUIManager().OpenWnd(FBShareWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }


    private void OnClickActiveRecruitBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        // The pavilion flag is set before HeroRecruitWnd opens; the active recruit info request
        // follows the opening.
        MainSceneWnd.IsOpenstarPavilion = true;
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, true, null, EUILayer.MaxLayer);        
        HeroRecruitProxy.SendReqActiveRecruitInfo();
    }

    private void OnClickActiveTableBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(PlayerTurntableWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OnClickShopSpecialBtnBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OnClickActiveGiftBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(PlayerActiveGiftWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OnClickFiveOpenBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);

        TaskWnd.s_taskType = TaskProxy.TaskType.SevenOpenTask;
        TaskProxy taskProxy = (TaskProxy)Facade.RetrieveProxy(TaskProxy.NAME);
        // Here the window opens before the seven-day task request is sent.
        Game.GetUIManager().OpenWnd(SevenTaskWnd.NAME, true, false, null, EUILayer.MaxLayer);
        taskProxy.SendReqSevenDayTasks();
    }

    private void OnClickBackRewardBtn(GameObject obj)
    {

        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(PlayerBackGiftWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    private void OnClickActiveShopBtn(GameObject obj)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        Game.GetUIManager().OpenWnd(ActiveShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
        ActiveShopProxy.SendReqShopInfo();
    }

	private void ShowBagWnd(GameObject obj)
	{
		if (!PlayerProxy.allInitDataLoaded)
		{
			this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}

		Game.GetAudioManager().PlayUIAudio(700023, 0);
		PlayerBagProxy bagProxy = (PlayerBagProxy)Facade.RetrieveProxy(PlayerBagProxy.NAME);
		if(null != bagProxy)
		{
			// isRecvData is reset before the bag items are requested; this button plays sound
			// 700023 instead of 1001.
			bagProxy.isRecvData = false;
            bagProxy.SendReqBagItems();
		}
		Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}

    private void ShowSkillWnd(GameObject obj)
    {
        // No load guard. The skill tree proxy's received flag is reset before the role skills are
        // requested with 0.
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        SkillTreeProxy skillTreeProxy = (SkillTreeProxy)Facade.RetrieveProxy(SkillTreeProxy.NAME);
        if (null != skillTreeProxy)
        {
            skillTreeProxy.isRecvData = false;
            skillTreeProxy.SendReqRoleSkills(0);
        }
        Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
	
	public void ShowHeroWnd(GameObject go)
    {
        
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        Game.GetAudioManager().PlayUIAudio(1001, 0);
        HeroProxy heroProxy = (HeroProxy)Facade.RetrieveProxy(HeroProxy.NAME);
        if (heroProxy != null)
        {
            heroProxy.SendReqHeroList();
        }

        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    public void ShowWorldBossWnd(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        // Level-gated entries check PlayerLevelSatisfy; on failure, SystemLockCode1000001 is
        // formatted with the level from that module's config table and the module's name key.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_WORLDBOSS))
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), DBStore.instance.getWorldBossBase(14).Value[0], Game.GetLanguageByKey("MainUI00053")));
        }
    }

    public void ShowBarbarianBreakoutWnd(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        int level = playerProxy.playerBaseInfo.level;
        BarbarianBase mBase = DBStore.instance.getBarbarianBase(15);
        // The barbarian entry compares the player level with BarbarianBase 15's first value, then
        // only sends SendInvadeStatus(true); no window is opened here.
        if (level >= mBase.Value[0])
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            InvadeProxy InvadeP = (InvadeProxy)Facade.RetrieveProxy(InvadeProxy.NAME);
            InvadeP.SendInvadeStatus(true);
        }
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format( Game.GetLanguageByKey("SystemLockCode1000001"), mBase.Value[0], Game.GetLanguageByKey("Barbarian00001")));
        }
    }

    public void ShowTopMatchWnd(GameObject go)
    {
        if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }

        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        int level = playerProxy.playerBaseInfo.level;
        SanGuo.DB.Parameters mParameters = DBStore.instance.getParameters(56); // 竞技场开启条件等级 
        // The arena opens once the player level reaches Parameters 56's first value, after its
        // progress is requested.
        if (level >= mParameters.Value[0])
        {
            Game.GetAudioManager().PlayUIAudio(1001, 0);
            PeakednessArenaProxy.SendReqProgress();
            Game.GetUIManager().OpenWnd(PeakednessLobbyWnd.NAME, false, false);
        }
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), mParameters.Value[0], Game.GetLanguageByKey("MainUI00052")));
        }
    }

	public void ShowTeamPVEWnd(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TEAMBATTLE))
		{
	        Game.GetAudioManager().PlayUIAudio(1001, 0);
	
			TeamPVEProxy teamProxy = (TeamPVEProxy)Facade.RetrieveProxy(TeamPVEProxy.NAME);
            // Team PVE basic info is requested before the room lobby opens. The lock message reads
            // its level from Parameters 7.
            teamProxy.TeamChallenge.SendBasicInfo();
	        Game.GetUIManager().OpenWnd(TeamPVERoomLobbyWnd.NAME, false, false, null, EUILayer.MaxLayer);
		}
		else
		{
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), DBStore.instance.getParameters(7).Value[0], Game.GetLanguageByKey("IngameUI0054")));
		}
	
    }

    public void ShowtravelBtn(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_TRAVEL))
		{
            Game.GetAudioManager().PlayUIAudio(1001, 0);

            // Travel fetches this mediator from the Facade and calls OpenTravel, which repeats the
            // load guard and starts the scene fade.
            MainSceneWnd mMainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator(MainSceneWnd.NAME);

            mMainSceneWnd.OpenTravel(null);
        }
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), DBStore.instance.getTravelBase(1).Value[0], Game.GetLanguageByKey("IngameUI0056")));
        }
    }

	private void ShowEmbattleWnd(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // The main formation type is set both in EmbattleProxy's static and in the open data
        // passed to EmbattleSceneWnd.
        EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
        EmbattleSceneWnd.OpenEmbattleData OpenData = new EmbattleSceneWnd.OpenEmbattleData();
        OpenData.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, OpenData, EUILayer.MaxLayer);
    }


    public void OpenAppoint(GameObject obj)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0);
			// Office info is requested before AppointWnd opens; the lock level is parsed from
			// office base 1's string value.
			HeroOfficeProxy.SendReqOfficInfo();
			Game.GetUIManager().OpenWnd(AppointWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), int.Parse(DBStore.instance.getOfficeBase(1).Value), Game.GetLanguageByKey("OfficeUI1015")));
        }
    }

    #region 坊内资源点场景
    public void ToCampResSceneFadeInSceneLoadingEnd()
    {
		// Called at the end of the fade started by OpenMine, it enters CampResScene.
		CampResScene campResScene = (CampResScene)Game.GetScenesManager().GetCampResScene();
        campResScene.EnterScene(CampResScene.NAME);
    }
    #endregion

    public void OpenHome(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HOME))
		{
            // Opening home clears IsShowHomeGreenDot for the rest of the session.
            IsShowHomeGreenDot = false;
			Game.GetAudioManager().PlayUIAudio(1001, 0);
			Game.GetUIManager().OpenWnd(PlayerHomeWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), int.Parse(DBStore.instance.getHomeBase(9).Value), Game.GetLanguageByKey("IngameUI0057")));
        }
	}

    public void OpenMine(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_MINE))
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0);
			// The mine entry goes through the scene loading fade into CampResScene instead of
			// opening a window.
			this.SendNotification(StoryBattleCommand.SBSceneLoadingFadeInEnd, new TopLoadingWnd.SceneLoadingFadeInEnd(this.ToCampResSceneFadeInSceneLoadingEnd));
		}
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), DBStore.instance.getMineBase(1).Value[0], Game.GetLanguageByKey("CampChooseUI00000007")));
        }
    }
  
    public void OpenArtifact(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0);
			// Relics info is requested before RelicsWnd opens; the lock level comes from camp base
			// 150.
			RelicsProxy.SendReqRelicsInfo();
			Game.GetUIManager().OpenWnd(RelicsWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}
        else
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), int.Parse(DBStore.instance.getCampBase(150).Value), Game.GetLanguageByKey("RelicsUI016")));
        }
    }

    private void OpenTask(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001, 0);

        TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
        if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
        {
            // Both the daily and the main task lists are requested before TaskWnd opens. The task
            // server tip is then passed to OverServerSytemType.
            TaskProxy taskProxy = (TaskProxy)Facade.RetrieveProxy(TaskProxy.NAME);
            taskProxy.SendReqDailyTaskList();
            taskProxy.SendReqTaskList();
        }

        Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
        PlayerProxy playerProxy = (PlayerProxy)Facade.RetrieveProxy(PlayerProxy.NAME);
        playerProxy.OverServerSytemType((uint)ServerSytemType.MODULE_TIPS_TASK);
    }

    private void OpenSign(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        // mRewardRecordType 0 (sign) or 1 (gift) decides what PlayerGiftWnd is opened for. It is
        // also the value that NtyRewardRecord1 later uses for its red dot.
        VIPProxy.mRewardRecordType = 0;
		Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OpenHaoli(GameObject go)
    {
		if (!PlayerProxy.allInitDataLoaded)
        {
            this.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("LoginGameDataLoading"));
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        VIPProxy.mRewardRecordType = 1;
        Game.GetUIManager().OpenWnd(PlayerGiftWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }
	#endregion

	#region 帮助浮动界面开启

	public void OpenHelpWnd(Vector3 position, int wndID)
	{
		// The help window opens on the BaseCover layer, not MaxLayer; wndID is stored as
		// wifeHelpId.
		HelpWnd.OpenHelpData helpData = new HelpWnd.OpenHelpData();
		helpData.position = position;
		helpData.wifeHelpId = wndID;
		Game.GetUIManager().OpenWnd(HelpWnd.NAME, true, false, helpData, EUILayer.BaseCover);
	}

	#endregion
	#endregion
}
