/*
 * Stand-in for the game's servers: the table from request id (NET_ID_DEFINE.ID) to the handler that
 * answers it. Later flows add their requests with Add. A request without a handler whose answer id
 * the client knows (NetManager.REQ_ACK_PAIRS, or else the id of the same name: ReqX and AckX in
 * NET_ID_DEFINE.ID; the two words may stand inside the name, as in TopArenaReqRank and
 * TopArenaAckRank; case is ignored) is answered with that id, result 0 and an empty body, so the
 * client's pending request ends; any other is only logged.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public delegate void RequestHandler(Connection conn, MSGHead head, byte[] body);

    public class Dispatcher
    {
        readonly Dictionary<int, RequestHandler> mHandlers = new Dictionary<int, RequestHandler>();
        readonly Dictionary<int, int> mAckOf = new Dictionary<int, int>();
        readonly object mLock = new object();

        public readonly ServerSettings Settings;
        public readonly PlayerStore Store;

        public Dispatcher(ServerSettings settings, PlayerStore store)
        {
            Settings = settings;
            Store = store;
            foreach (string name in Enum.GetNames(typeof(NET_ID_DEFINE.ID)))
            {
                int at = name.IndexOf("Req", StringComparison.Ordinal);
                if (at < 0)
                {
                    continue;
                }
                NET_ID_DEFINE.ID ack;
                if (Enum.TryParse(name.Substring(0, at) + "Ack" + name.Substring(at + 3), true, out ack))
                {
                    mAckOf[(int)Enum.Parse(typeof(NET_ID_DEFINE.ID), name)] = (int)ack;
                }
            }
            // The client's own table of answers comes before the names.
            for (int i = 0; i + 1 < NetManager.REQ_ACK_PAIRS.Length; i += 2)
            {
                mAckOf[NetManager.REQ_ACK_PAIRS[i]] = NetManager.REQ_ACK_PAIRS[i + 1];
            }
            LoginHandlers.Register(this);
            FightHandlers.Register(this);
            HeroHandlers.Register(this);
            PlayerHandlers.Register(this);
            ActivityHandlers.Register(this);
            EquipHandlers.Register(this);
            SocialHandlers.Register(this);
            TaskHandlers.Register(this);
            ShopHandlers.Register(this);
            LeagueHandlers.Register(this);
            MallHandlers.Register(this);
            GearHandlers.Register(this);
            PeakHandlers.Register(this);
            MountHandlers.Register(this);
            PveHandlers.Register(this);
            GemHandlers.Register(this);
            ArenaHandlers.Register(this);
            BossHandlers.Register(this);
            EmbattleHandlers.Register(this);
            TopArenaHandlers.Register(this);
            GiftHandlers.Register(this);
            SpecialShopHandlers.Register(this);
            BagHandlers.Register(this);
            GuildHandlers.Register(this);
            TurntableHandlers.Register(this);
            PromotionHandlers.Register(this);
            CityHandlers.Register(this);
            CampHandlers.Register(this);
            HeroGrowthHandlers.Register(this);
            FuseHandlers.Register(this);
        }

        public void Add(NET_ID_DEFINE.ID request, RequestHandler handler)
        {
            mHandlers[(int)request] = handler;
        }

        public static string IdName(int id)
        {
            string name = Enum.GetName(typeof(NET_ID_DEFINE.ID), id);
            return (name ?? "?") + "(" + id + ")";
        }

        public void Dispatch(Connection conn, MSGHead head, byte[] body)
        {
            Log.Line(conn.Name, "<- " + IdName(head.uMsgCmd) + " type " + head.uMsgType + ", " + body.Length + " body bytes");
            RequestHandler handler;
            if (mHandlers.TryGetValue(head.uMsgCmd, out handler))
            {
                // One request at a time over the whole server: the handlers share the player state.
                lock (mLock)
                {
                    handler(conn, head, body);
                }
                return;
            }
            int ack;
            if (mAckOf.TryGetValue(head.uMsgCmd, out ack))
            {
                Log.Line(conn.Name, "   no handler: empty answer");
                conn.Send(ack, PkgHelper.RESULT_OK, null);
                return;
            }
            Log.Line(conn.Name, "   no handler, no answer");
        }

        /// <summary>
        /// A value of the role after a change (a currency, the level), pushed as the game server does.
        /// </summary>
        public static void SendRoleAttr(Connection conn, PlayerProxy.RoleAttrType type, uint value)
        {
            NGNtyUpdateRoleInfo nty = new NGNtyUpdateRoleInfo();
            nty.attrs.Add(new NGTRoleAttrValue { type = (uint)type, value = (int)value });
            conn.Send((int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo, PkgHelper.RESULT_OK, nty);
        }

        /// <summary>
        /// The body merged into a new T, as the client reads its answers.
        /// </summary>
        public static T Read<T>(byte[] body) where T : new()
        {
            T msg = new T();
            CommonFunc.ReadMSGByStream(msg, body);
            return msg;
        }

        /// <summary>
        /// Text of a zero-padded fixed-length field (GameLobbyProxy.StringToFixedBytes).
        /// </summary>
        public static string FixedString(byte[] bytes)
        {
            if (bytes == null)
            {
                return string.Empty;
            }
            int len = Array.IndexOf(bytes, (byte)0);
            if (len < 0)
            {
                len = bytes.Length;
            }
            return System.Text.Encoding.UTF8.GetString(bytes, 0, len);
        }
    }
}
