/*
 * Stand-in for the game's servers: the peak arena's progress (PeakednessArenaProxy.SendReqProgress)
 * and the arena's fight record (ArenaProxy.SendReqArenaResultList). The peak arena here is in its
 * sign-up stage, which closes at the end of the week (Monday 00:00 UTC); no sign-up is answered, so
 * no role has joined, and the last season's ranking (PeakednessArenaProxy.SendLastInfo) holds no
 * one. The arena record holds the fights a role made or was challenged in (FightHandlers.ArenaBattle
 * adds them), each with a number and its report; a record request gets
 * those newer than the number it passes as version.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class ArenaFightRecord
    {
        public uint Number { get; set; }
        public uint Time { get; set; }
        public uint AttackerID { get; set; }
        /// <summary>The role's rank after the fight.</summary>
        public int Rank { get; set; }
        public ulong ReportID { get; set; }
        /// <summary>The fight's battle report, as the challenge's answer carried it.</summary>
        public byte[] Report { get; set; }
    }

    public partial class Role
    {
        /// <summary>
        /// Arena fights the role made or was challenged in, oldest first.
        /// </summary>
        public List<ArenaFightRecord> ArenaRecords { get; set; } = new List<ArenaFightRecord>();
    }

    public static class PeakHandlers
    {
        /// <summary>
        /// Peak arena stage numbers (PeakednessLobby.PeakednessPlayerData.EmbattleType): sign-up.
        /// </summary>
        public const uint PeakSignUp = 2;
        /// <summary>
        /// Records a role keeps (the client keeps ArenaBase row 5 of them).
        /// </summary>
        public const int ArenaRecordsKept = 10;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqProgress, (conn, head, body) => Progress(conn));
            d.Add(NET_ID_DEFINE.ID.ReqArenaReports, (conn, head, body) => ArenaReports(d, conn, body));
            // The last season's ranking: no season has been fought here, so it holds no one.
            d.Add(NET_ID_DEFINE.ID.ReqLastInfo, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckLastInfo, PkgHelper.RESULT_OK, new NGAckLastInfo()));
        }

        static void Progress(Connection conn)
        {
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckProgress, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            DateTime now = DateTime.UtcNow;
            DateTime end = now.Date.AddDays(((int)DayOfWeek.Monday - (int)now.DayOfWeek + 7) % 7);
            if (end <= now)
            {
                end = end.AddDays(7);
            }
            NGAckProgress ack = new NGAckProgress();
            ack.state = PeakSignUp;
            ack.openTime = (uint)(end - now).TotalSeconds;
            Log.Line(conn.Name, "   peak arena sign-up, " + ack.openTime + " s left");
            conn.Send((int)NET_ID_DEFINE.ID.AckProgress, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Called by the arena challenge: the fight goes into the attacker's record and, when the
        /// defender is a player, into the defender's, with its report for a replay.
        /// </summary>
        public static void RecordArenaFight(Dispatcher d, Account attacker, Account defender, ulong reportId, byte[] report)
        {
            uint time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            d.Store.Change(() =>
            {
                foreach (Account a in new[] { attacker, defender })
                {
                    if (a == null || a.Role == null)
                    {
                        continue;
                    }
                    List<ArenaFightRecord> records = a.Role.ArenaRecords;
                    uint number = records.Count > 0 ? records[records.Count - 1].Number + 1 : 1;
                    records.Add(new ArenaFightRecord { Number = number, Time = time, AttackerID = attacker.UserID, Rank = (int)a.Role.ArenaRank, ReportID = reportId, Report = report });
                    if (records.Count > ArenaRecordsKept)
                    {
                        records.RemoveAt(0);
                    }
                }
            });
        }

        static void ArenaReports(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqArenaResult req = Dispatcher.Read<NGReqArenaResult>(body);
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaReports, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            List<ArenaFightRecord> records = conn.Role.ArenaRecords;
            NGAckArenaResult ack = new NGAckArenaResult();
            ack.version = records.Count > 0 ? records[records.Count - 1].Number : req.version;
            foreach (ArenaFightRecord r in records)
            {
                if (r.Number <= req.version)
                {
                    continue;
                }
                NGTArenaResult result = new NGTArenaResult { timeStamp = r.Time, rank = r.Rank, reportID = r.ReportID };
                result.attacker = new NGTRoleFormInfo { showInfo = new RoleShowInfo { roleId = r.AttackerID } };
                Account attacker = d.Store.FindByUserID(r.AttackerID);
                if (attacker != null && attacker.Role != null)
                {
                    result.attacker.showInfo.roleName = attacker.Role.Name;
                    result.attacker.showInfo.level = attacker.Role.Level;
                    result.attacker.showInfo.arenaZoneId = attacker.Role.ArenaZone;
                    result.attacker.showInfo.arenaZoneRank = attacker.Role.ArenaRank;
                    foreach (FormationUnit u in attacker.Role.Formation)
                    {
                        result.attacker.heros.Add(new HeroShowInfo { tid = u.Tid, level = (int)u.Level });
                    }
                }
                ack.arenaResults.Add(result);
            }
            Log.Line(conn.Name, "   arena record: " + ack.arenaResults.Count + " after version " + req.version);
            conn.Send((int)NET_ID_DEFINE.ID.AckArenaReports, PkgHelper.RESULT_OK, ack);
        }
    }
}
