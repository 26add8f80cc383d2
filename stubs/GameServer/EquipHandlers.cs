/*
 * Stand-in for the game's servers: equipment and draws. Artifacts (ArtifactProxy: the list, one or
 * more pieces again, wearing and taking off, strengthen, inherit, the star step, the wash and its save or
 * drop, the automatic wash: washes of the chosen type, each rolled as the wash rolls, until one betters a
 * chosen property, which is kept, or the stones or silver for another run out), relics (RelicsProxy: the list, strengthen, the grade step and the unlock of the locked relic), hero
 * recruiting and the magic box whose boxes give artifacts (HeroRecruitProxy: info and draws), the main
 * window's limited recruit (HeroRecruitProxy: its info, its one and ten picks and its boxes), the
 * diamond lottery and the login lottery (LotteryProxy: info and a draw each) and the talent card draw
 * (TalentChooseCardProxy: its cards, a draw and the reset), answered from the role's pieces, relics, drawn
 * heroes, box and lottery draws, limited recruit picks and drawn cards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
        public List<WashValue> Wash { get; set; } = new List<WashValue>();
        public List<WashValue> WashRolled { get; set; } = new List<WashValue>();
    }

    public class WashValue
    {
        public uint Id { get; set; }
        public uint Count { get; set; }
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
        public List<uint> LoginLotteryWins { get; set; } = new List<uint>();
        public uint MagicalDay { get; set; }
        public uint MagicalSilverToday { get; set; }
        public uint MagicalSilverDraws { get; set; }
        public uint MagicalDiamDraws { get; set; }
        public uint FreeMagicalDiamAt { get; set; }
        public bool MagicalFirstTenUsed { get; set; }
        public List<int> DrawnCardSlots { get; set; } = new List<int>();
        public int LegendPicks { get; set; }
        public int LegendSinceHero { get; set; }
        public List<int> LegendBoxesTaken { get; set; } = new List<int>();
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
        /// <summary>
        /// The artifact's star step and wash as its ArtifactStar row of star 1 and its ArtifactWash rows say: the
        /// star takes StarSilver and one star stone (CostItem2) at strengthen level 1 or more, star 1 is the
        /// last; a wash of type 1, 2 or 3 (WashId1-3) takes that many wash stones (and type 1 WashSilver) and
        /// rolls each property of WashMax (attack 9, life 6) from 1 up to its most, kept aside until the save.
        /// A new role holds one star stone and five wash stones.
        /// </summary>
        public const uint StarStone = 31001;
        public const uint WashStone = 31002;
        public const uint MaxStar = 1;
        public const uint StarSilver = 200;
        public static readonly int[] WashStones = { 1, 2, 5 };
        public const uint WashSilver = 100;
        public static readonly uint[][] WashMax = { new uint[] { 9, 50 }, new uint[] { 6, 500 } };
        public const int StarterWashStones = 5;

        public static readonly uint[] RelicsSlots = { 1, 2 };
        public const uint RelicsStepSilver = 50;
        public const uint RelicsStepExp = 5;
        public const uint RelicsExpNeed = 10;
        public const uint RelicsLevelMax = 3;

        /// <summary>
        /// The relic's grade step as its RelicsUpgrade row of level 1 says: every slot at RelicsGradeLevel
        /// (UpgradeCondition) and RelicsGradeSilver (LevelUpCost); grade 1 is its last (AdvanceMax). Relic 2 is
        /// held locked; its RelicsTask asks for relic 1 at grade 1, and its unlock opens its slots at level 1.
        /// </summary>
        public const uint RelicsGradeLevel = 3;
        public const uint RelicsGradeSilver = 500;
        public const uint RelicsGrades = 1;
        public const uint LockedRelics = 2;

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
        /// The main window's limited recruit (HeroRecruitProxy's legend recruit), whose rules the client reads from its
        /// info only: one pick for LegendOnce diamonds or ten for LegendTen, each a hero of the pool as a recruit gives
        /// it, and the legend hero at every LegendGuarantee-th pick; it runs as long as the lottery. Its six boxes
        /// (id: the picks that open it, as the window's slider takes it; the item it gives, how many) are taken once each; a role with LegendRankLimit picks is
        /// ranked, and the rank awards are listed.
        /// </summary>
        public const uint LegendHero = 103;
        public const int LegendOnce = 30;
        public const int LegendTen = 270;
        public const int LegendGuarantee = 10;
        public const int LegendRankLimit = 10;
        public static readonly uint[][] LegendBoxes =
        {
            new uint[] { 1, StarStone, 1 }, new uint[] { 10, WashStone, 5 }, new uint[] { 20, StarStone, 1 },
            new uint[] { 30, WashStone, 5 }, new uint[] { 40, StarStone, 2 }, new uint[] { 50, WashStone, 10 },
        };
        public static readonly uint[][] LegendRankAwards = { new uint[] { 1, StarStone, 2 }, new uint[] { 3, StarStone, 1 } };

        /// <summary>
        /// The diamond lottery's tiers as its Lottery rows say (diamonds a draw takes, the most it
        /// gives; a draw gives from its cost up to the most), and how long it runs from the role's
        /// creation.
        /// </summary>
        public static readonly uint[] LotteryCost = { 10, 20, 50 };
        public static readonly uint[] LotteryLargest = { 30, 60, 150 };
        public const uint LotteryDays = 7;

        /// <summary>
        /// The login lottery's tiers as its LoginLottery rows say; it runs as long as the diamond lottery.
        /// </summary>
        public static readonly uint[] LoginLotteryCost = { 5, 15 };
        public static readonly uint[] LoginLotteryLargest = { 20, 40 };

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
            d.Add(NET_ID_DEFINE.ID.ReqEquipStar, (conn, head, body) => EquipStar(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEquipWash, (conn, head, body) => EquipWash(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEquipSaveWashProperty, (conn, head, body) => SaveWash(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEquipAutoWash, (conn, head, body) => AutoWash(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRelicsInfo, (conn, head, body) => RelicsInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRelicsStrong, (conn, head, body) => RelicsStrong(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRelicsGrade, (conn, head, body) => RelicsGrade(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRelicsUnlock, (conn, head, body) => RelicsUnlock(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetLotteryInfo, (conn, head, body) => LotteryInfo(conn, false));
            d.Add(NET_ID_DEFINE.ID.ReqRequestLottery, (conn, head, body) => Lottery(d, conn, body, false));
            d.Add(NET_ID_DEFINE.ID.ReqGetLoginLotteryInfo, (conn, head, body) => LotteryInfo(conn, true));
            d.Add(NET_ID_DEFINE.ID.ReqRequestLoginLottery, (conn, head, body) => Lottery(d, conn, body, true));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqExtractGiftBaseInfo, (conn, head, body) => TalentCardInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqExtractGift, (conn, head, body) => TalentCardDraw(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqExtractGiftRst, (conn, head, body) => TalentCardReset(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqMagicalBoxInfo, (conn, head, body) => MagicalBoxInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqMagicalBox, (conn, head, body) => MagicalBox(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetRecruitInfo, (conn, head, body) => RecruitInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqRecruit, (conn, head, body) => Recruit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqLegendRecruitInfo, (conn, head, body) => LegendInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqLegendRecruit, (conn, head, body) => LegendRecruit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqLegendRecruitDropBox, (conn, head, body) => LegendBox(d, conn, body));
        }

        /// <summary>
        /// A new artifact in the role's bag: the starter artifact at strengthen level 1.
        /// </summary>
        public static ArtifactPiece NewArtifact(Role role)
        {
            ArtifactPiece p = new ArtifactPiece { EquipId = ++role.LastEquipId, ItemId = StarterArtifact, Strength = 1 };
            role.Artifacts.Add(p);
            return p;
        }

        internal static StEquipInfo EquipInfo(ArtifactPiece p)
        {
            StEquipInfo info = new StEquipInfo();
            info.qwEquipId = p.EquipId;
            info.dwItemId = p.ItemId;
            info.dwHeroId = p.HeroId;
            info.dwWearPosition = p.WearPosition;
            info.dwStrength = p.Strength;
            info.dwStar = p.Star;
            info.vecSteelInfo.AddRange(Steel(p.Wash));
            info.vecSteelInfoTemp.AddRange(Steel(p.WashRolled));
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
                d.Store.Change(() =>
                {
                    NewArtifact(role);
                    ShopHandlers.AddToBag(role, StarStone, 1);
                    ShopHandlers.AddToBag(role, WashStone, StarterWashStones);
                });
                ShopHandlers.SendBagChange(conn, role, StarStone);
                ShopHandlers.SendBagChange(conn, role, WashStone);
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

        static List<StEquipIdCount> Steel(List<WashValue> values)
        {
            return values.ConvertAll(v => new StEquipIdCount { dwId = v.Id, dwCount = v.Count });
        }

        /// <summary>
        /// One star step (types 1 and 2 one step, type 3 as many as the costs allow: here the same one).
        /// </summary>
        static void EquipStar(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipStar req = Dispatcher.Read<NGReqEquipStar>(body);
            Role role = conn.Role;
            ArtifactPiece p = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipId) : null;
            uint result = PkgHelper.RESULT_OK;
            if (p == null)
            {
                result = role == null ? ErrNoRole : ErrNoPiece;
            }
            else if (p.Star >= MaxStar || p.Star != req.dwCurrentStar || p.Strength < 1)
            {
                result = ErrMaxLevel;
            }
            else if (role.Silver < StarSilver || ShopHandlers.BagCount(role, StarStone) < 1)
            {
                result = ErrNotEnough;
            }
            Log.Line(conn.Name, "   artifact " + req.qwEquipId + " star: " + (result == PkgHelper.RESULT_OK ? "to " + (p.Star + 1) : "refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipStar, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                p.Star++;
                role.Silver -= StarSilver;
                ShopHandlers.AddToBag(role, StarStone, -1);
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            ShopHandlers.SendBagChange(conn, role, StarStone);
            NGAckEquipStar ack = new NGAckEquipStar { qwEquipId = p.EquipId, dwCurrentStar = p.Star, dwStarType = req.dwStarType, byAutoStarFlag = 1 };
            ack.vecCurrency.Add(new StEquipIdCount { dwId = (uint)PlayerProxy.RoleAttrType.RA_GOLD, dwCount = StarSilver });
            ack.vecCostItem.Add(new StEquipIdCount { dwId = StarStone, dwCount = 1 });
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipStar, PkgHelper.RESULT_OK, ack);
        }

        static void EquipWash(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipWash req = Dispatcher.Read<NGReqEquipWash>(body);
            Role role = conn.Role;
            ArtifactPiece p = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipId) : null;
            uint result = PkgHelper.RESULT_OK;
            if (p == null || req.dwWashType < 1 || req.dwWashType > WashStones.Length)
            {
                result = role == null ? ErrNoRole : ErrNoPiece;
            }
            else if (ShopHandlers.BagCount(role, WashStone) < WashStones[req.dwWashType - 1] || (req.dwWashType == 1 && role.Silver < WashSilver))
            {
                result = ErrNotEnough;
            }
            if (result != PkgHelper.RESULT_OK)
            {
                Log.Line(conn.Name, "   wash artifact " + req.qwEquipId + " refused " + result);
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipWash, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, WashStone, -WashStones[req.dwWashType - 1]);
                role.Silver -= req.dwWashType == 1 ? WashSilver : 0;
                p.WashRolled = new List<WashValue>();
                foreach (uint[] max in WashMax)
                {
                    p.WashRolled.Add(new WashValue { Id = max[0], Count = (uint)sRandom.Next(1, (int)max[1] + 1) });
                }
            });
            Log.Line(conn.Name, "   wash artifact " + p.EquipId + " type " + req.dwWashType + ": " + string.Join(",", p.WashRolled.ConvertAll(v => v.Id + "=" + v.Count)));
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            ShopHandlers.SendBagChange(conn, role, WashStone);
            NGAckEquipWash ack = new NGAckEquipWash { qwEquipId = p.EquipId, dwWashType = req.dwWashType };
            ack.vecProperty.AddRange(Steel(p.WashRolled));
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipWash, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Washes of the asked type, each paid and rolled as one wash is, until a roll betters one of the chosen
        /// properties (that batch is kept, replacing the piece's values) or another wash can't be paid; refused
        /// when not even one can. The answer lists every batch rolled, the kept one flagged.
        /// </summary>
        static void AutoWash(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipAutoWash req = Dispatcher.Read<NGReqEquipAutoWash>(body);
            Role role = conn.Role;
            ArtifactPiece p = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipId) : null;
            int ackId = (int)NET_ID_DEFINE.ID.AckEquipAutoWash;
            if (p == null || req.dwWashType < 1 || req.dwWashType > WashStones.Length || req.vecPropId.Count == 0)
            {
                conn.Send(ackId, role == null ? ErrNoRole : ErrNoPiece, null);
                return;
            }
            int stones = WashStones[req.dwWashType - 1];
            uint silver = req.dwWashType == 1 ? WashSilver : 0;
            if (ShopHandlers.BagCount(role, WashStone) < stones || role.Silver < silver)
            {
                conn.Send(ackId, ErrNotEnough, null);
                return;
            }
            NGAckEquipAutoWash ack = new NGAckEquipAutoWash { qwEquipId = p.EquipId };
            d.Store.Change(() =>
            {
                bool kept = false;
                while (!kept && ShopHandlers.BagCount(role, WashStone) >= stones && role.Silver >= silver)
                {
                    ShopHandlers.AddToBag(role, WashStone, -stones);
                    role.Silver -= silver;
                    List<WashValue> rolled = new List<WashValue>();
                    foreach (uint[] max in WashMax)
                    {
                        rolled.Add(new WashValue { Id = max[0], Count = (uint)sRandom.Next(1, (int)max[1] + 1) });
                    }
                    kept = rolled.Exists(r => req.vecPropId.Contains(r.Id) && r.Count > p.Wash.Where(v => v.Id == r.Id).Select(v => v.Count).FirstOrDefault());
                    if (kept)
                    {
                        p.Wash.RemoveAll(v => rolled.Exists(r => r.Id == v.Id));
                        p.Wash.AddRange(rolled);
                    }
                    AutoWashValInfo batch = new AutoWashValInfo { bySaveFlag = kept ? 1u : 0u };
                    batch.vecProperty.AddRange(Steel(rolled));
                    ack.vecPropVal.Add(batch);
                }
            });
            Log.Line(conn.Name, "   auto wash of artifact " + p.EquipId + ": " + ack.vecPropVal.Count + " washes");
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            ShopHandlers.SendBagChange(conn, role, WashStone);
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// bySaveFlag 1 keeps the rolled values (each replaces the property's value), any other drops them;
        /// the answer carries the values kept, as the client merges them.
        /// </summary>
        static void SaveWash(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipSaveWashProperty req = Dispatcher.Read<NGReqEquipSaveWashProperty>(body);
            Role role = conn.Role;
            ArtifactPiece p = role != null ? role.Artifacts.Find(a => a.EquipId == req.qwEquipId) : null;
            if (p == null || p.WashRolled.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEquipSaveWashProperty, role == null ? ErrNoRole : ErrNoPiece, null);
                return;
            }
            NGReqEquipSaveWashProperty ack = new NGReqEquipSaveWashProperty { bySaveFlag = req.bySaveFlag, qwEquipId = p.EquipId };
            d.Store.Change(() =>
            {
                if (req.bySaveFlag == 1)
                {
                    ack.vecPropertyToSave.AddRange(Steel(p.WashRolled));
                    p.Wash.RemoveAll(v => p.WashRolled.Exists(r => r.Id == v.Id));
                    p.Wash.AddRange(p.WashRolled);
                }
                p.WashRolled = new List<WashValue>();
            });
            Log.Line(conn.Name, "   wash of artifact " + p.EquipId + (req.bySaveFlag == 1 ? " saved" : " dropped"));
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipSaveWashProperty, PkgHelper.RESULT_OK, ack);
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
                    OpenSlots(relics);
                    role.Relics.Add(relics);
                    role.Relics.Add(new RelicsState { RelicsID = LockedRelics });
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

        static void OpenSlots(RelicsState relics)
        {
            foreach (uint slot in RelicsSlots)
            {
                relics.Slots.Add(new RelicsSlot { SlotID = slot, Level = 1 });
            }
        }

        static void RelicsGrade(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRelicsGrade req = Dispatcher.Read<NGReqRelicsGrade>(body);
            Role role = conn.Role;
            RelicsState relics = role != null ? role.Relics.Find(r => r.RelicsID == req.relicsid && r.State == 1) : null;
            uint result = PkgHelper.RESULT_OK;
            if (relics == null)
            {
                result = role == null ? ErrNoRole : ErrNoRelics;
            }
            else if (relics.Grade >= RelicsGrades || relics.Slots.Exists(s => s.Level < RelicsGradeLevel))
            {
                result = ErrMaxLevel;
            }
            else if (role.Silver < RelicsGradeSilver)
            {
                result = ErrNotEnough;
            }
            Log.Line(conn.Name, "   relic " + req.relicsid + " grade" + (result == PkgHelper.RESULT_OK ? " to " + (relics.Grade + 1) : ": refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRelicsGrade, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                relics.Grade++;
                role.Silver -= RelicsGradeSilver;
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send((int)NET_ID_DEFINE.ID.AckRelicsGrade, PkgHelper.RESULT_OK, new NGAckRelicsGrade { relicsid = relics.RelicsID, curgrade = relics.Grade });
        }

        static void RelicsUnlock(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRelicsUnlock req = Dispatcher.Read<NGReqRelicsUnlock>(body);
            Role role = conn.Role;
            RelicsState relics = role != null ? role.Relics.Find(r => r.RelicsID == req.relicsid && r.State == 0) : null;
            bool met = role != null && role.Relics.Exists(r => r.RelicsID == StarterRelics && r.Grade >= 1);
            Log.Line(conn.Name, "   unlock relic " + req.relicsid + (relics != null && met ? "" : ": refused"));
            if (relics == null || !met)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRelicsUnlock, role == null ? ErrNoRole : ErrNoRelics, null);
                return;
            }
            d.Store.Change(() =>
            {
                relics.State = 1;
                relics.Grade = 0;
                OpenSlots(relics);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckRelicsUnlock, PkgHelper.RESULT_OK, new NGAckRelicsUnlock { relicsid = relics.RelicsID });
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

        static NGAckLotteryInfo LotteryInfoOf(Role role, bool login)
        {
            NGAckLotteryInfo info = new NGAckLotteryInfo();
            List<uint> wins = login ? role.LoginLotteryWins : role.LotteryWins;
            info.unCurLottery = (uint)wins.Count;
            info.unRemainTimeSeconds = (uint)Math.Max(LotteryRemain(role), 0);
            foreach (uint won in wins)
            {
                info.unUserListSize.Add(new NGTUserLottery { name = role.Name, unDiamondCount = won });
            }
            return info;
        }

        /// <summary>
        /// The diamond lottery's info, or with login the login lottery's.
        /// </summary>
        internal static void LotteryInfo(Connection conn, bool login)
        {
            Role role = conn.Role;
            int ackId = (int)(login ? NET_ID_DEFINE.ID.AckGetLoginLotteryInfo : NET_ID_DEFINE.ID.AckGetLotteryInfo);
            if (role == null)
            {
                conn.Send(ackId, ErrNoRole, null);
                return;
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, LotteryInfoOf(role, login));
        }

        /// <summary>
        /// unCurLottery names the tier drawn: the one after the draws taken, while the lottery runs; login draws
        /// the login lottery's tiers.
        /// </summary>
        static void Lottery(Dispatcher d, Connection conn, byte[] body, bool login)
        {
            NGReqRequestLottery req = Dispatcher.Read<NGReqRequestLottery>(body);
            Role role = conn.Role;
            int ackId = (int)(login ? NET_ID_DEFINE.ID.AckRequestLoginLottery : NET_ID_DEFINE.ID.AckRequestLottery);
            uint[] costs = login ? LoginLotteryCost : LotteryCost;
            uint[] largest = login ? LoginLotteryLargest : LotteryLargest;
            List<uint> wins = role == null ? null : login ? role.LoginLotteryWins : role.LotteryWins;
            uint result = PkgHelper.RESULT_OK;
            if (role == null)
            {
                result = ErrNoRole;
            }
            else if (req.unCurLottery != wins.Count + 1 || req.unCurLottery > costs.Length || LotteryRemain(role) <= 0)
            {
                result = ErrMaxLevel;
            }
            else if (role.Diamond < costs[req.unCurLottery - 1])
            {
                result = ErrNotEnough;
            }
            string name = login ? "   login lottery tier " : "   lottery tier ";
            if (result != PkgHelper.RESULT_OK)
            {
                Log.Line(conn.Name, name + req.unCurLottery + " refused " + result);
                conn.Send(ackId, result, null);
                return;
            }
            uint cost = costs[req.unCurLottery - 1];
            uint won = (uint)sRandom.Next((int)cost, (int)largest[req.unCurLottery - 1] + 1);
            d.Store.Change(() =>
            {
                role.Diamond = role.Diamond - cost + won;
                wins.Add(won);
            });
            Log.Line(conn.Name, name + req.unCurLottery + ": " + cost + " diamonds for " + won);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckRequestLottery { unDiamondCount = won });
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
                    pieces.vecEquipList.Add(EquipInfo(NewArtifact(role)));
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
                    ack.len.Add(DrawHero(role, RecruitPool[sRandom.Next(RecruitPool.Length)]));
                }
            });
            Log.Line(conn.Name, "   recruit " + draws + (free ? " free" : " for " + cost + " diamonds") + ": " + string.Join(",", ack.len.ConvertAll(h => h.tid + (h.type == 0 ? "" : "x" + h.count))));
            if (cost > 0)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRecruit, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A drawn hero: whole (type 0) the first time, added to the role's drawn heroes; as its fragments (type 1,
        /// the fragment item's id, as HeroInfo reads it) after.
        /// </summary>
        static NGTRecruitHero DrawHero(Role role, uint tid)
        {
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
            return hero;
        }

        static void LegendInfo(Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitInfo;
            if (role == null)
            {
                conn.Send(ackId, ErrNoRole, null);
                return;
            }
            GSTAckLegendRecruitInfo ack = new GSTAckLegendRecruitInfo
            {
                onceprice = LegendOnce, tenprice = LegendTen, timeoutsec = Math.Max(LotteryRemain(role), 0), heroid = LegendHero,
                totalPickCount = role.LegendPicks, ranklimitscore = LegendRankLimit, pickCount = role.LegendSinceHero
            };
            foreach (uint[] box in LegendBoxes)
            {
                TLegendRecruitBox b = new TLegendRecruitBox { boxid = (int)box[0], status = role.LegendBoxesTaken.Contains((int)box[0]) ? 2 : role.LegendPicks >= box[0] ? 1 : 0 };
                b.rewards.Add(new IdCount { id = box[1], count = box[2] });
                ack.listboxInfo.Add(b);
            }
            if (role.LegendPicks >= LegendRankLimit)
            {
                ack.rank.Add(new IdCount { id = conn.Account.UserID, count = (uint)role.LegendPicks });
            }
            foreach (uint[] award in LegendRankAwards)
            {
                TLegendRankAward a = new TLegendRankAward { rank = award[0] };
                a.award.Add(new IdCount { id = award[1], count = award[2] });
                ack.rankaward.Add(a);
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// type 1 one pick, 10 ten picks (the client adds the type to its pick count).
        /// </summary>
        static void LegendRecruit(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqLegendRecruit req = Dispatcher.Read<GSTReqLegendRecruit>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruit;
            int cost = req.type == 1 ? LegendOnce : LegendTen;
            uint result = role == null ? ErrNoRole : (req.type != 1 && req.type != 10) || LotteryRemain(role) <= 0 ? ErrMaxLevel
                : role.Diamond < cost ? ErrNotEnough : PkgHelper.RESULT_OK;
            if (result != PkgHelper.RESULT_OK)
            {
                Log.Line(conn.Name, "   legend recruit " + req.type + ": refused " + result);
                conn.Send(ackId, result, null);
                return;
            }
            GSTAckLegendRecruit ack = new GSTAckLegendRecruit { type = (int)req.type };
            d.Store.Change(() =>
            {
                role.Diamond -= (uint)cost;
                for (int i = 0; i < req.type; i++)
                {
                    role.LegendPicks++;
                    role.LegendSinceHero = (role.LegendSinceHero + 1) % LegendGuarantee;
                    NGTRecruitHero hero = DrawHero(role, role.LegendSinceHero == 0 ? LegendHero : RecruitPool[sRandom.Next(RecruitPool.Length)]);
                    ack.rewardlist.Add(new TLegendRecruitReward { heroid = hero.tid, count = (int)hero.count, type = (uint)hero.type });
                }
            });
            Log.Line(conn.Name, "   legend recruit " + req.type + " for " + cost + " diamonds: " + string.Join(",", ack.rewardlist.ConvertAll(h => h.heroid + "x" + h.count)));
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
        }

        static void LegendBox(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqLegendRecruitDropBox req = Dispatcher.Read<GSTReqLegendRecruitDropBox>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitDropBox;
            uint[] box = Array.Find(LegendBoxes, b => b[0] == req.boxid);
            bool ok = role != null && box != null && role.LegendPicks >= box[0] && !role.LegendBoxesTaken.Contains((int)box[0]);
            Log.Line(conn.Name, "   legend recruit box " + req.boxid + (ok ? "" : ": refused"));
            if (!ok)
            {
                conn.Send(ackId, role == null ? ErrNoRole : ErrMaxLevel, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.LegendBoxesTaken.Add((int)box[0]);
                ShopHandlers.AddToBag(role, box[1], (int)box[2]);
            });
            ShopHandlers.SendBagChange(conn, role, box[1]);
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
        }
    }
}
