/*
 * Stand-in for the game's servers: the campaign. The chapter list, pushed after the login's init
 * info (a new role's world map asks for none: PVEProxy.SendReqChapterList sends only once a fight
 * set PVEProxy.shouldRefresh) and answered when asked for: the role's open chapters with their
 * frontier scenes, the chapters passed, the best stars of each scene won and the fights made on
 * each. A fight (BattleScene.EnterPVE, PVEProxy.SendReqCarbonBattleGround) is given only for a
 * scene up to the frontier of an open chapter and with the stage's stamina left: it is resolved
 * here at once from the role's formation against the stage's monsters (BattleResolver, as the arena
 * does), and the answer's body is its battle report, which the battle scene plays. The submit that
 * follows the played fight (PVEProxy.SendReqCarbonBattleSubmit) settles the fight kept for the
 * role: it counts on its scene; a win takes the stage's stamina, gives the role exp for it (levelling
 * it up as a task's exp does; sent before the notify, whose result window shows the leader's exp
 * bar) and the stage's coins (listed on the notify), keeps the better star count and,
 * won at the frontier, opens the next scene (after a chapter's last one the chapter is passed and
 * the next chapter opens at its first scene). Its result goes out as the battle notify the result
 * window waits for, followed by the employ data's change notice (the fight used the friend heroes'
 * form the formation window set before it), on which the client loads its friends' data again. A
 * sweep (PVEProxy.SendReqPVESweep) of a scene won with all its stars runs the count asked for, each
 * run taking the stage's stamina, counting as a fight and giving a win's exp and coins, one drop entry
 * a run listing them. A scene with reset prices allows a number of fights (and sweep runs); a reset
 * of its fights (PVEProxy.SendReqSceneReset) takes the price of that reset in diamonds, one price a reset.
 * Chapters and scenes follow the shipped Chapter and Scene rows: chapter c holds the scenes
 * c * 100 + 1 to c * 100 + 3, each rated 3 stars, costing 6 stamina and giving 100 silver; scene 103
 * allows 3 fights and is reset for 10, then 20 diamonds.
 */
