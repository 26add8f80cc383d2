/*
 * Sends login and account-registration requests to the lobby server, packing account, password and
 * related strings into fixed-width, zero-padded UTF-8 fields. Login parameters are kept in
 * PropLobbyCountInfo and in the static loginServerID, which GameServerProxy later reports along
 * with device information. Lobby replies are not decoded here; HandleMSG forwards every subscribed
 * notification to the facade unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;
using System.IO;
using Random = UnityEngine.Random;

public class GameLobbyProxy : NetProxy
{

    public static string NAME = "GameLobbyProxy";


    /// <summary>
    /// Set on each login request and read by GameServerProxy.SendRecordDeviceInfo.
    /// </summary>
    public static uint loginServerID = 0;

    private string mRegistUserName;
    private string mRegistPassword;
    public LobbyCountInfo PropLobbyCountInfo = new LobbyCountInfo();
    #region [MSG MSG_NTF_LOGIN_LOBBY : MSG_ACK_LOGIN_LOBBY : MSG_REQ_LOGIN_LOBBY]

    public class LobbyCountInfo
    {
        public uint gameServerType;
        public string account;
        public string password;
    }
    #endregion

    private List<int> mListMSGInterests;
    /// <summary>
    /// Must run before ListMSGInterests, which returns null until the list is built here.
    /// </summary>
    public override void InitMSGInterests()
    {
        mListMSGInterests = new List<int>()
        {
            LobbyServerSendProtocol.CLLOBBY_SENDPROTECOL_LOGIN_ID,
            LobbyServerSendProtocol.CLLOBBY_SENDPROTECOL_REGIST_ID,
        };
    }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        Facade.SendNotification(notification.ID, notification.Body);
    }

    /// <summary>
    /// 发送大厅请求登录
    /// </summary>
    public void SendReqLoginLobby(uint gameServerType, string account, string password)
    {
        Debug.Log("SendReqLogin_Lobby");
        // An empty or null account or password is only logged; nothing is stored or sent.
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Debug.Log("SendReqLoginLobby  acount or password is null");
            return;
        }
        NLReqMsgLoginLobby msg = new NLReqMsgLoginLobby();
        // The account gets 65 bytes and the password 49; longer input is cut to that many bytes.
        msg.strAccount = StringToFixedBytes(account, 65);
        msg.strPassword = StringToFixedBytes(password, 49);
        msg.gameServerType = gameServerType;

        // Recorded before sending, so these values reflect the last attempt even if the lobby
        // rejects it.
        loginServerID = gameServerType;

        PropLobbyCountInfo.gameServerType = gameServerType;
        PropLobbyCountInfo.account = account;
        PropLobbyCountInfo.password = password;

        MemoryStream ms = CommonFunc.GetMSGStream<NLReqMsgLoginLobby>(msg);
        Game.GetNetManager().SendProtocolToLobby(ms, MsgID.MsgIDReqLoginLobbyCL, SendNetPackgeFrom.NetPanelLoginGame);
        ms = null;
        msg = null;
    }

    #region [MSG MSG_NTF_REGISTER_ACCOUNT : MSG_ACK_REGISTER_ACCOUNT : MSG_REQ_REGISTER_ACCOUNT]
    /// <summary>
    /// 发送大厅请求注册账户
    /// </summary>
    /// <param name="account">账户</param>
    /// <param name="password">密码</param>
    /// <param name="inviteCode">邀请码</param>
    public void SendReqRegisterAccountLobby(string account, string password, string inviteCode,string guestAccount = "",string guestPwd = "")
    {
        Debug.Log("SendReqRegisterAccount_Lobby");
        if (string.IsNullOrEmpty(account) || string.IsNullOrEmpty(password))
        {
            Debug.Log("SendReqRegisterAccountLobby  acount or password is null");
            return;
        }
        mRegistUserName = account;
        mRegistPassword = password;
        NLReqMsgRegisterAccount msg = new NLReqMsgRegisterAccount();
        msg.strAccount = StringToFixedBytes(account, 65);
        msg.strPassword = StringToFixedBytes(password, 49);
        msg.strInviteNumber = StringToFixedBytes(inviteCode, 17);
        msg.strGuestUniqueID = StringToFixedBytes(guestAccount, 65);
        msg.strGuestPassword = StringToFixedBytes(guestPwd, 49);

        MemoryStream ms = CommonFunc.GetMSGStream<NLReqMsgRegisterAccount>(msg);
        Game.GetNetManager().SendProtocolToLobby(ms, MsgID.MsgIDReqRegisterAccountCL, SendNetPackgeFrom.NetPanelLoginGame);
        ms = null;
        msg = null;
    }
    #endregion

    /// <summary>
    /// Returns exactly fixedLen bytes: the UTF-8 bytes of str followed by zeros. For example, "abc"
    /// with 65 gives 3 bytes and then 62 zeros. Longer text is cut at the byte limit, which can
    /// split a multi-byte character, and text that fills the width leaves no trailing zero.
    /// </summary>
    public static byte[] StringToFixedBytes(string str, int fixedLen)
    {
        byte[] bBuff = new byte[fixedLen];
        byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);
        Buffer.BlockCopy(strBytes, 0, bBuff, 0, Math.Min(strBytes.Length, fixedLen));
        return bBuff;
    }

    //发送记录渠道信息
    public void SendReqRecordChannelInfo(uint unDitchUserID,uint userID)
    {
        Debug.Log("SendReqRecordChannelInfo");
        // unDitchID is sent as 0 on every call.
        NLServerRecordDitchInfo msg = new NLServerRecordDitchInfo() {unUserID = userID, unDitchUserID = unDitchUserID,unDitchID = 0};

        MemoryStream ms = CommonFunc.GetMSGStream<NLServerRecordDitchInfo>(msg);
        Game.GetNetManager().SendProtocolToLobby(ms, MsgID.MsgIDDitchPackage, SendNetPackgeFrom.NetPanelLoginGame);
        ms = null;
        msg = null;
    }
}
