/*
 * Stand-in for the game's lobby and game servers: the login flow. Lobby login and register
 * (GameLobbyProxy; results as LoginWnd reads them, LobbyError), game-server login and relogin
 * (GameServerProxy; GameError), role creation, the init info pushed once the role is in (with what the
 * main window reads before any of its buttons asks: the push switches, the seven-day tasks, the login
 * lottery's info and the promotions), keep-alive and logout.
 */
using System;
using System.Net;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public static class LoginHandlers
    {
        /// <summary>
        /// Game-server login with a session the lobby did not hand out: GameServerProxy sends the
        /// client back to the lobby for any code other than 0, 1 and 2.
        /// </summary>
        public const uint LoginGameBadSession = 3;

        /// <summary>
        /// Role creation refused (the client's CreateError names only success; a refusal reaches the
        /// error-code notification NetManager sends for every nonzero result, which ErrorCodeWnd
        /// shows for the codes its Errorcode table lists). An empty name takes the code whose
        /// description (Des0xB117) the client shows for an empty name.
        /// </summary>
        public const uint CreateRoleNameEmpty = 0xB117;
        public const uint CreateRoleNameTaken = 2;
        public const uint CreateRoleNotLoggedIn = 3;
        public const uint CreateRoleExists = 4;

        const uint RecoverGap = 360;
        const uint PowerMax = 60;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqMsgLoginLobby, (conn, head, body) => LoginLobby(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMsgRegisterAccount, (conn, head, body) => RegisterAccount(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ServerRecordDitchInfo, (conn, head, body) => { });
            d.Add(NET_ID_DEFINE.ID.ReqLoginGame, (conn, head, body) => LoginGame(d, conn, body, false));
            d.Add(NET_ID_DEFINE.ID.ReqReloginGame, (conn, head, body) => LoginGame(d, conn, body, true));
            d.Add(NET_ID_DEFINE.ID.ReqCreateRole, (conn, head, body) => CreateRole(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMsgKeepAlive, (conn, head, body) => KeepAlive(conn));
            d.Add(NET_ID_DEFINE.ID.ReqMsgLogoutGame, (conn, head, body) => conn.Account = null);
            d.Add(NET_ID_DEFINE.ID.ReqReportDeviceInfo, (conn, head, body) => { });
            d.Add(NET_ID_DEFINE.ID.ReqReportGuildPoint, (conn, head, body) => { });
        }

        static void LoginLobby(Dispatcher d, Connection conn, byte[] body)
        {
            NLReqMsgLoginLobby req = Dispatcher.Read<NLReqMsgLoginLobby>(body);
            string name = Dispatcher.FixedString(req.strAccount);
            string password = Dispatcher.FixedString(req.strPassword);
            Log.Line(conn.Name, "   lobby login '" + name + "' server " + req.gameServerType);

            Account account = d.Store.Find(name);
            if (account == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMsgLoginLobby, (uint)LobbyError.ERROR_LOGIN_RESID_USER_NOTEXIST, null);
                return;
            }
            if (account.Password != password)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMsgLoginLobby, (uint)LobbyError.ERROR_LOGIN_RESID_PWD_ERROR, null);
                return;
            }
            d.Store.NewSession(account);
            conn.Account = account;
            NLAckMsgLoginLobby ack = new NLAckMsgLoginLobby();
            ack.userID = account.UserID;
            ack.sessionID = account.SessionID;
            ack.userKey = account.UserKey;
            ack.gameServerIP = AddressValue(d.Settings.Host);
            ack.gameServerPort = (ushort)d.Settings.Port;
            conn.Send((int)NET_ID_DEFINE.ID.AckMsgLoginLobby, (uint)LobbyError.ERROR_LOGIN_RESID_SUCCESS, ack);
        }

        /// <summary>
        /// The address as LoginWnd turns it back into one: new IPAddress(value) reads the value's
        /// bytes, lowest first, as the address bytes in order.
        /// </summary>
        public static uint AddressValue(string host)
        {
            byte[] b = IPAddress.Parse(host).GetAddressBytes();
            return (uint)(b[0] | (b[1] << 8) | (b[2] << 16) | (b[3] << 24));
        }

        static void RegisterAccount(Dispatcher d, Connection conn, byte[] body)
        {
            NLReqMsgRegisterAccount req = Dispatcher.Read<NLReqMsgRegisterAccount>(body);
            string name = Dispatcher.FixedString(req.strAccount);
            string password = Dispatcher.FixedString(req.strPassword);
            Log.Line(conn.Name, "   register '" + name + "'");

            uint result;
            if (name.Length == 0 || password.Length == 0)
            {
                result = (uint)LobbyError.ERROR_REGIST_RESID_SYSTEM;
            }
            else if (d.Store.Register(name, password) == null)
            {
                result = (uint)LobbyError.ERROR_REGIST_RESID_ACCOUNT_EXIST;
            }
            else
            {
                result = (uint)LobbyError.ERROR_REGIST_RESID_SUCCESS;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMsgRegisterAccount, result, null);
        }

        static void LoginGame(Dispatcher d, Connection conn, byte[] body, bool relogin)
        {
            NGReqLoginGame req = Dispatcher.Read<NGReqLoginGame>(body);
            int ackId = relogin ? (int)NET_ID_DEFINE.ID.AckReloginGame : (int)NET_ID_DEFINE.ID.AckLoginGame;
            Account account = d.Store.FindByUserID(req.userID);
            if (account == null || account.SessionID != req.sessionID || account.UserKey != req.userKey)
            {
                Log.Line(conn.Name, "   user " + req.userID + ": session unknown");
                conn.Send(ackId, LoginGameBadSession, null);
                return;
            }
            conn.Account = account;
            account.Online = conn;
            if (relogin)
            {
                conn.Send(ackId, PkgHelper.RESULT_OK, null);
                return;
            }
            if (account.Role == null)
            {
                conn.Send(ackId, (uint)GameError.ERROR_LOGINGAME_RESID_SUCCESS_FIRST, null);
                return;
            }
            conn.Send(ackId, (uint)GameError.ERROR_LOGINGAME_RESID_SUCCESS, null);
            SendInitInfo(d, conn, account);
            MountHandlers.SendMount(d, conn);
            PveHandlers.ChapterList(d, conn);
        }

        static void CreateRole(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCreateRole req = Dispatcher.Read<NGReqCreateRole>(body);
            string roleName = Dispatcher.FixedString(req.nickName).Trim();
            Account account = conn.Account;
            Log.Line(conn.Name, "   create role '" + roleName + "' select " + req.selectID);

            uint result = PkgHelper.RESULT_OK;
            if (account == null)
            {
                result = CreateRoleNotLoggedIn;
            }
            else if (roleName.Length == 0)
            {
                result = CreateRoleNameEmpty;
            }
            else if (d.Store.RoleNameTaken(roleName, account))
            {
                result = CreateRoleNameTaken;
            }
            else if (account.Role != null)
            {
                // One role an account. The client sends its creation twice: GameServerProxy hands the
                // login answer to LoginWnd, which sends ReqCreateRole, and then resends every request
                // still waiting for its answer (NetManager.ReSendFailMsgQueue).
                result = CreateRoleExists;
            }
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCreateRole, result, null);
                return;
            }
            d.Store.CreateRole(account, roleName, req.selectID);
            conn.Send((int)NET_ID_DEFINE.ID.AckCreateRole, (uint)CreateError.ERROR_CREATEAVATOR_RESID_SUCCESS, null);
            SendInitInfo(d, conn, account);
            MountHandlers.SendMount(d, conn);
            PveHandlers.ChapterList(d, conn);
        }

        /// <summary>
        /// Open unless a host holds the role's init info back: it then follows the login answer only once
        /// the gate opens, as from a slow game server.
        /// </summary>
        public static readonly System.Threading.ManualResetEventSlim InitInfoGate = new System.Threading.ManualResetEventSlim(true);

        /// <summary>
        /// The role's base info, pushed after a game-server login with a role and after creation
        /// (PlayerBaseInfo is built from it).
        /// </summary>
        public static void SendInitInfo(Dispatcher d, Connection conn, Account account)
        {
            InitInfoGate.Wait();
            Role role = account.Role;
            NGNtyLoginInitInfo info = new NGNtyLoginInitInfo();
            info.userID = account.UserID;
            info.name = role.Name;
            info.mainRoleID = role.SelectID;
            info.playerPicID = role.PicID;
            info.level = role.Level;
            info.exp = role.Exp;
            info.power = role.Power;
            info.powerMax = PowerMax;
            info.stamina = role.Stamina;
            info.staminaMax = PowerMax;
            info.silver = role.Silver;
            info.diamond = role.Diamond;
            info.soul = role.Soul;
            info.heroCount = role.Formation.Count;
            info.campID = (uint)role.CampID;
            info.leagueID = role.LeagueID;
            info.stRecoverTime = new TRecoverTime();
            info.stRecoverTime.recoverStartTime = PlayerStore.Now();
            info.stRecoverTime.apRecoverGap = RecoverGap;
            info.stRecoverTime.staminaRecoverGap = RecoverGap;
            conn.Send((int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo, PkgHelper.RESULT_OK, info);
            MallHandlers.SendPayOpen(conn);
            SocialHandlers.ShareInfo(conn);
            PlayerHandlers.PushList(conn);
            TaskHandlers.SevenDayTasks(d, conn);
            EquipHandlers.LotteryInfo(conn, true);
            MallHandlers.SendActiveList(conn);
            ActivityHandlers.SendCampActs(conn);
            GiftHandlers.SendAtLogin(conn);
        }

        static void KeepAlive(Connection conn)
        {
            NGAckKeepAlive ack = new NGAckKeepAlive();
            ack.nowTime = PlayerStore.Now();
            ack.nowToday = (uint)(ack.nowTime / 86400);
            conn.Send((int)NET_ID_DEFINE.ID.AckMsgKeepAlive, PkgHelper.RESULT_OK, ack);
        }
    }
}
