/*
 * Stand-in for the game's servers: a hero's growth past its level, its rebirth, its skins and the
 * hero the role lends its friends. The star-up (HeroProxy.SendReqHeroStarUp, answered by
 * NGAckHeroStarUp), the rebirth (SendReqHeroRebirth, NGAckHeroRebirth with the reborn hero's card),
 * the skins of a hero on offer and owned (SendReqHeroFashionInfo, NGAckFashionBuyInfo), a skin bought
 * (SendReqBuyHeroFashion) and worn (SendReqWearHeroFashion), the role's skins for the portraits
 * (SendReqFashionIcon, NGAckFashionICon), the lent hero picked (FriendProxy.SendReqEmployChange) and
 * the friend heroes of a fight's line-up (SendReqEmployForm, answered with the friend heroes placed).
 * A star costs the hero's fragments that the shipped HeroStar row of its star names (GiftItemClient);
 * hero 101's first star is in the bag from the start. A rebirth costs a rebirth voucher (RoleBase 243)
 * or else the diamonds of RoleBase 237; the hero goes back to level 1 and the crystals its levels took
 * come back as exp items (HeroExp RecycleExp of its level, the item of Coin 10), as the client counts
 * them in the window it shows. The shipped HeroSkin rows are none, so no skin is on offer. A friend
 * hero of a line-up is the hero its friend lends.
 * Pushes after an answer as the shop does: the changed currencies and bag entries.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        public bool StarterFragsGiven { get; set; }
        /// <summary>The skins the role owns, by skin id.</summary>
        public List<uint> Fashions { get; set; } = new List<uint>();
    }

    public static class HeroGrowthHandlers
    {
        public const uint ErrFragShort = 11;
        public const uint ErrStarMax = 12;
        public const uint ErrDiamondShort = 13;
        public const uint ErrNothingToReturn = 14;
        public const uint ErrFashion = 15;
        public const uint ErrEmployHero = 16;
        /// <summary>The code whose branch makes the client read its friends' data again (FriendProxy).</summary>
        public const uint ErrEmployForm = (uint)NET_ID_DEFINE.ID.ReqEmployForm;

        /// <summary>Fragments that take a hero from star s to s + 1, at s - 1 (HeroStar GiftItemClient).</summary>
        public static readonly uint[] StarFrags = { 10, 20 };
        public const uint StarterFragHero = 101;
        public const uint RebirthDiamond = 20;
        public const uint RebirthVoucher = 60004;
        public const uint ExpItem = 60003;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqHeroStarUp, (conn, head, body) => StarUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroRebirth, (conn, head, body) => Rebirth(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqHeroFashionInfo, (conn, head, body) => FashionInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBuyHeroFashion, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckBuyHeroFashion, ErrFashion, null));
            d.Add(NET_ID_DEFINE.ID.ReqWearHeroFashion, (conn, head, body) => WearFashion(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFashionIdList, (conn, head, body) => FashionIcons(conn));
            d.Add(NET_ID_DEFINE.ID.ReqEmployChange, (conn, head, body) => EmployChange(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEmployForm, (conn, head, body) => EmployForm(d, conn, body));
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
            }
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
                : hero.Star > StarFrags.Length ? ErrStarMax
                : ShopHandlers.BagCount(role, Frag(hero.Tid)) < StarFrags[hero.Star - 1] ? ErrFragShort
                : PkgHelper.RESULT_OK;
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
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
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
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
            conn.Send((int)NET_ID_DEFINE.ID.AckHeroFashionInfo, PkgHelper.RESULT_OK, new NGAckFashionBuyInfo { dwHeroId = req.dwHeroId });
        }

        /// <summary>A hero wears one of the role's skins, or its own look (skin 0).</summary>
        static void WearFashion(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqWearHeroFashion req = Dispatcher.Read<NGReqWearHeroFashion>(body);
            Role role = conn.Role;
            HeroState hero = Hero(role, req.dwHeroID);
            int ackId = (int)NET_ID_DEFINE.ID.AckWearHeroFashion;
            if (hero == null || (req.dwFashionID != 0 && !role.Fashions.Contains(req.dwFashionID)))
            {
                conn.Send(ackId, hero == null ? HeroHandlers.ErrHeroUnknown : ErrFashion, null);
                return;
            }
            d.Store.Change(() => hero.Fashion = req.dwFashionID);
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
                valid = friend != null && friend.Role != null && LeagueHandlers.LentHero(friend.Role) == place.heroID
                    && !ack.mefs.Exists(m => m.uid == place.uid);
                ack.mefs.Add(place);
            }
            if (!valid)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEmployForm, ErrEmployForm, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEmployForm, PkgHelper.RESULT_OK, ack);
        }
    }
}
