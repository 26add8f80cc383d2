/*
 * Stand-in for the game's servers: the star tower's fight (GetStarProxy.SendAckGetStarFight, sent by
 * the formation window in tower mode) and its commit (GetStarProxy.SendAckGetStarCommitFight, sent by
 * the battle scene once the fight has played). The fight is given for a monster of the role's current
 * layer not yet beaten, with the heroes of the role the form names; it is resolved at once
 * (BattleResolver, as the arena and campaign fights are) against the monster's units, kept for the
 * role, and the answer's body is its battle report. The commit of that fight settles it and is
 * followed by the fight's result notice (as the campaign's submit sends it): a win beats the monster;
 * once every monster of the layer is beaten the role goes up a layer with its monsters open again.
 * Monster m of layer l is l * 10 + m (FightHandlers' star tower state); the later monster and layer,
 * the stronger. A won fight is kept among the role's records of its monster, as its record of the
 * lowest power (type 1: its heroes' hp and attack summed) and of the fewest rounds (type 2) where it
 * beats the role's own: the fight log of a layer (GetStarProxy.SendAckGetStarFightLog) gives, for each
 * of its monsters, the record of each type that is the lowest over all roles, and a record's replay
 * (SendAckGetStarBattleReport) its report. The ranking (SendAckGetStarRank) ranks the roles that have
 * entered the tower by the monsters they have beaten, a page at a time (StarRanks, which the snowman's
 * ranking uses too). The reset (SendAckGetStarReset) opens the monsters of the current layer beaten
 * again, refused while none is. A layer's award (TowerAward, by layer) may be taken once the layer is
 * beaten (the base info's gift list: 1 to take, 2 taken), and its claim (SendAckGetStarGift) gives its
 * items to the bag.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// The star tower fight given and not yet committed: its monster (0 for none) and whether it
        /// was won.
        /// </summary>
        public uint StarFightMonster { get; set; }
        public bool StarFightWon { get; set; }
        /// <summary>
        /// Star tower: the record the fight given makes if won, the role's records, and the layers whose
        /// award it has taken.
        /// </summary>
        public StarRecord StarFightRecord { get; set; }
        public List<StarRecord> StarRecords { get; set; } = new List<StarRecord>();
        public List<uint> StarGifts { get; set; } = new List<uint>();
    }

    public class StarRecord
    {
        public uint Monster { get; set; }
        /// <summary>1: of the lowest power, 2: of the fewest rounds.</summary>
        public uint Type { get; set; }
        public uint Power { get; set; }
        public uint Rounds { get; set; }
        public byte[] Report { get; set; }

        public uint Value { get { return Type == EmbattleHandlers.LowPower ? Power : Rounds; } }
    }

    public static class EmbattleHandlers
    {
        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetStarFight, (conn, head, body) => StarFight(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarCommitFight, (conn, head, body) => StarCommit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarFightLog, (conn, head, body) => StarFightLog(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarBattleReport, (conn, head, body) => StarBattleReport(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarRank, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarRank, PkgHelper.RESULT_OK, StarRanks(d, Dispatcher.Read<NGReqGetStarRank>(body).pageindex, r => r.StarLayer != 0,
                    r => (r.StarLayer - 1) * FightHandlers.StarMonstersPerLayer + (uint)r.StarBeaten.Count)));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarReset, (conn, head, body) => StarReset(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarGift, (conn, head, body) => StarGift(d, conn, body));
        }

        /// <summary>
        /// Record types of the fight log.
        /// </summary>
        public const uint LowPower = 1;
        public const uint FewRounds = 2;
        /// <summary>
        /// Roles a ranking page holds.
        /// </summary>
        public const int RankPage = 10;
        /// <summary>
        /// The layers with an award and the award's items (TowerAward 1 and 2).
        /// </summary>
        public static readonly uint[] AwardLayers = { 1, 2 };
        static readonly uint[] AwardCounts = { 3, 5 };
        public const uint AwardItem = 60001;

        /// <summary>
        /// A page of the roles ranked by score, highest first (ties in user id order).
        /// </summary>
        internal static NGAckGetStarRank StarRanks(Dispatcher d, uint page, System.Predicate<Role> ranked, System.Func<Role, uint> score)
        {
            List<Account> roles = d.Store.FindAll(a => a.Role != null && ranked(a.Role));
            roles.Sort((a, b) => score(a.Role) != score(b.Role) ? score(b.Role).CompareTo(score(a.Role)) : a.UserID.CompareTo(b.UserID));
            NGAckGetStarRank ack = new NGAckGetStarRank();
            for (int i = (int)page * RankPage; i < roles.Count && i < ((int)page + 1) * RankPage; i++)
            {
                ack.starrankList.Add(new TGetStarRank { uid = roles[i].UserID, rank = (uint)i + 1, score = score(roles[i].Role) });
            }
            return ack;
        }

        /// <summary>
        /// Over all roles, the record of a monster of the given type with the lowest value, and its role.
        /// </summary>
        static StarRecord Lowest(Dispatcher d, uint monster, uint type, out Account holder)
        {
            StarRecord best = null;
            holder = null;
            foreach (Account a in d.Store.FindAll(x => x.Role != null))
            {
                StarRecord r = a.Role.StarRecords.Find(x => x.Monster == monster && x.Type == type);
                if (r != null && (best == null || r.Value < best.Value))
                {
                    best = r;
                    holder = a;
                }
            }
            return best;
        }

        static void StarFightLog(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarFightLog req = Dispatcher.Read<NGReqGetStarFightLog>(body);
            NGAckGetStarFightLog ack = new NGAckGetStarFightLog();
            for (uint m = 1; m <= FightHandlers.StarMonstersPerLayer; m++)
            {
                foreach (uint type in new[] { LowPower, FewRounds })
                {
                    Account holder;
                    StarRecord r = Lowest(d, req.unLayer * 10 + m, type, out holder);
                    if (r != null)
                    {
                        ack.vecFihtLogList.Add(new TFightLog { unMonster = r.Monster, szName = holder.Role.Name, unTypeValue = r.Value, unLayer = req.unLayer, unID = holder.UserID, unType = type });
                    }
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarFightLog, PkgHelper.RESULT_OK, ack);
        }

        static void StarBattleReport(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarBattleReport req = Dispatcher.Read<NGReqGetStarBattleReport>(body);
            Account holder = d.Store.FindByUserID(req.uid);
            StarRecord r = holder == null || holder.Role == null ? null : holder.Role.StarRecords.Find(x => x.Monster == req.unMonsterID && x.Type == req.unType);
            if (r == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarBattleReport, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Log.Line(conn.Name, "   star tower record " + req.unMonsterID + "/" + req.unType + " of " + req.uid + " replayed");
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarBattleReport, PkgHelper.RESULT_OK, new NGAckGetStarBattleReport { buf = r.Report });
        }

        static void StarReset(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.StarBeaten.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarReset, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() => role.StarBeaten.Clear());
            Log.Line(conn.Name, "   star tower layer " + role.StarLayer + " reset");
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarReset, PkgHelper.RESULT_OK, null);
        }

        /// <summary>
        /// The award gift list of the base info: each award layer beaten, to take (1) or taken (2).
        /// </summary>
        internal static List<TGiftList> Gifts(Role role)
        {
            List<TGiftList> gifts = new List<TGiftList>();
            foreach (uint layer in AwardLayers)
            {
                if (layer < role.StarLayer)
                {
                    gifts.Add(new TGiftList { unLayer = layer, unStatus = role.StarGifts.Contains(layer) ? 2 : 1 });
                }
            }
            return gifts;
        }

        static void StarGift(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarGift req = Dispatcher.Read<NGReqGetStarGift>(body);
            Role role = conn.Role;
            int award = System.Array.IndexOf(AwardLayers, req.unLayer);
            if (award < 0 || req.unLayer >= role.StarLayer || role.StarGifts.Contains(req.unLayer))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarGift, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.StarGifts.Add(req.unLayer);
                ShopHandlers.AddToBag(role, AwardItem, (int)AwardCounts[award]);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarGift, PkgHelper.RESULT_OK, new NGAckGetStarGift { unLayer = req.unLayer });
            ShopHandlers.SendBagChange(conn, role, AwardItem);
        }

        static List<FormationUnit> TowerMonsters(uint monsterID)
        {
            uint step = (monsterID / 10 - 1) * FightHandlers.StarMonstersPerLayer + monsterID % 10;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 301, Level = step, Hp = 200 + step * 200, Attack = 40 + step * 20, Speed = 25 });
            units.Add(new FormationUnit { Tid = 302, Level = step, Hp = 200 + step * 200, Attack = 40 + step * 20, Speed = 15 });
            return units;
        }

        static void StarFight(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarFight req = Dispatcher.Read<NGReqGetStarFight>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.Form);
            bool ofLayer = role != null && req.unLayer == role.StarLayer && req.unMonsterID / 10 == role.StarLayer
                && req.unMonsterID % 10 >= 1 && req.unMonsterID % 10 <= FightHandlers.StarMonstersPerLayer;
            if (!ofLayer || role.StarBeaten.Contains(req.unMonsterID) || heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarFight, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Report report = BattleResolver.Resolve(heroes, TowerMonsters(req.unMonsterID), false);
            bool win = report.matchs[0].result == Result.kWin;
            uint power = 0;
            heroes.ForEach(h => power += h.Hp + h.Attack);
            d.Store.Change(() =>
            {
                role.StarFightMonster = req.unMonsterID;
                role.StarFightWon = win;
                role.StarFightRecord = new StarRecord { Monster = req.unMonsterID, Power = power, Rounds = report.matchs[0].nround, Report = BattleResolver.Serialize(report) };
            });
            Log.Line(conn.Name, "   star tower fight " + req.unLayer + "/" + req.unMonsterID + ": " + (win ? "won" : "lost"));
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarFight, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The commit of the fight kept for the role settles it: a win beats its monster, and the last
        /// monster of the layer raises the role a layer.
        /// </summary>
        static void StarCommit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarCommitFight req = Dispatcher.Read<NGReqGetStarCommitFight>(body);
            Role role = conn.Role;
            if (role == null || role.StarFightMonster == 0 || req.unMonsterID != role.StarFightMonster || req.unLayer != role.StarLayer)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarCommitFight, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            bool win = role.StarFightWon;
            d.Store.Change(() =>
            {
                role.StarFightMonster = 0;
                if (win)
                {
                    foreach (uint type in new[] { LowPower, FewRounds })
                    {
                        StarRecord record = new StarRecord { Monster = req.unMonsterID, Type = type, Power = role.StarFightRecord.Power, Rounds = role.StarFightRecord.Rounds, Report = role.StarFightRecord.Report };
                        StarRecord kept = role.StarRecords.Find(x => x.Monster == record.Monster && x.Type == type);
                        if (kept == null || record.Value < kept.Value)
                        {
                            role.StarRecords.Remove(kept);
                            role.StarRecords.Add(record);
                        }
                    }
                    role.StarBeaten.Add(req.unMonsterID);
                    if (role.StarBeaten.FindAll(id => id / 10 == role.StarLayer).Count == FightHandlers.StarMonstersPerLayer)
                    {
                        role.StarLayer++;
                        role.StarBeaten.Clear();
                    }
                }
            });
            Log.Line(conn.Name, "   star tower commit " + req.unLayer + "/" + req.unMonsterID + ": layer " + role.StarLayer);
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarCommitFight, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { battleType = (uint)SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT });
        }
    }
}
