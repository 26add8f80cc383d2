/*
 * Stand-in for the game's servers: the fuse window (HRSceneFuseWndComponent, PlayerFuseWnd). The artifacts' compound
 * (ArtifactProxy.SendReqCompound, NGReqEquipCompound with the pieces chosen): as many unworn pieces as the colour's
 * ArtifactUpgrade row's Num, for its CostResource silver, make one new artifact (SuccessRate 100000: it never fails, and
 * a success sets the colour's luck to 0, as the client sets it);
 * the pieces go (pushed as deleted, NGAckDelEquipOneOrMore), the new one comes (pushed as pieces again) and
 * NGAckEquipCompound names it. The treasures' fusion (TreasureProxy.SendReqCimeliaFusion, NGReqCimeliaFusion): each
 * unworn treasure chosen melts into the fusion coin of its TreasureRecycle row (colour 1, by level); NGAckCimeliaFusion
 * holds the coin after. A drawing's combine (PlayerBagProxy.SendReqDrawingCombine, NGReqDrawingCombine): its Drawing
 * row's Forgetype fragments make the drawing, answered with its id. The forge (PlayerBagProxy.SendReqForge,
 * NGReqForge): the drawing, the materials of its Forge row (Material1) and its CostCoin silver make its Goods, an
 * artifact that NGAckForge names. The bag's and the silver's changes are pushed as the other handlers push them.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public static class FuseHandlers
    {
        public const uint ErrNoRole = 1;
        public const uint ErrChoice = 2;
        public const uint ErrNotEnough = 3;

        /// <summary>
        /// The compound as the ArtifactUpgrade row of colour 1 says.
        /// </summary>
        public const uint CompoundColour = 1;
        public const int CompoundPieces = 3;
        public const uint CompoundSilver = 1000;

        /// <summary>
        /// The fusion coin a treasure of colour 1 melts into, by its level (the TreasureRecycle rows).
        /// </summary>
        public static readonly uint[] FusionCoin = { 0, 50, 80, 120 };

        /// <summary>
        /// Drawing 32001 as its Drawing and Forge rows say: five fragments 32101 make it; it, two materials 32201
        /// and 500 silver forge its Goods, the starter artifact.
        /// </summary>
        public const uint Drawing = 32001;
        public const uint DrawingFragment = 32101;
        public const int DrawingFragments = 5;
        public const uint ForgeMaterial = 32201;
        public const int ForgeMaterials = 2;
        public const uint ForgeSilver = 500;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqEquipCompound, (conn, head, body) => Compound(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCimeliaFusion, (conn, head, body) => TreasureFusion(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqDrawingCombine, (conn, head, body) => DrawingCombine(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqForge, (conn, head, body) => Forge(d, conn, body));
        }

        /// <summary>
        /// The new artifact pushed to the client as pieces again.
        /// </summary>
        static void SendNewArtifact(Connection conn, ArtifactPiece p)
        {
            NGAckEquipListOneOrMore pieces = new NGAckEquipListOneOrMore();
            pieces.vecEquipList.Add(EquipHandlers.EquipInfo(p));
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipListOneOrMore, PkgHelper.RESULT_OK, pieces);
        }

        static void Compound(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEquipCompound req = Dispatcher.Read<NGReqEquipCompound>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckEquipCompound;
            List<ArtifactPiece> used = role == null ? new List<ArtifactPiece>() : role.Artifacts.FindAll(a => a.HeroId == 0 && req.vecEquipId.Contains(a.EquipId));
            uint result = role == null ? ErrNoRole
                : used.Count != CompoundPieces || req.vecEquipId.Count != CompoundPieces ? ErrChoice
                : role.Silver < CompoundSilver ? ErrNotEnough : PkgHelper.RESULT_OK;
            Log.Line(conn.Name, "   compound of " + req.vecEquipId.Count + " artifacts" + (result == PkgHelper.RESULT_OK ? "" : ": refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
                return;
            }
            ArtifactPiece made = null;
            d.Store.Change(() =>
            {
                role.Silver -= CompoundSilver;
                role.Lucky[CompoundColour] = 0;
                role.Artifacts.RemoveAll(a => used.Contains(a));
                made = EquipHandlers.NewArtifact(role);
            });
            NGAckDelEquipOneOrMore gone = new NGAckDelEquipOneOrMore();
            gone.vecDelEquipList.AddRange(used.ConvertAll(a => a.EquipId));
            conn.Send((int)NET_ID_DEFINE.ID.AckDelEquipOneOrMore, PkgHelper.RESULT_OK, gone);
            SendNewArtifact(conn, made);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            NGAckEquipCompound ack = new NGAckEquipCompound { dwCompoundResult = 1 };
            ack.vecItemId.Add(new StEquipIdCount { dwId = (uint)made.ItemId, dwCount = 1 });
            ack.vecEquipId.Add(made.EquipId);
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
        }

        static void TreasureFusion(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCimeliaFusion req = Dispatcher.Read<NGReqCimeliaFusion>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckCimeliaFusion;
            List<TreasureItem> melted = role == null ? new List<TreasureItem>() : GearHandlers.Treasures(role).FindAll(t => t.Hero == 0 && req.cmuuid.Contains(t.Uid));
            if (role == null || melted.Count == 0 || melted.Count != req.cmuuid.Count)
            {
                Log.Line(conn.Name, "   treasure fusion of " + req.cmuuid.Count + ": refused");
                conn.Send(ackId, role == null ? ErrNoRole : ErrChoice, null);
                return;
            }
            d.Store.Change(() =>
            {
                melted.ForEach(t => role.Fusion += FusionCoin[t.Level]);
                role.Treasures.RemoveAll(t => melted.Contains(t));
            });
            Log.Line(conn.Name, "   treasure fusion of " + melted.Count + ": fusion " + role.Fusion);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckCimeliaFusion { fusion = role.Fusion });
        }

        static void DrawingCombine(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqDrawingCombine req = Dispatcher.Read<NGReqDrawingCombine>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckDrawingCombine;
            uint result = role == null ? ErrNoRole : req.drawid != Drawing ? ErrChoice
                : ShopHandlers.BagCount(role, DrawingFragment) < DrawingFragments ? ErrNotEnough : PkgHelper.RESULT_OK;
            Log.Line(conn.Name, "   drawing " + req.drawid + " combined" + (result == PkgHelper.RESULT_OK ? "" : ": refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, DrawingFragment, -DrawingFragments);
                ShopHandlers.AddToBag(role, Drawing, 1);
            });
            ShopHandlers.SendBagChange(conn, role, DrawingFragment);
            ShopHandlers.SendBagChange(conn, role, Drawing);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckDrawingCombine { drawid = Drawing });
        }

        static void Forge(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqForge req = Dispatcher.Read<NGReqForge>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckForge;
            uint result = role == null ? ErrNoRole : req.draw != Drawing || ShopHandlers.BagCount(role, Drawing) < 1 ? ErrChoice
                : ShopHandlers.BagCount(role, ForgeMaterial) < ForgeMaterials || role.Silver < ForgeSilver ? ErrNotEnough : PkgHelper.RESULT_OK;
            Log.Line(conn.Name, "   forge of drawing " + req.draw + (result == PkgHelper.RESULT_OK ? "" : ": refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
                return;
            }
            ArtifactPiece made = null;
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, Drawing, -1);
                ShopHandlers.AddToBag(role, ForgeMaterial, -ForgeMaterials);
                role.Silver -= ForgeSilver;
                made = EquipHandlers.NewArtifact(role);
            });
            ShopHandlers.SendBagChange(conn, role, Drawing);
            ShopHandlers.SendBagChange(conn, role, ForgeMaterial);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            SendNewArtifact(conn, made);
            NGAckForge ack = new NGAckForge();
            ack.vecItemId.Add(new IdCount { id = (uint)made.ItemId, count = 1 });
            ack.vecEquipId.Add(made.EquipId);
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
        }
    }
}
