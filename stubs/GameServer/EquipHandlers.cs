/*
 * Stand-in for the game's servers: equipment and draws. Artifacts (ArtifactProxy: the list, one or
 * more pieces again, wearing and taking off, strengthen, inherit), relics (RelicsProxy: the list and strengthen), hero
 * recruiting and the magic box whose boxes give artifacts (HeroRecruitProxy: info and draws), the
 * diamond lottery (LotteryProxy: info and a draw) and the talent card draw (TalentChooseCardProxy:
 * its cards, a draw and the reset), answered from the role's pieces, relics, drawn heroes, box and
 * lottery draws and drawn cards.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class ArtifactPiece
    {
        public ulong EquipId { get; set; }
        public int ItemId { get; set; }
        public uint HeroId { get; set; }
        public uint WearPosition { get; set; }
        public uint Strength { get; set; }
        public uint Star { get; set; }
    }

    public class RelicsSlot
    {
        public uint SlotID { get; set; }
        public uint Level { get; set; }
        public uint Exp { get; set; }
    }

    public class RelicsState
    {
        public uint RelicsID { get; set; }
        public uint State { get; set; }
        public uint Grade { get; set; }
        public List<RelicsSlot> Slots { get; set; } = new List<RelicsSlot>();
    }

    public partial class Role
    {
        public List<ArtifactPiece> Artifacts { get; set; } = new List<ArtifactPiece>();
        public ulong LastEquipId { get; set; }
        public List<RelicsState> Relics { get; set; } = new List<RelicsState>();
        public List<uint> DrawnHeroes { get; set; } = new List<uint>();
        public uint FreeRecruitAt { get; set; }
        public List<uint> LotteryWins { get; set; } = new List<uint>();
        public uint MagicalDay { get; set; }
        public uint MagicalSilverToday { get; set; }
        public uint MagicalSilverDraws { get; set; }
        public uint MagicalDiamDraws { get; set; }
        public uint FreeMagicalDiamAt { get; set; }
        public bool MagicalFirstTenUsed { get; set; }
        public List<int> DrawnCardSlots { get; set; } = new List<int>();
    }

    public static class EquipHandlers
    {
        public const uint ErrNoRole = 1;
        public const uint ErrNoPiece = 2;
        public const uint ErrMaxLevel = 3;
        public const uint ErrNotEnough = 4;
        public const uint ErrNoRelics = 5;

        /// <summary>
        /// The artifact a new role holds (item 30001 of the Artifact table, strengthen type 1), and
        /// the highest strengthen level that type has.
        /// </summary>
        public const int StarterArtifact = 30001;
        public const uint MaxStrength = 3;

        /// <summary>
        /// Silver (coin 2) a strengthen to a level costs, as the ArtifactStrengthen rows of type 1 say.
        /// </summary>
        public static uint StrengthCost(uint toLevel)
        {
            return 100 * toLevel;
        }

        /// <summary>
        /// The relic a role holds open from the start (relic 1 with its element slots 1 and 2, at
        /// grade 0), and its strengthen rule as its relics and RelicsStrength rows say: a step takes
        /// RelicsStepSilver and gives every slot below RelicsLevelMax RelicsStepExp; a slot reaching
        /// RelicsExpNeed levels up and starts again from 0.
        /// </summary>
        public const uint StarterRelics = 1;
        public static readonly uint[] RelicsSlots = { 1, 2 };
        public const uint RelicsStepSilver = 50;
        public const uint RelicsStepExp = 5;
        public const uint RelicsExpNeed = 10;
        public const uint RelicsLevelMax = 3;

        /// <summary>
        /// Heroes a draw picks from (the Hero rows), the diamonds a paid draw takes, the free draw's
        /// cooldown and the fragments a hero already drawn turns into: its fragment item (the Hero
        /// row's Frag, FragmentItem over its id).
        /// </summary>
        public static readonly uint[] RecruitPool = { 101, 102, 103 };
        public const uint FragmentItem = 1000;
        public const uint OneDrawDiamonds = 20;
        public const uint TenDrawDiamonds = 180;
        public const uint FreeRecruitGap = 600;
        public const int FragmentsPerHero = 10;

        /// <summary>
        /// The diamond lottery's tiers as its Lottery rows say (diamonds a draw takes, the most it
        /// gives; a draw gives from its cost up to the most), and how long it runs from the role's
        /// creation.
        /// </summary>
        public static readonly uint[] LotteryCost = { 10, 20, 50 };
        public static readonly uint[] LotteryLargest = { 30, 60, 150 };
        public const uint LotteryDays = 7;

        /// <summary>
        /// The magic box, as the client's RoleBase rows say: silver for one box (183) and for ten
        /// (185), diamonds for one (175) and for ten (177), silver boxes a day (901). Each box gives
        /// one artifact (StarterArtifact); the diamond single box is free once a day and the first
        /// diamond ten is free (draw type 5). Draws paid with items are refused: the stand-in keeps
        /// no bag.
        /// </summary>
        public const uint MagicalSilverOne = 1000;
        public const uint MagicalSilverTen = 9000;
        public const uint MagicalDiamOne = 20;
        public const uint MagicalDiamTen = 180;
        public const uint MagicalSilverPerDay = 20;
        public const uint MagicalFreeDiamGap = 24 * 3600;

        /// <summary>
        /// The talent card draw's cards (item ids, by slot) and the diamonds a draw takes; a draw
        /// turns one card not yet drawn, and once all are drawn only a reset starts again.
        /// </summary>
        public static readonly uint[] TalentCards = { 40001, 40002, 40003, 40004, 40005, 40006 };
        public const uint TalentDrawDiamonds = 10;

        static readonly Random sRandom = new Random();

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqEquipList, (conn, head, body) => EquipList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqEquipListOneOrMore, (conn, head, body) => EquipListOneOrMore(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEquipStrength, (conn, head, body) => EquipStrength(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqWearEquip, (conn, head, body) => WearEquip(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEquipInherit, (conn, head, body) => EquipInherit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRelicsInfo, (conn, head, body) => RelicsInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRelicsStrong, (conn, head, body) => RelicsStrong(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetLotteryInfo, (conn, head, body) => LotteryInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqRequestLottery, (conn, head, body) => Lottery(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqExtractGiftBaseInfo, (conn, head, body) => TalentCardInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqExtractGift, (conn, head, body) => TalentCardDraw(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqExtractGiftRst, (conn, head, body) => TalentCardReset(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqMagicalBoxInfo, (conn, head, body) => MagicalBoxInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqMagicalBox, (conn, head, body) => MagicalBox(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetRecruitInfo, (conn, head, body) => RecruitInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqRecruit, (conn, head, body) => Recruit(d, conn, body));
        }

        static StEquipInfo EquipInfo(ArtifactPiece p)
        {
            StEquipInfo info = new StEquipInfo();
            info.qwEquipId = p.EquipId;
            info.dwItemId = p.ItemId;
            info.dwHeroId = p.HeroId;
            info.dwWearPosition = p.WearPosition;
            info.dwStrength = p.Strength;
            info.dwStar = p.Star;
            return info;
        }

        static void EquipList(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipList, ErrNoRole, null);
                return;
            }
            if (role.LastEquipId == 0)
            {
                d.Store.Change(() => role.Artifacts.Add(new ArtifactPiece { EquipId = ++role.LastEquipId, ItemId = StarterArtifact, Strength = 1 }));
            }
            NGAckEquipList ack = new NGAckEquipList();
            foreach (ArtifactPiece p in role.Artifacts)
            {
                ack.vecEquipList.Add(EquipInfo(p));
            }
            Log.Line(conn.Name, "   " + ack.vecEquipList.Count + " artifacts");
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipList, PkgHelper.RESULT_OK, ack);
        }

        static void EquipListOneOrMore(Connection conn, byte[] body)
        {
            NGReqEquipListOneOrMore req = Dispatcher.Read<NGReqEquipListOneOrMore>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipListOneOrMore, ErrNoRole, null);
                return;
            }
            NGAckEquipListOneOrMore ack = new NGAckEquipListOneOrMore();
            foreach (ulong id in req.vecEquipIdList)
            {
                ArtifactPiece p = role.Artifacts.Find(a => a.EquipId == id);
                if (p != null)
                {
                    ack.vecEquipList.Add(EquipInfo(p));
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipListOneOrMore, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// byWearFlag 1 puts a piece on a hero of the role at a position, taking off the piece that
        /// held it; any other flag takes a worn piece off.
        /// </summary>
        static void WearEquip(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqWearEquip req = Dispatcher.Read<NGReqWearEquip>(body);
            Role role = conn.Role;
            ArtifactPiece p = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipId) : null;
            bool wear = req.byWearFlag == 1;
            if (p == null || (wear ? req.dwPostion == 0 || !HeroHandlers.Heroes(role).Exists(h => h.Tid == req.dwHeroId) : p.HeroId == 0))
            {
                Log.Line(conn.Name, "   wear artifact " + req.qwEquipId + ": refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckWearEquip, role == null ? ErrNoRole : ErrNoPiece, null);
                return;
            }
            NGAckWearEquip ack = new NGAckWearEquip { byWearFlag = (uint)req.byWearFlag, qwEquipId = p.EquipId, dwHeroId = wear ? req.dwHeroId : p.HeroId, dwPostion = wear ? req.dwPostion : p.WearPosition };
            d.Store.Change(() =>
            {
                if (wear)
                {
                    ArtifactPiece held = role.Artifacts.Find(a => a != p && a.HeroId == req.dwHeroId && a.WearPosition == req.dwPostion);
                    if (held != null)
                    {
                        ack.qwEquipIdTakeOff = held.EquipId;
                        held.HeroId = 0;
                        held.WearPosition = 0;
                    }
                }
                p.HeroId = wear ? req.dwHeroId : 0;
                p.WearPosition = wear ? req.dwPostion : 0;
            });
            Log.Line(conn.Name, "   artifact " + p.EquipId + (wear ? " on hero " + p.HeroId + " at " + p.WearPosition : " off"));
            conn.Send((int)NET_ID_DEFINE.ID.AckWearEquip, PkgHelper.RESULT_OK, ack);
        }

        static void EquipStrength(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipStrength req = Dispatcher.Read<NGReqEquipStrength>(body);
            Role role = conn.Role;
            ArtifactPiece p = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipId) : null;
            uint result = PkgHelper.RESULT_OK;
            if (p == null)
            {
                result = role == null ? ErrNoRole : ErrNoPiece;
            }
            else if (p.Strength >= MaxStrength)
            {
                result = ErrMaxLevel;
            }
            else if (role.Silver < StrengthCost(p.Strength + 1))
            {
                result = ErrNotEnough;
            }
            Log.Line(conn.Name, "   strengthen artifact " + req.qwEquipId + ": " + (result == PkgHelper.RESULT_OK ? "to " + (p.Strength + 1) : "refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipStrength, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                p.Strength++;
                role.Silver -= StrengthCost(p.Strength);
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipStrength, PkgHelper.RESULT_OK, new NGAckEquipStrength { qwEquipId = p.EquipId, dwCurrentLevel = p.Strength });
        }

        /// <summary>
        /// The two pieces swap their strengthen level and star (ArtifactProxy.HandleAckInherit does
        /// the same on its copy).
        /// </summary>
        static void EquipInherit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipInherit req = Dispatcher.Read<NGReqEquipInherit>(body);
            Role role = conn.Role;
            ArtifactPiece before = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipIdInHeritBefore) : null;
            ArtifactPiece after = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipIdInheritAfter) : null;
            if (before == null || after == null || before == after)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipInherit, role == null ? ErrNoRole : ErrNoPiece, null);
                return;
            }
            d.Store.Change(() =>
            {
                uint strength = before.Strength, star = before.Star;
                before.Strength = after.Strength;
                before.Star = after.Star;
                after.Strength = strength;
                after.Star = star;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipInherit, PkgHelper.RESULT_OK, new NGAckEquipInherit { qwEquipIdInHeritBefore = before.EquipId, qwEquipIdInheritAfter = after.EquipId });
        }

        static void RelicsInfo(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRelicsInfo, ErrNoRole, null);
                return;
            }
            if (role.Relics.Count == 0)
            {
                d.Store.Change(() =>
                {
                    RelicsState relics = new RelicsState { RelicsID = StarterRelics, State = 1 };
                    foreach (uint slot in RelicsSlots)
                    {
                        relics.Slots.Add(new RelicsSlot { SlotID = slot, Level = 1 });
                    }
                    role.Relics.Add(relics);
                });
            }
            NGAckRelicsBaseInfo ack = new NGAckRelicsBaseInfo();
            foreach (RelicsState r in role.Relics)
            {
                TRelicsBase b = new TRelicsBase { relicsid = r.RelicsID, state = r.State, grade = r.Grade };
                b.relicsSubList.AddRange(RelicsSubs(r));
                ack.relicsBaseList.Add(b);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRelicsInfo, PkgHelper.RESULT_OK, ack);
        }

        static List<TRelicsSub> RelicsSubs(RelicsState r)
        {
            List<TRelicsSub> subs = new List<TRelicsSub>();
            foreach (RelicsSlot s in r.Slots)
            {
                subs.Add(new TRelicsSub { relicsSlotID = s.SlotID, level = s.Level, curexp = s.Exp });
            }
            return subs;
        }

        /// <summary>
        /// count strengthen steps (at least one); steps stop once every slot is at RelicsLevelMax.
        /// </summary>
        static void RelicsStrong(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRelicsStrond req = Dispatcher.Read<NGReqRelicsStrond>(body);
            Role role = conn.Role;
            RelicsState relics = role != null ? role.Relics.Find(r => r.RelicsID == req.relicsid && r.State == 1) : null;
            uint count = Math.Max(req.count, 1);
            uint result = PkgHelper.RESULT_OK;
            if (relics == null)
            {
                result = role == null ? ErrNoRole : ErrNoRelics;
            }
            else if (relics.Slots.TrueForAll(s => s.Level >= RelicsLevelMax))
            {
                result = ErrMaxLevel;
            }
            else if (role.Silver < RelicsStepSilver * count)
            {
                result = ErrNotEnough;
            }
            Log.Line(conn.Name, "   strengthen relic " + req.relicsid + " x" + count + (result == PkgHelper.RESULT_OK ? "" : ": refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRelicsStrong, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                for (uint i = 0; i < count && !relics.Slots.TrueForAll(s => s.Level >= RelicsLevelMax); i++)
                {
                    role.Silver -= RelicsStepSilver;
                    foreach (RelicsSlot s in relics.Slots)
                    {
                        if (s.Level >= RelicsLevelMax)
                        {
                            continue;
                        }
                        s.Exp += RelicsStepExp;
                        if (s.Exp >= RelicsExpNeed)
                        {
                            s.Level++;
                            s.Exp = 0;
                        }
                    }
                }
            });
            NGAckRelicsStrong ack = new NGAckRelicsStrong { relicsid = relics.RelicsID };
            ack.relicsSubList.AddRange(RelicsSubs(relics));
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send((int)NET_ID_DEFINE.ID.AckRelicsStrong, PkgHelper.RESULT_OK, ack);
        }

        internal static int LotteryRemain(Role role)
        {
            return (int)(role.CreateTime + LotteryDays * 24 * 3600) - (int)PlayerStore.Now();
        }

        static NGAckLotteryInfo LotteryInfoOf(Role role)
        {
            NGAckLotteryInfo info = new NGAckLotteryInfo();
            info.unCurLottery = (uint)role.LotteryWins.Count;
            info.unRemainTimeSeconds = (uint)Math.Max(LotteryRemain(role), 0);
            foreach (uint won in role.LotteryWins)
            {
                info.unUserListSize.Add(new NGTUserLottery { name = role.Name, unDiamondCount = won });
            }
            return info;
        }

        static void LotteryInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetLotteryInfo, ErrNoRole, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetLotteryInfo, PkgHelper.RESULT_OK, LotteryInfoOf(role));
        }

        /// <summary>
        /// unCurLottery names the tier drawn: the one after the draws taken, while the lottery runs.
        /// </summary>
        static void Lottery(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRequestLottery req = Dispatcher.Read<NGReqRequestLottery>(body);
            Role role = conn.Role;
            uint result = PkgHelper.RESULT_OK;
            if (role == null)
            {
                result = ErrNoRole;
            }
            else if (req.unCurLottery != role.LotteryWins.Count + 1 || req.unCurLottery > LotteryCost.Length || LotteryRemain(role) <= 0)
            {
                result = ErrMaxLevel;
            }
            else if (role.Diamond < LotteryCost[req.unCurLottery - 1])
            {
                result = ErrNotEnough;
            }
            if (result != PkgHelper.RESULT_OK)
            {
                Log.Line(conn.Name, "   lottery tier " + req.unCurLottery + " refused " + result);
                conn.Send((int)NET_ID_DEFINE.ID.AckRequestLottery, result, null);
                return;
            }
            uint cost = LotteryCost[req.unCurLottery - 1];
            uint won = (uint)sRandom.Next((int)cost, (int)LotteryLargest[req.unCurLottery - 1] + 1);
            d.Store.Change(() =>
            {
                role.Diamond = role.Diamond - cost + won;
                role.LotteryWins.Add(won);
            });
            Log.Line(conn.Name, "   lottery tier " + req.unCurLottery + ": " + cost + " diamonds for " + won);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.AckRequestLottery, PkgHelper.RESULT_OK, new NGAckRequestLottery { unDiamondCount = won });
        }

        static void TalentCardInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftBaseInfo, ErrNoRole, null);
                return;
            }
            GSTAckExtractGiftBaseInfo ack = new GSTAckExtractGiftBaseInfo();
            foreach (uint id in TalentCards)
            {
                ack.extractlist.Add(new TExtractGiftItem { id = id });
            }
            conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        static void TalentCardDraw(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqExtractGift req = Dispatcher.Read<GSTReqExtractGift>(body);
            Role role = conn.Role;
            uint result = PkgHelper.RESULT_OK;
            if (role == null)
            {
                result = ErrNoRole;
            }
            else if (role.DrawnCardSlots.Count >= TalentCards.Length)
            {
                result = ErrMaxLevel;
            }
            else if (role.Diamond < TalentDrawDiamonds)
            {
                result = ErrNotEnough;
            }
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGift, result, null);
                return;
            }
            List<int> open = new List<int>();
            for (int slot = 0; slot < TalentCards.Length; slot++)
            {
                if (!role.DrawnCardSlots.Contains(slot))
                {
                    open.Add(slot);
                }
            }
            int drawn = open[sRandom.Next(open.Count)];
            d.Store.Change(() =>
            {
                role.Diamond -= TalentDrawDiamonds;
                role.DrawnCardSlots.Add(drawn);
            });
            Log.Line(conn.Name, "   talent card draw: slot " + drawn);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            GSTAckExtractGift ack = new GSTAckExtractGift { type = req.type };
            ack.rewardlist.Add(new TExtGiftRwd { slotid = drawn });
            conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGift, PkgHelper.RESULT_OK, ack);
        }

        static void TalentCardReset(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftRst, ErrNoRole, null);
                return;
            }
            d.Store.Change(() => role.DrawnCardSlots.Clear());
            conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftRst, PkgHelper.RESULT_OK, null);
        }

        static void MagicalNewDay(Role role)
        {
            uint day = PlayerStore.Now() / (24 * 3600);
            if (role.MagicalDay != day)
            {
                role.MagicalDay = day;
                role.MagicalSilverToday = 0;
            }
        }

        static void MagicalBoxInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMagicalBoxInfo, ErrNoRole, null);
                return;
            }
            MagicalNewDay(role);
            uint now = PlayerStore.Now();
            NGAckMagicalBoxInfo ack = new NGAckMagicalBoxInfo();
            ack.silverOneToal = role.MagicalSilverToday;
            ack.silverRemainTimes = role.MagicalSilverDraws % 10;
            ack.diamRemainTimes = role.MagicalDiamDraws % 10;
            ack.freeSilverSeconds = (role.MagicalDay + 1) * 24 * 3600 - now;
            ack.freeDiamSeconds = role.FreeMagicalDiamAt > now ? role.FreeMagicalDiamAt - now : 0;
            ack.diaFirstFree = role.MagicalFirstTenUsed ? 1u : 0u;
            conn.Send((int)NET_ID_DEFINE.ID.AckMagicalBoxInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// type 1 one silver box, 2 ten silver boxes, 3 one diamond box, 4 ten diamond boxes, 5 the
        /// free first diamond ten. The new artifacts go to the bag and are pushed as pieces again
        /// (ArtifactProxy's change answer).
        /// </summary>
        static void MagicalBox(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMagicalBox req = Dispatcher.Read<NGReqMagicalBox>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMagicalBox, ErrNoRole, null);
                return;
            }
            MagicalNewDay(role);
            uint now = PlayerStore.Now();
            bool silver = req.type == 1 || req.type == 2;
            uint boxes = req.type == 1 || req.type == 3 ? 1u : 10u;
            uint cost = 0;
            bool free = false;
            uint result = PkgHelper.RESULT_OK;
            switch (req.type)
            {
                case 1: cost = MagicalSilverOne; break;
                case 2: cost = MagicalSilverTen; break;
                case 3: free = role.FreeMagicalDiamAt <= now; cost = free ? 0 : MagicalDiamOne; break;
                case 4: cost = MagicalDiamTen; break;
                case 5: free = true; result = role.MagicalFirstTenUsed ? ErrMaxLevel : result; break;
                default: result = ErrNoPiece; break;
            }
            if (result == PkgHelper.RESULT_OK && req.useItem != 0 && !free)
            {
                result = ErrNotEnough;
            }
            else if (result == PkgHelper.RESULT_OK && silver && (role.MagicalSilverToday + boxes > MagicalSilverPerDay || role.Silver < cost))
            {
                result = role.Silver < cost ? ErrNotEnough : ErrMaxLevel;
            }
            else if (result == PkgHelper.RESULT_OK && !silver && role.Diamond < cost)
            {
                result = ErrNotEnough;
            }
            Log.Line(conn.Name, "   magic box type " + req.type + (result == PkgHelper.RESULT_OK ? ": " + boxes + (free ? " free" : " for " + cost) : ": refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMagicalBox, result, null);
                return;
            }
            NGAckEquipListOneOrMore pieces = new NGAckEquipListOneOrMore();
            d.Store.Change(() =>
            {
                if (silver)
                {
                    role.Silver -= cost;
                    role.MagicalSilverToday += boxes;
                    role.MagicalSilverDraws += boxes;
                }
                else
                {
                    role.Diamond -= cost;
                    role.MagicalDiamDraws += boxes;
                    if (req.type == 3 && free)
                    {
                        role.FreeMagicalDiamAt = now + MagicalFreeDiamGap;
                    }
                    if (req.type == 5)
                    {
                        role.MagicalFirstTenUsed = true;
                    }
                }
                for (uint i = 0; i < boxes; i++)
                {
                    ArtifactPiece p = new ArtifactPiece { EquipId = ++role.LastEquipId, ItemId = StarterArtifact, Strength = 1 };
                    role.Artifacts.Add(p);
                    pieces.vecEquipList.Add(EquipInfo(p));
                }
            });
            if (cost > 0)
            {
                Dispatcher.SendRoleAttr(conn, silver ? PlayerProxy.RoleAttrType.RA_GOLD : PlayerProxy.RoleAttrType.RA_DIAMOND, silver ? role.Silver : role.Diamond);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipListOneOrMore, PkgHelper.RESULT_OK, pieces);
            NGAckMagicalBox ack = new NGAckMagicalBox { type = req.type };
            ack.vecItemInfo.Add(new NGTMagicalBoxIdCount { id = StarterArtifact, count = (int)boxes });
            conn.Send((int)NET_ID_DEFINE.ID.AckMagicalBox, PkgHelper.RESULT_OK, ack);
        }

        static uint FreeRecruitIn(Role role)
        {
            uint now = PlayerStore.Now();
            return role.FreeRecruitAt > now ? role.FreeRecruitAt - now : 0;
        }

        static void RecruitInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetRecruitInfo, ErrNoRole, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetRecruitInfo, PkgHelper.RESULT_OK, new NGAckHeroRecruitInfo { last_time = FreeRecruitIn(role) });
        }

        /// <summary>
        /// ten 0 draws one hero (free once the cooldown has run, else OneDrawDiamonds), any other
        /// value ten (TenDrawDiamonds). A hero the role has not drawn yet comes whole (type 0) and is
        /// added to the role's drawn heroes; one drawn before comes as its fragments (type 1, the
        /// fragment item's id, as HeroInfo reads it).
        /// </summary>
        static void Recruit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroRecruit req = Dispatcher.Read<NGReqHeroRecruit>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRecruit, ErrNoRole, null);
                return;
            }
            int draws = req.ten == 0 ? 1 : 10;
            bool free = draws == 1 && FreeRecruitIn(role) == 0;
            uint cost = free ? 0 : (draws == 1 ? OneDrawDiamonds : TenDrawDiamonds);
            if (role.Diamond < cost)
            {
                Log.Line(conn.Name, "   recruit " + draws + ": " + role.Diamond + " diamonds, " + cost + " needed");
                conn.Send((int)NET_ID_DEFINE.ID.AckRecruit, ErrNotEnough, null);
                return;
            }
            NGAckHeroRecruit ack = new NGAckHeroRecruit();
            d.Store.Change(() =>
            {
                role.Diamond -= cost;
                if (free)
                {
                    role.FreeRecruitAt = PlayerStore.Now() + FreeRecruitGap;
                }
                for (int i = 0; i < draws; i++)
                {
                    uint tid = RecruitPool[sRandom.Next(RecruitPool.Length)];
                    NGTRecruitHero hero = new NGTRecruitHero { tid = tid, count = 1 };
                    if (role.DrawnHeroes.Contains(tid))
                    {
                        hero.tid = FragmentItem + tid;
                        hero.type = 1;
                        hero.count = FragmentsPerHero;
                    }
                    else
                    {
                        role.DrawnHeroes.Add(tid);
                    }
                    ack.len.Add(hero);
                }
            });
            Log.Line(conn.Name, "   recruit " + draws + (free ? " free" : " for " + cost + " diamonds") + ": " + string.Join(",", ack.len.ConvertAll(h => h.tid + (h.type == 0 ? "" : "x" + h.count))));
            if (cost > 0)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRecruit, PkgHelper.RESULT_OK, ack);
        }
    }
}
