/*
 * Stand-in for the game's servers: hero equipment. Each hero's pieces go out with the hero list
 * (THeroCard.equips, which RecruitHero reads into its HeroEquipList), and a piece's upgrade
 * (EquipmentProxy.SendEquipUpGrade, NGReqEquipUpgrade, answered by NGAckEquipUpgrade with the new
 * piece of each upgraded part) is answered from the role's pieces.
 * Upgrade rule as the shipped Equip rows give it: a piece with a next piece (PlateNewID) goes to it
 * when its hero has reached the piece's PlateOpenLevel, for the silver (coin 2) of its Cost; part 99
 * upgrades every part of the hero that can go, once.
 * Treasures: the list (TreasureProxy.SendReqGetCimeliaList, NGAckGetCimeliaList) and an upgrade
 * (SendReqCimeliaUpgrade, NGAckCimeliaUpgrade with the new level and the role's fusion coin, which
 * TreasureProxy takes from it), from the role's treasures. Upgrade
 * rule as the shipped TreasureLevel rows of template 1 give it: the next level's silver and as many
 * other unworn treasures of the same colour as its CostTreasure, which are used up; level 3 is the last.
 * Wearing (SelectTreasureWnd's button, SendReqWearCimelia, NGAckWearCimelia): an unworn treasure on a
 * hero that wears none, or a worn one taken off. The replace (SelectTreasureWnd's button on a hero's worn treasure
 * or on a treasure another hero wears, SendReqCimeliaReplace, answered with an empty body as
 * TreasureProxy applies its own request): the chosen treasure goes onto the hero, off the hero that wore it,
 * and the hero's own treasure comes off.
 * The treasure box (TreasureDrawCardWnd's open button, SendReqCimeliaOpenBox, NGAckCimeliaOpenBox with
 * the role's fusion coin left and what the box gave): it takes the fusion coin of TreasureBase row 10
 * and gives one treasure of the Treasure rows, pushed first as a new treasure (NtyNewCimelia); the
 * reward names it by item and uid, as TreasureItem reads it. The role's fusion coin goes out with the
 * treasure list; a new role holds the coin of one box.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class GearPiece
    {
        public uint Hero { get; set; }
        public int Pos { get; set; }
        public uint Tid { get; set; }
    }

    public class TreasureItem
    {
        public uint Uid { get; set; }
        public uint ItemId { get; set; }
        public uint Color { get; set; }
        public uint Level { get; set; }
        public uint Hero { get; set; }
        public uint Attack { get; set; }
    }

    public partial class Role
    {
        public List<GearPiece> Gear { get; set; } = new List<GearPiece>();
        public List<TreasureItem> Treasures { get; set; }
        public uint LastTreasureUid { get; set; }
        public uint Fusion { get; set; } = GearHandlers.BoxFusion;
    }

    public static class GearHandlers
    {
        public const uint ErrNoHero = 1;
        public const uint ErrNoUpgrade = 2;
        public const uint ErrHeroLevel = 3;
        public const uint ErrSilver = 4;
        public const uint ErrFusion = 5;
        public const uint AllParts = 99;

        /// <summary>
        /// A piece's upgrade as its Equip row says: the next piece, the hero level it opens at and
        /// its silver.
        /// </summary>
        public class Step
        {
            public uint Next;
            public uint OpenLevel;
            public uint Silver;
        }

        public static readonly Dictionary<uint, Step> Steps = new Dictionary<uint, Step>
        {
            { 10001, new Step { Next = 10002, OpenLevel = 1, Silver = 100 } },
            { 10002, new Step { Next = 10003, OpenLevel = 1, Silver = 200 } },
            { 20001, new Step { Next = 20002, OpenLevel = 1, Silver = 100 } },
        };

        /// <summary>
        /// The pieces a hero holds from the start: part 1 and part 2.
        /// </summary>
        public static readonly uint[] StarterGear = { 10001, 20001 };

        /// <summary>
        /// The treasures a new role holds (item 50001 of the Treasure table, green, level 1, attack
        /// 100), and the silver and treasures a step to a level takes (index: the level reached).
        /// </summary>
        public const uint StarterTreasure = 50001;
        public const int StarterTreasures = 3;
        public static readonly uint[] TreasureLevelSilver = { 0, 0, 500, 1000 };
        public static readonly int[] TreasureLevelCost = { 0, 0, 0, 1 };

        /// <summary>
        /// The treasure box: its fusion coin (TreasureBase row 10) and the treasures it draws from
        /// (the Treasure rows).
        /// </summary>
        public const uint BoxFusion = 100;
        public static readonly uint[] BoxTreasures = { StarterTreasure };
        static readonly System.Random sRandom = new System.Random();

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqEquipUpgrade, (conn, head, body) => EquipUpgrade(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetCimeliaList, (conn, head, body) => TreasureList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCimeliaUpgrade, (conn, head, body) => TreasureUpgrade(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCimeliaOpenBox, (conn, head, body) => TreasureBox(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqWearCimelia, (conn, head, body) => TreasureWear(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCimeliaReplace, (conn, head, body) => TreasureReplace(d, conn, body));
        }

        public static List<TreasureItem> Treasures(Role role)
        {
            if (role.Treasures == null)
            {
                role.Treasures = new List<TreasureItem>();
                for (int i = 0; i < StarterTreasures; i++)
                {
                    NewTreasure(role, StarterTreasure);
                }
            }
            return role.Treasures;
        }

        /// <summary>
        /// A new treasure of the item: green, level 1, attack 100.
        /// </summary>
        public static TreasureItem NewTreasure(Role role, uint itemId)
        {
            TreasureItem t = new TreasureItem { Uid = ++role.LastTreasureUid, ItemId = itemId, Color = 1, Level = 1, Attack = 100 };
            role.Treasures.Add(t);
            return t;
        }

        static TOneCimelia OneCimelia(TreasureItem t)
        {
            TOneCimelia one = new TOneCimelia { cmlgid = t.Uid, color = t.Color, itemid = t.ItemId, upgradeLv = t.Level, wearheroid = t.Hero };
            one.cimeliaPro.Add(new CimeliaPro { proid = (uint)CommonDefine.HeroProperty.Atk, climeliaPro = new CimeliaProValue { value = t.Attack, color = t.Color } });
            return one;
        }

        static void TreasureList(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetCimeliaList, ErrNoHero, null);
                return;
            }
            NGAckGetCimeliaList ack = new NGAckGetCimeliaList { fusion = role.Fusion };
            d.Store.Change(() =>
            {
                foreach (TreasureItem t in Treasures(role))
                {
                    ack.cmlist.Add(OneCimelia(t));
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckGetCimeliaList, PkgHelper.RESULT_OK, ack);
        }

        static void TreasureUpgrade(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCimeliaUpgrade req = Dispatcher.Read<NGReqCimeliaUpgrade>(body);
            Role role = conn.Role;
            TreasureItem t = role == null ? null : Treasures(role).Find(x => x.Uid == req.cmuuid);
            uint result = PkgHelper.RESULT_OK;
            List<TreasureItem> used = new List<TreasureItem>();
            if (t == null)
            {
                result = ErrNoHero;
            }
            else if (t.Level + 1 >= TreasureLevelSilver.Length)
            {
                result = ErrNoUpgrade;
            }
            else
            {
                foreach (uint uid in req.costuuid)
                {
                    TreasureItem c = role.Treasures.Find(x => x.Uid == uid && x != t && x.Hero == 0 && x.Color == t.Color);
                    if (c != null && !used.Contains(c))
                    {
                        used.Add(c);
                    }
                }
                if (used.Count != TreasureLevelCost[t.Level + 1] || used.Count != req.costuuid.Count)
                {
                    result = ErrNoUpgrade;
                }
                else if (role.Silver < TreasureLevelSilver[t.Level + 1])
                {
                    result = ErrSilver;
                }
            }
            Log.Line(conn.Name, "   treasure " + req.cmuuid + ": " + (result == PkgHelper.RESULT_OK ? "to level " + (t.Level + 1) + " using " + used.Count : "refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCimeliaUpgrade, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                t.Level++;
                role.Silver -= TreasureLevelSilver[t.Level];
                role.Treasures.RemoveAll(x => used.Contains(x));
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send((int)NET_ID_DEFINE.ID.AckCimeliaUpgrade, PkgHelper.RESULT_OK, new NGAckCimeliaUpgrade { cmuuid = t.Uid, newgradelv = t.Level, rbkfusion = role.Fusion });
        }

        /// <summary>
        /// Type 1 puts an unworn treasure on a hero of the role that wears none, type 2 takes a worn
        /// treasure off its hero.
        /// </summary>
        static void TreasureWear(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqWearCimelia req = Dispatcher.Read<NGReqWearCimelia>(body);
            Role role = conn.Role;
            TreasureItem t = role == null ? null : Treasures(role).Find(x => x.Uid == req.commuuid);
            bool ok = t != null && (req.type == 1
                ? t.Hero == 0 && HeroHandlers.Heroes(role).Exists(h => h.Tid == req.heroid) && !role.Treasures.Exists(x => x.Hero == req.heroid)
                : req.type == 2 && t.Hero != 0);
            Log.Line(conn.Name, "   treasure " + req.commuuid + (req.type == 1 ? " on hero " + req.heroid : " off") + (ok ? "" : ": refused"));
            if (!ok)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckWearCimelia, ErrNoUpgrade, null);
                return;
            }
            uint hero = req.type == 1 ? req.heroid : t.Hero;
            d.Store.Change(() => t.Hero = req.type == 1 ? req.heroid : 0);
            conn.Send((int)NET_ID_DEFINE.ID.AckWearCimelia, PkgHelper.RESULT_OK, new NGAckWearCimelia { commuuid = t.Uid, type = req.type, heroid = hero });
        }

        /// <summary>
        /// fromwearoff goes onto toHeroID (off fromHeroid first, where it is worn); towearoff, where not 0, is the
        /// treasure toHeroID wore, which comes off.
        /// </summary>
        static void TreasureReplace(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCimeliaReplace req = Dispatcher.Read<NGReqCimeliaReplace>(body);
            Role role = conn.Role;
            TreasureItem from = role == null ? null : Treasures(role).Find(x => x.Uid == req.fromwearoff && x.Hero == req.fromHeroid);
            TreasureItem to = role == null || req.towearoff == 0 ? null : role.Treasures.Find(x => x.Uid == req.towearoff && x.Hero == req.toHeroID);
            bool ok = from != null && from.Hero != req.toHeroID && (req.towearoff == 0 ? !role.Treasures.Exists(x => x.Hero == req.toHeroID) : to != null)
                && HeroHandlers.Heroes(role).Exists(h => h.Tid == req.toHeroID);
            Log.Line(conn.Name, "   treasure " + req.fromwearoff + " onto hero " + req.toHeroID + (req.towearoff == 0 ? "" : " for " + req.towearoff) + (ok ? "" : ": refused"));
            if (!ok)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCimeliaReplace, ErrNoUpgrade, null);
                return;
            }
            d.Store.Change(() =>
            {
                if (to != null)
                {
                    to.Hero = 0;
                }
                from.Hero = req.toHeroID;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCimeliaReplace, PkgHelper.RESULT_OK, null);
        }

        static void TreasureBox(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null || role.Fusion < BoxFusion)
            {
                Log.Line(conn.Name, "   treasure box: refused, fusion " + (role == null ? 0 : role.Fusion));
                conn.Send((int)NET_ID_DEFINE.ID.AckCimeliaOpenBox, role == null ? ErrNoHero : ErrFusion, null);
                return;
            }
            TreasureItem t = null;
            d.Store.Change(() =>
            {
                Treasures(role);
                role.Fusion -= BoxFusion;
                t = NewTreasure(role, BoxTreasures[sRandom.Next(BoxTreasures.Length)]);
            });
            Log.Line(conn.Name, "   treasure box: treasure " + t.Uid + " (item " + t.ItemId + "), fusion left " + role.Fusion);
            NtyNewCimelia added = new NtyNewCimelia();
            added.newaddlist.Add(OneCimelia(t));
            conn.Send((int)NET_ID_DEFINE.ID.NtyNewCimelia, PkgHelper.RESULT_OK, added);
            NGAckCimeliaOpenBox ack = new NGAckCimeliaOpenBox { fusion = role.Fusion };
            ack.rwdlist.Add(new IdCount { id = t.ItemId, count = t.Uid });
            conn.Send((int)NET_ID_DEFINE.ID.AckCimeliaOpenBox, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A hero's pieces; a hero without any takes the starter pieces, at positions from 0 (HeroEquip.EquipPos).
        /// </summary>
        public static List<GearPiece> Gear(Role role, uint hero)
        {
            List<GearPiece> gear = role.Gear.FindAll(g => g.Hero == hero);
            if (gear.Count == 0)
            {
                for (int i = 0; i < StarterGear.Length; i++)
                {
                    GearPiece piece = new GearPiece { Hero = hero, Pos = i, Tid = StarterGear[i] };
                    role.Gear.Add(piece);
                    gear.Add(piece);
                }
            }
            return gear;
        }

        /// <summary>
        /// The hero's pieces on its card in the hero list.
        /// </summary>
        public static void AddEquips(Role role, THeroCard card)
        {
            foreach (GearPiece piece in Gear(role, card.tid))
            {
                card.equips.Add(new EquipKV { equipment = GemHandlers.WithStones(role, piece), pos = piece.Pos });
            }
        }

        static void EquipUpgrade(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipUpgrade req = Dispatcher.Read<NGReqEquipUpgrade>(body);
            Role role = conn.Role;
            HeroState hero = role == null ? null : HeroHandlers.Heroes(role).Find(h => h.Tid == req.hero);
            if (hero == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipUpgrade, ErrNoHero, null);
                return;
            }
            NGAckEquipUpgrade ack = new NGAckEquipUpgrade { hero = hero.Tid };
            uint result = ErrNoUpgrade;
            d.Store.Change(() =>
            {
                foreach (GearPiece piece in Gear(role, hero.Tid))
                {
                    if (req.part != AllParts && piece.Pos != req.part)
                    {
                        continue;
                    }
                    Step step;
                    if (!Steps.TryGetValue(piece.Tid, out step))
                    {
                        continue;
                    }
                    if (hero.Level < step.OpenLevel)
                    {
                        result = ErrHeroLevel;
                        continue;
                    }
                    if (role.Silver < step.Silver)
                    {
                        result = ErrSilver;
                        continue;
                    }
                    role.Silver -= step.Silver;
                    piece.Tid = step.Next;
                    ack.parts.Add(new EquipPartResInfo { partID = (uint)piece.Pos, tid = piece.Tid });
                }
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " part " + req.part + ": " + (ack.parts.Count > 0 ? ack.parts.Count + " upgraded, silver left " + role.Silver : "refused " + result));
            if (ack.parts.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipUpgrade, result, null);
                return;
            }
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipUpgrade, PkgHelper.RESULT_OK, ack);
        }
    }
}
