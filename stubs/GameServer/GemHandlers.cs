/*
 * Stand-in for the game's servers: gems. The gems set in a hero's pieces go out with the hero list
 * (Equipment.stones, one entry a slot of the piece, 0 for an empty one), and the bag holds the role's
 * loose gems (a new role's starting gems are put in the bag when it is first listed). A gem request
 * (EquipmentProxy.SendEquipGemInsert, NGReqEquipGemInsert, answered by NGAckEquipGemInsert with the
 * slots it set) moves a gem from the bag into a slot, handing back the gem the slot held, or with gem
 * id 0 takes the slot's gem back into the bag. The changed bag entries are pushed before the answer.
 * Rule as the shipped Equip, GemCellType and Gem rows give it: a slot takes a gem when the piece has
 * the slot open (its GemSlot entry names a cell type) and the cell type lists the gem's kind (PropID).
 * A compose request (PlayerBagProxy.SendCombineItem, a TPackItem with the gem and how many results)
 * takes the gem's CombineCount for each result from the bag and gives its CombineResult, as the shipped
 * Item rows give them; it is refused, nothing taken, when the bag holds fewer. The changed bag entries
 * are pushed before the answer (AckBagItemCombine, no body).
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class GemStone
    {
        public uint Hero { get; set; }
        public int Part { get; set; }
        public int Index { get; set; }
        public uint Gem { get; set; }
    }

    public partial class Role
    {
        public List<GemStone> Stones { get; set; } = new List<GemStone>();
        public bool StarterGemsGiven { get; set; }
    }

    public static class GemHandlers
    {
        public const uint ErrNoHero = 1;
        public const uint ErrSlotClosed = 2;
        public const uint ErrNoGem = 3;
        public const uint ErrGemDoesNotFit = 4;

        /// <summary>
        /// Each piece's slots by their cell type (Equip GemSlot; 0 a slot not open yet).
        /// </summary>
        public static readonly Dictionary<uint, uint[]> Slots = new Dictionary<uint, uint[]>
        {
            { 10001, new uint[] { 1, 0 } },
            { 10002, new uint[] { 1, 2 } },
            { 10003, new uint[] { 1, 2 } },
            { 20001, new uint[] { 1, 0 } },
            { 20002, new uint[] { 1, 2 } },
        };

        /// <summary>
        /// The gem kinds a cell type takes (GemCellType AvailableGem), and each gem's kind (Gem PropID).
        /// </summary>
        public static readonly Dictionary<uint, uint[]> CellKinds = new Dictionary<uint, uint[]>
        {
            { 1, new uint[] { 9 } },
            { 2, new uint[] { 6 } },
        };
        public static readonly Dictionary<uint, uint> GemKinds = new Dictionary<uint, uint>
        {
            { 70001, 9 },
            { 70002, 9 },
            { 70101, 6 },
        };

        /// <summary>
        /// The gems a new role holds in its bag: four attack gems of level 1 and one life gem.
        /// </summary>
        public static readonly uint[][] StarterGems = { new uint[] { 70001, 4 }, new uint[] { 70101, 1 } };

        /// <summary>
        /// Gem compose recipes: the gem, how many make one (Item CombineCount), and what they make (CombineResult).
        /// </summary>
        public static readonly uint[][] Combines = { new uint[] { 70001, 3, 70002 } };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqEquipGemInsert, (conn, head, body) => Insert(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBagItemCombine, (conn, head, body) => Combine(d, conn, body));
        }

        public static void GiveStarterGems(Role role)
        {
            if (role.StarterGemsGiven)
            {
                return;
            }
            role.StarterGemsGiven = true;
            foreach (uint[] gem in StarterGems)
            {
                ShopHandlers.AddToBag(role, gem[0], (int)gem[1]);
            }
        }

        /// <summary>
        /// The piece with its slots' gems, as the hero list carries it.
        /// </summary>
        public static Equipment WithStones(Role role, GearPiece piece)
        {
            Equipment equipment = new Equipment { tid = piece.Tid };
            uint[] slots;
            if (Slots.TryGetValue(piece.Tid, out slots))
            {
                for (int i = 0; i < slots.Length; i++)
                {
                    GemStone stone = role.Stones.Find(s => s.Hero == piece.Hero && s.Part == piece.Pos && s.Index == i);
                    equipment.stones.Add(stone == null ? 0 : stone.Gem);
                }
            }
            return equipment;
        }

        static uint Check(Role role, GearPiece piece, GemItem item)
        {
            uint[] slots;
            if (piece == null || !Slots.TryGetValue(piece.Tid, out slots) || item.index >= slots.Length || slots[item.index] == 0)
            {
                return ErrSlotClosed;
            }
            if (item.gemID == 0)
            {
                return PkgHelper.RESULT_OK;
            }
            uint kind;
            if (!GemKinds.TryGetValue(item.gemID, out kind) || System.Array.IndexOf(CellKinds[slots[item.index]], kind) < 0)
            {
                return ErrGemDoesNotFit;
            }
            return ShopHandlers.BagCount(role, item.gemID) > 0 ? PkgHelper.RESULT_OK : ErrNoGem;
        }

        static void Insert(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipGemInsert req = Dispatcher.Read<NGReqEquipGemInsert>(body);
            Role role = conn.Role;
            HeroState hero = role == null ? null : HeroHandlers.Heroes(role).Find(h => h.Tid == req.hero);
            uint result = hero == null ? ErrNoHero : PkgHelper.RESULT_OK;
            List<GemItem> set = new List<GemItem>();
            List<uint> changed = new List<uint>();
            if (hero != null)
            {
                d.Store.Change(() =>
                {
                    List<GearPiece> gear = GearHandlers.Gear(role, hero.Tid);
                    foreach (GemItem item in req.gems)
                    {
                        GearPiece piece = gear.Find(g => g.Pos == item.part);
                        uint check = Check(role, piece, item);
                        if (check != PkgHelper.RESULT_OK)
                        {
                            result = check;
                            continue;
                        }
                        GemStone stone = role.Stones.Find(s => s.Hero == hero.Tid && s.Part == piece.Pos && s.Index == item.index);
                        if (stone == null)
                        {
                            stone = new GemStone { Hero = hero.Tid, Part = piece.Pos, Index = (int)item.index };
                            role.Stones.Add(stone);
                        }
                        if (stone.Gem != 0)
                        {
                            ShopHandlers.AddToBag(role, stone.Gem, 1);
                            changed.Remove(stone.Gem);
                            changed.Add(stone.Gem);
                        }
                        if (item.gemID != 0)
                        {
                            ShopHandlers.AddToBag(role, item.gemID, -1);
                            changed.Remove(item.gemID);
                            changed.Add(item.gemID);
                        }
                        stone.Gem = item.gemID;
                        set.Add(item);
                    }
                });
            }
            Log.Line(conn.Name, "   hero " + req.hero + ": " + set.Count + " gem slots set" + (result == PkgHelper.RESULT_OK ? "" : ", refused " + result));
            if (set.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipGemInsert, result, null);
                return;
            }
            foreach (uint tid in changed)
            {
                ShopHandlers.SendBagChange(conn, role, tid);
            }
            NGAckEquipGemInsert ack = new NGAckEquipGemInsert { hero = hero.Tid };
            ack.gems.AddRange(set);
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipGemInsert, PkgHelper.RESULT_OK, ack);
        }

        static void Combine(Dispatcher d, Connection conn, byte[] body)
        {
            TPackItem req = Dispatcher.Read<TPackItem>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckBagItemCombine;
            uint[] recipe = System.Array.Find(Combines, c => c[0] == req.tid);
            Log.Line(conn.Name, "   compose " + req.count + " x " + req.tid);
            if (role == null || recipe == null || req.count == 0)
            {
                conn.Send(ackId, ShopHandlers.ErrCannotUse, null);
                return;
            }
            if (ShopHandlers.BagCount(role, req.tid) < recipe[1] * req.count)
            {
                conn.Send(ackId, ShopHandlers.ErrNotEnoughItems, null);
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, req.tid, -(int)(recipe[1] * req.count));
                ShopHandlers.AddToBag(role, recipe[2], (int)req.count);
            });
            ShopHandlers.SendBagChange(conn, role, req.tid);
            ShopHandlers.SendBagChange(conn, role, recipe[2]);
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
        }
    }
}
