/*
 * Stand-in for the game's servers: a hero's growth past its level, its rebirth, its skins and the
 * hero the role lends its friends. The star-up (HeroProxy.SendReqHeroStarUp, answered by
 * NGAckHeroStarUp), the rebirth (SendReqHeroRebirth, NGAckHeroRebirth with the reborn hero's card),
 * the skins of a hero on offer and owned (SendReqHeroFashionInfo, NGAckFashionBuyInfo), a skin bought
 * (SendReqBuyHeroFashion) and worn (SendReqWearHeroFashion, its own look as none), the role's skins for the portraits
 * (SendReqFashionIcon, NGAckFashionICon), the lent hero picked (FriendProxy.SendReqEmployChange) and
 * the friend heroes of a fight's line-up (SendReqEmployForm, answered with the friend heroes placed),
 * a soul's level-up (HeroProxy.SendReqHeroFightSoulUp, NGAckFightSoulLevelUp with the soul's new level),
 * the break-through to the next rank (SendReqHeroBreakUp, NGAckHeroEvolve), the gift skills' auto
 * level-up (SendReqGiftAutoLevelUp, NGAckGiftAutoLevelUp with the gifts raised) and one gift's level-up
 * (SendReqGiftLevelUp, NGAckGiftLevelUp), the talent's level-up (SendReqTalentLevelUp, NGAckTalentLevelUp), the arms' level-up
 * (SendReqHeroArmsLevelUp, NGAckHeroArmsLevelUp) and skill choice (SendReqHeroArmsSkillSel) and the
 * awakening (SendReqHeroAwake, NGAckHeroAwake).
 * A star costs the hero's fragments that the shipped HeroStar row of its star names (GiftItemClient);
 * hero 101's first star is in the bag from the start, and so are hero 103's fragments to its top star (5,
 * Hero MaxStar; its rows lead there, the other heroes' to star 3) and its soul's first level. A soul (Hero
 * SoulSkill: hero 103's soul 1) rises for the fragments of HeroSoulSec Stone once the hero stands at its top
 * star. A rebirth costs a rebirth voucher (RoleBase 243) or else the diamonds of RoleBase 237; the hero goes
 * back to level 1 and the crystals its levels took come back as exp items (HeroExp RecycleExp of its level,
 * the item of Coin 10), as the client counts them in the window it shows. The skin on offer is the shipped
 * HeroSkin row: hero 103's look 1031 for 50 diamonds (refused with fewer). A friend hero of a line-up is the
 * hero its friend lends; the form accepted is kept as the friend heroes of the role's next fight.
 * Rank 0 leads to rank 1, the last (HeroEvolution). A hero's one gift (Hero GiftID 1001) rises from
 * level 0 to 2 for the silver of each level (HeroGiftCost), as far as the silver goes, or one level at a
 * time (refused short of its silver). Its talent (Talent rows of type 0) rises from level 0 to 1 for 300
 * silver (RecycleItem, what its levels took), no items used. Its arms start
 * at level 1 with skill 1; level 2 takes 10 arms stones (Arms CostMaterial, item 60005) and opens
 * skill 2 (ArmsProp, ArmsSkill UnlockLevel). Awakening level 1 takes 500 silver (Awake Coin).
 * Pushes after an answer as the shop does: the changed currencies and bag entries.
 */