using System;
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// Campaign: the open chapters, each with its frontier scene, and the chapters passed.
        /// </summary>
        public List<PveChapter> PveChapters { get; set; } = new List<PveChapter>();
        public List<uint> PvePassChapters { get; set; } = new List<uint>();

        /// <summary>
        /// Best stars and fights made of each scene fought.
        /// </summary>
        public List<PveScene> PveScenes { get; set; } = new List<PveScene>();

        /// <summary>
        /// The fight given and not yet submitted.
        /// </summary>
        public PveFight PveFight { get; set; }
    }

    public class PveChapter
    {
        public uint ChapterID { get; set; }
        public uint SceneID { get; set; }
        public int Plot { get; set; }
    }

    public class PveScene
    {
        public uint SceneID { get; set; }
        public byte Star { get; set; }
        public int Fights { get; set; }
        public int Resets { get; set; }
    }

    public class PveFight
    {
        public uint ChapterID { get; set; }
        public uint SceneID { get; set; }
        public byte Star { get; set; }
    }

    public static class PveHandlers
    {
        /// <summary>
        /// The campaign's first chapter and its first scene (row 1 of the Chapter table), open to a
        /// new role, and the number of chapters and of scenes in each.
        /// </summary>
        public const uint FirstChapter = 1;
        public const uint FirstScene = 101;
        public const uint Chapters = 1;
        public const uint ScenesPerChapter = 3;
        /// <summary>
        /// Stars of every scene (Scene.StarNum) and its stamina (Scene.SpiritNeed).
        /// </summary>
        public const byte SceneStars = 3;
        public const uint SceneStamina = 6;
        /// <summary>
        /// The role's exp a stamina spent on a won fight gives (RoleExp.ExpGetPerSpirit, the same at every level).
        /// </summary>
        public const uint ExpPerStamina = 50;
        /// <summary>
        /// The coins a won fight gives (the first entry of Scene.NumGet: silver, coin 2).
        /// </summary>
        public const uint SceneCoin = (uint)PlayerProxy.RoleAttrType.RA_GOLD;
        public const uint SceneCoins = 100;
        /// <summary>
        /// Fights allowed on the scenes with reset prices (Scene.FightMaxTimes), and their prices
        /// (Scene.FightResetDiamond).
        /// </summary>
        static readonly Dictionary<uint, int> FightCaps = new Dictionary<uint, int> { { 103, 3 } };
        static readonly uint[] ResetDiamonds = { 10, 20 };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqChapterList, (conn, head, body) => ChapterList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCarbonBattleGround, (conn, head, body) => CarbonBattleGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCarbonBattleSubmit, (conn, head, body) => CarbonBattleSubmit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqPVESweep, (conn, head, body) => Sweep(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqResetPVEFightCount, (conn, head, body) => ResetFights(d, conn, body));
        }

        /// <summary>
        /// The role of the connection, with the first chapter opened on its first visit; null (and
        /// ackId answered with an error) without a role.
        /// </summary>
        static Role PveRole(Dispatcher d, Connection conn, int ackId)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send(ackId, (uint)ERR_NO.ErrBattleListMiss, null);
                return null;
            }
            if (role.PveChapters.Count == 0 && role.PvePassChapters.Count == 0)
            {
                d.Store.Change(() => role.PveChapters.Add(new PveChapter { ChapterID = FirstChapter, SceneID = FirstScene }));
            }
            return role;
        }

        static PveScene SceneOf(Role role, uint sceneID)
        {
            PveScene scene = role.PveScenes.Find(s => s.SceneID == sceneID);
            if (scene == null)
            {
                scene = new PveScene { SceneID = sceneID };
                role.PveScenes.Add(scene);
            }
            return scene;
        }

        /// <summary>
        /// Whether count more fights stay within the scene's cap.
        /// </summary>
        static bool FightsLeft(Role role, uint sceneID, int count)
        {
            int cap;
            PveScene scene = role.PveScenes.Find(s => s.SceneID == sceneID);
            return !FightCaps.TryGetValue(sceneID, out cap) || (scene != null ? scene.Fights : 0) + count <= cap;
        }

        static bool IsOpen(Role role, uint chapterID, uint sceneID)
        {
            if (sceneID / 100 != chapterID || sceneID % 100 == 0 || sceneID % 100 > ScenesPerChapter)
            {
                return false;
            }
            if (role.PvePassChapters.Contains(chapterID))
            {
                return true;
            }
            PveChapter chapter = role.PveChapters.Find(c => c.ChapterID == chapterID);
            return chapter != null && sceneID <= chapter.SceneID;
        }

        public static void ChapterList(Dispatcher d, Connection conn)
        {
            Role role = PveRole(d, conn, (int)NET_ID_DEFINE.ID.AckChapterList);
            if (role == null)
            {
                return;
            }
            NGAckChapterList ack = new NGAckChapterList();
            foreach (PveChapter c in role.PveChapters)
            {
                ack.curChapters.Add(new NGTChapRecord { chapterID = c.ChapterID, sceneID = c.SceneID, plot = c.Plot });
            }
            ack.passChapters.AddRange(role.PvePassChapters);
            foreach (PveScene s in role.PveScenes)
            {
                if (s.Star > 0)
                {
                    ack.sceneStars.Add(new NGTSceneStar { id = s.SceneID, count = s.Star });
                }
                ack.sceneResetInfo.Add(new NGTSceneReset { sceneID = s.SceneID, curFightCount = s.Fights, curResetCount = s.Resets });
            }
            Log.Line(conn.Name, "   " + ack.curChapters.Count + " open chapters, " + ack.passChapters.Count + " passed, " + ack.sceneStars.Count + " scenes starred");
            conn.Send((int)NET_ID_DEFINE.ID.AckChapterList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The monsters of a scene: the later the scene, the stronger.
        /// </summary>
        static List<FormationUnit> StageMonsters(uint sceneID)
        {
            uint step = (sceneID / 100 - 1) * ScenesPerChapter + sceneID % 100;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 301, Level = step, Hp = 300 + step * 200, Attack = 60 + step * 20, Speed = 25 });
            units.Add(new FormationUnit { Tid = 302, Level = step, Hp = 300 + step * 200, Attack = 60 + step * 20, Speed = 15 });
            return units;
        }

        static void CarbonBattleGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCarbonBattleGround req = Dispatcher.Read<NGReqCarbonBattleGround>(body);
            Role role = PveRole(d, conn, (int)NET_ID_DEFINE.ID.AckCarbonBattleGround);
            if (role == null)
            {
                return;
            }
            if (!IsOpen(role, req.chapterID, req.sceneID) || role.Power < SceneStamina || !FightsLeft(role, req.sceneID, 1))
            {
                Log.Line(conn.Name, "   campaign scene " + req.chapterID + "/" + req.sceneID + " not open, out of fights, or stamina " + role.Power + " short");
                conn.Send((int)NET_ID_DEFINE.ID.AckCarbonBattleGround, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Report report = BattleResolver.Resolve(role.Formation, StageMonsters(req.sceneID), false);
            Match match = report.matchs[0];
            Log.Line(conn.Name, "   campaign fight " + req.chapterID + "/" + req.sceneID + ": " + match.nround + " rounds, " + match.result + ", " + report.star + " stars");
            d.Store.Change(() => role.PveFight = new PveFight { ChapterID = req.chapterID, SceneID = req.sceneID, Star = (byte)report.star });
            conn.Send((int)NET_ID_DEFINE.ID.AckCarbonBattleGround, PkgHelper.RESULT_OK, report);
        }

        static void CarbonBattleSubmit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCarbonBattleSubmit req = Dispatcher.Read<NGReqCarbonBattleSubmit>(body);
            Role role = PveRole(d, conn, (int)NET_ID_DEFINE.ID.AckCarbonBattleSubmit);
            if (role == null)
            {
                return;
            }
            PveFight fight = role.PveFight;
            if (fight == null || fight.ChapterID != req.chapterID || fight.SceneID != req.sceneID)
            {
                Log.Line(conn.Name, "   no campaign fight on " + req.chapterID + "/" + req.sceneID + " to submit");
                conn.Send((int)NET_ID_DEFINE.ID.AckCarbonBattleSubmit, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            bool won = fight.Star > 0;
            int oldLevel = role.Level;
            d.Store.Change(() =>
            {
                role.PveFight = null;
                PveScene scene = SceneOf(role, fight.SceneID);
                scene.Fights++;
                if (!won)
                {
                    return;
                }
                role.Power -= Math.Min(role.Power, SceneStamina);
                TaskHandlers.Give(role, TaskHandlers.CoinExp, SceneStamina * ExpPerStamina);
                role.Silver += SceneCoins;
                if (fight.Star > scene.Star)
                {
                    scene.Star = fight.Star;
                }
                PveChapter chapter = role.PveChapters.Find(c => c.ChapterID == fight.ChapterID);
                if (chapter == null || chapter.SceneID != fight.SceneID)
                {
                    return;
                }
                if (fight.SceneID % 100 < ScenesPerChapter)
                {
                    chapter.SceneID++;
                    chapter.Plot = 0;
                    return;
                }
                role.PveChapters.Remove(chapter);
                role.PvePassChapters.Add(chapter.ChapterID);
                if (chapter.ChapterID < Chapters)
                {
                    role.PveChapters.Add(new PveChapter { ChapterID = chapter.ChapterID + 1, SceneID = (chapter.ChapterID + 1) * 100 + 1 });
                }
            });
            Log.Line(conn.Name, "   campaign fight " + fight.ChapterID + "/" + fight.SceneID + " submitted: " + fight.Star + " stars");
            conn.Send((int)NET_ID_DEFINE.ID.AckCarbonBattleSubmit, PkgHelper.RESULT_OK, new NGAckCarbonBattleSubmit { sceneID = fight.SceneID });
            if (won)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_AP, role.Power);
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
                TaskHandlers.SendRoleAttrs(conn, role, oldLevel);
            }
            NGBattleNotify result = new NGBattleNotify();
            result.star = fight.Star;
            result.battleType = (uint)SERVER_MODULE_ID.ID_MODULE_CARBON;
            if (won)
            {
                result.currencysInfo.Add(new NGBattleCurrency { type = SceneCoin, value = SceneCoins });
            }
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, result);
            conn.Send((int)NET_ID_DEFINE.ID.NtyEmployResetAck, PkgHelper.RESULT_OK, null);
        }

        static void Sweep(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqPVESweep req = Dispatcher.Read<NGReqPVESweep>(body);
            Role role = PveRole(d, conn, (int)NET_ID_DEFINE.ID.AckPVESweep);
            if (role == null)
            {
                return;
            }
            PveScene scene = role.PveScenes.Find(s => s.SceneID == req.sceneID);
            uint cost = SceneStamina * req.count;
            if (req.count == 0 || scene == null || scene.Star < SceneStars || !IsOpen(role, req.chapterID, req.sceneID) || role.Power < cost
                || !FightsLeft(role, req.sceneID, req.count))
            {
                Log.Line(conn.Name, "   sweep of " + req.chapterID + "/" + req.sceneID + " x" + req.count + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckPVESweep, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            int oldLevel = role.Level;
            d.Store.Change(() =>
            {
                role.Power -= cost;
                scene.Fights += req.count;
                TaskHandlers.Give(role, TaskHandlers.CoinExp, SceneStamina * ExpPerStamina * req.count);
                role.Silver += SceneCoins * req.count;
            });
            NGAckPVESweepDrop ack = new NGAckPVESweepDrop();
            for (int i = 0; i < req.count; i++)
            {
                NGPVEDropItem run = new NGPVEDropItem { role_exp = SceneStamina * ExpPerStamina };
                run.coinDrops.Add(new NGTPVEDrop { tid = SceneCoin, count = SceneCoins });
                ack.dropList.Add(run);
            }
            Log.Line(conn.Name, "   sweep of " + req.chapterID + "/" + req.sceneID + " x" + req.count + ", stamina left " + role.Power);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_AP, role.Power);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            TaskHandlers.SendRoleAttrs(conn, role, oldLevel);
            conn.Send((int)NET_ID_DEFINE.ID.AckPVESweep, PkgHelper.RESULT_OK, ack);
        }

        static void ResetFights(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAckResetFight req = Dispatcher.Read<NGReqAckResetFight>(body);
            Role role = PveRole(d, conn, (int)NET_ID_DEFINE.ID.AckResetPVEFightCount);
            if (role == null)
            {
                return;
            }
            PveScene scene = role.PveScenes.Find(s => s.SceneID == req.sceneID);
            int resets = scene != null ? scene.Resets : 0;
            if (!FightCaps.ContainsKey(req.sceneID) || resets >= ResetDiamonds.Length || role.Diamond < ResetDiamonds[resets])
            {
                Log.Line(conn.Name, "   reset of scene " + req.sceneID + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckResetPVEFightCount, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= ResetDiamonds[resets];
                scene = SceneOf(role, req.sceneID);
                scene.Fights = 0;
                scene.Resets++;
            });
            Log.Line(conn.Name, "   scene " + req.sceneID + " reset " + scene.Resets + ", diamonds left " + role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.AckResetPVEFightCount, PkgHelper.RESULT_OK, new NGReqAckResetFight { sceneID = req.sceneID });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
        }
    }
}
