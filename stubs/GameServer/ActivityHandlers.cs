/*
 * Stand-in for the game's servers: the timed features. Daily activity fights (their list with the
 * fights left today), the hero trial (stages of enemies beaten one by one), the world boss, the
 * barbarian invasion, the snowman quiz and the camp (faction head counts, joining a camp with the
 * camp's activities pushed after it, campaign, grain convoy, the mines: their list, unlocking,
 * collecting, speeding up and upgrading). Each answer is built from the role's state kept below.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class ActivityFights
    {
        public uint ActID { get; set; }
        public uint Remain { get; set; }
    }

    public partial class Role
    {
        public List<ActivityFights> ActivityFights { get; set; } = new List<ActivityFights>();
        public uint TrialPoint { get; set; }
        public uint WorldBossFights { get; set; } = ActivityHandlers.WorldBossFightsPerDay;
        public uint InvadeFights { get; set; }
        public List<uint> SnowQuestions { get; set; } = new List<uint>();
        public int CampID { get; set; }
        public uint CampThroughStage { get; set; } = 1;
        public uint GrainRobs { get; set; }
        public List<CampMine> CampMines { get; set; } = new List<CampMine>();
    }

    public class CampMine
    {
        public uint ID { get; set; }
        public uint Level { get; set; }
        public uint HarvestTime { get; set; }
        public uint LevelUpTime { get; set; }
        public uint SpeedTime { get; set; }
    }

    public static class ActivityHandlers
    {
        // Activities by type (ActivityProxy.ActType: 1 resources, 2 materials), open every day.
        static readonly uint[][] ActivitiesByType = { new uint[0], new uint[] { 1, 2 }, new uint[] { 3 } };
        public const uint FightsPerActivity = 3;
        // Enemies of one trial stage (RoleBase 56 in the tables) and their user ids.
        public const uint TrialEnemiesPerStage = 3;
        const uint TrialEnemyBase = 900001;
        public const uint WorldBossFightsPerDay = 5;
        const uint WorldBossHp = 1000000;
        const uint CampCount = 4;
        // The camp activities open every day (CampProxy: 1 campaign, 3 mines, 4 grain convoy; 5, the
        // camp battle, keeps its own hours).
        static readonly int[] CampActs = { 1, 3, 4 };
        // The mines' upgrades as the shipped MineProduction rows give them, by the mine's type (its id
        // over 100, as MineUnlock numbers them) and level: the silver it costs and the role level it
        // asks; the last level has no upgrade.
        static readonly uint[][] MineUpgradeSilver = { new uint[0], new uint[] { 0, 100 }, new uint[0], new uint[0] };
        static readonly int[][] MineUpgradeLevel = { new int[0], new int[] { 0, 1 }, new int[0], new int[0] };
        const uint MineUpgradeSeconds = 600;
        const uint MineSpeedUpSeconds = 3600;
        public const uint CampThroughTries = 5;
        // The errno of a refused request.
        const uint Refused = 1;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetActivityList, (conn, head, body) => ActivityList(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetActiveFightStarList, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckGetActiveFightStarList, PkgHelper.RESULT_OK,
                    new NGAckGetActiveFightStartList { unActID = Dispatcher.Read<NGReqGetActiveFightStarList>(body).unActID }));
            d.Add(NET_ID_DEFINE.ID.ReqTrials, (conn, head, body) => Trials(conn));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsStoreData, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckTrialsStoreData, PkgHelper.RESULT_OK, new NGAckTrialsStoreData()));
            d.Add(NET_ID_DEFINE.ID.ReqWBossBaseInfo, (conn, head, body) => WorldBoss(conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeStatus, (conn, head, body) => InvadeStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqSnowBaseInfo, (conn, head, body) => SnowBaseInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqSnowReportQues, (conn, head, body) => SnowReportQues(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampRolesNum, (conn, head, body) => CampRolesNum(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampThroughInfo, (conn, head, body) => CampThroughInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampGrainInfo, (conn, head, body) => CampGrainInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineList, (conn, head, body) => MineList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqMineUnlock, (conn, head, body) => MineUnlock(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineHarvest, (conn, head, body) => MineHarvest(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineLevelUp, (conn, head, body) => MineLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineSpeedUp, (conn, head, body) => MineSpeedUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampJoin, (conn, head, body) => CampJoin(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleInitData, (conn, head, body) => CampNewBattleInitData(conn));
        }

        static uint SecondsLeftToday()
        {
            DateTime now = DateTime.Now;
            return (uint)(now.Date.AddDays(1) - now).TotalSeconds;
        }

        static void ActivityList(Connection conn, byte[] body)
        {
            NGReqGetActivityList req = Dispatcher.Read<NGReqGetActivityList>(body);
            Role role = conn.Role;
            if (role == null || req.nActType == 0 || req.nActType >= ActivitiesByType.Length)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetActivityList, Refused, null);
                return;
            }
            NGAckGetActivityList ack = new NGAckGetActivityList { nActType = req.nActType };
            foreach (uint id in ActivitiesByType[req.nActType])
            {
                ActivityFights fights = role.ActivityFights.Find(f => f.ActID == id);
                ack.ActArray.Add(new tActivity
                {
                    unActID = id,
                    unState = 1,
                    unTimeOutSec = SecondsLeftToday(),
                    unRemainFightNum = fights != null ? fights.Remain : FightsPerActivity,
                    unWeedDay = (uint)DateTime.Now.DayOfWeek,
                });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetActivityList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The trial: TrialPoint enemies beaten so far, TrialEnemiesPerStage a stage; the records are
        /// the current stage's enemies, beaten ones with state 1.
        /// </summary>
        static void Trials(Connection conn)
        {
            Role role = conn.Role;
            NGAckTrials ack = new NGAckTrials();
            ack.nHistoryCount = (int)role.TrialPoint;
            ack.lasttpoint = role.TrialPoint;
            uint stage = role.TrialPoint / TrialEnemiesPerStage;
            ack.unDropBoxID = stage + 1;
            for (uint i = 0; i < TrialEnemiesPerStage; i++)
            {
                ack.TrialsRecordList.Add(new TTrialsRecod
                {
                    unUserID = TrialEnemyBase + stage * TrialEnemiesPerStage + i,
                    nState = i < role.TrialPoint % TrialEnemiesPerStage ? 1u : 0u,
                });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTrials, PkgHelper.RESULT_OK, ack);
        }

        static void WorldBoss(Connection conn)
        {
            Role role = conn.Role;
            NGAckWBossBaseInfo ack = new NGAckWBossBaseInfo
            {
                bossid = 1,
                lv = 1,
                hp = WorldBossHp,
                orihp = WorldBossHp,
                remainfightcount = role.WorldBossFights,
                remainTimeSec = 0,
            };
            conn.Send((int)NET_ID_DEFINE.ID.AckWBossBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The invasion is not under way: closed, with the fights the role has made in it.
        /// </summary>
        static void InvadeStatus(Connection conn)
        {
            Role role = conn.Role;
            NGAckInvadeStatus ack = new NGAckInvadeStatus
            {
                open = 0,
                closetime = PlayerStore.Now(),
                fightnum = role.InvadeFights,
            };
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeStatus, PkgHelper.RESULT_OK, ack);
        }

        static void SnowBaseInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckSnowBaseInfo ack = new NGAckSnowBaseInfo();
            ack.ques.AddRange(role.SnowQuestions);
            if (role.SnowQuestions.Count > 0)
            {
                ack.curquestid = role.SnowQuestions[0];
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckSnowBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The questions the client drew for the quiz are kept; a role that has them already keeps its own.
        /// </summary>
        static void SnowReportQues(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSnowReportQues req = Dispatcher.Read<NGReqSnowReportQues>(body);
            Role role = conn.Role;
            if (role.SnowQuestions.Count > 0 || req.ques.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSnowReportQues, Refused, null);
                return;
            }
            d.Store.Change(() => role.SnowQuestions.AddRange(req.ques));
            conn.Send((int)NET_ID_DEFINE.ID.AckSnowReportQues, PkgHelper.RESULT_OK, null);
        }

        /// <summary>
        /// Head count of each camp over all roles.
        /// </summary>
        static void CampRolesNum(Dispatcher d, Connection conn)
        {
            NGAckCampRolesNum ack = new NGAckCampRolesNum();
            for (int camp = 1; camp <= CampCount; camp++)
            {
                ack.data.Add(new NGCampScore { campId = camp, score = (uint)d.Store.CountRoles(r => r.CampID == camp) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampRolesNum, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The role joins a camp, or changes to another: the camp's activities are pushed after it.
        /// </summary>
        static void CampJoin(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampJoin req = Dispatcher.Read<NGReqCampJoin>(body);
            Role role = conn.Role;
            if (req.campId == 0 || req.campId > CampCount || req.campId == role.CampID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampJoin, Refused, null);
                return;
            }
            d.Store.Change(() => role.CampID = req.campId);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampJoin, PkgHelper.RESULT_OK, new NGAckCampJoin { campId = req.campId });
            SendCampActs(conn);
        }

        /// <summary>
        /// The camp activities open now, pushed to a role in a camp (after joining and at login).
        /// </summary>
        public static void SendCampActs(Connection conn)
        {
            if (conn.Role.CampID == 0)
            {
                return;
            }
            NGNtyCampActs acts = new NGNtyCampActs();
            acts.acts.AddRange(CampActs);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampActs, PkgHelper.RESULT_OK, acts);
        }

        static void CampThroughInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckCampThroughInfo ack = new NGAckCampThroughInfo
            {
                curTollgateID = role.CampThroughStage,
                remainTimeofNums = CampThroughTries,
            };
            conn.Send((int)NET_ID_DEFINE.ID.AckCampThroughInfo, PkgHelper.RESULT_OK, ack);
        }

        static void CampGrainInfo(Connection conn, byte[] body)
        {
            NGReqCampGrainInfo req = Dispatcher.Read<NGReqCampGrainInfo>(body);
            Role role = conn.Role;
            NGAckCampGrainInfo ack = new NGAckCampGrainInfo
            {
                version = (uint)req.version + 1,
                robCount = role.GrainRobs,
                refresh = req.refresh,
            };
            conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainInfo, PkgHelper.RESULT_OK, ack);
        }
    
        /// <summary>
        /// The role's camp mines.
        /// </summary>
        static void MineList(Connection conn)
        {
            Role role = conn.Role;
            NGAckMineList ack = new NGAckMineList();
            foreach (CampMine mine in role.CampMines)
            {
                EndUpgrade(mine);
                ack.list.Add(new NewCampResData { id = mine.ID, leve = mine.Level, harvesttime = mine.HarvestTime, leveluptime = mine.LevelUpTime, speedtime = mine.SpeedTime });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMineList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A mine the role does not hold yet becomes its own at level 1, harvested from now on.
        /// </summary>
        static void MineUnlock(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineUnlock req = Dispatcher.Read<NGReqMineUnlock>(body);
            Role role = conn.Role;
            if (req.mineid == 0 || role.CampMines.Exists(m => m.ID == req.mineid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineUnlock, Refused, null);
                return;
            }
            CampMine mine = new CampMine { ID = req.mineid, Level = 1, HarvestTime = PlayerStore.Now() };
            d.Store.Change(() => role.CampMines.Add(mine));
            conn.Send((int)NET_ID_DEFINE.ID.AckMineUnlock, PkgHelper.RESULT_OK, new NGAckMineUnlock { mineid = mine.ID, harvesttime = mine.HarvestTime });
        }

        /// <summary>
        /// A mine whose upgrade time has passed is a level up.
        /// </summary>
        static void EndUpgrade(CampMine mine)
        {
            if (mine.LevelUpTime != 0 && mine.LevelUpTime <= PlayerStore.Now())
            {
                mine.Level++;
                mine.LevelUpTime = 0;
            }
        }

        /// <summary>
        /// What a held mine produced is collected; it produces from now on.
        /// </summary>
        static void MineHarvest(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineHarvest req = Dispatcher.Read<NGReqMineHarvest>(body);
            CampMine mine = conn.Role.CampMines.Find(m => m.ID == req.mineid);
            if (mine == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineHarvest, Refused, null);
                return;
            }
            d.Store.Change(() => mine.HarvestTime = PlayerStore.Now());
            conn.Send((int)NET_ID_DEFINE.ID.AckMineHarvest, PkgHelper.RESULT_OK, new NGAckMineHarvest { mineid = mine.ID, harvesttime = mine.HarvestTime });
        }

        /// <summary>
        /// A held mine starts its upgrade for the silver its level costs, when its level has one, the
        /// role's level reaches the one it asks and no upgrade runs; it ends after MineUpgradeSeconds.
        /// </summary>
        static void MineLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineLevelUp req = Dispatcher.Read<NGReqMineLevelUp>(body);
            Role role = conn.Role;
            CampMine mine = role.CampMines.Find(m => m.ID == req.mineid);
            uint type = req.mineid / 100;
            if (mine != null)
            {
                EndUpgrade(mine);
            }
            if (mine == null || type >= MineUpgradeSilver.Length || mine.Level >= MineUpgradeSilver[type].Length || mine.LevelUpTime != 0
                || role.Level < MineUpgradeLevel[type][mine.Level] || role.Silver < MineUpgradeSilver[type][mine.Level])
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineLevelUp, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Silver -= MineUpgradeSilver[type][mine.Level];
                mine.LevelUpTime = PlayerStore.Now() + MineUpgradeSeconds;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckMineLevelUp, PkgHelper.RESULT_OK, new NGAckMineLevelUp { mineid = mine.ID, endtime = mine.LevelUpTime });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
        }

        /// <summary>
        /// A held mine produces faster for MineSpeedUpSeconds more.
        /// </summary>
        static void MineSpeedUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineSpeedUp req = Dispatcher.Read<NGReqMineSpeedUp>(body);
            CampMine mine = conn.Role.CampMines.Find(m => m.ID == req.mineid);
            if (mine == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineSpeedUp, Refused, null);
                return;
            }
            d.Store.Change(() => mine.SpeedTime = Math.Max(mine.SpeedTime, PlayerStore.Now()) + MineSpeedUpSeconds);
            conn.Send((int)NET_ID_DEFINE.ID.AckMineSpeedUp, PkgHelper.RESULT_OK, new NGAckMineSpeedUp { mineid = mine.ID, speedtime = mine.SpeedTime });
        }

        /// <summary>
        /// The camp battle map: each camp holds its capital (city id = camp id); the role's one team
        /// stands in its camp's capital.
        /// </summary>
        static void CampNewBattleInitData(Connection conn)
        {
            Role role = conn.Role;
            NGAckCampNewBattleInitData ack = new NGAckCampNewBattleInitData();
            for (uint camp = 1; camp <= CampCount; camp++)
            {
                ack.city.Add(new CityStatus { id = camp, camp = camp });
            }
            if (role.CampID != 0)
            {
                Teamstatus team = new Teamstatus { formid = 1 };
                team.path.Add((uint)role.CampID);
                ack.team.Add(team);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleInitData, PkgHelper.RESULT_OK, ack);
        }
    }
}