using System.Collections.Generic;
using System.Linq;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        public bool StarterFragsGiven { get; set; }
        /// <summary>The skins the role owns, by skin id.</summary>
        public List<uint> Fashions { get; set; } = new List<uint>();
        /// <summary>The friend heroes of the role's next fight: the places of the last form accepted.</summary>
        public List<MsgEmployForm> EmployForm { get; set; } = new List<MsgEmployForm>();
    }

    public static class HeroGrowthHandlers
    {
        public const uint ErrFragShort = 11;
        public const uint ErrStarMax = 12;
        public const uint ErrDiamondShort = 13;
        public const uint ErrNothingToReturn = 14;
        public const uint ErrFashion = 15;
        public const uint ErrEmployHero = 16;
        public const uint ErrLast = 17;
        public const uint ErrItemShort = 18;
        public const uint ErrArmsSkill = 19;
        public const uint ErrSilverShort = 20;
        public const uint ErrSoul = 21;
        /// <summary>The code whose branch makes the client read its friends' data again (FriendProxy).</summary>
        public const uint ErrEmployForm = (uint)NET_ID_DEFINE.ID.ReqEmployForm;

        /// <summary>Fragments that take a hero from star s to s + 1, at s - 1 (HeroStar GiftItemClient).</summary>
        public static readonly uint[] StarFrags = { 10, 20, 30, 40 };
        public const uint StarterFragHero = 101;
        /// <summary>The hero whose star rows lead to its top star (Hero MaxStar), its soul (Hero SoulSkill) and the
        /// fragments a soul level takes (HeroSoulSec Stone, index: the level reached); 2 is the last.</summary>
        public const uint SoulHero = 103;
        public const uint TopStar = 5;
        public const uint Soul = 1;
        public static readonly uint[] SoulStones = { 0, 10, 20 };
        public const uint RebirthDiamond = 20;
        public const uint RebirthVoucher = 60004;
        public const uint ExpItem = 60003;
        /// <summary>The skin on offer (HeroSkin 1): hero 103's look of hero row 1031, forever, for 50 diamonds.</summary>
        public const uint SkinKey = 1;
        public const uint SkinHero = 103;
        public const uint Skin = 1031;
        public const uint SkinDiamond = 50;
        /// <summary>The last rank (HeroEvolution 0's NextID; 1 has none).</summary>
        public const uint EvolutionLast = 1;
        /// <summary>The arms' last level and the stones (Item 60005) a level takes (Arms CostMaterial, index: the level reached).</summary>
        public const uint ArmsLast = 2;
        public const uint ArmsStone = 60005;
        public static readonly uint[] ArmsStones = { 0, 0, 10 };
        /// <summary>The silver an awakening level takes (Awake Coin, index: the level reached); 1 is the last.</summary>
        public static readonly uint[] AwakeSilver = { 0, 500 };
        /// <summary>Each hero's gift (Hero GiftID) and the silver a level of it takes (HeroGiftCost Currency, index: the level reached).</summary>
        public const uint Gift = 1001;
        public static readonly uint[] GiftSilver = { 0, 100, 100 };
        /// <summary>The silver a talent level takes (Talent RecycleItem, index: the level reached); 1 is the last.</summary>
        public static readonly uint[] TalentSilver = { 0, 300 };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqHeroStarUp, (conn, head, body) => StarUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroRebirth, (conn, head, body) => Rebirth(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroFashionInfo, (conn, head, body) => FashionInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBuyHeroFashion, (conn, head, body) => BuyFashion(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqWearHeroFashion, (conn, head, body) => WearFashion(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFashionIdList, (conn, head, body) => FashionIcons(conn));
            d.Add(NET_ID_DEFINE.ID.ReqEmployChange, (conn, head, body) => EmployChange(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEmployForm, (conn, head, body) => EmployForm(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroEvolve, (conn, head, body) => Evolve(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroArmsLevelUp, (conn, head, body) => ArmsLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroArmsSkillSel, (conn, head, body) => ArmsSkillSel(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroAwake, (conn, head, body) => Awake(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGiftAutoLevelUp, (conn, head, body) => GiftAutoLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGiftLevelUp, (conn, head, body) => GiftLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTalentLevelUp, (conn, head, body) => TalentLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroFightSoulUpLevel, (conn, head, body) => SoulUp(d, conn, body));
        }

        /// <summary>The fragment item of a hero (Hero Frag).</summary>
        public static uint Frag(uint tid)
        {
            return tid + 1000;
        }

        /// <summary>The fragments the role starts with, given with its first bag.</summary>
        public static void GiveStarterFrags(Role role)
        {
            if (!role.StarterFragsGiven)
            {
                role.StarterFragsGiven = true;
                ShopHandlers.AddToBag(role, Frag(StarterFragHero), (int)StarFrags[0]);
                ShopHandlers.AddToBag(role, Frag(SoulHero), StarFrags.Sum(f => (int)f) + (int)SoulStones[1]);
            }
        }

        /// <summary>The refusal sent where the result is not OK; says whether it was.</summary>
        static bool Refused(Connection conn, int ackId, uint result)
        {
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
            }
            return result != PkgHelper.RESULT_OK;
        }

        static HeroState Hero(Role role, ulong uid)
        {
            return role == null ? null : HeroHandlers.Heroes(role).Find(h => h.Tid == uid);
        }

        static void StarUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroStarUp req = Dispatcher.Read<NGReqHeroStarUp>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.uid);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroStarUp;
            uint result = hero == null ? HeroHandlers.ErrHeroUnknown
                : hero.Star >= (hero.Tid == SoulHero ? TopStar : 3) ? ErrStarMax
                : ShopHandlers.BagCount(role, Frag(hero.Tid)) < StarFrags[hero.Star - 1] ? ErrFragShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, Frag(hero.Tid), -(int)StarFrags[hero.Star - 1]);
                hero.Star++;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " to star " + hero.Star);
            // The bag first: the answer redraws the star bar from the fragments held.
            ShopHandlers.SendBagChange(conn, role, Frag(hero.Tid));
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckHeroStarUp { uid = hero.Tid, star = hero.Star });
        }

        /// <summary>The soul's next level for the hero's fragments, once the hero stands at its top star.</summary>
        static void SoulUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqFightSoulLevelUp req = Dispatcher.Read<NGReqFightSoulLevelUp>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.dwHeroId);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel;
            uint level = hero == null ? 0 : hero.Souls.GetValueOrDefault(Soul);
            uint result = hero == null ? HeroHandlers.ErrHeroUnknown
                : hero.Tid != SoulHero || req.dwSkillId != Soul || hero.Star < TopStar ? ErrSoul
                : level + 1 >= SoulStones.Length ? ErrLast
                : ShopHandlers.BagCount(role, Frag(hero.Tid)) < SoulStones[level + 1] ? ErrFragShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, Frag(hero.Tid), -(int)SoulStones[level + 1]);
                hero.Souls[Soul] = level + 1;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " soul " + Soul + " to level " + (level + 1));
            ShopHandlers.SendBagChange(conn, role, Frag(hero.Tid));
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckFightSoulLevelUp { dwHeroId = hero.Tid, dwSkillId = Soul, dwCurrentLevel = level + 1 });
        }

        /// <summary>
        /// The next rank. The shipped pieces all hold the star that rank 0's RequiredFateLv asks (1),
        /// so only the last rank is refused.
        /// </summary>
        static void Evolve(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroEvolve req = Dispatcher.Read<NGReqHeroEvolve>(body);
            HeroState hero = Hero(conn.Role, req.dwHeroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroEvolve;
            if (hero == null || hero.Evolution >= EvolutionLast)
            {
                conn.Send(ackId, hero == null ? HeroHandlers.ErrHeroUnknown : ErrLast, null);
                return;
            }
            d.Store.Change(() => hero.Evolution++);
            Log.Line(conn.Name, "   hero " + hero.Tid + " to rank " + hero.Evolution);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckHeroEvolve { dwHeroID = hero.Tid, evolveid = hero.Evolution });
        }

        /// <summary>The arms' next level for its stones.</summary>
        static void ArmsLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroArmsLevelUp req = Dispatcher.Read<NGReqHeroArmsLevelUp>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.hid);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp;
            uint result = hero == null ? HeroHandlers.ErrHeroUnknown
                : hero.ArmsLevel >= ArmsLast ? ErrLast
                : ShopHandlers.BagCount(role, ArmsStone) < ArmsStones[hero.ArmsLevel + 1] ? ErrItemShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, ArmsStone, -(int)ArmsStones[hero.ArmsLevel + 1]);
                hero.ArmsLevel++;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " arms to level " + hero.ArmsLevel);
            ShopHandlers.SendBagChange(conn, role, ArmsStone);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckHeroArmsLevelUp { hid = hero.Tid, level = hero.ArmsLevel });
        }

        /// <summary>An arms skill the arms' level has opened (skill s opens at level s, ArmsSkill UnlockLevel).</summary>
        static void ArmsSkillSel(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroArmsSkillSel req = Dispatcher.Read<NGReqHeroArmsSkillSel>(body);
            HeroState hero = Hero(conn.Role, req.hid);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel;
            if (hero == null || req.skillid == 0 || req.skillid > hero.ArmsLevel)
            {
                conn.Send(ackId, hero == null ? HeroHandlers.ErrHeroUnknown : ErrArmsSkill, null);
                return;
            }
            d.Store.Change(() => hero.ArmsSkill = req.skillid);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckHeroArmsSkillSel { hid = hero.Tid, skillid = hero.ArmsSkill });
        }

        /// <summary>The next awakening level for its silver.</summary>
        static void Awake(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroAwake req = Dispatcher.Read<NGReqHeroAwake>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.heroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroAwake;
            uint result = hero == null ? HeroHandlers.ErrHeroUnknown
                : hero.AwakeLv + 1 >= AwakeSilver.Length ? ErrLast
                : role.Silver < AwakeSilver[hero.AwakeLv + 1] ? ErrSilverShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                role.Silver -= AwakeSilver[hero.AwakeLv + 1];
                hero.AwakeLv++;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " awakened to " + hero.AwakeLv);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckHeroAwake { heroID = hero.Tid, awakeLv = hero.AwakeLv });
        }

        /// <summary>The hero's gift raised as far as its levels and the role's silver go.</summary>
        static void GiftAutoLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGiftAutoLevelUp req = Dispatcher.Read<NGReqGiftAutoLevelUp>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.dwHeroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp;
            uint level = 0;
            if (hero != null)
            {
                hero.Gifts.TryGetValue(Gift, out level);
            }
            uint from = level, cost = 0;
            while (hero != null && level + 1 < GiftSilver.Length && role.Silver >= cost + GiftSilver[level + 1])
            {
                cost += GiftSilver[++level];
            }
            if (level == from)
            {
                conn.Send(ackId, hero == null ? HeroHandlers.ErrHeroUnknown : level + 1 < GiftSilver.Length ? ErrSilverShort : ErrLast, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Silver -= cost;
                hero.Gifts[Gift] = level;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " gift " + Gift + " to level " + level);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            NGAckGiftAutoLevelUp ack = new NGAckGiftAutoLevelUp { dwHeroID = hero.Tid };
            ack.giftS.Add(new THeroGiftLevel { dwGiftId = Gift, dwGiftLv = level });
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The hero's gift raised one level for its silver.</summary>
        static void GiftLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGiftLevelUp req = Dispatcher.Read<NGReqGiftLevelUp>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.dwHeroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckGiftLevelUp;
            uint level = 0;
            if (hero != null)
            {
                hero.Gifts.TryGetValue(req.dwGiftId, out level);
            }
            uint result = hero == null || req.dwGiftId != Gift ? HeroHandlers.ErrHeroUnknown
                : level + 1 >= GiftSilver.Length ? ErrLast
                : role.Silver < GiftSilver[level + 1] ? ErrSilverShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                role.Silver -= GiftSilver[++level];
                hero.Gifts[Gift] = level;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " gift " + Gift + " to level " + level);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckGiftLevelUp { dwHeroID = hero.Tid, dwGiftId = Gift, dwGiftLv = level });
        }

        /// <summary>The hero's talent raised one level for its silver.</summary>
        static void TalentLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTalentLevelUp req = Dispatcher.Read<NGReqTalentLevelUp>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.heroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckTalentLevelUp;
            uint result = hero == null ? HeroHandlers.ErrHeroUnknown
                : hero.TalentLv + 1 >= TalentSilver.Length ? ErrLast
                : role.Silver < TalentSilver[hero.TalentLv + 1] ? ErrSilverShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                role.Silver -= TalentSilver[hero.TalentLv + 1];
                hero.TalentLv++;
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " talent to level " + hero.TalentLv);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckTalentLevelUp { heroID = hero.Tid, talentLv = hero.TalentLv });
        }

        /// <summary>The crystals that took a hero from level 1 to its level (HeroExp RecycleExp).</summary>
        public static uint RecycleExp(uint level)
        {
            uint crystals = 0;
            for (uint l = 1; l < level; l++)
            {
                crystals += HeroHandlers.LevelCost(l, 0);
            }
            return crystals;
        }

        static void Rebirth(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqHeroRebirth req = Dispatcher.Read<NGReqHeroRebirth>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.heroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckHeroRebirth;
            bool voucher = role != null && ShopHandlers.BagCount(role, RebirthVoucher) > 0;
            uint result = hero == null ? HeroHandlers.ErrHeroUnknown
                : RecycleExp(hero.Level) == 0 ? ErrNothingToReturn
                : !voucher && role.Diamond < RebirthDiamond ? ErrDiamondShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            uint exp = RecycleExp(hero.Level);
            d.Store.Change(() =>
            {
                if (voucher)
                {
                    ShopHandlers.AddToBag(role, RebirthVoucher, -1);
                }
                else
                {
                    role.Diamond -= RebirthDiamond;
                }
                ShopHandlers.AddToBag(role, ExpItem, (int)exp);
                hero.Level = 1;
                hero.Exp = 0;
                FormationUnit unit = role.Formation.Find(u => u.Tid == hero.Tid);
                if (unit != null)
                {
                    unit.Level = hero.Level;
                }
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " reborn, " + exp + " exp items back");
            THeroCard card = HeroHandlers.Card(hero);
            GearHandlers.AddEquips(role, card);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckHeroRebirth { heroData = card });
            if (voucher)
            {
                ShopHandlers.SendBagChange(conn, role, RebirthVoucher);
            }
            else
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
            ShopHandlers.SendBagChange(conn, role, ExpItem);
        }

        static void FashionInfo(Connection conn, byte[] body)
        {
            NGReqFashionBuyInfo req = Dispatcher.Read<NGReqFashionBuyInfo>(body);
            if (Hero(conn.Role, req.dwHeroId) == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckHeroFashionInfo, HeroHandlers.ErrHeroUnknown, null);
                return;
            }
            NGAckFashionBuyInfo ack = new NGAckFashionBuyInfo { dwHeroId = req.dwHeroId };
            if (req.dwHeroId == SkinHero)
            {
                sHeroFashionInfo offer = new sHeroFashionInfo { dwPrimaryKey = SkinKey, dwFashionHeroId = Skin, byForeverFlag = 1 };
                offer.vecCost.Add(new IdCount { id = (uint)PlayerProxy.CoinType.DIAMOND, count = SkinDiamond });
                ack.vecHeroFashionInfo.Add(offer);
            }
            foreach (uint fashion in conn.Role.Fashions)
            {
                ack.vecFashionHas.Add(new SFashionHas { dwFashionId = fashion, byForeverFlag = 1 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckHeroFashionInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The skin on offer bought for its diamonds, once.</summary>
        static void BuyFashion(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqBuyHeroFashion req = Dispatcher.Read<NGReqBuyHeroFashion>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckBuyHeroFashion;
            uint result = Hero(role, req.dwHeroId) == null ? HeroHandlers.ErrHeroUnknown
                : req.dwHeroId != SkinHero || req.dwPaimaryKey != SkinKey || role.Fashions.Contains(Skin) ? ErrFashion
                : role.Diamond < SkinDiamond ? ErrDiamondShort
                : PkgHelper.RESULT_OK;
            if (Refused(conn, ackId, result))
            {
                return;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= SkinDiamond;
                role.Fashions.Add(Skin);
            });
            Log.Line(conn.Name, "   skin " + Skin + " bought");
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckBuyHeroFashion { dwHeroId = req.dwHeroId, dwPaimaryKey = SkinKey });
        }

        /// <summary>A hero wears one of the role's skins, or its own look (skin 0).</summary>
        static void WearFashion(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqWearHeroFashion req = Dispatcher.Read<NGReqWearHeroFashion>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.dwHeroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckWearHeroFashion;
            // The hero's own look (its id, or 0) is worn as no skin.
            uint fashion = hero != null && req.dwFashionID == hero.Tid ? 0 : req.dwFashionID;
            if (hero == null || (fashion != 0 && !role.Fashions.Contains(fashion)))
            {
                conn.Send(ackId, hero == null ? HeroHandlers.ErrHeroUnknown : ErrFashion, null);
                return;
            }
            d.Store.Change(() => hero.Fashion = fashion);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckWearHeroFashion { dwHeroID = req.dwHeroID, dwFashionID = req.dwFashionID });
        }

        static void FashionIcons(Connection conn)
        {
            NGAckFashionICon ack = new NGAckFashionICon();
            if (conn.Role != null)
            {
                ack.heroIcon.AddRange(conn.Role.Fashions);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFashionIdList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The hero the role lends its friends: one of its own.</summary>
        static void EmployChange(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAckEmployChange req = Dispatcher.Read<NGReqAckEmployChange>(body);
            Role role = conn.Role;
            if (Hero(role, req.uid) == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEmployChange, ErrEmployHero, null);
                return;
            }
            d.Store.Change(() => role.EmployHero = req.uid);
            Log.Line(conn.Name, "   lends hero " + req.uid);
            conn.Send((int)NET_ID_DEFINE.ID.AckEmployChange, PkgHelper.RESULT_OK, new NGReqAckEmployChange { uid = req.uid });
        }

        /// <summary>
        /// The friend heroes of a line-up (an empty place, uid 0, stands for none): each a friend's
        /// lent hero, each friend once.
        /// </summary>
        static void EmployForm(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEmployForm req = Dispatcher.Read<NGReqEmployForm>(body);
            Role role = conn.Role;
            NGAckEmployForm ack = new NGAckEmployForm();
            bool valid = role != null;
            foreach (MsgEmployForm place in req.mefs)
            {
                if (!valid || place.uid == 0)
                {
                    continue;
                }
                Account friend = role.Friends.Contains(place.uid) ? d.Store.FindByUserID(place.uid) : null;
                valid = friend != null && friend.Role != null && LeagueHandlers.EmployHeroOf(friend.Role) == place.heroID
                    && !ack.mefs.Exists(m => m.uid == place.uid);
                ack.mefs.Add(place);
            }
            if (!valid)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEmployForm, ErrEmployForm, null);
                return;
            }
            d.Store.Change(() => role.EmployForm = ack.mefs);
            conn.Send((int)NET_ID_DEFINE.ID.AckEmployForm, PkgHelper.RESULT_OK, ack);
        }
    }
}
