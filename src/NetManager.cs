/*
 * A Unity component that owns one NetSocket and drives the client's lobby and game-server traffic.
 * It opens connections, using an SDK proxy address when one is returned, pumps the socket each
 * frame, and turns received buffers into notifications dispatched by message id to observers
 * registered here. Game-server sends are checked against a request-to-reply table built at Start,
 * so unanswered requests and failed sends are held in reqMsgDic and failMsgQueue. While either
 * holds anything, ShowNetLoading keeps a loading notification raised, forces reconnects after 10
 * and 20 seconds and sends the player back to the lobby after 30. A reconnect coroutine retries
 * every 5 seconds and then asks for relogin; the component also registers the game's data proxies
 * with the Facade and runs coroutine-based HTTP requests whose results come back as notifications.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System;
using System.IO;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class NetManager : MonoBehaviour
{
	/// <summary>
	/// Lock guarding mObserverMap; every observer register, lookup and remove takes it.
	/// </summary>
	protected readonly object mSyncRoot = new object();
    protected static readonly object mStaticSyncRoot = new object();
    /// <summary>
    /// Maps a notification id to the observers registered for it, in registration order;
    /// RemoveObserver deletes an id's entry once its list becomes empty.
    /// </summary>
    protected IDictionary<int, IList<IObserver>> mObserverMap = new Dictionary<int, IList<IObserver>>();

    /// <summary>
    /// Set by StartReconnect and cleared by EndReconnect, Reset or DealApplicationPause; it both
    /// blocks a second reconnect coroutine and keeps reconnectGS looping.
    /// </summary>
    public bool isReconnecting = false;
    bool mLoginGSSuccess = false;
    public string UserName
    {
        get;
        set;
    }

    public string PassWord
    {
        get;
        set;
    }

    /// <summary>
    /// The single socket wrapper; it is pumped in Update and closed in OnDestroy, Reset and
    /// DealApplicationPause.
    /// </summary>
    private NetSocket mNetSocket = new NetSocket();

    /// <summary>
    /// Target address for reconnectGS, which calls ToString on it each attempt, so it must be set
    /// before StartReconnect runs.
    /// </summary>
    public IPAddress GameServerIp
    {
        get;
        set;
    }

    public int GameServerPort
    {
        get;
        set;
    }

    private string registeringUserName = string.Empty;
    private string registeringPassword = string.Empty;

    public string RegisteringPassword
    {
        get
        {
            return registeringPassword;
        }
    }

    public bool IsFirstTimeLogin { get; set; }

    /// <summary>
    /// Turns off the lobby idle countdown and zeroes its timer; ResetDisconnectCountDown is the
    /// counterpart that arms it at AUTO_DISCONNECT_TIME.
    /// </summary>
    public void ReInitLobbyCountingDown()
    {
        isDisconnectCountingDown = false;
        autoDisconnectTimer = 0;
    }


    /// <summary>
    /// Starts at 1 and is overwritten with LoginWnd.selectedServer each time a lobby connection is
    /// opened.
    /// </summary>
    public int lobbyServerType = 1;

    /// <summary>
    /// Does nothing if the lobby is already connected. Otherwise it looks up the selected server in
    /// ServerListProxy; when no entry is found the IP stays empty and the port 0, and those values
    /// are still passed on to the proxy lookup and the socket.
    /// </summary>
    public void ConnectLobbyServer()
    {
        if (!mNetSocket.IsConnectLobby())
        {
            string strIP = string.Empty;
            int port = 0;
            ServerListProxy serverListProxy = (ServerListProxy)Facade.Instance.RetrieveProxy(ServerListProxy.NAME);
            DBServerData data = serverListProxy.GetServerInfo(LoginWnd.selectedServer);

            if (data != null)
            {
                Game.Instance().OpenDayCharge = data.OpenDayCharge;
                strIP = data.IP;
                port = data.Port;
            }

            // If the SDK reports a proxy for this endpoint, its IP and parsed port replace the
            // direct ones before connecting.
            SDKProxy.SerProxyInfo serProxyInfo = Game.GetSDKProxy().getSerProxyInfo(strIP, port.ToString());
            if (serProxyInfo != null)
            {
                strIP = serProxyInfo.proxyIP;
                int proxyPort = port;
                int.TryParse(serProxyInfo.proxyPort, out proxyPort);
                port = proxyPort;
            }

            Debug.Log("strIP " + strIP + " port " + port);
            mNetSocket.ConnectLobbyServer(strIP, port);
            lobbyServerType = LoginWnd.selectedServer;
        }
    }

    public void CloseLobbyConnect()
    {
        mNetSocket.CloseLobby();
    }

    /// <summary>
    /// Connects to the game server without checking for an existing connection, applying the same
    /// SDK proxy substitution as the lobby path; reconnectGS calls this on every failed check.
    /// </summary>
    public void ConnectToGameServer(string ip, int port)
    {
        string strIP = ip;
        int strPort = port;

        SDKProxy.SerProxyInfo serProxyInfo = Game.GetSDKProxy().getSerProxyInfo(strIP, strPort.ToString());
        if (serProxyInfo != null)
        {
            strIP = serProxyInfo.proxyIP;
            int proxyPort = port;
            int.TryParse(serProxyInfo.proxyPort, out proxyPort);
            port = proxyPort;
        }

        mNetSocket.ConnectGameServer(strIP, port);
    }

    public void CloseGSConnect()
    {
        mNetSocket.CloseGameServer();
    }

    /// <summary>
    /// Only a call made while no reconnect is running starts reconnectGS; later calls are ignored
    /// until the flag is cleared.
    /// </summary>
    public void StartReconnect()
    {
        if (!isReconnecting)
        {
            isReconnecting = true;
            reconnetCoroutine = StartCoroutine(reconnectGS());
        }
       
    }

    /// <summary>
    /// Clears the flag first so the reconnect loop stops, then asks the game server to relogin over
    /// the new connection.
    /// </summary>
    public void EndReconnect()
    {
        isReconnecting = false;      
        _sendReLogin();
    }

    public void _sendReLogin()
    {
        GameServerProxy gsProxy = (GameServerProxy)Facade.Instance.RetrieveProxy(GameServerProxy.NAME);

        if (gsProxy != null)
        {
            gsProxy.SendReqRelogindGame();
        }
    }

    /// <summary>
    /// Checks first, then waits 5 seconds: the first pass attempts a connect immediately, and each
    /// later pass either finishes when the socket reports connected or tries again. Example: a
    /// connect that succeeds on the first try is noticed on the next pass 5 seconds later, when
    /// EndReconnect runs and the loop breaks.
    /// </summary>
    IEnumerator reconnectGS()
    {

        while (isReconnecting)
        {
            if (mNetSocket.IsConnectGameServer())
            {
                EndReconnect();
                break;
            }
            else
            {
                ConnectToGameServer(GameServerIp.ToString(), GameServerPort);
            }

            yield return new WaitForSeconds(5.0f);
        }

    }
    #region 长时间未向lobby请求数据 断开并回到登陆界面

    bool isDisconnectCountingDown = false;      //倒计时开关
    float autoDisconnectTimer = 0;              //计数器
    /// <summary>
    /// Ten seconds; also reused by ShowNetLoading as the delay before its first forced reconnect.
    /// </summary>
    const float AUTO_DISCONNECT_TIME = 10f;

    /// <summary>
    /// Arms the idle countdown at its full 10 seconds.
    /// </summary>
    public void ResetDisconnectCountDown()
    {
        isDisconnectCountingDown = true;
        autoDisconnectTimer = AUTO_DISCONNECT_TIME;
    }

    public void ResetLobbyMsgQuenue()
    {
        mNetSocket.ResetLobbyMsgQuenue();
    }

    public Coroutine reconnetCoroutine;
    #endregion
    public NetSocket GetNetSocket()
    {
        return mNetSocket;
    }

    /// <summary>
    /// The request/reply tables must be built before any send or receive so pending requests can be
    /// matched to their replies.
    /// </summary>
    void Start()
    {
        InitReqAckMsgDic();
    }

    void Update()
    {
        // Reachability is sampled every frame before the socket runs, so the iPhone check in
        // SendProtocolToGS compares against a current value.
        curInternetReachability = Application.internetReachability;
        mNetSocket.Run();
        ShowNetLoading();
    }
    private float loadingTime = 0f;
    private const float MAX_LOADING_TIME = 30.0f;
    private int retryTimes = 0;
    /// <summary>
    /// Called every frame. While any request awaits its reply or any send has failed, it raises
    /// notification 1245185 with true and accumulates loadingTime, and retryTimes makes each stage
    /// fire once. Example: a reply that never arrives forces a close-and-reconnect just after 10 s,
    /// another just after 20 s, and past 30 s both stores are emptied and the player is sent back
    /// to the lobby. Once nothing is pending, the timer and retry count reset and false is sent.
    /// </summary>
    public void ShowNetLoading()
    {
        if (reqMsgDic.Count > 0 || failMsgQueue.Count > 0)
        {
            ((INotifier)Facade.Instance).SendNotification(1245185, true);

            this.loadingTime += Time.deltaTime;
            if (this.loadingTime > AUTO_DISCONNECT_TIME && retryTimes == 0)
            {
                CloseGSConnect();
                StartReconnect();

                retryTimes++;                
            }

            if (this.loadingTime > 20f && retryTimes == 1)
            {
                CloseGSConnect();
                StartReconnect();

                retryTimes++;
            }

            // Both stores are cleared so the next frame takes the else branch and lowers the
            // loading indicator.
            if (this.loadingTime > MAX_LOADING_TIME)
            {                
                retryTimes = 0;
                this.reqMsgDic.Clear();
                this.failMsgQueue.Clear();
                this.loadingTime = 0;

                GameServerProxy gameServerProxy = (GameServerProxy)Facade.Instance.RetrieveProxy(GameServerProxy.NAME);
                gameServerProxy.BackToLobby();
            }
        }
        else
        {
            retryTimes = 0;
            this.loadingTime = 0;
            ((INotifier)Facade.Instance).SendNotification(1245185, false);
        }
    }

    Coroutine keepAliveCoroutine;

    /// <summary>
    /// Stops a running keep-alive by name before starting a new one, so at most one chain is
    /// scheduled; the string form of StartCoroutine is needed for the string form of StopCoroutine
    /// to find it.
    /// </summary>
    public void StartKeepAlive()
    {
        if (keepAliveCoroutine != null)
        {
            StopCoroutine("GSKeepAlive");
            keepAliveCoroutine = null;
        }
        keepAliveCoroutine = this.StartCoroutine("GSKeepAlive");
    }

    private float keepAliveGapTime = 30f;
    /// <summary>
    /// Sends one keep-alive, waits keepAliveGapTime (30 s), then restarts itself through
    /// StartKeepAlive, giving one keep-alive every 30 seconds until Reset or a pause stops the
    /// chain.
    /// </summary>
    public IEnumerator GSKeepAlive()
    {
        GameServerProxy serverProxy = (GameServerProxy)Facade.Instance.RetrieveProxy(GameServerProxy.NAME);
        serverProxy.SendKeepAlive();

        yield return new WaitForSeconds(keepAliveGapTime);
        StartKeepAlive();
    }

    public NetworkReachability curInternetReachability = NetworkReachability.NotReachable;

    void OnDestroy()
    {
        mNetSocket.CloseLobby();
        mNetSocket.CloseGameServer();
    }

    /// <summary>
    /// Returns the first address DNS resolves for hostname. If the lookup throws a SocketException
    /// with HostNotFound, defaultIP is returned; any other socket error code leaves the empty
    /// string.
    /// </summary>
    private string GetHostAddresses(string hostname, string defaultIP)
    {
        string address = string.Empty;
        try
        {
            IPAddress[] addresses = Dns.GetHostAddresses(hostname);
            address = addresses[0].ToString();
        }
        catch (SocketException ex)
        {
            if (ex.SocketErrorCode == SocketError.HostNotFound)
            {
                address = defaultIP;
            }
        }
        return address;
    }

    #region 服务器列表相关

    /// <summary>
    /// Fetches the server list over HTTP; on success the body goes to observers of id 4096, and on
    /// failure a notification with no body goes to 4097.
    /// </summary>
    public void ReqServerListFromHTTP(string strAddress)
    {
        StartCoroutine(ReqHTTP(strAddress, 4096, 4097));
    }

    #endregion

    #region HTTP
    /// <summary>
    /// Starts the byte[] overload of ReqHTTP; in both public entry points an id of 0 means no
    /// notification is sent for that outcome.
    /// </summary>
    public void ReqPostHttpURL(string url, byte[] postData = null, int sucessID = 0, int failID = 0)
    {
        StartCoroutine(ReqHTTP(url, postData, sucessID, failID));
    }
    public void ReqHttpURL(string url, int sucessID = 0, int failID = 0)
    {

        StartCoroutine(ReqHTTP(url, sucessID, failID));
    }
    /// <summary>
    /// Creates the WWW request, treating a constructor exception as failure, then yields until it
    /// completes. A null error means success and the response text becomes the notification body;
    /// otherwise only the fail id is notified, with no body.
    /// </summary>
    private IEnumerator ReqHTTP(string url, int sucessID = 0, int failID = 0)
    {
        WWW www = null;
        try
        {
            www = new WWW(url);
        }
        catch (Exception ex)
        {
            Debug.LogWarning("<Connect HTTP error> Error.Message = " + ex.Message);
        }
        if (www == null)
        {
            if (failID != 0)
                NotifyObservers(new CALNEREN.Patterns.Notification(failID));
            yield break;
        }
        yield return www;

        if (www.error == null)
        {
            if (sucessID != 0)
                NotifyObservers(new CALNEREN.Patterns.Notification(sucessID, www.text));
        }
        else
        {
            if (failID != 0)
                NotifyObservers(new CALNEREN.Patterns.Notification(failID));
        }
    }

    /// <summary>
    /// Same flow as the other overload, but postData is handed to the WWW constructor.
    /// </summary>
    private IEnumerator ReqHTTP(string url, byte[] postData = null, int sucessID = 0, int failID = 0)
    {
        WWW www = null;
        try
        {
            www = new WWW(url, postData);
        }
        catch (Exception ex)
        {
            Debug.LogWarning("<Connect HTTP error> Error.Message = " + ex.Message);
        }
        if (www == null)
        {
            if (failID != 0)
                NotifyObservers(new CALNEREN.Patterns.Notification(failID));
            yield break;
        }
        yield return www;

        if (www.error == null)
        {
            if (sucessID != 0)
                NotifyObservers(new CALNEREN.Patterns.Notification(sucessID, www.text));
        }
        else
        {
            if (failID != 0)
                NotifyObservers(new CALNEREN.Patterns.Notification(failID));
        }
    }
    #endregion

    #region 处理服务器回包
    /// <summary>
    /// Runs for each received message. Buffers shorter than 24 bytes are dropped with a warning;
    /// otherwise the header is parsed, any request awaiting this reply is cleared from reqMsgDic,
    /// and the body after the header is copied out. Body length comes from the header's uMsgSize,
    /// not from len. Example: uMsgSize equal to HeadLen plus 16 copies 16 bytes starting at
    /// HeadLen; if uMsgSize equals HeadLen, buf stays null and len is 0.
    /// </summary>
    public void HandleRecvMSG(byte[] recvbuf, int len)
    {
        if (len < 24)
        {
            Debug.LogWarning("Handle buf length is illegal!");
            return;
        }
        int contentLen = 0;
        byte[] contentBuf = null;
        MSGHead msghead = null;
        try
        {
            msghead = MSGHeadInfo.Parse(recvbuf);

            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log(string.Format("Recv MsgID  =  0x{0:x}  ErrorID = {1:x}", msghead.uMsgCmd, msghead.uMsgErrno));
            }
            // Finds the request id this reply answers and removes it from the pending set, which
            // is what lets ShowNetLoading stop counting.
            if (ackReqMsgDic.ContainsKey(msghead.uMsgCmd))
            {
                ushort reqID = ackReqMsgDic[msghead.uMsgCmd];
                if (reqMsgDic.ContainsKey(reqID))
                {
                    reqMsgDic.Remove(reqID);
                }
            }

            contentLen = (int)(msghead.uMsgSize - MSGHeadInfo.HeadLen);
            if (contentLen > 0)
            {
                contentBuf = new byte[contentLen];

                Buffer.BlockCopy(recvbuf, (int)MSGHeadInfo.HeadLen, contentBuf, 0, contentLen);
            }

            // A non-zero error code raises notification 1114113 with the code, but the message is
            // still dispatched to its observers below.
            if (msghead.uMsgErrno != 0)
            {
                ((INotifier)Facade.Instance).SendNotification(1114113, (int)msghead.uMsgErrno);
            }

            NetEventData data = new NetEventData();
            data.head = msghead;
            data.buf = contentBuf;
            data.len = contentLen;

            // Dispatch is deferred to a coroutine, so observers run at the end of the frame rather
            // than inside the receive path.
            StartCoroutine(NotifyNetMSG(msghead, data));
        }
        catch (Exception ex)
        {
            // Any exception from parsing, copying or starting the dispatch is logged, and the
            // message is dropped.
            Debug.LogError("Exception: " + ex.ToString());
        }
    }

    /// <summary>
    /// Waits for the end of the frame, notifies observers registered under the message id, and then
    /// lets PlayerProxy process the same id.
    /// </summary>
    private IEnumerator NotifyNetMSG(MSGHead head, NetEventData data)
    {
        yield return new WaitForEndOfFrame();
        NotifyObservers(new Notification((int)head.uMsgCmd, data));
        PlayerProxy playerProxy = (PlayerProxy)Facade.Instance.RetrieveProxy(PlayerProxy.NAME);
        playerProxy.DealInitMSG(head.uMsgCmd);

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// Logs the buffer as concatenated two-digit uppercase hex; for example, bytes 0x0A and 0xFF
    /// give 0AFF.
    /// </summary>
    public void Buff2HexText(byte[] buff)
    {
        string hexText = string.Empty;
        for (int i = 0; i < buff.Length; i++)
        {
            hexText += buff[i].ToString("X2");
        }
        Debug.Log(hexText);
    }

    #endregion

    #region proxy管理

    /// <summary>
    /// Registers every network data proxy with the Facade; pass false when a ServerListProxy is
    /// already registered so that one is kept.
    /// </summary>
    public void RegistNetProxys(bool createServerListProxy = true)
    {
        if (createServerListProxy)
        {
            Facade.Instance.RegisterProxy(new ServerListProxy());
        }

        Facade.Instance.RegisterProxy(new GameLobbyProxy());
        Facade.Instance.RegisterProxy(new GameServerProxy());
        Facade.Instance.RegisterProxy(new PlayerProxy());
        Facade.Instance.RegisterProxy(new PlayerBagProxy());
        Facade.Instance.RegisterProxy(new HeroProxy());
        Facade.Instance.RegisterProxy(new MailProxy());
        Facade.Instance.RegisterProxy(new EmbattleProxy());
        Facade.Instance.RegisterProxy(new PVEProxy());
        Facade.Instance.RegisterProxy(new EquipmentProxy());
        Facade.Instance.RegisterProxy(new SkillTreeProxy());
        Facade.Instance.RegisterProxy(new MallProxy());
        Facade.Instance.RegisterProxy(new GetStarProxy());
        Facade.Instance.RegisterProxy(new TravelProxy());
        Facade.Instance.RegisterProxy(new WorldBossProxy());
        Facade.Instance.RegisterProxy(new RecyclingProxy());
        Facade.Instance.RegisterProxy(new ChatProxy());
        Facade.Instance.RegisterProxy(new VIPProxy());
        Facade.Instance.RegisterProxy(new CampProxy());
        Facade.Instance.RegisterProxy(new RankProxy());
        Facade.Instance.RegisterProxy(new HeroTrialProxy());
        Facade.Instance.RegisterProxy(new ArenaProxy());
        Facade.Instance.RegisterProxy(new MountProxy());
        Facade.Instance.RegisterProxy(new HeroRecruitProxy());
        Facade.Instance.RegisterProxy(new CampGrainProxy());
        Facade.Instance.RegisterProxy(new CampThroughProxy());
        Facade.Instance.RegisterProxy(new CampResProxy());
        Facade.Instance.RegisterProxy(new GuildProxy());
        Facade.Instance.RegisterProxy(new ArmyFlagProxy());
        Facade.Instance.RegisterProxy(new GuildBeastProxy());
        Facade.Instance.RegisterProxy(new ArmyMainProxy());
        Facade.Instance.RegisterProxy(new PlayerLvUpProxy());
        Facade.Instance.RegisterProxy(new ActivityProxy());
        Facade.Instance.RegisterProxy(new PromotionsProxy());
        Facade.Instance.RegisterProxy(new LeagueFightProxy());
        Facade.Instance.RegisterProxy(new LegionCheckpointProxy());
        Facade.Instance.RegisterProxy(new TaskProxy());
        Facade.Instance.RegisterProxy(new GuideProxy());
        Facade.Instance.RegisterProxy(new TopArenaProxy());
        Facade.Instance.RegisterProxy(new LotteryProxy());
        Facade.Instance.RegisterProxy(new SnowManProxy());
        Facade.Instance.RegisterProxy(new ArtifactProxy());
        Facade.Instance.RegisterProxy(new FriendProxy());
        Facade.Instance.RegisterProxy(new PlayerCampNewBattleProxy());
        Facade.Instance.RegisterProxy(new RelicsProxy());
        Facade.Instance.RegisterProxy(new TalentChooseCardProxy());
        Facade.Instance.RegisterProxy(new ActiveShopProxy());
        Facade.Instance.RegisterProxy(new TeamPVEProxy());
        Facade.Instance.RegisterProxy(new HeroOfficeProxy());
        Facade.Instance.RegisterProxy(new PeakednessArenaProxy());
        Facade.Instance.RegisterProxy(new InvadeProxy());
        Facade.Instance.RegisterProxy(new FBShareProxy());
        Facade.Instance.RegisterProxy(new TreasureProxy());
        Facade.Instance.RegisterProxy(new HomeProxy());
        Facade.Instance.RegisterProxy(new FindFirendProxy());
    }

    /// <summary>
    /// Keeps the existing ServerListProxy across a full reset: it is fetched before the Facade is
    /// cleared and re-registered afterwards, and RegistNetProxys(false) then creates all other
    /// proxies fresh. All observers registered here are dropped as well.
    /// </summary>
    public void ClearProxys()
    {
        ServerListProxy serverListProxy = (ServerListProxy)Facade.Instance.RetrieveProxy(ServerListProxy.NAME);

        mObserverMap.Clear();
        Facade.Instance.ClearProxys();
        Facade.Instance.RegisterProxy(serverListProxy);
        RegistNetProxys(false);
    }

    #endregion

    #region 观察者模式消息广播

    /// <summary>
    /// Creates the list for an id on first use; the same observer added twice is notified twice.
    /// </summary>
    public virtual void RegisterObserver(int id, IObserver observer)
    {
        lock (mSyncRoot)
        {
            if (!mObserverMap.ContainsKey(id))
            {
                mObserverMap[id] = new List<IObserver>();
            }
            mObserverMap[id].Add(observer);
        }
    }

    // Notify the Observers that an Observable has changed.
    public virtual void NotifyObservers(INotification notification)
    {
        // The observer list is copied under the lock and notified outside it, so an observer may
        // register or remove observers during its callback without changing the loop in progress.
        IList<IObserver> observers = null;

        lock (mSyncRoot)
        {
            if (mObserverMap.ContainsKey(notification.ID))
            {
                IList<IObserver> observers_ref = mObserverMap[notification.ID];
                observers = new List<IObserver>(observers_ref);
            }
        }

        if (observers != null)
        {
            for (int i = 0; i < observers.Count; i++)
            {
                IObserver observer = observers[i];
                observer.NotifyObserver(notification);
            }
        }
    }

    /// <summary>
    /// Removes only the first observer whose notify context matches, and deletes the id's entry
    /// once its list is empty so NotifyObservers finds nothing for it.
    /// </summary>
    public virtual void RemoveObserver(int id, object notifyContext)
    {
        lock (mSyncRoot)
        {
            if (mObserverMap.ContainsKey(id))
            {
                IList<IObserver> observers = mObserverMap[id];
                for (int i = 0; i < observers.Count; i++)
                {
                    if (observers[i].CompareNotifyContext(notifyContext))
                    {
                        observers.RemoveAt(i);
                        break;
                    }
                }
                if (observers.Count == 0)
                {
                    mObserverMap.Remove(id);
                }
            }
        }
    }

    #endregion

    #region 消息发送处理
    public void SendProtocolToLobby(System.IO.MemoryStream protoMS, ushort msgID, ushort msgType)
    {
        if (mNetSocket != null)
        {
            mNetSocket.SendProtocolToLobby(protoMS, msgID, msgType);
        }
    }

    /// <summary>
    /// One send kept for retry: the stream, message id and type exactly as they were passed to
    /// SendProtocolToGS.
    /// </summary>
    class MessageItem
    {
        public ushort msgID = 0;
        public MemoryStream protoMS = null;
        public ushort msgType = 0;
    }
    /// <summary>
    /// Sends that could not go out, in order; drained by ReSendFailMsgQueue and cleared by Reset or
    /// by ShowNetLoading after 30 seconds.
    /// </summary>
    private Queue<MessageItem> failMsgQueue = new Queue<MessageItem>();
    /// <summary>
    /// Requests listed in reqAckMsgDic that were sent and still await a reply, keyed by request id,
    /// so there is at most one pending entry per id.
    /// </summary>
    private Dictionary<ushort, MessageItem> reqMsgDic = new Dictionary<ushort, MessageItem>();
    public NetworkReachability GSUseNetWork = NetworkReachability.NotReachable;
    /// <summary>
    /// Three outcomes: when the socket is not connected, the message is queued; on iPhone, if
    /// reachability differs from GSUseNetWork, the message is queued and the connection is closed
    /// and reconnected; otherwise a tracked request is recorded as pending before sending, and a
    /// failed send undoes that record and queues the message. Message ids 4709, 4772 and 4764 are
    /// never queued in any branch.
    /// </summary>
    public void SendProtocolToGS(System.IO.MemoryStream protoMS, ushort msgID, ushort msgType = (ushort)SanGuo.Protocol.eMsgType.NETMSG_COMMON)
    {
        if (mNetSocket != null)
        {
            if (mNetSocket.IsConnectGameServer())
            {
                if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    if (Game.GetNetManager().curInternetReachability != Game.GetNetManager().GSUseNetWork)
                    {
                        if (msgID != 4709 && msgID != 4772 && msgID != 4764)
                        {
                            MessageItem item = new MessageItem();
                            item.protoMS = protoMS;
                            item.msgID = msgID;
                            item.msgType = msgType;
                            failMsgQueue.Enqueue(item);
                        }
                        Debug.Log("SendProtocolToGS CloseGSConnect ....");
                        CloseGSConnect();
                        StartReconnect();
                        return;
                    }
                }                
                // Only the first pending send of a given id is recorded; a later send of the same
                // id while one is pending leaves the stored item unchanged.
                if (reqAckMsgDic.ContainsKey(msgID) && !reqMsgDic.ContainsKey(msgID))
                {
                    MessageItem item = new MessageItem();
                    item.protoMS = protoMS;
                    item.msgID = msgID;
                    item.msgType = msgType;
                    reqMsgDic.Add(msgID, item);
                }

                bool isOK = mNetSocket.SendProtocolToGS(protoMS, msgID, msgType);

                if (!isOK)
                {
                    if (reqMsgDic.ContainsKey(msgID))
                    {
                        reqMsgDic.Remove(msgID);
                    }
                    if (msgID != 4709 && msgID != 4772 && msgID != 4764)
                    {
                        MessageItem item = new MessageItem();
                        item.protoMS = protoMS;
                        item.msgID = msgID;
                        item.msgType = msgType;
                        failMsgQueue.Enqueue(item);
                    }
                }
            }
            else
            {
                if (msgID != 4709 && msgID != 4772 && msgID != 4764)
                {
                    MessageItem item = new MessageItem();
                    item.protoMS = protoMS;
                    item.msgID = msgID;
                    item.msgType = msgType;
                    failMsgQueue.Enqueue(item);
                }
            }
        }
    }

	/// <summary>
	/// Resends pending requests first, then queued failures. The pending values are copied to a
	/// list because a failed resend removes its entry from reqMsgDic during the loop. The queue
	/// loop runs for the count taken at its start, so messages that fail again and are re-enqueued
	/// wait for the next call instead of being retried in the same pass.
	/// </summary>
	public void ReSendFailMsgQueue()
    {
        if (reqMsgDic.Count > 0)
        {
            foreach (MessageItem item in new List<MessageItem>(reqMsgDic.Values))
            {
                SendProtocolToGS(item.protoMS, item.msgID, item.msgType);
            }
        }
        if (failMsgQueue.Count > 0)
        {
            for (int n = failMsgQueue.Count; n > 0; n--)
            {
                MessageItem item = failMsgQueue.Dequeue();
                SendProtocolToGS(item.protoMS, item.msgID, item.msgType);
            }
        }
    }

    /// <summary>
    /// Full teardown: stops keep-alive and reconnect, discards all pending and failed messages, and
    /// closes both connections.
    /// </summary>
    public void Reset()
    {
        if (keepAliveCoroutine != null)
        {
            StopCoroutine("GSKeepAlive");
            keepAliveCoroutine = null;
        }
        if (reconnetCoroutine != null)
        {
            StopCoroutine(reconnetCoroutine);
            reconnetCoroutine = null;
            isReconnecting = false;
        }
        failMsgQueue.Clear();
        reqMsgDic.Clear();
        Debug.Log("Reset  CloseGSConnect");
        CloseGSConnect();
        CloseLobbyConnect();
    }

    /// <summary>
    /// On pause it stops the coroutines and closes both connections like Reset, but leaves
    /// reqMsgDic and failMsgQueue intact; a resume does nothing here.
    /// </summary>
    public void DealApplicationPause(bool paused)
    {        
        if (paused)
        {
            if (keepAliveCoroutine != null)
            {
                StopCoroutine("GSKeepAlive");
                keepAliveCoroutine = null;
            }
            if (reconnetCoroutine != null)
            {
                StopCoroutine(reconnetCoroutine);
                reconnetCoroutine = null;
                isReconnecting = false;
            }
            CloseGSConnect();
            CloseLobbyConnect();
        }
    }

    /// <summary>
    /// Request id to reply id, filled from REQ_ACK_PAIRS; whether an id is present decides if
    /// SendProtocolToGS tracks a send as pending.
    /// </summary>
    public Dictionary<ushort, ushort> reqAckMsgDic = new Dictionary<ushort, ushort>();
    /// <summary>
    /// Reverse of reqAckMsgDic, used by HandleRecvMSG to find which pending request a reply
    /// answers.
    /// </summary>
    public Dictionary<ushort, ushort> ackReqMsgDic = new Dictionary<ushort, ushort>();

    // Request message id followed by the id of its reply, pair by pair.
    public static readonly ushort[] REQ_ACK_PAIRS = new ushort[]
    {
        45313, 45314, 45321, 45322, 45323, 45324, 45335, 45336,
        45350, 45351, 56604, 56605, 45352, 45353, 56577, 56578,
        56581, 56582, 56583, 56584, 56589, 56590, 56596, 56597,
        62977, 62978, 62979, 62980, 62981, 62982, 62983, 62984,
        45354, 45355, 45356, 45357, 63489, 63490, 63491, 63492,
        63493, 63494, 63495, 63496, 63497, 63498, 63499, 63500,
        63501, 63502, 63513, 63514, 63515, 63516, 63521, 63522,
        63509, 63510, 63745, 63746, 63747, 63748, 63749, 63750,
        63503, 63504, 63751, 63752, 52749, 52750, 62209, 62210,
        50945, 50946, 53270, 53271, 53781, 53782, 48395, 48396,
        53266, 53267, 56833, 56834, 45333, 45334, 61441, 61442,
        55041, 55042, 47900, 47901, 53522, 53523, 45348, 45349,
        48397, 48398, 48399, 48400, 48909, 48910, 48921, 48922,
        48923, 48924, 48649, 48650, 48657, 48658, 48659, 48660,
        51717, 51718, 50699, 50700, 50435, 50436, 52048, 52049,
        52032, 52033, 52034, 52035, 52050, 52051, 52002, 52003,
        52747, 52748, 45329, 45330, 45331, 45332, 45831, 45832,
        54537, 54538, 52022, 52023, 52024, 52025, 55047, 55048,
        55049, 55050, 55051, 55052, 55053, 55054, 55055, 55056,
        55057, 55058, 55059, 55060, 55061, 55062, 53787, 53788,
        53798, 53790, 53777, 53778, 53779, 53780, 53789, 53791,
        53792, 53793, 55063, 55064, 55067, 55068, 55069, 55070,
        55065, 55066, 55809, 55810, 55811, 55812, 55813, 55814,
        55815, 55816, 55817, 55818, 55819, 55820, 55821, 55822,
        55823, 55824, 55827, 55828, 56321, 56322, 56323, 56324,
        56325, 56326, 56327, 56328, 56329, 56330, 56331, 56332,
        56333, 56334, 56337, 56338, 56339, 56340, 45577, 45578,
        56341, 56342, 56343, 56344, 53259, 53260, 53261, 53262,
        53263, 53264, 53783, 53784, 53785, 53786, 61443, 61444,
        61445, 61446, 61453, 61454, 61449, 61450, 61451, 61452,
        61457, 61458, 61459, 61460, 61953, 61954, 61955, 61956,
        61957, 61958, 61961, 61962, 61967, 61968, 61969, 61970,
        61971, 61972, 61975, 61976, 62721, 62722, 62724, 62725,
        62726, 62727, 63233, 63234, 63235, 63236, 63237, 63238,
        55081, 55082, 55083, 55084, 55085, 55086, 53268, 53269,
        53272, 53273, 56835, 56836, 52751, 52752, 56579, 56580,
        56594, 56595, 47888, 47889, 47890, 47891, 47892, 47893,
        47894, 47895, 47896, 47897, 47898, 47899, 47902, 47903,
        47904, 47905, 59904, 59905, 59906, 59907, 59908, 59909,
        51479, 51480, 51481, 51482, 51485, 51486, 51487, 51488,
        51489, 51490, 51491, 51492, 51493, 51494, 51495, 51496,
        51497, 51498, 51499, 51500, 51501, 51502, 51503, 51504,
        51505, 51506, 51507, 51508, 51509, 51510, 63505, 63506,
        63517, 63518, 4764, 12361, 4772, 12368, 4773, 12369,
        45319, 45320, 45317, 45318, 45825, 45826, 46081, 46082,
        46083, 46084, 46085, 46086, 46087, 46088, 47361, 47362,
        47363, 47364, 47365, 47366, 47367, 47368, 47617, 47618,
        47619, 47620, 45829, 45830, 46337, 46338, 46339, 46340,
        46341, 46342, 46343, 46344, 46345, 46352, 48385, 48386,
        48387, 48388, 48129, 48130, 48133, 48134, 48135, 48136,
        48137, 48138, 48897, 48898, 48899, 48900, 48903, 48904,
        48905, 48906, 48907, 48908, 48911, 48912, 48913, 48914,
        48917, 48918, 48645, 48646, 48655, 48656, 48653, 48654,
        48651, 48652, 49665, 49666, 49667, 49668, 49669, 49670,
        55376, 55377, 49921, 49922, 49923, 49924, 46849, 46850,
        46851, 46852, 46853, 46854, 46855, 46856, 46857, 46858,
        51715, 51716, 51713, 51714, 50689, 50690, 50691, 50692,
        50693, 50694, 50695, 50696, 50697, 50698, 50179, 50180,
        50191, 50192, 50193, 50194, 50195, 50196, 50183, 50184,
        45573, 45574, 45575, 45576, 50185, 50186, 50187, 50188,
        50189, 50190, 50433, 50434, 50437, 50438, 51457, 51458,
        51459, 51460, 51461, 51462, 51463, 51464, 51201, 51202,
        51203, 51204, 51205, 51206, 51207, 51208, 51209, 51210,
        51969, 51970, 51971, 51972, 51973, 51974, 51975, 51976,
        51977, 51978, 51979, 51980, 51981, 51982, 51983, 51984,
        51985, 51986, 51987, 51988, 51989, 51990, 51991, 51992,
        52012, 52013, 51994, 51995, 52014, 52015, 52004, 52005,
        52006, 52007, 52008, 52009, 52010, 52011, 51996, 51997,
        51998, 51999, 52018, 52019, 52020, 52021, 52737, 52738,
        52739, 52740, 52742, 52743, 52744, 52745, 53249, 53250,
        47624, 47625, 45833, 45834, 53773, 53774, 53775, 53776,
        56065, 56066, 56067, 56068, 56069, 56070, 56071, 56072,
        56090, 56091, 56092, 56093, 56098, 56099, 56100, 56101,
        56102, 56103, 56104, 56105, 56108, 56109, 56116, 56117,
        56118, 56119, 64001, 64002, 64004, 64005, 64006, 64007,
        64008, 64009, 64010, 64011, 64014, 64015, 63753, 63754,
        63755, 63756, 63239, 63240, 53505, 53515, 53506, 53507,
        53508, 53509, 53510, 53511, 53512, 53513, 53516, 53517,
        53763, 53764, 53765, 53766, 48391, 48392, 58113, 58114,
        53255, 53256, 53257, 53258, 61963, 61964, 54529, 54530,
        54533, 54534, 54535, 54536, 55382, 55383, 55384, 55385,
        60163, 60164, 60161, 60162, 60167, 60168, 60169, 60170,
        60171, 60172, 60173, 60174, 60177, 60178, 60179, 60180,
        60181, 60182, 56606, 56607, 56608, 56609, 55077, 55078,
        42505, 42506, 52753, 52754, 52755, 52756, 52757, 52758,
        64519, 64520, 64521, 64522, 64525, 64526, 64527, 64528,
        42503, 42504
    };

    /// <summary>
    /// Reads REQ_ACK_PAIRS two entries at a time; the i + 1 bound skips a trailing unpaired value.
    /// Example: the first pair maps 45313 to 45314, and the reverse map then maps 45314 back to
    /// 45313. Dictionary.Add throws if a key repeats in either direction.
    /// </summary>
    public void InitReqAckMsgDic()
    {
        reqAckMsgDic.Clear();
        for (int i = 0; i + 1 < REQ_ACK_PAIRS.Length; i += 2)
        {
            reqAckMsgDic.Add(REQ_ACK_PAIRS[i], REQ_ACK_PAIRS[i + 1]);
        }

        ackReqMsgDic.Clear();
        foreach (var kvp in reqAckMsgDic)
        {
            ackReqMsgDic.Add(kvp.Value, kvp.Key);
        }

    }

    #endregion
}
