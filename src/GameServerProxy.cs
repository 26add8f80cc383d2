/*
 * Manages the client's session with the game server. It sends login, relogin, create-role,
 * keep-alive and logout requests built from UserID, SessionID and UserKey, and it reacts to the
 * server's session messages. HandleMSG forwards every subscribed notification to the facade first
 * and then acts on the result codes. A successful force-login or relogin starts keep-alive and
 * resends queued failed messages, while failure or a server logout leads to BackToLobby.
 * BackToLobby only asks the loading window to fade in; the teardown in _backToLobby runs as the
 * callback once the fade ends.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;
using System.IO;
using Random = UnityEngine.Random;

public class GameServerProxy : NetProxy
{
    public static string NAME = "GameServerProxy";

    bool mCanSendAlive;
    /// <summary>
    /// Set before BackToLobby on every server-initiated exit, so _backToLobby does not send its own
    /// logout request.
    /// </summary>
    private bool isLogoutAck = false;
    public bool canSendAlive
    {
        get { return mCanSendAlive; }
        set { mCanSendAlive = value; }
    }

    private List<int> mListMSGInterests;

    /// <summary>
    /// Set outside this class. Login and relogin send the same three values and differ only in
    /// message ID.
    /// </summary>
    public uint UserID { get; set; }
    public uint SessionID { get; set; }
    public uint UserKey { get; set; }

    public override void InitMSGInterests()
    {
        mListMSGInterests = new List<int>()
        {
            MsgID.MsgIDReqForceLogin,
            MsgID.MsgIDReLoginGameSC,
            MsgID.MsgIDLogoutGame,
            MsgID.MsgIDNotifyKeepAlive,
            GameClientSendProtecalEnums.MSGHEAD_CREATEAVATOR_ID,
        };
    }

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInterests;
    }

    public override void HandleMSG(INotification notification)
    {
        // Forwarded before any handling, so listeners receive every message, failed ones included.
        Facade.SendNotification(notification.ID, notification.Body);
        NetEventData data = notification.Body as NetEventData;
        //强制登录结果
        if (notification.ID == MsgID.MsgIDReqForceLogin && data != null)
        {
            // Codes 0 and 1 count as success. Code 2 triggers a fresh login request with the
            // stored credentials, and any other code returns to the lobby.
            if (data.head.uMsgErrno == 0 || data.head.uMsgErrno == 1)
            {
                //发送存活包
                Game.GetNetManager().StartKeepAlive();
                Game.GetNetManager().ReSendFailMsgQueue();
            }
            else if (data.head.uMsgErrno == 2)
            {
                SendReqLoginGame();
            }
            else
            { //登录连接失败处理，并返回大厅
                isLogoutAck = true;
                BackToLobby();
            }
        }

        //重连GameServer的回应
        if (notification.ID == MsgID.MsgIDReLoginGameSC)
        {
            if (data.head.uMsgErrno == 0)
            {
                Game.GetNetManager().StartKeepAlive();
                Game.GetNetManager().ReSendFailMsgQueue();
            }
            else
            {
                Debug.Log("AckReloginGame......");
                isLogoutAck = true;
                BackToLobby();
            }
        }

        //收到服务器退出游戏消息
        if (notification.ID == MsgID.MsgIDLogoutGame)
        {
            // Codes 5 and 6 also raise a relogin prompt with localized text. Every logout message,
            // whatever its code, ends in a return to the lobby.
            if (data.head.uMsgErrno == 5 || data.head.uMsgErrno == 6)
            {
                Debug.Log("NET_ID_DEFINE.ID.NtyMsgLogoutGame ");

                Facade.SendNotification(ScEvent.NTF_RELOGIN, Game.GetLanguageByKey("LoginUI0052"));
                
            }
            
            
            isLogoutAck = true;
            BackToLobby();
        }

        // A successful keep-alive ack carries the server clock, which updates the local server
        // time and the current day.
        if (notification.ID == MsgID.MsgIDNotifyKeepAlive && data.head.uMsgErrno == 0)
        {
            NGAckKeepAlive ackKeepAlive = new NGAckKeepAlive();
            CommonFunc.ReadMSGByStream<NGAckKeepAlive>(ackKeepAlive, data.buf);
            Game.GetTimeManager().UpdateServerTime(ackKeepAlive.nowTime);
            Game.GetTimeManager().UpdateNowDay((int)ackKeepAlive.nowToday);
        }
    }
    

    //返回大厅
    public void _backToLobby()
    {
        Game.GetSDKProxy().TJUserInfo_Logout();
        Game.GetSDKProxy().Logout(true);
        
        // Skipped when the server ended the session, so no logout is sent back for a logout the
        // server started.
        if (!isLogoutAck)
            SendLogoutGame();

        // Network state and proxies are cleared before the UI is rebuilt; then the lobby scene
        // loads and the login window opens.
        Game.GetNetManager().Reset();
        Game.GetNetManager().ClearProxys();
        Game.GetUIManager().CloseAllWnd();
        Game.GetUIManager().ClearWnds();
        Game.GetUIManager().InitDBWnd();

        Game.GetTimeManager().initByServer = false;
        Game.GetUIManager().OpenTopWnds();
        Game.GetScenesManager().ChangeScene("Lobby", null);

        Game.GetUIManager().OpenWnd(LoginWnd.NAME, true);
    }

    //返回大厅
    public void BackToLobby()
    {
        // _backToLobby is handed over as the fade-in-end callback of the top loading window, so
        // the teardown runs only after that window reports the fade has finished.
        this.SendNotification(TopLoadingEvent.BT,new TopLoadingWnd.SceneLoadingFadeInEnd(_backToLobby));
    }
    
    /// <summary>
    /// Same packing as GameLobbyProxy.StringToFixedBytes: zero-padded to fixedLen, with excess
    /// bytes cut off.
    /// </summary>
    byte[] StringToFixedBytes(string str, int fixedLen)
    {
        byte[] bBuff = new byte[fixedLen];
        byte[] strBytes = System.Text.Encoding.UTF8.GetBytes(str);
        Buffer.BlockCopy(strBytes, 0, bBuff, 0, Math.Min(strBytes.Length, fixedLen));
        return bBuff;
    }

    /// <summary>
    /// 保活
    /// </summary>
    public void SendKeepAlive()
    {
        // The keep-alive request carries only UserID.
        NGReqKeepAlive msg = new NGReqKeepAlive() { userID = UserID };

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqKeepAlive>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDReqKeepAliveCS, SendNetPackgeFrom.NetPanelLoginGame);

        ms = null;
        msg = null;
    }

    /// <summary>
    /// 角色登陆游戏服务器
    /// </summary>
    public void SendReqRelogindGame()
    {
        Debug.Log("SendReqRelogindGame...");
        NGReqLoginGame msg = new NGReqLoginGame() { userID = UserID, sessionID = SessionID, userKey = UserKey };

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLoginGame>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDReLoginGameCS, SendNetPackgeFrom.NetPanelLoginGame);

        ms = null;
        msg = null;
    }


    public void SendReqCreateRole(uint selectId, string nickName)
    {
        Debug.Log("SendReqCreateRole, Select char id:" + selectId);
        // The nickname is packed into 65 bytes, so a longer UTF-8 name is cut.
        NGReqCreateRole msg = new NGReqCreateRole() { selectID = selectId, nickName = StringToFixedBytes(nickName, 65) };

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqCreateRole>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDReqCreateRoleCS, SendNetPackgeFrom.NetPanelLoginGame);

        ms = null;
        msg = null;
    }

    /// <summary>
    /// 角色登陆游戏服务器
    /// </summary>
    public void SendReqLoginGame()
    {
        Debug.Log("SendReqLoginGame...");
        NGReqLoginGame msg = new NGReqLoginGame() { userID = UserID, sessionID = SessionID, userKey = UserKey };

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqLoginGame>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDLoginGameCS, SendNetPackgeFrom.NetPanelLoginGame);

        ms = null;
        msg = null;
    }

    /// <summary>
    /// 角色退出游戏服务器
    /// </summary>
    public void SendLogoutGame()
    {
        NGReqMsgLogoutGame msg = new NGReqMsgLogoutGame() { userID = UserID };

        MemoryStream ms = CommonFunc.GetMSGStream<NGReqMsgLogoutGame>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, MsgID.MsgIDLogoutGameCS, SendNetPackgeFrom.NetPanelLoginGame);

        ms = null;
        msg = null;
    }

    /// <summary>
    /// 记录教学点
    /// </summary>
    public void SendRecordGuidePoint(byte pointID)
    {
        NGReqReportGuildPoint msgData = new NGReqReportGuildPoint()
        {
            pointid = pointID
        };

        var baseStream = CommonFunc.GetMSGStream<NGReqReportGuildPoint>(msgData);
        Game.GetNetManager().SendProtocolToGS(baseStream, MsgID.MsgIDReqReportGuildPointCS, SendNetPackgeFrom.NetPanelLoginGame);

        baseStream = null;
        msgData = null;
    }
    
    /// <summary>
    /// 上报玩家设备信息
    /// </summary>
    public void SendRecordDeviceInfo()
    {
        NGReqReportDeviceInfo msgData = new NGReqReportDeviceInfo();
        string deviceInfo = string.Format("{0}@{1}@{2}@{3}", SystemInfo.operatingSystem,SystemInfo.deviceName, SystemInfo.deviceModel, SystemInfo.deviceUniqueIdentifier);
        // Produces "channel,userID,serverID,deviceInfo", where deviceInfo is
        // "os@deviceName@model@uniqueId". The device fields use @ so they stay apart from the
        // comma-separated outer list.
        string serverInfo = string.Format("{0},{1},{2},{3}", SDKProxy.GetSDKChannel(),Game.GetSDKProxy().userID,GameLobbyProxy.loginServerID, deviceInfo);
        msgData.allInfo = serverInfo;
        var baseStream = CommonFunc.GetMSGStream<NGReqReportDeviceInfo>(msgData);
        Game.GetNetManager().SendProtocolToGS(baseStream, MsgID.MsgIDReqReportDeviceInfoCS, SendNetPackgeFrom.NetPanelLoginGame);

        baseStream = null;
        msgData = null;
    }
}
