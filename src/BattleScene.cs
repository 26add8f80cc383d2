/*
 * The battle scene as ScenesManager switches it. The Enter… fight methods send the fight's
 * request (its battle ground) through the feature's proxy, marking the fight on PVEProxy where
 * the result handling needs it (an activity fight, as a campaign one, with the role's exp before it
 * for the result's leader bar). The report methods (EnterPVP, EnterCampRes, the …Report ones and
 * RePlayWithLoaclData) keep the finished battle reports and switch to this scene to show them.
 * Once the scene is entered, the kept reports play one after another: each becomes a battle
 * source (BattleSourceImpl over the report) that InterCmdCtrl plays on the battle scene until all
 * its fights end; after the last one the battle's end action opens the result window, whose
 * buttons leave the battle through BattleDataTable's delegates (destroy, clear, replay), which
 * the scene hands on when entered. The level's camera is handed to the HUD. A report file holds
 * one report as BattleSerializer writes it; SaveFightReport writes the report in play to a file
 * under the persistent data path, the form RePlayWithLoaclData reads back.
 * A feature's fight answer carries the fight's report: the scene hears it (mListNotification),
 * marks the fight's module for the result window and plays the report with the feature's own
 * submit call (PlayFight), made once its fights end: the campaign's scene PVEFightScene recorded,
 * an activity's stage (the request PVEProxy keeps), the star tower's layer and monster, the trial's
 * current enemy, the world boss, the invasion, the guild dungeon's stage or boss chosen on its map,
 * a home challenge, a team PVE room's monster, a travel level and a camp mine (CampResProxy keeps
 * its report); a grain convoy's rob (CampGrainProxy keeps its answer) and a camp battle map's provocation
 * (the report its answer carries) have no submit. The battle's
 * end action waits for the submit's answer (the battle notify with the settled result, or a refusal),
 * so the result window's branch for that module finds the settled result and leads back to the
 * feature. A tower or travel record's replay is marked on its proxy (isShowFightReport): its result
 * window leads straight back to its window. A top arena fight's reports are its rounds: each round ends on the top
 * arena's round result window, whose next button plays the following round and whose menu button,
 * after the last one, leads back to the top arena.
 */
