/*
 * Stand-in for the game's servers: the bag's other actions and the recycling of heroes and
 * artifacts. The luck values the bag asks for as it opens (PlayerBagProxy.SendReqLucky, answered by
 * NGAckLucky), a hero combined from its fragments (SendCombineHeroFrag, an empty AckCombineFrag),
 * several boxes opened at once on one chosen reward (SendUseItemN, NGAckOpenBoxN), artifacts sold
 * from the bag (SendReqEquipSell, an empty AckEquipSell), heroes recycled
 * (RecyclingProxy.SendRecyclingDatas, an empty AckSellHero) and artifacts recycled
 * (SendReqEquipRecycle, NGAckEquipRecycle). What an action changes is pushed as the client takes it:
 * the bag entries (ShopHandlers.SendBagChange), the currencies (GSNtyUpdateRoleInfo), a hero made
 * (GSTNotifyAddHero) or gone (GSTNotifyDelHero), artifacts gone (AckDelEquipOneOrMore).
 * The catalogue below follows the shipped rows: a fragment's Item CombineCount and CombineResult,
 * the hero's Hero row, a box's BoxN ItemGet choices.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>Luck by artifact colour, and the currencies recycling gives.</summary>
        public Dictionary<uint, uint> Lucky { get; set; } = new Dictionary<uint, uint>();
        public uint Jade { get; set; }
        public uint EquipBenediction { get; set; }
    }

    public static class BagHandlers
    {
        /// <summary>Fragments too few or unknown, a hero held already, a box or a reward unknown, too few
        /// boxes, a hero or artifact the role lacks (or one in use: a placed hero, a worn piece).</summary>
        public const uint Refused = 1;

        public const uint JadePerHeroLevel = 100;
        /// <summary>An artifact's sale, its Item row's RecycleItem (silver, 100).</summary>
        public const uint ArtifactSellSilver = 100;
        /// <summary>A melted artifact's gain, its Item row's Recycle (coin 17, 10).</summary>
        public const uint ArtifactBenediction = 10;

        public class Fragment
        {
            public uint Tid, Count, Hero, Hp, Attack, Speed;
        }

        /// <summary>Fragment item, fragments one hero takes, the hero and its Hero row's HP, Atk and Speed.</summary>
        public static readonly Fragment[] Fragments =
        {
            new Fragment { Tid = 1101, Count = 10, Hero = 101, Hp = 1200, Attack = 180, Speed = 30 },
            new Fragment { Tid = 1102, Count = 10, Hero = 102, Hp = 900, Attack = 240, Speed = 40 },
            new Fragment { Tid = 1103, Count = 10, Hero = 103, Hp = 1500, Attack = 120, Speed = 20 },
            new Fragment { Tid = 1104, Count = 20, Hero = 104, Hp = 1500, Attack = 120, Speed = 20 },
        };

        /// <summary>Boxes whose reward the player picks: box item, then each choice's item and count.</summary>
        public static readonly Dictionary<uint, uint[]> Boxes = new Dictionary<uint, uint[]>
        {
            { 30002, new uint[] { 1104, 10, 60001, 1 } },
        };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqLucky, (conn, head, body) => Lucky(conn));
            d.Add(NET_ID_DEFINE.ID.ReqCombineFrag, (conn, head, body) => CombineFrag(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqOpenBoxN, (conn, head, body) => OpenBoxN(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqEquipSell, (conn, head, body) => ArtifactsGone(d, conn, Dispatcher.Read<NGReqEquipSell>(body).vecEquipId, false));
            d.Add(NET_ID_DEFINE.ID.ReqEquipRecycle, (conn, head, body) => ArtifactsGone(d, conn, Dispatcher.Read<NGReqEquipRecycle>(body).vecEquipId, true));
            d.Add(NET_ID_DEFINE.ID.ReqSellHero, (conn, head, body) => SellHeroes(d, conn, body));
        }

        static void Lucky(Connection conn)
        {
            NGAckLucky ack = new NGAckLucky();
            if (conn.Role != null)
            {
                // The compound's colour, 0 until a compound stores it.
                uint luck;
                ack.lucklist.Add(new IdCount { id = FuseHandlers.CompoundColour, count = conn.Role.Lucky.TryGetValue(FuseHandlers.CompoundColour, out luck) ? luck : 0 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLucky, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>One hero a request (the bag's combine button): its fragments taken, the hero made.</summary>
        static void CombineFrag(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCombineFrag req = Dispatcher.Read<NGReqCombineFrag>(body);
            Role role = conn.Role;
            Fragment frag = Array.Find(Fragments, f => f.Tid == req.tid);
            if (role == null || frag == null || req.count != 1 || ShopHandlers.BagCount(role, frag.Tid) < frag.Count
                || HeroHandlers.Heroes(role).Exists(h => h.Tid == frag.Hero))
            {
                Log.Line(conn.Name, "   combine of " + req.tid + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckCombineFrag, Refused, null);
                return;
            }
            HeroState hero = new HeroState { Tid = frag.Hero, Level = 1, Star = 1, Hp = frag.Hp, Attack = frag.Attack, Speed = frag.Speed };
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, frag.Tid, -(int)frag.Count);
                role.Heroes.Add(hero);
            });
            Log.Line(conn.Name, "   hero " + hero.Tid + " combined");
            conn.Send((int)NET_ID_DEFINE.ID.AckCombineFrag, PkgHelper.RESULT_OK, null);
            NGNtyAddHero nty = new NGNtyAddHero();
            nty.heroList.Add(HeroHandlers.Card(hero));
            conn.Send((int)NET_ID_DEFINE.ID.GSTNotifyAddHero, PkgHelper.RESULT_OK, nty);
            ShopHandlers.SendBagChange(conn, role, frag.Tid);
        }

        /// <summary>count boxes opened on the reward at boxindex: the boxes taken, the reward times count given.</summary>
        static void OpenBoxN(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqOpenBoxN req = Dispatcher.Read<NGReqOpenBoxN>(body);
            Role role = conn.Role;
            uint[] choices;
            if (role == null || !Boxes.TryGetValue(req.boxid, out choices) || req.boxindex * 2 >= choices.Length
                || req.count == 0 || ShopHandlers.BagCount(role, req.boxid) < req.count)
            {
                Log.Line(conn.Name, "   " + req.count + " of box " + req.boxid + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckOpenBoxN, Refused, null);
                return;
            }
            uint tid = choices[req.boxindex * 2];
            uint count = choices[req.boxindex * 2 + 1] * req.count;
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, req.boxid, -(int)req.count);
                ShopHandlers.AddToBag(role, tid, (int)count);
            });
            Log.Line(conn.Name, "   " + req.count + " of box " + req.boxid + ": " + count + " x " + tid);
            NGAckOpenBoxN ack = new NGAckOpenBoxN();
            ack.boxdroplist.Add(new IdCount { id = tid, count = count });
            conn.Send((int)NET_ID_DEFINE.ID.AckOpenBoxN, PkgHelper.RESULT_OK, ack);
            ShopHandlers.SendBagChange(conn, role, req.boxid);
            ShopHandlers.SendBagChange(conn, role, tid);
        }

        /// <summary>Heroes recycled (the recycling window's hero tab): each of the role's heroes not placed
        /// in the main formation leaves for jade, JadePerHeroLevel a level.</summary>
        static void SellHeroes(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSellHero req = Dispatcher.Read<NGReqSellHero>(body);
            Role role = conn.Role;
            List<HeroState> heroes = role == null ? new List<HeroState>() : HeroHandlers.Heroes(role).FindAll(h => req.heroid.Contains(h.Tid));
            if (heroes.Count == 0 || heroes.Count != req.heroid.Count || heroes.Exists(h => h.Pos != 0))
            {
                Log.Line(conn.Name, "   recycling of heroes " + string.Join(",", req.heroid) + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckSellHero, Refused, null);
                return;
            }
            uint jade = 0;
            heroes.ForEach(h => jade += JadePerHeroLevel * h.Level);
            d.Store.Change(() =>
            {
                role.Heroes.RemoveAll(heroes.Contains);
                role.Jade += jade;
            });
            Log.Line(conn.Name, "   heroes " + string.Join(",", req.heroid) + " recycled for " + jade + " jade");
            conn.Send((int)NET_ID_DEFINE.ID.AckSellHero, PkgHelper.RESULT_OK, null);
            NGNtyDelHero nty = new NGNtyDelHero();
            nty.heroIdList.AddRange(req.heroid);
            conn.Send((int)NET_ID_DEFINE.ID.GSTNotifyDelHero, PkgHelper.RESULT_OK, nty);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_JADE, role.Jade);
        }

        /// <summary>Artifacts of the role not worn, sold from the bag for silver or recycled for equipment
        /// benediction, ArtifactSellSilver or ArtifactBenediction a piece.</summary>
        static void ArtifactsGone(Dispatcher d, Connection conn, List<ulong> ids, bool recycle)
        {
            Role role = conn.Role;
            int ackId = recycle ? (int)NET_ID_DEFINE.ID.AckEquipRecycle : (int)NET_ID_DEFINE.ID.AckEquipSell;
            List<ArtifactPiece> pieces = role == null ? new List<ArtifactPiece>() : role.Artifacts.FindAll(a => ids.Contains(a.EquipId));
            if (pieces.Count == 0 || pieces.Count != ids.Count || pieces.Exists(p => p.HeroId != 0))
            {
                Log.Line(conn.Name, "   artifacts " + string.Join(",", ids) + " refused");
                conn.Send(ackId, Refused, null);
                return;
            }
            uint gain = (uint)pieces.Count * (recycle ? ArtifactBenediction : ArtifactSellSilver);
            d.Store.Change(() =>
            {
                role.Artifacts.RemoveAll(pieces.Contains);
                if (recycle)
                {
                    role.EquipBenediction += gain;
                }
                else
                {
                    role.Silver += gain;
                }
            });
            NGAckEquipRecycle ack = null;
            if (recycle)
            {
                ack = new NGAckEquipRecycle();
                ack.vecItemRecycle.Add(new StEquipIdCount { dwId = (uint)PlayerProxy.CoinType.EQUIPBENEDICTION, dwCount = gain });
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            NGAckDelEquipOneOrMore gone = new NGAckDelEquipOneOrMore();
            gone.vecDelEquipList.AddRange(ids);
            conn.Send((int)NET_ID_DEFINE.ID.AckDelEquipOneOrMore, PkgHelper.RESULT_OK, gone);
            Dispatcher.SendRoleAttr(conn, recycle ? PlayerProxy.RoleAttrType.RA_EQUIPBENEDICTION : PlayerProxy.RoleAttrType.RA_GOLD, recycle ? role.EquipBenediction : role.Silver);
        }
    }
}
