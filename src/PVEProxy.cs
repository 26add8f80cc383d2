/*
 * Keeps the player's campaign progress on the client and turns it into views the UI can show. A
 * chapter list reply, whether from the server or from a cached copy, is parsed into several
 * pieces: the open chapters with their frontier scenes, the fully passed chapters, the best star
 * count per scene, the fight and reset counters per scene, and the listed box ids. These are
 * combined with the static chapter, scene and dropbox tables from DBStore to build per-chapter
 * scene and prize box states. A battle flow runs in order: PVEFightScene and the battle-ground
 * request record the target and a pre-fight exp snapshot, MSG_BATTLE_READY builds a
 * BattleResultInfo and bumps counters, and WinChangeToNextPoint or LoseOrReFight then advance
 * progress locally until the next chapter list replaces it. A separate record of seen maps,
 * chapters and scenes is loaded and saved through the server's key/buffer requests under
 * PVE_RECORD_INFO_ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System.IO;
using SanGuo.DB;
using Battle;
using System;

/// <summary>
/// Most query methods dereference mCurOpenChapters, mPassChapters, sceneStarDic, mSceneResetInfo
/// and chapterAndSceneBoxs, so they expect a chapter list to have been processed through
/// DealPVEDataMsg first.
/// </summary>
public class PVEProxy : NetProxy
{
    /// <summary>
    /// Groups the chapter table by map id so one map can offer a chapter per difficulty.
    /// </summary>
    public class PVEMapInfo
    {
        public int mapID;
        /// <summary>
        /// Difficulty to chapter id for the difficulties the player has reached on this map,
        /// refilled by DealChapterInfo after every chapter list; for each difficulty, the first
        /// chapter registered wins.
        /// </summary>
        public Dictionary<int, int> levelChpaterDic = new Dictionary<int, int>();
        /// <summary>
        /// Difficulty to the first Chapter row met for this map while Init enumerates the table;
        /// later chapters of the same map and difficulty are skipped.
        /// </summary>
        public Dictionary<int, Chapter> levelChapterInfoDic = new Dictionary<int, Chapter>();
    }

    /// <summary>
    /// A star-threshold reward attached to a chapter, built by InitChapterInfo and
    /// GetPrizeBoxByChapterID.
    /// </summary>
    public class ChapterPrizeBox
    {
        /// <summary>
        /// CLOSE when the chapter's star total is below needStar, OPEN when the box's dropbox id is
        /// still listed in chapterAndSceneBoxs, PASS otherwise.
        /// </summary>
        public enum OpenSate
        {
            CLOSE = 0,
            PASS = 1,
            OPEN = 2,
        }
        /// <summary>
        /// Dropbox row looked up from the IDCount.count of the chapter's box entry; that same count
        /// is the id matched against chapterAndSceneBoxs.
        /// </summary>
        public Dropbox box;
        /// <summary>
        /// Star total required, taken from IDCount.id.
        /// </summary>
        public int needStar;
        public OpenSate openSate;
    }


    /// <summary>
    /// A chapter paired with its summed best stars and its prize boxes; an instance also serves as
    /// the comparer for sorting.
    /// </summary>
    public class ChapterInfo : IComparer<ChapterInfo>
    {
        public enum OpenSate
        {
            CLOSE = 0,
            PASS = 1,
            OPEN = 2,
        }
        public Chapter chapter;
        public int curStar;
        public OpenSate openSate;
        public List<ChapterPrizeBox> boxs = new List<ChapterPrizeBox>();
        #region IComparer<ChapterInfo> Members

        /// <summary>
        /// Orders by ascending ChapterID: returns 1 when x's id is larger and -1 otherwise.
        /// </summary>
        public int Compare(ChapterInfo x, ChapterInfo y)
        {
            if (x.chapter.ChapterID > y.chapter.ChapterID)
            {
                return 1;
            }

            return -1;
        }
        #endregion
    }
    /// <summary>
    /// View of one scene; GetScenesByChpaterID sorts its list with a throwaway `new ChapterScene()`
    /// as the comparer.
    /// </summary>
    public class ChapterScene : IComparer<ChapterScene>
    {
        public enum OpenSate
        {
            CLOSE = 0,
            PASS = 1,
            OPEN = 2,
        }

        public Scene scene;
        /// <summary>
        /// Maximum stars for the scene from Scene.StarNum; 0 marks a scene without a star rating.
        /// </summary>
        public int totalStar;
        public int curStar;
        public OpenSate openSate;
        /// <summary>
        /// Filled from mSceneResetInfo only for scenes whose FightResetDiamond list is non-empty;
        /// other scenes keep 0.
        /// </summary>
        public int curFightCount;
        public int curResetCount;
        #region IComparer<ChapterScene> Members

        /// <summary>
        /// Orders by ascending scene.ID: returns 1 when x's id is larger, 0 when equal, -1 otherwise.
        /// </summary>
        public int Compare(ChapterScene x, ChapterScene y)
        {
            if (x.scene.ID > y.scene.ID)
            {
                return 1;
            }
            if (x.scene.ID == y.scene.ID)
            {
                return 0;
            }

            return -1;
        }
        #endregion
    }
    /// <summary>
    /// Post-battle summary built from NGBattleNotify, holding the leader's and the other heroes'
    /// level, exp and HP before and after the fight.
    /// </summary>
    public class BattleResultInfo
    {
        /// <summary>
        /// Fields prefixed last hold values from before the battle and fields prefixed cur hold
        /// values after it; HP fields are filled only by SetTrialsCurCampInfo.
        /// </summary>
        public class HeroInfo
        {
            public uint tid;
            public uint skinID;
            public uint lastLevel;
            public uint lastExp;
            public uint lastMaxExp;
            public uint curLevel;
            public uint curExp;
            public uint curMaxExp;
            public uint curHP;
            public uint totalHP;
            public uint grade;
            public uint awakeLv;
            public uint armsLv;
            public uint star;
            /// <summary>
            /// Set only for the leader, from the camp notify.
            /// </summary>
            public bool isRelive=false;
        }
        public uint battleType;
        public byte star;
        public HeroInfo leader;
        /// <summary>
        /// Non-leader heroes only; the entry flagged leader == 1 in the message is never added
        /// here.
        /// </summary>
        public List<HeroInfo> generls;
        public List<NGBattleCurrency> currencysInfo;
        public List<NGBattleItem> itemsInfo;

        /// <summary>
        /// Builds the summary. Stars, battle type, currencies and items are copied straight from
        /// the message, then the hero lists are filled. The HeroProxy account values are updated as
        /// a side effect for carbon and activity battles.
        /// </summary>
        public BattleResultInfo(NGBattleNotify msg, HeroProxy heroProxy,PVEProxy pveProxy,PlayerProxy playerProxy)
        {
            star = msg.star;
            battleType = msg.battleType;
            currencysInfo = msg.currencysInfo;
            itemsInfo = msg.itemsInfo;
            leader = null;
            generls = new List<HeroInfo>();
            // A leader exists only in carbon and activity battles. For every other module it stays
            // null, so SetTrialsCurCampInfo skips the main hero.
            if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON
                || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
            {
                if (pveProxy.oldHeroInfo != null)
                {
                    // The snapshot object from RecordPreFightInfo is reused rather than copied.
                    // The cur fields are written into that same instance, and a later notify
                    // without a new snapshot keeps the old last values.
                    leader = pveProxy.oldHeroInfo;
                    // Read from PlayerProxy at notify time, so the player values there are taken
                    // as already reflecting the battle.
                    leader.curLevel = (uint)playerProxy.level;
                    leader.curExp = (uint)playerProxy.curLevelExp;
                    leader.curMaxExp = (uint)playerProxy.curLevelExpMax;
                }
            }
            if (heroProxy != null)
            {
                for (int i = 0; i < msg.herosInfo.Count; i += 1)
                {
                    if (msg.herosInfo[i].leader == 1)
                    {
                        // The leader entry only pushes its new level and exp into HeroProxy and
                        // produces no HeroInfo.
                        heroProxy.SetAccountValue(msg.herosInfo[i].tid, (int)msg.herosInfo[i].level, msg.herosInfo[i].exp);
                    }
                    else
                    {
                        HeroInfo info = new HeroInfo();
                        info.tid = msg.herosInfo[i].tid;
                        info.curLevel = msg.herosInfo[i].level;
                        info.curExp = msg.herosInfo[i].exp;
                        // The pre-battle values must be read before SetAccountValue runs below.
                        // Reading them afterwards would make the last and cur values identical.
                        RecruitHero heroInfo = heroProxy.GetRecruitHero(info.tid);
                        info.skinID = heroInfo.SkinID;
                        info.lastLevel = heroInfo.Level;
                        info.lastExp = (uint)heroInfo.HeroCurExp;
                        info.lastMaxExp = (uint)heroInfo.HeroExpMax;
                        info.grade = (uint)heroInfo.Grade;
                        info.awakeLv = (uint)heroInfo.HeroTalentData.AwakeLevel;
                        info.armsLv = (uint)heroInfo.GetHeroArms.GetLevel;
                        info.star = heroInfo.Star;
                        // Only these two modules write the new level and exp back to HeroProxy
                        // here; for other modules HeroProxy is left as it was.
                        if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON
                            || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
                        {
                            heroProxy.SetAccountValue(info.tid, (int)info.curLevel, info.curExp);
                        }
                        // Read after SetAccountValue. For carbon and activity battles it reflects
                        // the cap of the new level, so a hero going from level 9 to 10 shows the
                        // level 10 cap. For other modules it equals lastMaxExp.
                        info.curMaxExp = (uint)heroInfo.HeroExpMax;
                        generls.Add(info);
                    }
                }
            }
            if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON 
                && pveProxy.curPveRecord != null)
            {
                // A scene with no star rating reports 0 stars whatever the server sent. A scene
                // missing from the table also comes back with totalStar 0.
                ChapterScene scene = pveProxy.GetSceneBySceneID((int)pveProxy.curPveRecord.sceneID);
                if (scene.totalStar == 0)
                {
                    star = 0;
                }
            }
        }
        /// <summary>
        /// Merges current HP from a trials or camp notify into the summary. The main hero's entry
        /// goes to leader, and other entries are matched to generls by tid. Entries with no
        /// matching general are ignored, as are main-hero entries when leader is null.
        /// </summary>
        public void SetTrialsCurCampInfo(HeroProxy heroProxy, NGNtyTrialsCurCampInfo trialsCurCampInfo)
        {
            if (trialsCurCampInfo != null)
            {
                foreach (var campInfo in trialsCurCampInfo.curCampInfoList)
                {
                    if (campInfo.isMainHero == 1 && leader != null)
                    {
                        // 主角只有一份数据
                        leader.curHP = campInfo.curHP;
                        // The maximum HP comes from the recruited hero's HP property, not from the
                        // message.
                        leader.isRelive = campInfo.isRelive == 1 ? true : false;
                        leader.totalHP = (uint)heroProxy.GetRecruitHero(campInfo.tid).AllProperty[CommonDefine.HeroProperty.HP];
                        continue;
                    }

                    if (generls != null)
                    {
                        foreach (var general in generls)
                        {
                            if (general.tid == campInfo.tid)
                            {
                                general.curHP = campInfo.curHP;
                                // Generals are always marked not revived, whatever the message's
                                // flag says.
                                general.isRelive = false;
                                general.totalHP = (uint)heroProxy.GetRecruitHero(campInfo.tid).AllProperty[CommonDefine.HeroProperty.HP];
                                break;
                            }
                        }
                    }
                }
            }
        }
    }

    //pve精英扫荡统计
    public class PVESweepItemInfo
    {
        public int itemID;          //物品ID
        public int needCount;       //物品需求数量
        public int curCount;        //扫掉的物品数量
    }

    /// <summary>
    /// Key under which this proxy is registered and later fetched through Facade.RetrieveProxy.
    /// </summary>
    public static string NAME = "PVEProxy";
    /// <summary>
    /// Each record pairs an open chapter with its frontier scene. Scenes with lower ids in that
    /// chapter count as passed and higher ones as closed. DealChapterInfo may add records that the
    /// server did not send, and a win at the frontier advances sceneID locally.
    /// </summary>
    List<NGTChapRecord> mCurOpenChapters;       //当前开启的章节
    /// <summary>
    /// Chapters whose scenes all show as PASS; replaced wholesale by each chapter list.
    /// </summary>
    List<uint> mPassChapters;                   //全通过的章节
    /// <summary>
    /// Per-scene fight count and reset count. Replaced by each chapter list, then raised locally by
    /// battle results, sweeps and reset acks until the next list arrives.
    /// </summary>
    Dictionary<uint, NGTSceneReset> mSceneResetInfo;
    public int lastSelectLevel;
    /// <summary>
    /// Replaced by each chapter list, extended without duplicates by MSG_NTY_CHAPTER_BOX, and
    /// shrunk by SendOpenChapterBox.
    /// </summary>
    public List<uint> chapterAndSceneBoxs;       // 已开启的章节奖励ID
    /// <summary>
    /// Best star count per scene id; a missing key means the scene has no recorded result. Local
    /// updates only raise a value and never lower it.
    /// </summary>
    public Dictionary<uint, byte> sceneStarDic = new Dictionary<uint, byte>();
    /// <summary>
    /// Cleared whenever openFightModule is assigned or PVEFightScene runs, so a stale result never
    /// carries into the next battle.
    /// </summary>
    public BattleResultInfo battleReultInfo;
    public FightStats fightStats;
    public bool mShowNextScene;
    /// <summary>
    /// Scene that HandlePVESweep credits with sweep runs; it must be assigned before the sweep
    /// reply arrives, because SendReqPVESweep does not set it.
    /// </summary>
    public uint curSweepSceneID;
    public bool pveSceneFromGuide = false;      //pve副本从引导来

    private SERVER_MODULE_ID mOpenFightModule;
    /// <summary>
    /// Any assignment, even of the current value, drops the last battle result and stats.
    /// </summary>
    public SERVER_MODULE_ID openFightModule
    {
        get
        {
            return mOpenFightModule;
        }
        set
        {
            battleReultInfo = null;
            fightStats = null;
            mOpenFightModule = value;
            // Leaving carbon mode drops curPveRecord, so the carbon-only branches in
            // BattleResultInfo and HandleBattleResult cannot act on a previous campaign fight.
            if (mOpenFightModule != SERVER_MODULE_ID.ID_MODULE_CARBON)
            {
                curPveRecord = null;
            }
        }
    }
    public bool isPlayPrologue = false;

    /// <summary>
    /// Gate for SendReqChapterList: no chapter list request is sent while this is false.
    /// HandlePVEData resets it after each list.
    /// </summary>
    public bool shouldRefresh = false;          //战斗后是否需要刷新当前副本状态
    /// <summary>
    /// Single key used both to fetch and to save the seen-marker record.
    /// </summary>
    private static uint PVE_RECORD_INFO_ID = 60000; // PVE记录Key

    /// <summary>
    /// Set by PVEFightScene. It is cleared by DealPVEDataMsg, by switching to a non-carbon module,
    /// and by WinChangeToNextPoint when a chapter's last scene is won.
    /// </summary>
    public NGTChapRecord curPveRecord;  //当前服务器记录下的信息


    /// <summary>
    /// Scene the UI should show next. Set by the win and loss handlers, cleared by
    /// SendReqChapterList, and passed as the body of the chapter list notification when
    /// mShowNextScene is set.
    /// </summary>
    public NGTChapRecord willShowChap ; ///战斗胜利的下一个副本（通关后为null）
    public bool showSceneWnd; // 是否是下一个关卡界面
    /// <summary>
    /// Null until HandlePVENewRecord receives a reply for PVE_RECORD_INFO_ID or SetPVENewRecord is
    /// called; the IsNew methods read it directly.
    /// </summary>
    private NGTPVERecordInfo mPVERecordInfo;
    /// <summary>
    /// Scene id to chapter id, built once and kept across later Init calls. A scene listed in
    /// several chapters maps to the first chapter enumerated.
    /// </summary>
    public Dictionary<int, int> sceneToChapterDic;
	
	///副本 ID ////////副本地图信息
    private Dictionary<int, PVEMapInfo> mMapInfoDic = new Dictionary<int, PVEMapInfo>();
	
    public bool fromGuideFightEnd = false;      //[新手]当前战斗战胜的结算信息
    /// <summary>
    /// Player level and exp captured before a carbon battle; BattleResultInfo turns this same
    /// object into its leader.
    /// </summary>
    BattleResultInfo.HeroInfo oldHeroInfo =null;  //保存第一次更新副本经验信息

    /// <summary>
    /// Replaced by every successful stamina reward notify; nothing here clears it.
    /// </summary>
    public NGNtyStaminaReward ntyStaminaReward = null;//耐力竟技场，勇闯天涯   战力加成
	
    /// <summary>
    /// The exact request object sent, kept so later code can compare the server's battle report
    /// against what was asked for.
    /// </summary>
    public NGReqAcitivityBattleGround lastAcitivityBattleGround=null;//最近提交的众包活动的地图信息（用于战斗后得到众包战报信息，线上看到的战报和服务器发的不一样）
	
    public uint lastLeaguePveBattleID=0; //最近提交的工会PVE战斗id

    public PVESweepItemInfo cacheSweepItemInfo;

    /// <summary>
    /// Rebuilds the per-map grouping from the whole chapter table. Clearing mMapInfoDic also
    /// discards every levelChpaterDic, so DealChapterInfo must refill them afterwards. For example,
    /// if chapters 101 and 102 are both on map 1 at difficulty 1, levelChapterInfoDic[1] holds
    /// whichever one the table enumerates first.
    /// </summary>
    public void Init()
    {

        mMapInfoDic.Clear();
        foreach (Chapter chapterInfo in SanGuo.DB.DBStore.instance.ChapterDic().Values)
        {
            PVEMapInfo mapInfo = null;
            if (mMapInfoDic.ContainsKey(chapterInfo.MapID))
            {
                mapInfo = mMapInfoDic[chapterInfo.MapID];
            }
            else
            {
                mapInfo = new PVEMapInfo();
                mMapInfoDic.Add(chapterInfo.MapID, mapInfo);
                mapInfo.levelChapterInfoDic.Clear();
            }
            mapInfo.mapID = chapterInfo.MapID;
            if (!mapInfo.levelChapterInfoDic.ContainsKey(chapterInfo.Difficulty))
            {
                mapInfo.levelChapterInfoDic.Add(chapterInfo.Difficulty, chapterInfo);
            }

        }
        // Built only once, since the scene-to-chapter relation comes from static data.
        if (null == sceneToChapterDic)
        {
            sceneToChapterDic = new Dictionary<int, int>();
            foreach (Chapter chapterInfo in SanGuo.DB.DBStore.instance.ChapterDic().Values)
            {
                foreach (int sceneID in chapterInfo.Fights)
                {
                    if (!sceneToChapterDic.ContainsKey(sceneID))
                    {
                        sceneToChapterDic[sceneID] = chapterInfo.ChapterID;
                    }
                }
            }
        }
    }
    List<int> mListMSGInterests = new List<int>()
    {
        EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST, EVENT_NET_DATA.MSG_ACK_OPEN_CHAPTER_BOX, EVENT_NET_DATA.MSG_BATTLE_READY,
        EVENT_NET_DATA.MSG_ACK_PVE_SWEEP_DROP, EVENT_NET_DATA.MSG_NTY_CHAPTER_BOX, EVENT_NET_DATA.MSG_NTY_TRIALS_CUR_CAMP_INFO,
        EVENT_NET_DATA.MSG_NTY_CAMP_MINE_CUR_CAMP_INFO, EVENT_NET_DATA.MSG_BATTLE_START, EVENT_NET_DATA.MSG_ACK_CARBON_BATTLE_GROUND,
        EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_GROUND, EVENT_NET_DATA.MSG_ACK_ON_LEAGUE_PVE_BATTLE_GROUND, EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_GROUND_NEW,
        EVENT_NET_DATA.MSG_ACK_CARBON_BATTLE_SUBMIT, EVENT_NET_DATA.MSG_ACK_TRIALS_BATTLE_SUBMIT, EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_SUBMIT,
        EVENT_NET_DATA.MSG_ACK_ON_LEAGUE_PVE_BATTLE_SUBMIT, EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_SUBMIT_NEW, EVENT_NET_DATA.MSG_ACK_RESET_PVE_FIGHT_COUNT,
        EVENT_NET_DATA.MSG_ACK_KEY_BUFF, EVENT_NET_DATA.MSG_NTY_STAMINA_REWARD
    };
    #region 消息处理
    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    /// <summary>
    /// Each notification id is tested by an independent if, not else-if, so one id can run several
    /// branches. For example, a carbon submit ack runs both the success branch and the error
    /// re-broadcast check, and only one of the two acts depending on uMsgErrno.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        NetEventData data = notification.Body as NetEventData;
        // Processed regardless of uMsgErrno.
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST)
        {
			

            HandlePVEData(data);
        }
        // On success the ack is re-sent with no body, so listeners learn only that the open
        // succeeded.
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_OPEN_CHAPTER_BOX 
            && data.head.uMsgErrno == 0)
        {
            SendNotification(EVENT_NET_DATA.MSG_ACK_OPEN_CHAPTER_BOX);
        }
        if (notification.ID == EVENT_NET_DATA.MSG_BATTLE_READY)
        {
            HandleBattleResult(data);
        }
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_PVE_SWEEP_DROP)
        {
            HandlePVESweep(data);
        }
        if (notification.ID == EVENT_NET_DATA.MSG_NTY_CHAPTER_BOX)
        {
            HandNtyChapterBox(data);
        }
        if (notification.ID == EVENT_NET_DATA.MSG_NTY_TRIALS_CUR_CAMP_INFO || notification.ID == EVENT_NET_DATA.MSG_NTY_CAMP_MINE_CUR_CAMP_INFO)
        {
            HandleNtyTrialsOrMineCampInfo(data);
        }
        // Battle start and battle-ground acks are re-broadcast with the original NetEventData, so
        // listeners parse the payload themselves.
        if (notification.ID == EVENT_NET_DATA.MSG_BATTLE_START 
            || notification.ID == EVENT_NET_DATA.MSG_ACK_CARBON_BATTLE_GROUND
            || notification.ID == EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_GROUND
            || notification.ID == EVENT_NET_DATA.MSG_ACK_ON_LEAGUE_PVE_BATTLE_GROUND
            || notification.ID == EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_GROUND_NEW)
        {
            SendNotification(notification.ID, notification.Body);
        }

        // After a successful carbon submit the current record's plot flag is set and any borrowed
        // friend hero is released.
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_CARBON_BATTLE_SUBMIT && data.head.uMsgErrno == 0)
        {
            NGAckCarbonBattleSubmit msg = new NGAckCarbonBattleSubmit();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // curPveRecord is a separate object created by PVEFightScene, so this sets plot on it
            // alone; the matching mCurOpenChapters entry, which CheckSceneHasPlot and IsFirstFight
            // read, is not changed here.
            if (curPveRecord != null && curPveRecord.sceneID == msg.sceneID)
            {
                curPveRecord.plot = 1;
            }

            FriendProxy proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            proxy.ClearFriendHero();
        }

        if (notification.ID == EVENT_NET_DATA.MSG_ACK_TRIALS_BATTLE_SUBMIT && data.head.uMsgErrno == 0)
        {
            FriendProxy proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            proxy.ClearFriendHero();
        }
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_SUBMIT && data.head.uMsgErrno == 0)
        {
            FriendProxy proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
            proxy.ClearFriendHero();
        }
        // Failed submits of the five battle types are re-broadcast with the whole NetEventData, so
        // listeners can read the error number from its head.
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_SUBMIT
            || notification.ID == EVENT_NET_DATA.MSG_ACK_CARBON_BATTLE_SUBMIT
            || notification.ID == EVENT_NET_DATA.MSG_ACK_ON_LEAGUE_PVE_BATTLE_SUBMIT
            || notification.ID == EVENT_NET_DATA.MSG_ACK_TRIALS_BATTLE_SUBMIT
            || notification.ID == EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_SUBMIT_NEW)
        {
            if (data.head.uMsgErrno != 0)
            {
                SendNotification(notification.ID, data);
            }
        }

        // Reset acks are handled even on failure; the handler itself checks uMsgErrno.
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_RESET_PVE_FIGHT_COUNT)
        {
            HandleAckResetPVEFightCount(notification, data);
        }

        if (notification.ID == EVENT_NET_DATA.MSG_ACK_KEY_BUFF)
        {
            // 获取数据处理
            HandlePVENewRecord(data);
        }
        // Only successful notifies replace the stored reward.
        if (notification.ID == EVENT_NET_DATA.MSG_NTY_STAMINA_REWARD && data.head.uMsgErrno == 0)
        {
            ntyStaminaReward = new NGNtyStaminaReward();
            CommonFunc.ReadMSGByStream(ntyStaminaReward, data.buf);
        }
    }

    /// <summary>
    /// Loads the seen-marker record from a key/buffer reply. Replies for other keys and failed
    /// replies leave the current record untouched. An empty buffer yields a fresh empty record.
    /// </summary>
    void HandlePVENewRecord(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckKeyBuff msg = new NGAckKeyBuff();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            // 当前玩家PVE功能数据
            if (msg.key == PVE_RECORD_INFO_ID)
            {
                if (msg.buff.Length > 0)
                {
                    mPVERecordInfo = new NGTPVERecordInfo();
                    try
                    {
                        // If the stored bytes cannot be parsed, an empty record replaces them both
                        // locally and on the server through SendSetPVERecord, so every earlier
                        // seen marker is discarded.
                        CommonFunc.ReadMSGByStream(mPVERecordInfo, msg.buff);
                    }
                    catch (System.Exception)
                    {
                        mPVERecordInfo = new NGTPVERecordInfo();
                        SendSetPVERecord();
                    }
                }
                else
                {
                    mPVERecordInfo = new NGTPVERecordInfo();
                }
            }
        }
    }

    /// <summary>
    /// 处理重置副本的返回信息
    /// </summary>
    void HandleAckResetPVEFightCount(INotification notification, NetEventData data)
    {
        // A successful reset adds one to the scene's reset count and zeroes its fight count. For
        // example, fight 3 and reset 0 become fight 0 and reset 1, and a scene with no entry yet
        // starts at reset 1. Scenes missing from the table are ignored, and the ack is re-sent
        // without a body only on success.
        if (data.head.uMsgErrno == 0)
        {
            NGReqAckResetFight ackMsg = new NGReqAckResetFight();
            CommonFunc.ReadMSGByStream(ackMsg, data.buf);
            if (mSceneResetInfo.ContainsKey(ackMsg.sceneID))
            {
                Scene sInfo = DBStore.instance.getScene((int)ackMsg.sceneID);
                if (sInfo != null)
                {
                    mSceneResetInfo[ackMsg.sceneID].curResetCount++;
                    mSceneResetInfo[ackMsg.sceneID].curFightCount = 0;
                }
            }
            else
            {
                Scene sInfo = DBStore.instance.getScene((int)ackMsg.sceneID);
                if (sInfo != null)
                {
                    NGTSceneReset sceneReset = new NGTSceneReset();
                    sceneReset.sceneID = ackMsg.sceneID;
                    sceneReset.curResetCount = 1;
                    sceneReset.curFightCount = 0;
                    mSceneResetInfo.Add(ackMsg.sceneID, sceneReset);
                }
            }
            SendNotification(notification.ID);
        }
    }

    /// <summary>
    /// Merges current HP from a camp notify into the existing battle result. Nothing happens when
    /// no result has been built yet, so the notify is useful only after MSG_BATTLE_READY has been
    /// handled.
    /// </summary>
    void HandleNtyTrialsOrMineCampInfo(NetEventData data)
    {
        if (data != null && data.head.uMsgErrno == 0)
        {
            NGNtyTrialsCurCampInfo info = new NGNtyTrialsCurCampInfo();
            CommonFunc.ReadMSGByStream(info, data.buf);
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            if (null != heroProxy && null != battleReultInfo)
            {
                if ((openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS || openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE
                    || openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT
                    || openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE
                    || openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE))
                {
                    // For trials, camp mine and league fights this is the only place
                    // MSG_BATTLE_READY is sent, because HandleBattleResult holds it back for them.
                    // For team and invade battles HandleBattleResult has already sent it, so
                    // listeners receive it a second time after the HP merge.
                    battleReultInfo.SetTrialsCurCampInfo(heroProxy, info);
                    SendNotification(EVENT_NET_DATA.MSG_BATTLE_READY);
                }
            }
        }
    }

    //过图奖励
    void HandNtyChapterBox(NetEventData data)
    {
        // Adds newly granted box ids, creating the list if no chapter list has arrived yet and
        // skipping ids already present.
        if (data != null)
        {
            NGNtyChpaterBox msg = new NGNtyChpaterBox();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            if (null == chapterAndSceneBoxs)
            {
                chapterAndSceneBoxs = new List<uint>();
            }
            for (int i = 0; i < msg.boxes.Count; i++)
            {
                if (!chapterAndSceneBoxs.Contains(msg.boxes[i]))
                {
                    chapterAndSceneBoxs.Add(msg.boxes[i]);
                }
            }
        }
    }
    /// <summary>
    /// 是否进入的当前副本是有剧情的
    /// </summary>
    public bool CheckSceneHasPlot()
    {
        // Returns true at most once per user id and scene on this device, and calling it records
        // that fact. It needs a current record that is the frontier of an open chapter with plot
        // not 1. The scene must also have a non-empty PlotID list, and no PlayerPrefs key may
        // exist yet.
        if (curPveRecord == null)
        {
            return false;
        }
        bool isFirst = false;
        for (int i = 0; i < mCurOpenChapters.Count; i++)
        {
            if (mCurOpenChapters[i].chapterID == curPveRecord.chapterID && mCurOpenChapters[i].sceneID == curPveRecord.sceneID)
            {
                if (mCurOpenChapters[i].plot == 1)
                {
                    return false;
                }
                isFirst = true;
            }
        }
        ///打第一次
        if (isFirst)
        {
            // Reached only when the current scene is a frontier scene whose plot flag is not 1.
            Scene scene = DBStore.instance.getScene((int)curPveRecord.sceneID);
            if (scene != null)
            {
                if (scene.PlotID != null)
                {
                    if (scene.PlotID.Count > 0)
                    {
                        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                        // Key shape is user id, then "scene:", then scene id; for example, user
                        // 123 and scene 45 give "123scene:45". Setting it below makes the next
                        // call for that scene return false.
                        string scenPlayKey = player.playerBaseInfo.userID.ToString() + "scene:" + scene.ID.ToString();
                        if (PlayerPrefs.HasKey(scenPlayKey))
                        {
                            return false;
                        }
                        PlayerPrefs.SetInt(scenPlayKey, 1);
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }
         }
        return false;
    }
    ///是不是第一次进入这个关卡
    public bool IsFirstFight()
    {
        // True when the current scene is the frontier of an open chapter and either its plot flag
        // is 0 or it has no star entry yet. Scenes behind the frontier and scenes in passed
        // chapters return false.
        if (curPveRecord == null)
        {
            return false;
        }
        for (int i = 0; i < mCurOpenChapters.Count; i++)
        {
            if (mCurOpenChapters[i].chapterID == curPveRecord.chapterID && mCurOpenChapters[i].sceneID == curPveRecord.sceneID)
            {
                if (mCurOpenChapters[i].plot == 0 || !sceneStarDic.ContainsKey(mCurOpenChapters[i].sceneID))
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Handles the server's post-battle notify. It builds the result summary, clears the level-up
    /// flag, and counts a carbon fight. It records league stars, then announces MSG_BATTLE_READY
    /// unless a camp HP notify is still expected.
    /// </summary>
    void HandleBattleResult(NetEventData data)
    {
        if (data != null)
        {
            // 设置战斗后服务器通知处理逻辑
            NGBattleNotify msg = new NGBattleNotify();
            // battleReultInfo stays null when HeroProxy cannot be found.
            CommonFunc.ReadMSGByStream(msg, data.buf);
            battleReultInfo = null;
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (heroProxy != null)
            {
                battleReultInfo = new BattleResultInfo(msg, heroProxy, this,playerProxy);
            }

            PlayerLvUpProxy playerLvUpProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            playerLvUpProxy.PVELvUp = false;

            // 当前是副本则处理数据
            if (mOpenFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON && curPveRecord != null)
            {
                // Every carbon battle with a current record counts as one fight, whatever the star
                // result.
                if (mSceneResetInfo.ContainsKey(curPveRecord.sceneID))
                {
                    mSceneResetInfo[curPveRecord.sceneID].curFightCount++;
                }
                else
                {
                    NGTSceneReset sceneReset = new NGTSceneReset();
                    sceneReset.sceneID = curPveRecord.sceneID;
                    sceneReset.curFightCount = 1;
                    sceneReset.curResetCount = 0;
                    mSceneResetInfo.Add(curPveRecord.sceneID, sceneReset);
                }
            }

            if (mOpenFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT)
            {
                LegionCheckpointProxy legionCheckpointProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
                // A league battle with at least one star stores that count on the pending commit
                // data. A zero-star result drops the pending data entirely.
                if (legionCheckpointProxy.CommitCommPveBattleData != null)
                {
                    if (battleReultInfo.star > 0)
                    {
                        Debug.Log("Ick stat = " + battleReultInfo.star);
                        legionCheckpointProxy.CommitCommPveBattleData.stars = battleReultInfo.star;
                    }
                    else
                    {
                        Debug.Log("失败，不记录星级，stat = " + battleReultInfo.star);
                        legionCheckpointProxy.CommitCommPveBattleData = null;
                    }
                }
                else
                {
                    Debug.LogWarning("军团普通副本战报未提交");
                    
                }
            }

            // 试炼模块不处理
            if (mOpenFightModule != SERVER_MODULE_ID.ID_MODULE_TRIALS && openFightModule != SERVER_MODULE_ID.ID_MODULE_CAMP_MINE && openFightModule != SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT)
            {
                // Trials, camp mine and league fights wait for HandleNtyTrialsOrMineCampInfo to
                // send MSG_BATTLE_READY after the HP merge.
                SendNotification(EVENT_NET_DATA.MSG_BATTLE_READY);
            }
        }
    }
    // pve 扫荡的掉落结果
    void HandlePVESweep(NetEventData data)
    {
        // Each entry in dropList counts as one fight on curSweepSceneID. For example, a scene with
        // fight count 2 that receives 3 drop entries ends at 5. The parsed message is then
        // forwarded to listeners.
        if (data != null)
        {
            NGAckPVESweepDrop msg = new NGAckPVESweepDrop();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // 扫荡胜利，计算次数
            if (mSceneResetInfo.ContainsKey(curSweepSceneID))
            {
                mSceneResetInfo[curSweepSceneID].curFightCount += (ushort)msg.dropList.Count;
            }
            else
            {
                NGTSceneReset sceneReset = new NGTSceneReset();
                sceneReset.sceneID = curSweepSceneID;
                sceneReset.curFightCount = (ushort)msg.dropList.Count;
                sceneReset.curResetCount = 0;
                mSceneResetInfo.Add(curSweepSceneID, sceneReset);
            }
            PlayerLvUpProxy playerLvUpProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            playerLvUpProxy.PVELvUp = false;
            SendNotification(EVENT_NET_DATA.MSG_ACK_PVE_SWEEP_DROP, msg);
        }
    }

    /// <summary>
    /// Packs the current campaign state into a cache item keyed by the chapter list message id, in
    /// the NGAckChapterList layout that DealPVEDataMsg accepts.
    /// </summary>
    public ClientWriteCacheDataItem SavePVEData()
    {
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = (uint)EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST;
        MemoryStream stream = CommonFunc.GetMSGStream(GetPVEData());
        // Rewinds before reading so the copy starts at the first byte wherever the serializer left
        // the stream's position.
        stream.Seek(0, 0);
        byte[] buff = new byte[stream.Length];
        stream.Read(buff, 0, buff.Length);
        // len is cast to ushort, so it wraps for payloads of 65536 bytes or more while data still
        // holds the full array.
        item.len = (ushort)buff.Length;
        item.data = buff;
        return item;

    }
    /// <summary>
    /// Same packing as SavePVEData, applied to the seen-marker record under its own fixed cache
    /// key.
    /// </summary>
    public ClientWriteCacheDataItem SavePVERecordData()
    {
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = 47621;
        MemoryStream stream = CommonFunc.GetMSGStream(GetPVERecordInfo());
        stream.Seek(0, 0);
        byte[] buff = new byte[stream.Length];
        stream.Read(buff, 0, buff.Length);
        item.len = (ushort)buff.Length;
        item.data = buff;
        return item;
    }


    /// <summary>
    /// 获取缓存的副本信息
    /// </summary>
    public NGAckChapterList GetPVEData()
    {
        // Rebuilds a chapter list message from local state, so it includes stars and counters
        // raised locally since the last server list. The reset entries and open chapter records
        // are added as the same objects this proxy keeps, not copies.
        NGAckChapterList msg = new NGAckChapterList();
        msg.boxes.Clear();
        // 缓存信息不为空,讲缓存信息赋值到消息中 
        if (chapterAndSceneBoxs.Count > 0)
        {
            msg.boxes.AddRange(chapterAndSceneBoxs);
        }
        msg.sceneStars.Clear();
        if (sceneStarDic.Count > 0)
        {
            // Star entries follow the dictionary's enumeration order rather than the order the
            // server sent them in.
            foreach (uint id in sceneStarDic.Keys)
            {
                NGTSceneStar sceneStar = new NGTSceneStar();
                sceneStar.id = id;
                sceneStar.count = sceneStarDic[id];
                msg.sceneStars.Add(sceneStar);
            }
        }

        msg.sceneResetInfo.Clear();
        if (mSceneResetInfo != null && mSceneResetInfo.Count > 0)
        {
            msg.sceneResetInfo.AddRange(mSceneResetInfo.Values);
        }

        msg.passChapters.Clear();
        if (mPassChapters.Count > 0)
        {
            msg.passChapters.AddRange(mPassChapters);
        }

        msg.curChapters.Clear();
        if (mCurOpenChapters.Count > 0)
        {
            msg.curChapters.AddRange(mCurOpenChapters);
        }
        return msg;
    }

    /// <summary>
    /// Returns the live record, so changes made through it affect this proxy's state directly.
    /// </summary>
    public NGTPVERecordInfo GetPVERecordInfo()
    {
        return mPVERecordInfo;
    }
    /// <summary>
    /// Replaces the record wholesale without saving it to the server.
    /// </summary>
    public void SetPVENewRecord(NGTPVERecordInfo pveRecordInfo)
    {
        mPVERecordInfo = pveRecordInfo;
    }

    /// <summary>
    /// 处理缓存的数据信息
    /// </summary>
    public void DealPVEDataMsg(NGAckChapterList msg)
    {
        // Init must come first, because DealChapterInfo indexes mMapInfoDic by map id and expects
        // empty levelChpaterDic maps. DealSceneStar must run before DealChapterInfo, because the
        // records it adds pick the first scene without stars.
        Init();
        // The list is taken from the message as is, so later changes go to the message's own list.
        chapterAndSceneBoxs = msg.boxes;
        DealSceneStar(msg);
        DealChapterInfo(msg);
        DealSceneResetInfo(msg);

        NGTChapRecord chapRecord = null;
        // A next-scene hint is sent only when the request asked for it through
        // SendReqChapterList(true); otherwise the notification carries null.
        if (mShowNextScene && willShowChap != null)
        {
            /// 当前显示章节信息
            chapRecord = willShowChap;
            SendNotification(EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST, chapRecord);
        }
        else
        {
            SendNotification(EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST, null);
        }

        // Dropping the current record makes CheckSceneHasPlot, IsFirstFight and
        // WinChangeToNextPoint inert until PVEFightScene runs again.
        curPveRecord = null;
    }

    /// <summary>
    /// 接受章节信息
    /// 改成接收协议3后延迟
    /// </summary>
    void HandlePVEData(NetEventData data)
    {
        if (data != null)
        {
            NGAckChapterList msg = new NGAckChapterList();
            CommonFunc.ReadMSGByStream(msg, data.buf);
            DealPVEDataMsg(msg);
            // Clearing the flag means later SendReqChapterList calls send nothing until a win or a
            // showNextScene request sets it again.
            shouldRefresh = false;
        }
    }

    /// <summary>
    /// 处理当前章节信息
    /// </summary>
    void DealChapterInfo(NGAckChapterList msg)
    {
        ///要开启章节信息
        List<NGTChapRecord> chapters = new List<NGTChapRecord>();
        // Starts from the server's open records; records for difficulties not yet registered on
        // their map may be added below.
        chapters.AddRange(msg.curChapters);
        if (msg.passChapters.Count > 0)
        {
            // Passed chapters register their difficulty on their map, with the first chapter for a
            // difficulty winning.
            for (int i = 0; i < msg.passChapters.Count; i++)
            {
                Chapter chapterInfo = DBStore.instance.getChapter((int)msg.passChapters[i]);
                if (chapterInfo != null)
                {
                    if (!mMapInfoDic[chapterInfo.MapID].levelChpaterDic.ContainsKey(chapterInfo.Difficulty))
                    {
                        mMapInfoDic[chapterInfo.MapID].levelChpaterDic.Add(chapterInfo.Difficulty, chapterInfo.ChapterID);
                    }
                }
            }
          
        }
        ///开启的3个章节，判定没有开启的难度时间副本开启
        ///开启的副本一定是某难度章节的第一个关卡
        if (msg.curChapters.Count > 0)
        {
            // For every open chapter, each earlier chapter of the same difficulty whose map has no
            // entry for that difficulty gets registered and receives a frontier record. Every
            // chapter's map is known to mMapInfoDic because Init walked the whole table.
            for (int j = 0; j < msg.curChapters.Count; j++)
            {
                Chapter nextChapterInfo = DBStore.instance.getChapter((int)msg.curChapters[j].chapterID);
                if (nextChapterInfo != null)
                {
                    if (!mMapInfoDic[nextChapterInfo.MapID].levelChpaterDic.ContainsKey(nextChapterInfo.Difficulty))
                    {
                        mMapInfoDic[nextChapterInfo.MapID].levelChpaterDic.Add(nextChapterInfo.Difficulty, nextChapterInfo.ChapterID);
                    }
                    foreach (Chapter nowChapInfo in DBStore.instance.ChapterDic().Values)
                    {
                        if (nowChapInfo.Difficulty == nextChapterInfo.Difficulty && nextChapterInfo.ChapterID > nowChapInfo.ChapterID)
                        {
                            if (!mMapInfoDic[nowChapInfo.MapID].levelChpaterDic.ContainsKey(nowChapInfo.Difficulty))
                            {
                                mMapInfoDic[nowChapInfo.MapID].levelChpaterDic.Add(nowChapInfo.Difficulty, nowChapInfo.ChapterID);
                                // The added record's frontier is the first listed scene with no
                                // star entry whose id is at least Fights[0]. For example, with
                                // Fights [501, 502, 503] and stars on 501 only, the frontier
                                // becomes 502. If every scene has stars it stays at Fights[0].
                                NGTChapRecord lastChapter = new NGTChapRecord();
                                lastChapter.chapterID = (uint)nowChapInfo.ChapterID;
                                lastChapter.plot = 0;
                                lastChapter.sceneID = (uint)nowChapInfo.Fights[0];
                                for (int k = 0; k < nowChapInfo.Fights.Count; k++)
                                {
                                    if (!sceneStarDic.ContainsKey((uint)nowChapInfo.Fights[k]) && lastChapter.sceneID <= nowChapInfo.Fights[k])
                                    {
                                        lastChapter.sceneID = (uint)nowChapInfo.Fights[k];
                                        break;
                                    }
                                }
                                chapters.Add(lastChapter);
                            }
                        }
                    }
                }
            }
        }
        // Both lists are replaced wholesale; mPassChapters is the message's own list.
        mCurOpenChapters = chapters;
        mPassChapters = msg.passChapters;

    }

    /// <summary>
    /// 处理关卡星数信息
    /// </summary>
    void DealSceneStar(NGAckChapterList msg)
    {
        // When the message repeats a scene id, the first entry is kept.
        sceneStarDic.Clear();
        foreach (NGTSceneStar sceneStar in msg.sceneStars)
        {
            if (!sceneStarDic.ContainsKey(sceneStar.id))
            {
                sceneStarDic.Add(sceneStar.id, sceneStar.count);
            }
        }
    }

    /// <summary>
    /// 处理扫荡次数，扣费信息
    /// </summary>
    void DealSceneResetInfo(NGAckChapterList msg)
    {
        // A new dictionary is built on every list, holding the message's own reset objects; for
        // duplicate scene ids the first entry is kept.
        mSceneResetInfo = new Dictionary<uint, NGTSceneReset>();
        mSceneResetInfo.Clear();
        foreach (NGTSceneReset resetInfo in msg.sceneResetInfo)
        {
            if (!mSceneResetInfo.ContainsKey(resetInfo.sceneID))
            {
                mSceneResetInfo.Add(resetInfo.sceneID, resetInfo);
            }
        }
    }

    /// <summary>
    /// Records the result of a lost battle or of a retry, and prepares willShowChap.
    /// </summary>
    public void LoseOrReFight(int star = 0, bool refight = false)
    {
        if (curPveRecord != null)
        {
            //战败
            if (!sceneStarDic.ContainsKey(curPveRecord.sceneID))
            {
                // A lost battle with star 0 on a scene without an entry still adds a 0 entry.
                // ContainsKey-based checks such as IsFirstFight and GetSceneBySceneID then treat
                // the scene as having a result.
                sceneStarDic.Add(curPveRecord.sceneID, (byte)star);
            }
            else if (sceneStarDic[curPveRecord.sceneID] < (byte)star)
            {
                sceneStarDic[curPveRecord.sceneID] = (byte)star;
            }
            if (refight)
            {
                ///再战
                ///在战胜普通关卡后
                willShowChap = new NGTChapRecord();
                // A retry points the UI back at the same scene with the scene window flag set.
                willShowChap.chapterID = curPveRecord.chapterID;
                willShowChap.sceneID = curPveRecord.sceneID;
                showSceneWnd = true;
                if (star > 0)
                {
                    foreach (NGTChapRecord rec in mCurOpenChapters)
                    {
                        if (rec.chapterID == curPveRecord.chapterID && curPveRecord.sceneID == rec.sceneID)
                        {
                            //打主场景
                            Chapter chap = DBStore.instance.getChapter((int)curPveRecord.chapterID);
                            // isChanged stays true only when no fight id in the chapter exceeds
                            // the current scene, that is, when the current scene has the largest
                            // id.
                            bool isChanged = true;
                            for (int i = 0; i < chap.Fights.Count; i++)
                            {
                                if (chap.Fights[i] > curPveRecord.sceneID)
                                {
                                    isChanged = false;
                                }
                            }
                            if (isChanged)
                            {
                                //打主场景
                                shouldRefresh = true;///刷新副本信息
                                #region 免费给玩家加号
                                // Clearing the chapter's last scene asks the server for a fresh
                                // list. For difficulty above 1 the next-scene hint is requested,
                                // and willShowChap and showSceneWnd are set again because
                                // SendReqChapterList clears them.
                                if (chap.Difficulty > 1)
                                {
                                    SendReqChapterList(true);
                                  willShowChap = new NGTChapRecord();
                                    willShowChap.chapterID = curPveRecord.chapterID;
                                    willShowChap.sceneID = curPveRecord.sceneID;
                                    showSceneWnd = true;
                                }
                                else
                                {
                                    SendReqChapterList();
                                }
                                #endregion
                            }
                            else
                            {
                                // Any other frontier win advances the frontier by one scene id,
                                // which relies on a chapter's scene ids being consecutive. For
                                // example, with Fights 1001 to 1005 and frontier 1003, the
                                // frontier becomes 1004.
                                rec.sceneID = rec.sceneID + 1;
                            }

                        }
                    }
                }
            }
            else
            {
                // Without a retry the same scene is queued for display, with the scene window flag
                // off.
                willShowChap = new NGTChapRecord();
                willShowChap.chapterID = curPveRecord.chapterID;
                willShowChap.sceneID = curPveRecord.sceneID;
                showSceneWnd = false;
            }

        }

    }
    /// <summary>
    /// 战斗胜利，切换到下一场景分镜场景
    /// </summary>
    /// <returns>The change to next point.</returns>
    public bool WinChangeToNextPoint(int star)
    {
        // Records the stars of a won battle and moves the frontier. It returns true only when the
        // frontier scene of an open chapter was that chapter's last fight; in that case
        // curPveRecord and willShowChap are cleared. Every other path returns false.
        if (curPveRecord != null)
        {
            // In a passed chapter only the best stars are updated; there is no frontier to move.
            if (mPassChapters.Contains(curPveRecord.chapterID))
            {
                willShowChap = new NGTChapRecord();
                willShowChap.chapterID = curPveRecord.chapterID;
                willShowChap.sceneID = curPveRecord.sceneID;
                showSceneWnd = false;
                if (!sceneStarDic.ContainsKey(willShowChap.sceneID))
                {
                    sceneStarDic.Add(willShowChap.sceneID, (byte)star);
                }
                else if (sceneStarDic[willShowChap.sceneID] < (byte)star)
                {
                    sceneStarDic[willShowChap.sceneID] = (byte)star;
                }
                return false;
            }
            foreach (NGTChapRecord rec in mCurOpenChapters)
            {
                if (rec.chapterID == curPveRecord.chapterID)
                {
                    // Replaying a scene behind the frontier updates its stars and leaves the
                    // frontier where it is.
                    if (curPveRecord.sceneID < rec.sceneID)
                    {
                        willShowChap = new NGTChapRecord();
                        willShowChap.chapterID = curPveRecord.chapterID;
                        willShowChap.sceneID = curPveRecord.sceneID;
                        showSceneWnd = false;
                        if (!sceneStarDic.ContainsKey(curPveRecord.sceneID))
                        {
                            sceneStarDic.Add(curPveRecord.sceneID, (byte)star);
                        }
                        else if (sceneStarDic[curPveRecord.sceneID] < (byte)star)
                        {
                            sceneStarDic[curPveRecord.sceneID] = (byte)star;
                        }
                        return false;
                    }
                    else if (curPveRecord.sceneID == rec.sceneID)
                    {
                        if (!sceneStarDic.ContainsKey(curPveRecord.sceneID))
                        {
                            sceneStarDic.Add(curPveRecord.sceneID, (byte)star);
                        }
                        else if (sceneStarDic[curPveRecord.sceneID] < (byte)star)
                        {
                            sceneStarDic[curPveRecord.sceneID] = (byte)star;
                        }
                        ///打主场景
                        Chapter chap = DBStore.instance.getChapter((int)curPveRecord.chapterID);
                        // isChanged stays true when the current scene holds the chapter's largest
                        // fight id, which means the chapter has just been finished.
                        bool isChanged = true;
                        for (int i = 0; i < chap.Fights.Count; i++)
                        {
                            if (chap.Fights[i] > curPveRecord.sceneID)
                            {
                                isChanged = false;
                            }
                        }
                        if (isChanged)
                        {
                            curPveRecord = null;
                            willShowChap = null;
                            showSceneWnd = false;
                            return true;
                        }

                        

                        // Otherwise the next scene is queued and the frontier advances. For
                        // example, winning frontier 2002 in a chapter with Fights 2001 to 2004
                        // queues 2003, moves the frontier to 2003 and clears its plot flag.
                        willShowChap = new NGTChapRecord();
                        willShowChap.chapterID = curPveRecord.chapterID;
                        willShowChap.sceneID = curPveRecord.sceneID + 1;
                        rec.sceneID = rec.sceneID + 1;
                        rec.plot = 0;
                        showSceneWnd = false;
                        return false;
                    }
                }
            }

        }
        // Reached with no current record or with no open record for its chapter; no next scene is
        // queued.
        willShowChap = null;
        return false;
    }
    /// <summary>
    /// 是否是新的星图 , 如果是新的则保存进缓存信息
    /// </summary>
    /// <returns><c>true</c>, if new map mark was ised, <c>false</c> otherwise.</returns>
    public bool IsNewMapAndSave(uint mapID)
    {
        // 判断缓存信息中是否存在此章节
        if (mPVERecordInfo.maps.Contains(mapID))
        {
            return false;
        }
        // A new map id is recorded and the whole record is saved at once, so each first visit
        // costs one server save.
        mPVERecordInfo.maps.Add(mapID);
        SendSetPVERecord();
        return true;
    }

    /// <summary>
    /// 是否是新的关卡,是则保存进缓存信息
    /// </summary>
    /// <returns><c>true</c>, if new scene mark was ised, <c>false</c> otherwise.</returns>
    public bool IsNewScene(uint chapterID, int sceneID)
    {
        // Only the frontier scene of an open chapter can be new. A chapter missing from the table
        // returns false without recording anything, and a newly seen scene is saved immediately.
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        foreach (NGTChapRecord ngchapter in mCurOpenChapters)
        {
            if (ngchapter.chapterID == chapterID && (int)ngchapter.sceneID == sceneID)
            {
                Chapter chapter = DBStore.instance.getChapter((int)chapterID);
                if (chapter == null)
                {
                    return false;
                }
                else
                {
                    if (mPVERecordInfo.scenes.Contains((uint)sceneID))
                    {
                        return false;
                    }
                    else
                    {
                        mPVERecordInfo.scenes.Add((uint)sceneID);
                        SendSetPVERecord();
                        return true;
                    }

                }

            }
        }
        return false;
    }

    /// <summary>
    /// 是否是新的章节 , 如果是新的则保存进缓存信息
    /// </summary>
    /// <returns><c>true</c>, if new map mark was ised, <c>false</c> otherwise.</returns>
    public bool IsNewChapter(uint chapterID)
    {
        // 判断缓存信息中是否存在此章节
        if (mPVERecordInfo.chapters.Contains(chapterID))
        {
            return false;
        }
        // Same pattern as IsNewMapAndSave, applied to chapter ids.
        mPVERecordInfo.chapters.Add(chapterID);
        SendSetPVERecord();
        return true;
    }
    //是不是通关了副本
    public bool CurFightIsBigPoint()
    {
        // True only when the current scene has a star rating, that is, when StarNum is above 0.
        if (curPveRecord != null)
        {
            Scene curScene = DBStore.instance.getScene((int)curPveRecord.sceneID);
            if (curScene != null && curScene.StarNum > 0)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 向服务器发送请求副本信息
    /// </summary>
    public void SendReqChapterList(bool showNextScene = false)
    {
        // A request goes out only when shouldRefresh is already set or showNextScene forces it.
        // The pending next-scene hint is cleared either way.
        mShowNextScene = showNextScene;
        if (mShowNextScene)
        {
            shouldRefresh = true;
        }
        showSceneWnd = false;
        willShowChap = null;
        if (shouldRefresh)
        {
            // The seen-marker record is fetched alongside the chapter list, and the two replies
            // are handled separately.
            SendGetPVERecord();
            Game.GetNetManager().SendProtocolToGS(null, (ushort)EVENT_NET_DATA.MSG_REQ_CHAPTER_LIST, 4);
        }
    }

    /// <summary>
    /// 请求重置关卡次数
    /// </summary>
    public void SendReqSceneReset(uint sceneID)
    {
        // Counters change only when the reset ack arrives in HandleAckResetPVEFightCount.
        NGReqAckResetFight reqMsg = new NGReqAckResetFight();
        reqMsg.sceneID = sceneID;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_RESET_PVE_FIGHT_COUNT);
    }
    /// <summary>
    /// 发送 PVE 扫荡请求
    /// </summary>
    public void SendReqPVESweep(int chapterID, int sceneID, ushort count)
    {
        // Sets the global sweep flag and the level-up flag before sending. HandlePVESweep clears
        // the level-up flag when the drops arrive, and curSweepSceneID must be set by the caller.
        Debug.Log("SendReqPVESweep " + DateTime.Now.ToString("yyyy:MM:dd hh:mm:ss.ffff"));
        PlayerBagProxy.isInSweep = true;
        PlayerLvUpProxy playerLvUpProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
        playerLvUpProxy.PVELvUp = true;
        NGReqPVESweep reqMsg = new NGReqPVESweep();
        reqMsg.chapterID = (uint)chapterID;
        reqMsg.sceneID = (uint)sceneID;
        reqMsg.count = count;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_PVE_SWEEP);
    }


    /// <summary>
    /// 开启章节奖励宝箱
    /// </summary>
    public void SendOpenChapterBox(uint boxID)
    {
        // The id is removed locally before the request is sent, so the box shows PASS at once;
        // nothing in this class adds it back if the open fails.
        NGReqOpenChapterBox openMsg = new NGReqOpenChapterBox();
        openMsg.boxID = boxID;
        chapterAndSceneBoxs.Remove(boxID);
        MemoryStream stream = CommonFunc.GetMSGStream(openMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_OPEN_CHAPTER_BOX);
    }
    /// <summary>
    /// 开启的最大地图
    /// </summary>
    /// <returns></returns>
    public int OpenMaxMapID()
    {
        // Largest map id among the open chapters, or 0 when none are open.
        int id = 0;
        for (int i = 0; i < mCurOpenChapters.Count; i++)
        {
            Chapter chapter = DBStore.instance.getChapter((int)mCurOpenChapters[i].chapterID);
            if (chapter.MapID > id)
            {
                id = chapter.MapID;
            }
        }
        return id;
    }
    /// <summary>
    /// Returns the live grouping, which Init and DealChapterInfo rebuild in place.
    /// </summary>
    public Dictionary<int, PVEMapInfo> GetMapInfo()
    {
        return mMapInfoDic;
    }

    /// <summary>
    /// Builds a chapter view with its star total and box states. For example, with 7 stars and
    /// boxes needing 5 and 10, the first box is OPEN or PASS depending on chapterAndSceneBoxs and
    /// the second is CLOSE.
    /// </summary>
    ChapterInfo InitChapterInfo(Chapter chapter)
    {
        ChapterInfo chapterInfo = new ChapterInfo();
        chapterInfo.chapter = chapter;
        chapterInfo.curStar = GetChapterStars(chapter.Fights);
        chapterInfo.boxs.Clear();
        foreach (IDCount id in chapter.Boxes)
        {
            ChapterPrizeBox box = new ChapterPrizeBox();
            box.needStar = id.id;
            box.box = DBStore.instance.getDropbox(id.count);
            if (id.id > chapterInfo.curStar)
            {
                box.openSate = ChapterPrizeBox.OpenSate.CLOSE;
            }
            else
            {
                if(chapterAndSceneBoxs.Contains((uint)id.count))
                {
                    box.openSate = ChapterPrizeBox.OpenSate.OPEN;
                }
                else
                {
                    box.openSate = ChapterPrizeBox.OpenSate.PASS;
                }
            }
            chapterInfo.boxs.Add(box);
        }
        return chapterInfo;
    }

    /// <summary>
    /// In a passed chapter every scene is PASS. In an open chapter, scenes below the frontier are
    /// PASS, the frontier is OPEN if the player level reaches the chapter's OpenLv and CLOSE
    /// otherwise, and later scenes are CLOSE. A chapter that is neither passed nor open returns an
    /// empty list.
    /// </summary>
    public List<ChapterScene> GetScenesByChpaterID(int chapterID)
    {
        List<ChapterScene> sceneInfos = new List<ChapterScene>();
        Chapter chapter = DBStore.instance.getChapter(chapterID);
        if (chapter != null)
        {
            if (mPassChapters.Contains((uint)chapter.ChapterID))
            {
                for (int i = 0; i < chapter.Fights.Count; i++)
                {
                    int sceneID = chapter.Fights[i];
                    ChapterScene sceneInfo = InitSceneInfo(sceneID);
                    // 副本通过
                    sceneInfo.openSate = ChapterScene.OpenSate.PASS;
                    sceneInfos.Add(sceneInfo);
                }
               
            }
            else
            {
                for (int i = 0; i < mCurOpenChapters.Count; i++)
                {
                    if ((int)mCurOpenChapters[i].chapterID == chapterID)
                    {
                        for (int j = 0; j < chapter.Fights.Count; j++)
                        {
                            int sceneID = chapter.Fights[j];
                            ChapterScene sceneInfo = InitSceneInfo(sceneID);
                            if (sceneInfo.scene.ID < mCurOpenChapters[i].sceneID)
                            {
                                // 当前副本关卡之前的局部通
                                sceneInfo.openSate = ChapterScene.OpenSate.PASS;
                            }
                            else if (sceneInfo.scene.ID == mCurOpenChapters[i].sceneID)
                            {
                                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                                //判断哪一关卡是开启的
                                if (chapter.OpenLv <= playerProxy.level)
                                {
                                    sceneInfo.openSate = ChapterScene.OpenSate.OPEN;
                                }
                                else
                                {
                                    sceneInfo.openSate = ChapterScene.OpenSate.CLOSE;
                                }
                            }
                            else
                            {
                                // 其他关卡默认关闭
                                sceneInfo.openSate = ChapterScene.OpenSate.CLOSE;
                            }
                            sceneInfos.Add(sceneInfo);
                        }
                        break;
                    }
                }
            }

        }
        // Sorted by ascending scene id whatever order the chapter's Fights list uses.
        sceneInfos.Sort(new ChapterScene());
        return sceneInfos;
    }
    /// <summary>
    /// Builds a scene view with best stars and counters; the open state is left at its default,
    /// CLOSE, for the caller to set. A scene missing from the table comes back with a null scene
    /// and every count at 0.
    /// </summary>
    ChapterScene InitSceneInfo(int sceneID)
    {

        ChapterScene chapterScene = new ChapterScene();
        chapterScene.scene = DBStore.instance.getScene(sceneID);
        if (chapterScene.scene != null)
        {
            chapterScene.totalStar = chapterScene.scene.StarNum;
            // The lookup key is narrowed through ushort, so it matches stored ids only while scene
            // ids stay below 65536.
            if (sceneStarDic.ContainsKey((uint)(ushort)chapterScene.scene.ID))
            {
                chapterScene.curStar = sceneStarDic[(uint)(ushort)chapterScene.scene.ID];
            }
            else
            {
                chapterScene.curStar = 0;
            }

        }
        if (chapterScene.scene != null && chapterScene.scene.FightResetDiamond.Count > 0)
        {
            if (mSceneResetInfo.ContainsKey((uint)sceneID))
            {
                chapterScene.curFightCount = mSceneResetInfo[(uint)sceneID].curFightCount;
                chapterScene.curResetCount = mSceneResetInfo[(uint)sceneID].curResetCount;
            }
            else
            {
                chapterScene.curFightCount = 0;
                chapterScene.curResetCount = 0;
            }
        }
        return chapterScene;
    }

    /// <summary>
    /// 获取当前章节需要的
    /// </summary>
    /// <returns>The prize box by chapter I.</returns>
    /// <param name="chapterID">Chapter I.</param>
    public List<ChapterPrizeBox> GetPrizeBoxByChapterID(int chapterID)
    {
        // Same box state rules as InitChapterInfo, without the chapter wrapper; an unknown chapter
        // yields an empty list.
        Chapter chapter = DBStore.instance.getChapter(chapterID);
        List<ChapterPrizeBox> boxInfos = new List<ChapterPrizeBox>();
        if (chapter != null)
        {
            foreach (IDCount id in chapter.Boxes)
            {
                ChapterPrizeBox boxInfo = new ChapterPrizeBox();
                boxInfo.needStar = id.id;
                boxInfo.box = DBStore.instance.getDropbox(id.count);
                int curCount = GetChapterStars(chapter.Fights);
                if (id.id > curCount)
                {
                    boxInfo.openSate = ChapterPrizeBox.OpenSate.CLOSE;
                }
                else
                {
                    if (chapterAndSceneBoxs.Contains((uint)id.count))
                    {
                        boxInfo.openSate = ChapterPrizeBox.OpenSate.OPEN;
                    }
                    else
                    {
                        boxInfo.openSate = ChapterPrizeBox.OpenSate.PASS;
                    }
                }
                boxInfos.Add(boxInfo);
            }
           
        }
        return boxInfos;
    }
    /// <summary>
    /// Sums the best stars of the given scenes; scenes without an entry add 0. For example, scenes
    /// with 3 stars, 2 stars and no entry total 5.
    /// </summary>
    public int GetChapterStars(List<int> scenes)
    {
        int totalStar = 0;
        foreach (int sid in scenes)
        {
            if (sceneStarDic.ContainsKey((uint)(ushort)sid))
            {
                totalStar += sceneStarDic[(uint)(ushort)sid];
            }
        }
        return totalStar;
    }

    /// <summary>
    /// A scene with any star entry is PASS with its best stars. A scene without one is OPEN if it
    /// is the frontier of any open chapter and CLOSE otherwise, with 0 stars.
    /// </summary>
    public ChapterScene GetSceneBySceneID(int sceneID)
    {
        ChapterScene scene = InitSceneInfo(sceneID);
        if (scene.scene != null)
        {
            scene.totalStar = scene.scene.StarNum;
       
            if (sceneStarDic.ContainsKey((uint)(ushort)sceneID))
            {
                scene.openSate = ChapterScene.OpenSate.PASS;    
                scene.curStar = sceneStarDic[(uint)(ushort)sceneID];
            }
            else
            {
                bool isOpen = false;
                foreach (NGTChapRecord rec in mCurOpenChapters)
                {
                    if ((int)rec.sceneID == sceneID)
                    {
                        isOpen = true;
                        break;
                    }
                }
                //判断哪一关卡是开启的
                if (isOpen)
                {
                    scene.openSate = ChapterScene.OpenSate.OPEN;
                }
                else
                {
                    scene.openSate = ChapterScene.OpenSate.CLOSE;
                }
	            scene.curStar = 0;
            }
            ///只显示子关卡
            if (scene.scene.StarNum > 0)
            {
                // Both paths return the same view, so scenes with and without a star rating come
                // back alike.
                return scene;
            }
        }
        return scene;
    }

    /// <summary>
    /// PVE战斗开始前记录相关基本数据，用于战胜后数据处理
    /// </summary>
    public void PVEFightScene(uint chapterID, uint sceneID)
    {
        // Must run before a campaign battle, because the result, counter and progress methods all
        // key off curPveRecord. A fresh record starts with plot 0.
        curPveRecord = new NGTChapRecord();
        curPveRecord.chapterID = chapterID;
        curPveRecord.sceneID = sceneID;

        battleReultInfo = null;
        fightStats = null;

    }

    /// <summary>
    /// PVE战斗开始
    /// </summary>
    public void SendReqBattlePVE(uint type, uint id, uint chapterID, uint sceneID)
    {
        // Sends the battle request as given; no local state changes.
        Debug.Log("SendReqBattlePVE");
        NGReqBattlePVE reqMsg = new NGReqBattlePVE();
        reqMsg.type = type;
        reqMsg.id = id;
        reqMsg.chapterID = chapterID;
        reqMsg.sceneID = sceneID;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_BATTLE_PVE);
    }

    public void RecordPreFightInfo()
    {
        // Only the pre-battle player level and exp are captured; the cur fields are filled later
        // by BattleResultInfo.
        oldHeroInfo = new BattleResultInfo.HeroInfo();
        PlayerProxy plyerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        oldHeroInfo.lastLevel = (uint)plyerProxy.level;
        oldHeroInfo.lastExp = (uint)plyerProxy.curLevelExp;
        oldHeroInfo.lastMaxExp = (uint)plyerProxy.curLevelExpMax;
    }

    /// <summary>
    /// 世界地图PVE战斗开始
    /// </summary>
    public void SendReqCarbonBattleGround(uint type, uint id, uint chapterID, uint sceneID)
    {
        //缓存升级前第一次经验信息
        RecordPreFightInfo();
        // The exp snapshot is taken before the request goes out, so it holds the values from
        // before the battle; the level-up flag is raised until the result arrives.
        Debug.Log("SendReqCarbonBattleGround");
        PlayerLvUpProxy playerLvUpProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
        playerLvUpProxy.PVELvUp = true;
        NGReqCarbonBattleGround reqMsg = new NGReqCarbonBattleGround();
        reqMsg.type = type;
        reqMsg.chapterID = chapterID;
        reqMsg.sceneID = sceneID;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_CARBON_BATTLE_GROUND);
    }

    /// <summary>
    /// 添加提交副本战报则进入下一关，否则不进入下一关
    /// </summary>
    public void SendReqCarbonBattleSubmit(uint type, uint id, uint chapterID, uint sceneID, byte[] buff)
    {
        Debug.Log("SendReqCarbonBattleGround");
        NGReqCarbonBattleSubmit reqMsg = new NGReqCarbonBattleSubmit();
        reqMsg.type = type;
        reqMsg.chapterID = chapterID;
        reqMsg.sceneID = sceneID;
        // buffLen is cast to ushort, so it wraps for reports of 65536 bytes or more.
        reqMsg.buffLen = (ushort)buff.Length;
        reqMsg.buff = buff;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_CARBON_BATTLE_SUBMIT);
    }


    /// <summary>
    /// 世界地图PVE战斗开始
    /// </summary>
    public void SendReqAcitivityBattleGround(uint unActID, uint unFightID, List<uint> form)
    {
        Debug.Log("SendReqAcitivityBattleGround");
        // The request object itself is kept in lastAcitivityBattleGround, and the formation ids
        // are copied into its list.
        lastAcitivityBattleGround = new NGReqAcitivityBattleGround();
        lastAcitivityBattleGround.unActID = unActID;
        lastAcitivityBattleGround.unFightID = unFightID;
        lastAcitivityBattleGround.form.AddRange(form);
        MemoryStream stream = CommonFunc.GetMSGStream(lastAcitivityBattleGround);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_ACITIVITY_BATTLE_GROUND);
    }

    /// <summary>
    /// 众包战斗提交
    /// </summary>
    public void SendReqAcitivityBattleSubmit(uint unActID, uint unFightID, byte[] buff)
    {
        Debug.Log("SendReqAcitivityBattleSubmit");
        NGReqAcitivityBattleSubmit reqMsg = new NGReqAcitivityBattleSubmit();
        reqMsg.unActID = unActID;
        reqMsg.unFightID = unFightID;
        // Same ushort length rule as the carbon submit.
        reqMsg.nBattleBufLen = (ushort)buff.Length;
        reqMsg.cBattleBuf = buff;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_ACITIVITY_BATTLE_SUBMIT);
    }

    /// <summary>
    /// 战报客户端异常提交
    /// </summary>
    public void SendReqBattleErrReport(byte[] buff)
    {
        Debug.Log("SendReqBattleErrReport");
        NGBattleErrReport reqMsg = new NGBattleErrReport();
        // The battle type sent is whatever openFightModule holds at call time.
        reqMsg.battleType = (uint)openFightModule;
        reqMsg.buffLen = (ushort)buff.Length;
        reqMsg.battleBuf = buff;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_BATTLE_ERR_REPORT);
    }

    /// <summary>
    /// 世界地图PVE战斗开始
    /// </summary>
    public void SendReqOnLeaguePveBattleGround(uint unPveID)
    {
        Debug.Log("SendReqOnLeaguePveBattleGround");
        // Remembers the league battle id before sending, so it can be read after the reply.
        lastLeaguePveBattleID = unPveID;
        NGReqOnLeaguePveBattleGround reqMsg = new NGReqOnLeaguePveBattleGround();
        reqMsg.unPveID = unPveID;

        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_ON_LEAGUE_PVE_BATTLE_GROUND);
    }

    /// <summary>
    /// 工会PVE战斗提交
    /// </summary>
    public void SendReqOnLeaguePveBattleSubmit(uint unPveID, byte[] buff)
    {
        Debug.Log("SendReqOnLeaguePveBattleSubmit");
        NGReqOnLeaguePveBattleSubmit reqMsg = new NGReqOnLeaguePveBattleSubmit();
        reqMsg.unPveID = unPveID;
        // Same ushort length rule as the other submits.
        reqMsg.bufLen = (ushort)buff.Length;
        reqMsg.cBattleBuf = buff;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_ON_LEAGUE_PVE_BATTLE_SUBMIT);
    }

    /// <summary>
    /// Predicts which deployed heroes will level up from the current scene. A hero qualifies when
    /// it is below both its own table maximum and the role maximum, and its current exp plus
    /// ExpSpiritHero times SpiritNeed reaches its exp cap. For example, exp 80 plus 2 times 6 gives
    /// 92, which reaches a cap of 90. Returns an empty list when the record, scene or exp row is
    /// missing.
    /// </summary>
    public List<uint> GetHeroLevelUpList()
    {
        List<uint> herouId = new List<uint>();
        if (null != curPveRecord)
        {
            Scene curScene = DBStore.instance.getScene((int)curPveRecord.sceneID);

            if (null != curScene)
            {
                HeroProxy hProtry = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                List<RecruitHero> embattleHeroes = hProtry.EmbattleHero;
                PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                int playerLevel = playerProxy.level;
                RoleExp exp = DBStore.instance.getRoleExp(playerLevel);
                if (null != exp)
                {
                    if (null != embattleHeroes)
                    {
                        foreach (RecruitHero hero in embattleHeroes)
                        {
                            if (hero.Level != hero.HeroDB.MaxLV && hero.Level < hProtry.roleMaxLevel &&
                                hero.HeroCurExp + exp.ExpSpiritHero * curScene.SpiritNeed >= hero.HeroExpMax)
                            {
                                herouId.Add((uint)hero.Uid);
                            }
                        }
                    }
                }
            }
        }
        return herouId;
    }

    /// <summary>
    /// Serializes the whole seen-marker record and saves it under PVE_RECORD_INFO_ID.
    /// </summary>
    public void SendSetPVERecord()
    {
        MemoryStream stream = CommonFunc.GetMSGStream(mPVERecordInfo);
        byte[] buff = new byte[stream.Length];
        stream.Seek(0, 0);
        stream.Read(buff, 0, buff.Length);
        SendReqRecordBuffByKey(PVE_RECORD_INFO_ID, buff);
    }

    /// <summary>
    /// HandleMSG routes MSG_ACK_KEY_BUFF replies to HandlePVENewRecord, which accepts only this
    /// key.
    /// </summary>
    public void SendGetPVERecord()
    {
        SendReqGetBuffByKey(PVE_RECORD_INFO_ID);
    }

    /// <summary>
    /// 领取玩家数据
    /// </summary>
    void SendReqGetBuffByKey(uint key)
    {
        // Asks the server for the buffer stored under the given key.
        NGReqAckKey reqMsg = new NGReqAckKey();
        reqMsg.key = key;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_GET_KEY_BUFF);
    }

    /// <summary>
    /// 储存玩家数据
    /// </summary>
    void SendReqRecordBuffByKey(uint key, byte[] buff)
    {
        // Stores the buffer under the given key; buffLen is cast to ushort, so it wraps for
        // buffers of 65536 bytes or more.
        NGReqKeyBuff reqMsg = new NGReqKeyBuff();
        reqMsg.key = key;
        reqMsg.buffLen = (ushort)buff.Length;
        reqMsg.buff = buff;
        MemoryStream stream = CommonFunc.GetMSGStream(reqMsg);
        Game.GetNetManager().SendProtocolToGS(stream, EVENT_NET_DATA.MSG_REQ_SAVE_KEY_BUFF);
    }
    #endregion
    #region override
    /// <summary>
    /// Does no work of its own beyond the base registration.
    /// </summary>
    public override void OnRegister()
    {
        base.OnRegister();
    }
    #endregion
}
