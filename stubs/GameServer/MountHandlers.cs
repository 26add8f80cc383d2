/*
 * Stand-in for the game's servers: the role's mount. Its state (star, training grade, skin, which of
 * the six equipment slots are worn) goes out in NGAckGetMountInfo, pushed after the login's init info
 * (the main city, the leader's properties and the mount's red dot read it from then on) and again
 * when MountProxy.SendReqGetMount asks for it as the mount window opens. A star step
 * (MountProxy.SendReqUpgradeStar, its body an NGAckUpgradeStar with the star the client is at) is
 * answered with NGAckUpgradeStar holding the new star. A grade step (MountProxy.SendReqUpgradeGrade, its body
 * an NGAckUpgradeGrade with the grade the client is at) needs all six slots worn, empties them and is answered
 * with NGAckUpgradeGrade holding the new grade; the shipped MountsTrain rows give grades 0 and 1. A skin change
 * (the preview's return, NGReqChangeSkin) takes one of the Skin rows and is answered with it (NGAckChangeSkin).
 * Star rule as the shipped MountsStar rows give it: star 0 goes to star 1 for its RequiredItem, two
 * star stones (item 71101) taken from the bag; star 1 is the last. A new role's mount starts at star
 * 0, grade 0, skin 0 (the client then shows RoleBase 101's skin), nothing worn, with two star stones.
 */
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class MountState
    {
        public uint Star { get; set; }
        public uint Grade { get; set; }
        public uint Skin { get; set; }
        public byte[] Equips { get; set; }
    }

    public partial class Role
    {
        public MountState Mount { get; set; }
    }

    public static class MountHandlers
    {
        public const uint ErrNoRole = 1;
        public const uint ErrStarMax = 2;
        public const uint ErrNotEnoughItems = 3;
        public const uint ErrSlotsUnworn = 4;
        public const uint ErrNoSkin = 5;

        /// <summary>
        /// The training grades (the MountsTrain rows 0 and 1): a grade step needs all six slots worn and
        /// empties them; the last row's grade has no step. The skins of the Skin rows.
        /// </summary>
        public const uint Grades = 2;
        public static readonly uint[] Skins = { 1, 2 };

        public const uint StarStone = 71101;
        public const int StarterStones = 2;

        /// <summary>
        /// What a step from a star takes (index: the star stepped from): star stones; the last star has
        /// no step.
        /// </summary>
        public static readonly int[] StarStones = { 2 };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetMount, (conn, head, body) => SendMount(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqMountUpgradeStar, (conn, head, body) => UpgradeStar(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMountUpgradeGrade, (conn, head, body) => UpgradeGrade(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqChangeSkin, (conn, head, body) => ChangeSkin(d, conn, body));
        }

        static MountState Mount(Role role)
        {
            if (role.Mount == null)
            {
                role.Mount = new MountState { Equips = new byte[6] };
                ShopHandlers.AddToBag(role, StarStone, StarterStones);
            }
            return role.Mount;
        }

        public static void SendMount(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetMount, ErrNoRole, null);
                return;
            }
            NGAckGetMountInfo ack = new NGAckGetMountInfo();
            d.Store.Change(() =>
            {
                MountState m = Mount(role);
                ack.dwStar = m.Star;
                ack.dwGrade = m.Grade;
                ack.nskin = m.Skin;
                ack.vecEquips = m.Equips;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckGetMount, PkgHelper.RESULT_OK, ack);
        }

        static void UpgradeStar(Dispatcher d, Connection conn, byte[] body)
        {
            NGAckUpgradeStar req = Dispatcher.Read<NGAckUpgradeStar>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckMountUpgradeStar;
            if (role == null)
            {
                conn.Send(ackId, ErrNoRole, null);
                return;
            }
            MountState m = Mount(role);
            uint result = PkgHelper.RESULT_OK;
            if (m.Star >= StarStones.Length)
            {
                result = ErrStarMax;
            }
            else if (ShopHandlers.BagCount(role, StarStone) < StarStones[m.Star])
            {
                result = ErrNotEnoughItems;
            }
            Log.Line(conn.Name, "   mount star " + req.byStar + " (role at " + m.Star + "): " + (result == PkgHelper.RESULT_OK ? "to " + (m.Star + 1) : "refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, StarStone, -StarStones[m.Star]);
                m.Star++;
            });
            ShopHandlers.SendBagChange(conn, role, StarStone);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckUpgradeStar { byStar = m.Star });
        }

        /// <summary>
        /// The body is an NGAckUpgradeGrade with the grade the client is at (MountProxy.SendReqUpgradeGrade).
        /// </summary>
        static void UpgradeGrade(Dispatcher d, Connection conn, byte[] body)
        {
            NGAckUpgradeGrade req = Dispatcher.Read<NGAckUpgradeGrade>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckMountUpgradeGrade;
            if (role == null)
            {
                conn.Send(ackId, ErrNoRole, null);
                return;
            }
            MountState m = Mount(role);
            uint result = m.Grade + 1 >= Grades ? ErrStarMax : System.Array.IndexOf(m.Equips, (byte)0) >= 0 ? ErrSlotsUnworn : PkgHelper.RESULT_OK;
            Log.Line(conn.Name, "   mount grade " + req.byGrade + " (role at " + m.Grade + "): " + (result == PkgHelper.RESULT_OK ? "to " + (m.Grade + 1) : "refused " + result));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send(ackId, result, null);
                return;
            }
            d.Store.Change(() =>
            {
                m.Grade++;
                m.Equips = new byte[6];
            });
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckUpgradeGrade { byGrade = m.Grade });
        }

        static void ChangeSkin(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqChangeSkin req = Dispatcher.Read<NGReqChangeSkin>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckChangeSkin;
            if (role == null || System.Array.IndexOf(Skins, req.nskin) < 0)
            {
                conn.Send(ackId, role == null ? ErrNoRole : ErrNoSkin, null);
                return;
            }
            d.Store.Change(() => Mount(role).Skin = req.nskin);
            Log.Line(conn.Name, "   mount skin " + req.nskin);
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckChangeSkin { nskin = req.nskin });
        }
    }
}