using System.Collections.Generic;
using System.IO;
using Battle;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class BattleScene : SceneBase, IMediator
{
    public static string NAME = "BattleScene";

    private List<int> mListNotification = new List<int>()
    {
        EVENT_NET_DATA.MSG_ACK_CARBON_BATTLE_GROUND,
        EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_GROUND,
        NetEvent.S_NGAckGetStarFight,
        GameNotify.NTF_TOP_BATTLE_END_CONTINUE,
        (int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround,
        (int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround,
        EnumNotifyID.NG_ACK_TRIALS_BATTLE_GROUND,
        (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround,
        InvadeProto.ACK_INVADE_BATTLE_GET_GROUND,
        (int)NET_ID_DEFINE.ID.AckFamilyFight,
        RES.RES_GS_PVE_GET_GROUND,
        (int)NET_ID_DEFINE.ID.AckTravelGetGround,
        ProtoIndexs.GSTAckBattleCampRes,
        NotificationNames.CAMP_GRAIN_START_ROB_FIGHT,
        PacketDefine.NtfBattleDrop,
        NotifyTypes.ErrorCodeHandle,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PROVOCATION_RESULT,
    };
    /// <summary>
    /// The submit of the fight in play (its module's own call), made with the last report once its
    /// fights end.
    /// </summary>
    private System.Action<byte[]> mSubmit;
    /// <summary>
    /// Set while the submit made at the fights' end waits for its answer, which ends the battle.
    /// </summary>
    private bool mAwaitingResult;

    private List<byte[]> mReports = new List<byte[]>();
    private bool mSelfIsAttacker = true;
    private GameObject mBattleRoot;
    private InterCmdCtrl mInterCmdCtrl;
    private List<bool> mReportResults = new List<bool>();
    private bool mAllReportsPlayed;

    /// <summary>
    /// The battle playing the current report.
    /// </summary>
    public InterCmdCtrl interCmdCtrl
    {
        get { return mInterCmdCtrl; }
    }

    /// <summary>
    /// Win or loss of each report played so far.
    /// </summary>
    public List<bool> ReportResults
    {
        get { return mReportResults; }
    }

    /// <summary>
    /// Set once the last report has played to its end.
    /// </summary>
    public bool AllReportsPlayed
    {
        get { return mAllReportsPlayed; }
    }

    /// <summary>
    /// Reports of the battle being shown, one per fight.
    /// </summary>
    public List<byte[]> Reports
    {
        get { return mReports; }
    }

    /// <summary>
    /// Whether the local player is the attacker of the reports.
    /// </summary>
    public bool SelfIsAttacker
    {
        get { return mSelfIsAttacker; }
    }

    public string MediatorName
    {
        get { return NAME; }
    }

    public object ViewComponent { get; set; }

    public IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public void HandleNotification(INotification notification)
    {
        if (notification.ID == PacketDefine.NtfBattleDrop || notification.ID == NotifyTypes.ErrorCodeHandle)
        {
            // The submit's answer: the settled result is in (or the submit was refused), the battle ends.
            if (mAwaitingResult)
            {
                mAwaitingResult = false;
                PlayReport(mReports.Count);
            }
            return;
        }
        if (notification.ID == GameNotify.NTF_TOP_BATTLE_END_CONTINUE)
        {
            PlayReport(BattleGlobal.curReportIdx + 1);
            return;
        }
        NetEventData data = notification.Body as NetEventData;
        PVEProxy pveProxy = GetPVEProxy();
        if (notification.ID == NetEvent.S_NGAckGetStarFight && data != null && data.buf != null && pveProxy != null)
        {
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT;
            GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            uint layer = getStarProxy.curFightLayer, monsterID = getStarProxy.curMonsterID;
            PlayFight(data.buf, report => getStarProxy.SendAckGetStarCommitFight(layer, monsterID, report));
            return;
        }
        if (notification.ID == ProtoIndexs.GSTAckBattleCampRes && pveProxy != null)
        {
            // The mine fight's answer (kept by CampResProxy as CampProxy.rep) for the mine it asked for.
            CampResProxy campResProxy = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
            uint mine = campResProxy.battleMid;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_MINE;
            PlayFight(CampProxy.rep, report => campResProxy.SendReqCommit(mine, report));
            return;
        }
        if (notification.ID == NotificationNames.CAMP_GRAIN_START_ROB_FIGHT && pveProxy != null)
        {
            // The grain convoy's rob (its answer kept by CampGrainProxy), settled by the server with it:
            // no submit follows.
            CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN;
            PlayFight(campGrainProxy.PropCampGrainRob.battle, null);
            return;
        }
        if (notification.ID == PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PROVOCATION_RESULT && pveProxy != null)
        {
            // The camp battle map's provocation, settled by the server with its answer: no submit follows.
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE;
            PlayFight(notification.Body as byte[], null);
            return;
        }
        if (data == null || data.head.uMsgErrno != 0 || data.buf == null || pveProxy == null)
        {
            return;
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround)
        {
            WorldBossProxy worldBossProxy = Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS;
            PlayFight(data.buf, report => worldBossProxy.ReqFightwbossBattleCommit(report));
            return;
        }
        if (notification.ID == InvadeProto.ACK_INVADE_BATTLE_GET_GROUND)
        {
            InvadeProxy invadeProxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE;
            PlayFight(data.buf, report => invadeProxy.SendInvadeCommitGround(report));
            return;
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyFight)
        {
            HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
            uint battleID = homeProxy.fightBattleID;
            // The home's windows go with the fight; its result's continue opens them again.
            Game.GetUIManager().CloseAllWndExceptTop();
            PlayFight(data.buf, report => homeProxy.ReqFamilyBCommit(battleID, report));
            return;
        }
        if (notification.ID == RES.RES_GS_PVE_GET_GROUND)
        {
            // The room's windows go with the fight; its result's continue asks for the room again,
            // whose answer opens the room's window.
            Game.GetUIManager().CloseAllWndExceptTop();
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE;
            PlayFight(data.buf, report => TeamPVEProxy.SendReqTeamBattleSubmit(report));
            return;
        }
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_ACITIVITY_BATTLE_GROUND)
        {
            NGReqAcitivityBattleGround stage = pveProxy.lastAcitivityBattleGround;
            if (stage != null)
            {
                PlayFight(data.buf, report => pveProxy.SendReqAcitivityBattleSubmit(stage.unActID, stage.unFightID, report));
            }
            return;
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetCommPveBattleGround)
        {
            // The guild dungeon's stage chosen on its map.
            uint spot = (uint)((LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME)).NowChoosId;
            PlayFight(data.buf, report => LegionCheckpointProxy.SendReqCommitCommPveBattle(spot, report));
            return;
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckFightPvebossBattleGround)
        {
            // The guild dungeon's boss chosen on its map.
            uint boss = (uint)((LegionCheckpointProxy)Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME)).NowChoosId;
            PlayFight(data.buf, report => LegionCheckpointProxy.SendReqFightPvebossBattleCommit(boss, report));
            return;
        }
        if (notification.ID == EnumNotifyID.NG_ACK_TRIALS_BATTLE_GROUND)
        {
            HeroTrialProxy trialProxy = Facade.Instance.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;
            uint enemy = (uint)trialProxy.trialTollgate.currentEmeny;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TRIALS;
            PlayFight(data.buf, report => HeroTrialProxy.SendReqTrialsBattleSubmit(0, enemy, report));
            return;
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckTravelGetGround)
        {
            TravelProxy travelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_TRAVEL_FIGHT;
            PlayFight(data.buf, report => travelProxy.ReqTravelCommitGround(report));
            return;
        }
        NGTChapRecord scene = pveProxy.curPveRecord;
        if (scene == null)
        {
            return;
        }
        PlayFight(data.buf, report => pveProxy.SendReqCarbonBattleSubmit(0, 0, scene.chapterID, scene.sceneID, report));
    }

    public void OnRegister()
    {
    }

    public void OnRemove()
    {
    }

    void Awake()
    {
        Facade.Instance.RegisterMediator(this);
    }

    void OnDestroy()
    {
        Facade.Instance.RemoveMediator(NAME);
    }

    private static PVEProxy GetPVEProxy()
    {
        return Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
    }

    public void EnterPVE(uint chapterID, uint sceneID)
    {
        PVEProxy pveProxy = GetPVEProxy();
        if (pveProxy == null)
        {
            return;
        }
        pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_CARBON;
        pveProxy.PVEFightScene(chapterID, sceneID);
        pveProxy.SendReqCarbonBattleGround(0, 0, chapterID, sceneID);
    }

    public void EnterAcitivityBattle(uint activityID, uint fightID, List<uint> form, int star)
    {
        PVEProxy pveProxy = GetPVEProxy();
        if (pveProxy != null)
        {
            pveProxy.RecordPreFightInfo();
            pveProxy.SendReqAcitivityBattleGround(activityID, fightID, form);
        }
    }

    public void EnterLeaguePveBattle(uint pveID)
    {
        PVEProxy pveProxy = GetPVEProxy();
        if (pveProxy != null)
        {
            pveProxy.SendReqOnLeaguePveBattleGround(pveID);
        }
    }

    public void EnterCampResBattle(uint mineID, List<ulong> heros)
    {
        CampResProxy campResProxy = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (campResProxy != null)
        {
            campResProxy.SendReqBattle(mineID, heros);
        }
    }

    public void EnterStarFight(uint layer, uint monsterID, uint giftID, List<uint> heros, uint monsterNum)
    {
        GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        if (getStarProxy != null)
        {
            getStarProxy.SendAckGetStarFight(layer, monsterID, giftID, heros, monsterNum);
        }
    }

    public void EnterTravelFight(uint monsterID, List<uint> heros, uint monsterNum)
    {
        TravelProxy travelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;
        if (travelProxy != null)
        {
            travelProxy.ReqTravelGetGround(monsterID, heros, monsterNum);
        }
    }

    public void EnterWorldBoss(List<uint> heros)
    {
        WorldBossProxy worldBossProxy = Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
        if (worldBossProxy != null)
        {
            worldBossProxy.ReqFightwbossBattleGround(heros);
        }
    }

    public void EnterHomeBattleFight(uint battleID, List<uint> heros)
    {
        PVEProxy pveProxy = GetPVEProxy();
        HomeProxy homeProxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        if (pveProxy != null && homeProxy != null)
        {
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_HOME_BATTLE;
            homeProxy.ReqFamilyFight(battleID, heros);
        }
    }

    public void EnterLegionCommBattle(uint spotID, ulong[] heros)
    {
        GetPVEProxy().openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT;
        LegionCheckpointProxy.SendReqGetCommPveBattleGround(spotID, heros);
    }

    public void EnterLegionBossBattle(uint bossID, ulong[] heros)
    {
        GetPVEProxy().openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT;
        LegionCheckpointProxy.SendReqFightPvebossBattleGround(bossID, heros);
    }

    public void EnterPVP(List<byte[]> reports, bool selfIsAttacker)
    {
        PlayReports(reports, selfIsAttacker);
    }

    public void EnterPVP(byte[] report, bool selfIsAttacker, bool isReplay)
    {
        PlayReports(new List<byte[]> { report }, selfIsAttacker);
    }

    public void EnterCampRes(byte[] report)
    {
        PlayReports(new List<byte[]> { report }, true);
    }

    public void EnterStarFightReport(byte[] report)
    {
        GetPVEProxy().openFightModule = SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT;
        ((GetStarProxy)Facade.Instance.RetrieveProxy(GetStarProxy.NAME)).isShowFightReport = true;
        PlayReports(new List<byte[]> { report }, true);
    }

    public void EnterTravelFightReport(byte[] report)
    {
        GetPVEProxy().openFightModule = SERVER_MODULE_ID.ID_MODULE_TRAVEL_FIGHT;
        ((TravelProxy)Facade.Instance.RetrieveProxy(TravelProxy.NAME)).isShowFightReport = true;
        PlayReports(new List<byte[]> { report }, true);
    }

    /// <summary>
    /// Shows the report kept in a file written by SaveFightReport (or given as a full path).
    /// </summary>
    public void RePlayWithLoaclData(string path)
    {
        string file = File.Exists(path) ? path : Path.Combine(Application.persistentDataPath, path);
        if (!File.Exists(file))
        {
            Debug.LogError("Fight report not found: " + path);
            return;
        }
        // A replayed file is no feature's fight: its result window goes back as a battle's does.
        PVEProxy pveProxy = GetPVEProxy();
        if (pveProxy != null)
        {
            pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_BATTLE;
        }
        PlayReports(new List<byte[]> { File.ReadAllBytes(file) }, true);
    }

    /// <summary>
    /// Writes the report in play (the last one when all have played) to name under the
    /// persistent data path.
    /// </summary>
    public void SaveFightReport(string name)
    {
        if (mReports.Count == 0)
        {
            return;
        }
        int idx = Mathf.Clamp(BattleGlobal.curReportIdx, 0, mReports.Count - 1);
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name), mReports[idx]);
    }

    public override void OnEnterScene(object param)
    {
        base.OnEnterScene(param);
        BattleGlobal.reportCount = mReports.Count;
        BattleGlobal.isInReplayMode = true;
        HeroSkillMgr.Instance.SkillOperatorMode = SkillOperatorMode.RePlay;
        BattleHudSys.LoadAsset();
        Battle.BattleDataTable.Instance.destoryDelegate = DestroyBattle;
        Battle.BattleDataTable.Instance.clearDelegate = ClearBattle;
        Battle.BattleDataTable.Instance.replayDelegate = Replay;
        PlayReport(0);
    }

    /// <summary>
    /// Removes the battle being shown (its actors and HUD state) before the next report plays and
    /// when the result window leaves it.
    /// </summary>
    private void DestroyBattle()
    {
        // Flying words still queued for its units go with it.
        Timer.Instance.StopAll();
        FlyWordQueueMgr.Instance.UnInit();
        if (mBattleRoot != null)
        {
            Destroy(mBattleRoot);
            mBattleRoot = null;
            mInterCmdCtrl = null;
        }
    }

    /// <summary>
    /// Hides the battle's HUD under the result window.
    /// </summary>
    private void ClearBattle()
    {
        BattleHudSys hudSys = FindInLevel<BattleHudSys>();
        if (hudSys != null)
        {
            hudSys.SetUIPanelVisible(false);
        }
    }

    /// <summary>
    /// Plays the kept reports again from the first.
    /// </summary>
    private void Replay()
    {
        mReportResults.Clear();
        mAllReportsPlayed = false;
        Battle.BattleDataTable.Instance.fightReportExist = mReports.Count > 0;
        PlayReport(0);
    }

    private T FindInLevel<T>() where T : Component
    {
        foreach (GameObject root in LevelRoots)
        {
            T found = root != null ? root.GetComponentInChildren<T>() : null;
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    public override void OnLeaveScene()
    {
        DestroyBattle();
        BattleGlobal.isInReplayMode = false;
        BattleHudSys.UnloadAsset();
        base.OnLeaveScene();
    }

    private void PlayReport(int idx)
    {
        if (idx >= mReports.Count)
        {
            mAllReportsPlayed = true;
            Battle.BattleDataTable.Instance.fightReportExist = false;
            if (mInterCmdCtrl != null)
            {
                mInterCmdCtrl.PlayBattleEnd(mReportResults.Count > 0 && mReportResults[mReportResults.Count - 1]);
            }
            return;
        }
        BattleGlobal.curReportIdx = idx;
        DestroyBattle();
        mBattleRoot = new GameObject("Battle");
        mBattleRoot.transform.parent = transform;
        BattleSceneSys sceneSys = mBattleRoot.AddComponent<BattleSceneSys>();
        mInterCmdCtrl = mBattleRoot.AddComponent<InterCmdCtrl>();
        BattleHudSys hudSys = FindInLevel<BattleHudSys>();
        Camera battleCamera = FindInLevel<Camera>();
        if (hudSys != null && battleCamera != null)
        {
            // The HUD puts bars and flying words where the battle camera sees their units.
            hudSys.SetInitCamera(battleCamera);
            hudSys.camera = battleCamera;
        }
        BattleDataCollection battleData = new BattleDataCollection();
        battleData.selfIsAttacker = mSelfIsAttacker;
        battleData.calculateAccountDel = delegate (bool win, FightStats fightStats, bool allEnd)
        {
            GetPVEProxy().fightStats = fightStats;
        };
        battleData.allFightEndDel = delegate (bool win)
        {
            mReportResults.Add(win);
            PVEProxy pveProxy = GetPVEProxy();
            if (mSubmit != null && idx == mReports.Count - 1)
            {
                System.Action<byte[]> submit = mSubmit;
                mSubmit = null;
                mAwaitingResult = true;
                submit(mReports[idx]);
                return;
            }
            if (pveProxy != null && pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TOPARENA)
            {
                TopBattleOneEndWnd.TopBattleEndInfo round = new TopBattleOneEndWnd.TopBattleEndInfo();
                round.win = win;
                round.allEnd = idx == mReports.Count - 1;
                round.curReportIdx = idx;
                round.fightStats = pveProxy.fightStats;
                mAllReportsPlayed = round.allEnd;
                Game.GetUIManager().OpenWnd(TopBattleOneEndWnd.NAME, true, true, round);
                return;
            }
            PlayReport(idx + 1);
        };
        BattleSourceImpl source = new BattleSourceImpl((uint)BattleSourceDataType.kBattleSourceDataType_Report, mReports[idx]);
        mInterCmdCtrl.StartBattle(source, battleData, sceneSys, hudSys);
    }

    /// <summary>
    /// Plays a fight's report, then submits it through submit.
    /// </summary>
    private void PlayFight(byte[] report, System.Action<byte[]> submit)
    {
        PlayReports(new List<byte[]> { report }, true, submit);
    }

    private void PlayReports(List<byte[]> reports, bool selfIsAttacker, System.Action<byte[]> submit = null)
    {
        // The results of the last battle go as soon as new reports are kept, not once the scene is in;
        // so does a fight's submit that was never made.
        mSubmit = submit;
        mAwaitingResult = false;
        mReportResults.Clear();
        mAllReportsPlayed = false;
        mReports = new List<byte[]>();
        if (reports != null)
        {
            for (int i = 0; i < reports.Count; i++)
            {
                if (reports[i] != null)
                {
                    mReports.Add(reports[i]);
                }
            }
        }
        mSelfIsAttacker = selfIsAttacker;
        Battle.BattleDataTable.Instance.fightReportExist = mReports.Count > 0;
        Game.GetScenesManager().ChangeScene(NAME);
    }
}
