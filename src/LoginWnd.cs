/*
 * Drives the login window from SDK login to entering the game. It switches among the login,
 * account and server-select sub-panels, requests the server list and login notice, and runs the
 * resource-update check. It then logs in to the lobby, connects to the game server the lobby
 * returns, and either loads the main scene or creates a first role. Network replies and SDK or
 * update events arrive as the notifications listed in mListNotification, and HandleNotification
 * routes them to handlers. A 30-second timer is armed by EnterGameSendProtocol and cleared by a
 * game-login reply or by TipsLoginGameFail; it turns a stalled login into a retry prompt on the
 * shared tips panel.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using ProtoBuf;
using ProtoBuf.Meta;

public class LoginWnd : BaseWnd
{
	public static string NAME = "LoginWnd";
	/// <summary>
	/// -1 means no server chosen yet. GetServerListBack sets it from the latest server, and it is
	/// passed, cast to uint, with each lobby login request.
	/// </summary>
	public static int selectedServer = -1;
	public LoginWndComponent loginComp;
	public ServerSelectWndComponent serverSelectComp;
	public AccountWndComponent accountWndComp;
	public GameObject loginConnect;
	public GameObject tipsWnd;
	public ResUpdateWndComponent resUpdateComp;
	private GameLobbyProxy mLobbyProxy;
	/// <summary>
	/// Fetched from the facade on first use and cached. If the fetch returns null, it is tried
	/// again on the next access.
	/// </summary>
	protected GameLobbyProxy LobbyProxy
	{get{if (mLobbyProxy == null){mLobbyProxy = Facade.RetrieveProxy(GameLobbyProxy.NAME) as GameLobbyProxy;} return mLobbyProxy;}}
	
	/// <summary>
	/// The three sub-panels GotoWnd can switch between.
	/// </summary>
	public enum ELoginWnds { ELW_LOGIN, ELW_ACCOUNT, ELW_SERVER_SELECT };
	public ELoginWnds currentLoginWnd = ELoginWnds.ELW_LOGIN;
	/// <summary>
	/// Notification IDs this window subscribes to through ListNotificationInterests. Any ID handled
	/// in HandleNotification must also be listed here to be delivered.
	/// </summary>
	private List<int> mListNotification = new List<int>()
	{
		(int)GameClientSendProtecalEnums.CLSENDPROTOCAL_REQ_CHECKROLENAME_ID,
		(int)LobbyServerSendProtocol.CLLOBBY_SENDPROTECOL_LOGIN_ID,
		(int)LobbyServerSendProtocol.CLLOBBY_SENDPROTECOL_REGIST_ID,
		(int)LobbyClientSendProtecalEnums.MSGHEAD_ANTI,
		(int)LobbyClientSendProtecalEnums.LOGINGAME,
		(int)GameClientSendProtecalEnums.MSGHEAD_CREATEAVATOR_ID,
		(int)ProtocolIdentifiers.REQ_SERVERLIST,
		(int)ProtocolIdentifiers.REQ_SERVERLIST_FAILD,
		(int)ProtocolIdentifiers.REQ_LOGIN_NOTICE,
		NotifyTypes.SDKLogin,
		NotifyTypes.LoginCallBack,
		NotifyTypes.SDKLogout,
		NotifyTypes.SDKTimeout,
		NotifyTypes.SDKTimeoutSpecial,
		NotifyTypes.UpdateBegin,
		NotifyTypes.UpdateProgress,
		NotifyTypes.UpdateUnZip,
		NotifyTypes.UpdateComplete,
		NotifyTypes.NoUpdate,
		NotifyTypes.CheckUpdateFail,
		NotifyTypes.UpdateFail,
		2097189,
	};

	/// <summary>
	/// PlayerPrefs key under which SaveServerId stores selectedServer.
	/// </summary>
	public static string serverSaveKey = "lastLoginServerId";

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	protected override void OnOpen (object transData)
	{
		base.OnOpen (transData);
		// AddReference must run before DisableAllComponent, which dereferences the sub-panel
		// components that AddReference looks up.
		AddReference();
		DisableAllComponent();
		//音乐提前到第一个界面
		Game.GetAudioManager().PlayBackgroundMusic(103);
		//上线发协议获取公告信息
		ReqLoginNoticeInfo();

		//iOS和Android须等品牌简介图播完后才初始化SDK
		if(Game.GetSDKProxy().showSplashFinsh||(Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android))
		{
			Game.GetSDKProxy().Init();
		}
	}

	/// <summary>
	/// Login watchdog. While loginTimeDown is true, Update adds frame time to loginCurTime, and
	/// TipsLoginGameFail clears both values.
	/// </summary>
	bool loginTimeDown = false;
	float loginCurTime = 0;
	const float LOGIN_TOTAL_TIME_DOWN = 30;
	
	public override void Update()
	{
		base.Update();
		if(loginTimeDown)
		{
			loginCurTime += Time.deltaTime;
			// At 60 fps, about 1800 frames of roughly 0.0167 s pass before the failure prompt
			// appears.
			if(loginCurTime >= LOGIN_TOTAL_TIME_DOWN)
			{
				TipsLoginGameFail();
			}
		}
	}
	
	//设置网络连接界面提示字符
	private void SetLoginConnectLabel(string key)
	{
		// Uses the first UILabel found under loginConnect and shows the localized text for the
		// given key.
		UILabel loginingLabel = loginConnect.GetComponentInChildren<UILabel> ();
		if (loginingLabel != null)
		{
			loginingLabel.text = Game.GetLanguageByKey(key);
		}
	}
	
	/// <summary>
	/// Hides the login panel and shows the connecting overlay before requesting. The reply arrives
	/// as REQ_SERVERLIST or REQ_SERVERLIST_FAILD.
	/// </summary>
	private void ReqServerList()
	{
		loginComp.gameObject.SetActive (false);
		loginConnect.SetActive (true);
		SetLoginConnectLabel("LoginUI0040");

		ServerListProxy sl = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
		if(sl != null)
		{
			sl.ReqServerList();
		}
	}
	
	private void ReqLoginNoticeInfo()
	{
		ServerListProxy sl = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
		if(sl != null)
		{
			sl.ReqLoginNotice();
		}
	}
	
	/// <summary>
	/// Without a latest server, selectedServer keeps its earlier value (initially -1). GotoWnd then
	/// hides the other sub-panels and shows the login panel with the welcome text for that server.
	/// </summary>
	public void GetServerListBack()
	{
		ServerListProxy serverListProxy = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
		DBServerData lastestServerData = serverListProxy.GetLastestServer();
		if(lastestServerData != null)
		{
			selectedServer = lastestServerData.ServerID;
		}
		{
			LoginWndComponent loginWndComponent = GotoWnd(ELoginWnds.ELW_LOGIN) as LoginWndComponent;
			loginWndComponent.SetWelcomeInfo(selectedServer);
		}		

		// Falls back to the SDK user ID when the SDK gives no nickname.
		if (string.IsNullOrEmpty(Game.GetSDKProxy().nickName))
		{
			loginComp.SetWelcomeNickName(Game.GetSDKProxy().userID);
		}
		else
		{
			loginComp.SetWelcomeNickName(Game.GetSDKProxy().nickName);
		}

		loginComp.gameObject.SetActive(true);

		// Server-list clicks are enabled only after the list has arrived.
		loginComp.canClickServerList = true;
		
		loginConnect.SetActive (false);
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void AddReference()
	{
		// Each unset reference is looked up by child name under the window root. BGChange runs
		// only when loginComp was found here, not when it was already assigned.
		if(null == loginComp)
		{
			GameObject loginObj = WndRootGameobject.transform.Find("LoginWnd").gameObject;
			loginComp = loginObj.GetComponent<LoginWndComponent>();
			loginComp.BGChange();
		}
		
		if(null == accountWndComp)
		{
			GameObject accountWndObj = WndRootGameobject.transform.Find("AccountWnd").gameObject;
			accountWndComp = accountWndObj.GetComponent<AccountWndComponent>();
		}
		
		if(null == serverSelectComp)
		{
			GameObject serverSelectObj = WndRootGameobject.transform.Find("SeverSelectWnd").gameObject;
			serverSelectComp = serverSelectObj.GetComponent<ServerSelectWndComponent>();
		}
		
		if (null == loginConnect)
		{
			loginConnect = WndRootGameobject.transform.Find("loginConnect").gameObject;
		}
		
		if (null == tipsWnd)
		{
			tipsWnd = WndRootGameobject.transform.Find("TipsWnd").gameObject;
		}
		
		if(null == resUpdateComp)
		{
			GameObject resUpdateWdObj = WndRootGameobject.transform.Find("ResUpdateWnd").gameObject;
			resUpdateComp = resUpdateWdObj.GetComponent<ResUpdateWndComponent>();
		}
	}

	public void SaveServerId()
	{
		// Nothing is written while no server is chosen. Save writes PlayerPrefs to disk at once
		// instead of waiting for application quit.
		if(selectedServer != -1)
		{
			PlayerPrefs.SetInt(serverSaveKey,selectedServer);

			PlayerPrefs.Save();
		}
	}

	public void CloseLoginComp()
	{
		loginComp.gameObject.SetActive(false);
	}

	private void DisableAllComponent()
	{
		// Hides the four sub-panels but leaves loginConnect and tipsWnd as they are.
		loginComp.gameObject.SetActive(false);
		accountWndComp.gameObject.SetActive(false);
		serverSelectComp.gameObject.SetActive(false);
		resUpdateComp.gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides every sub-panel, shows the requested one, records it in currentLoginWnd and returns
	/// its component for the caller to cast.
	/// </summary>
	public MonoBehaviour GotoWnd(ELoginWnds nextWnd)
	{
		MonoBehaviour mono = null;
		
		DisableAllComponent();
		
		switch(nextWnd)
		{
		case ELoginWnds.ELW_LOGIN:
			mono = loginComp;
			break;
		case ELoginWnds.ELW_ACCOUNT:
			mono = accountWndComp;
			break;
		case ELoginWnds.ELW_SERVER_SELECT:
			mono = serverSelectComp;
			break;
		}
		
		currentLoginWnd = nextWnd;
		
		mono.gameObject.SetActive(true);
		
		return mono;
	}

	/// <summary>
	/// Returns true only when the lobby login may continue: on success, or on success after kicking
	/// another device's session. Most failure codes show the failure prompt, some with an extra
	/// message. A missing user triggers registration with the SDK credentials, and the registration
	/// reply then retries the login. LOGINING is ignored as a duplicate request, and MGSERTIPS
	/// sends the game-server proxy back to the lobby.
	/// </summary>
	private bool LoginLobbyError(LobbyError error)
	{
		// 登陆大厅回调
		switch(error)
		{	
		case LobbyError.ERROR_LOGIN_RESID_SUCCESS_KICKOTHER:
			Debug.Log("Kicked another device login!");
			return true;
		case	LobbyError.ERROR_LOGIN_RESID_USER_NOTEXIST:
			///需要发送玩家注册的信息
			SendRegistAccountLobby(Game.GetSDKProxy().userID, Game.GetSDKProxy().password, string.Empty);
			return false;
		case 	LobbyError.ERROR_LOGIN_RESID_PWD_ERROR:
			//登陆错误
			this.TipsLoginGameFail();
			this.SendNotification(NotifyTypes.TipsMessage, Game.GetLanguageByKey("LoginUI0002"));
			return false;
		case	LobbyError.ERROR_LOGIN_RESID_SYSTEM:
			//显示系统出错了
			this.TipsLoginGameFail();
			this.SendNotification(NotifyTypes.TipsMessage, Game.GetLanguageByKey("LoginUI0003"));
			return false;
		case	LobbyError.ERROR_LOGIN_RESID_GAME_SERVER_STOP:
			///提示游戏区服维护
			this.TipsLoginGameFail();
			return false;
		case	LobbyError.ERROR_LOGIN_RESID_ACCOUT_FORBID:
			///<账号被禁用
			this.TipsLoginGameFail();
			this.SendNotification(NotifyTypes.TipsMessage, Game.GetLanguageByKey("LoginUI0006"));
			return false;
		case 	LobbyError.ERROR_LOGIN_RESID_ACCOUT_BINDIP:
			///<账号绑定的Ip不符
			this.TipsLoginGameFail();
			this.SendNotification(NotifyTypes.TipsMessage, Game.GetLanguageByKey("LoginUI0007"));
			return false;
		case	LobbyError.ERROR_LOGIN_RESID_LOGINING:
			///<正在登陆大厅，防止客户端多发
			return false;
	   case LobbyError.ERROR_LOGIN_RESID_MGSERTIPS:		///<提示游戏服务器维护，并且把玩家退回大厅
		GameServerProxy gameserverProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
		gameserverProxy._backToLobby();
		return false;			
	   case	LobbyError.ERROR_LOGIN_RESID_SUCCESS:
			///<继续做登陆大厅后的处理
			break;
		default:
			if (error != LobbyError.ERROR_LOGIN_RESID_SUCCESS && error != LobbyError.ERROR_LOGIN_RESID_SUCCESS_KICKOTHER)
			{
				this.TipsLoginGameFail();
				return false;
			}
			else {
				break;
			}
		}
		
		
		return true;
	}

	//登陆大厅回调
	private void HandleAckMsgLogin_Lobby(NetEventData data)
	{
		Debug.Log ("HandleAckMsgLoginLobby" + data.head.uMsgErrno);
		// On an accepted reply, stores the user ID, key and session on GameServerProxy. It records
		// the game server's address and port on the net manager, connects to it, and only then
		// closes the lobby connection.
		if (LoginLobbyError((LobbyError)data.head.uMsgErrno))
		{
			// 登陆大厅回调
			NLAckMsgLoginLobby netMsg = new NLAckMsgLoginLobby();
			CommonFunc.ReadMSGByStream(netMsg, data.buf);
			GameServerProxy gameserverProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
			if(gameserverProxy != null)
			{
				gameserverProxy.UserID = netMsg.userID;
				gameserverProxy.UserKey = netMsg.userKey;
				gameserverProxy.SessionID = netMsg.sessionID;
			}
			System.Net.IPAddress ipAdd = new System.Net.IPAddress(netMsg.gameServerIP);
			Debug.Log("Game server ip:" + netMsg.gameServerIP +" -- " + ipAdd.ToString());
			Debug.Log("Game server port:" + netMsg.gameServerPort);
			Game.GetNetManager().GameServerIp = ipAdd;
			Game.GetNetManager().GameServerPort = netMsg.gameServerPort;
			Game.GetNetManager().ConnectToGameServer(ipAdd.ToString(), netMsg.gameServerPort);
			
			Game.GetNetManager().CloseLobbyConnect(); // 断开与登陆服务器的连接，缩短公共服务器连接时间
		}
	}
	
	private void HandleAckMsgRegisterAccount_Lobby(NetEventData data)
	{
		Debug.Log("HandleAckMsgRegisterAccount_Lobby");
		// A fresh registration and an already existing account both lead to a lobby login with the
		// SDK credentials. A system error or any other code ends in the failure prompt.
		if (data.head.uMsgErrno == (uint)LobbyError.ERROR_REGIST_RESID_SYSTEM)
		{
			//校验不通过或者服务器内部错误，不进行登陆，提示注册失败
			this.SendNotification(NotifyTypes.TipsMessage, Game.GetLanguageByKey("LoginUI0003"));
			TipsLoginGameFail();
			Debug.Log("系统出错");
		}
		else if (data.head.uMsgErrno == (uint)LobbyError.ERROR_REGIST_RESID_SUCCESS || data.head.uMsgErrno == (uint)LobbyError.ERROR_REGIST_RESID_ACCOUNT_EXIST)
		{
			//发送登陆请求
			SendLoginLobby((uint)selectedServer, Game.GetSDKProxy().userID, Game.GetSDKProxy().password);
		}
		else
		{
			Debug.LogError("Unhandled error, error code : " + data.head.uMsgErrno);
			TipsLoginGameFail();
		}
	}
	
	private void FadeInSceneLoadingEnd()
	{
		//进入主场景
		Game.GetScenesManager().ChangeScene(MainScene.NAME);
		//打开主场景默认界面
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
	}

	/// <summary>
	/// Clears allInitDataLoaded and opens the main window before changing scene. This window's
	/// panel depth becomes 9 × UIManager.ONE_LAYER_DEPTH, and AllPanelReSortDepth re-sorts its
	/// panels from that base.
	/// </summary>
	public void ShowGameLoadingBar()
	{	
		//修改登陆界面的UIPanel 的深度 至 所有界面之后
		PlayerProxy.allInitDataLoaded = false;
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, true);
		loginConnect.SetActive(false);

		UIPanel myPanel = WndRootGameobject.GetComponent<UIPanel>();
		if (myPanel != null)
		{
			myPanel.depth = 9*UIManager.ONE_LAYER_DEPTH;
			AllPanelReSortDepth allPanelReSortDepth = WndRootGameobject.GetComponent<AllPanelReSortDepth>();
			if(allPanelReSortDepth != null)
			{
				allPanelReSortDepth.ReSortPanelDepth(myPanel.depth);
			}
		}
		
		Game.GetScenesManager().ChangeScene(MainScene.NAME);
	}

	/// <summary>
	/// SUCCESS means an existing role, and loading starts at once. SUCCESS_FIRST means a new
	/// account: a role-creation request is sent with 1 and the user ID as a string, and
	/// HandleAckCreateRole starts loading when it succeeds. Any other code leaves the watchdog
	/// running, so the retry prompt appears after 30 seconds.
	/// </summary>
	private void HandleAckLoginGame(NetEventData data)
	{
		Debug.Log("HandleAckLoginGame");
		// A null reply also skips SaveServerId at the end.
		if(data == null)
		{
			return;
		}
		PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		
		//下发主角数据
		if (data.head.uMsgErrno == (uint)GameError.ERROR_LOGINGAME_RESID_SUCCESS)
		{
			loginTimeDown = false;
			//UI顺序修改
			UIPanel myPanel = WndRootGameobject.GetComponent<UIPanel>();
			// ShowGameLoadingBar below sets the depth again to 9 × ONE_LAYER_DEPTH, so the final
			// depth comes from there.
			myPanel.depth = 1000;
			AllPanelReSortDepth allPanelReSortDepth = WndRootGameobject.GetComponent<AllPanelReSortDepth>();
			if(allPanelReSortDepth != null)
			{
				allPanelReSortDepth.ReSortPanelDepth(myPanel.depth);
			}
			//关闭所有窗口
			loginComp.gameObject.SetActive(false);
			
			ShowGameLoadingBar();
			playerProxy.isNewUser = false;
			
		}
		
		//开始角色创建
		if(data.head.uMsgErrno == (uint)GameError.ERROR_LOGINGAME_RESID_SUCCESS_FIRST)
		{
			Debug.Log("ERROR_LOGINGAME_RESID_SUCCESS_FIRST ");
			loginTimeDown = false;

			#region 登录后直接进入主界面
			//设置角色名
			loginComp.gameObject.SetActive(false);
			Game.GetSDKProxy().TJUserInfo_Registuser();
			GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
			if(gameServerProxy != null)
			{
				gameServerProxy.SendReqCreateRole(1, gameServerProxy.UserID.ToString());
			}
			
			playerProxy.isNewUser = true;

			//Windows平台清除登陆之前的缓存
			if(Application.platform == RuntimePlatform.WindowsPlayer)
			{
				// DeleteAll runs before SaveServerId below, so the chosen server ID is written
				// again right after the wipe.
				PlayerPrefs.DeleteAll();
			}
			#endregion
		}


		SaveServerId();
	}
	
	#region 连接游戏 新流程
	/// <summary>
	/// Stops the watchdog and picks a message based on whether the device has any network. It shows
	/// a single-button prompt whose OK retries EnterGameSendProtocol and hides the prompt, then
	/// closes the lobby connection.
	/// </summary>
	public void TipsLoginGameFail()
	{
		loginTimeDown = false;
		loginCurTime = 0;
		// The login that EnterGameSendProtocol hid the switch button for has ended: the account may be changed again.
		if(loginComp.goSwithBtn != null)
		{
			loginComp.goSwithBtn.SetActive(true);
		}
		
		//提示连接登陆服务器失败
		string con = string.Empty;
		if(Application.internetReachability == NetworkReachability.NotReachable)
		{
			con = Game.GetLanguageByKey("LoginUI0045");
		}
		else
		{
			con = Game.GetLanguageByKey("LoginUI0044");
		}
		ShowCenterTips(con, delegate(GameObject go)
            	{
					EnterGameSendProtocol();
					tipsWnd.gameObject.SetActive(false);
				});
		
		Game.GetNetManager().CloseLobbyConnect();
	}

	/// <summary>
	/// Entry point for entering the game. Without SDK credentials, it only starts a third-party SDK
	/// login, and does nothing when useThirdSDK is off. With no network, it shows the failure
	/// prompt. Before any update check, it opens the update panel and starts the check; the
	/// NoUpdate, CheckUpdateFail and UpdateFail notifications later call back here.
	/// </summary>
	public void EnterGameSendProtocol()
	{
		if(!string.IsNullOrEmpty(Game.GetSDKProxy().userID) && !string.IsNullOrEmpty(Game.GetSDKProxy().password))
		{
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				TipsLoginGameFail();
			}
			else
			{
				if(Game.GetResourceManager().hasCheckUpdate)
				{
					{
						if(loginComp.goSwithBtn != null)
						{
							loginComp.goSwithBtn.SetActive(false);
						}

						// An empty update list means resources are current. The method arms the
						// 30-second watchdog, shows the connecting overlay, clears queued lobby
						// messages and logs in to the lobby.
						if(Game.GetResourceManager().updateDataInfoDic.Count == 0)
						{
							//不需要更新（更新完成）
							loginTimeDown = true;
							loginCurTime = 0;
							
							loginConnect.SetActive(true);
							SetLoginConnectLabel("LoginUI0043");
							
							//发送第二次登陆，刷新列表
							Game.GetNetManager().ResetLobbyMsgQuenue();
							SendLoginLobby((uint)selectedServer, Game.GetSDKProxy().userID, Game.GetSDKProxy().password);
							//上线统计
							Game.GetSDKProxy().UserInfo_EnterGame();
						}
						else if(Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
						{
							//移动网络直接打开更新界面
							loginComp.gameObject.SetActive(false);
							resUpdateComp.gameObject.SetActive(true);
							//打开更新界面 开始更新
							resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047"); //"正在更新中...";
							tipsWnd.gameObject.SetActive(false);
							Game.GetResourceManager().StartUpdate();
						}
						else if(Game.GetResourceManager().totalSize < 3*1024*1024)
						{
							loginComp.gameObject.SetActive(false);
							resUpdateComp.gameObject.SetActive(true);
							//打开更新界面 开始更新
							resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047"); //"正在更新中...";
							tipsWnd.gameObject.SetActive(false);
							Game.GetResourceManager().StartUpdate();
						}
						else
						{
							string strContent = Game.GetLanguageByKeyValue("LoginUI0050",new object[]{Game.GetResourceManager().totalSize/1024f});
							ShowCenterTips(strContent, 
							delegate(GameObject go)
							{
								loginComp.gameObject.SetActive(false);
								resUpdateComp.gameObject.SetActive(true);
								//打开更新界面 开始更新
								resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047"); //"正在更新中...";
								tipsWnd.gameObject.SetActive(false);
								Game.GetResourceManager().StartUpdate();
							},
							delegate(GameObject go)
							{
								//打开登陆界面 显示公告和下载
								loginComp.gameObject.SetActive(true);
								resUpdateComp.gameObject.SetActive(false);
								tipsWnd.gameObject.SetActive(false);
							});
						}
					}
				}
				else
				{
					// The update panel shows the checking text while CheckUpdate runs. Its result
					// comes back as an update notification.
					loginComp.gameObject.SetActive(false);
					resUpdateComp.gameObject.SetActive(true);
					//打开更新界面 检查更新
					resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0046");
					Game.GetResourceManager().CheckUpdate(true);
				}
			}
		}
		else
		{
			//尚未进行登陆操作,登陆
			if(Game.GetSDKProxy().useThirdSDK)
			{
				Game.GetSDKProxy().Login();
			}
		}
	}
	#endregion

	private void HandleAckCreateRole(NetEventData data)
	{
		// Only a successful creation starts loading. Any other code does nothing here.
		if (data.head.uMsgErrno == (uint)CreateError.ERROR_CREATEAVATOR_RESID_SUCCESS)
		{
				ShowGameLoadingBar();
		}
	}

	public override void HandleNotification (INotification notification)
	{
		base.HandleNotification (notification);

		switch(notification.ID)
		{
		case (int)GameClientSendProtecalEnums.CLSENDPROTOCAL_REQ_CHECKROLENAME_ID://***********************
			break;
		//登陆到大厅,验证账户密码
		case (int)LobbyServerSendProtocol.CLLOBBY_SENDPROTECOL_LOGIN_ID://*************************
		{
			// The network payload travels as the notification body. It is cast with as, so a body
			// of another type arrives at the handler as null.
			NetEventData ned = notification.Body as NetEventData;
			HandleAckMsgLogin_Lobby(ned);
		}
			break;
		//向大厅注册账户
		case (int)LobbyServerSendProtocol.CLLOBBY_SENDPROTECOL_REGIST_ID://***********************
		{
			NetEventData ned = notification.Body as NetEventData;
			HandleAckMsgRegisterAccount_Lobby(ned);
		}
			break;


		//被强退
		case (int)LobbyClientSendProtecalEnums.MSGHEAD_ANTI://***********************
			break;
		//登陆游戏服务器
		case (int)LobbyClientSendProtecalEnums.LOGINGAME://************************
		{
			NetEventData ned = notification.Body as NetEventData;
			HandleAckLoginGame(ned);
		}
			break;
		//创建角色
		case (int)GameClientSendProtecalEnums.MSGHEAD_CREATEAVATOR_ID://***********
		{
			NetEventData ned = notification.Body as NetEventData;
			if(ned != null)
			{
				HandleAckCreateRole(ned);
			}
		}
			break;
		///获取了大厅ip地址和端口
		case (int)ProtocolIdentifiers.REQ_SERVERLIST:
			GetServerListBack();
			break;
		///获取了大厅ip地址和端口失败
		case (int)ProtocolIdentifiers.REQ_SERVERLIST_FAILD:
			loginConnect.gameObject.SetActive(false);
			string strContent = string.Empty;
			if(Application.internetReachability == NetworkReachability.NotReachable)
			{
				strContent = Game.GetLanguageByKey("LoginUI0042");
			}
			else
			{
				strContent = Game.GetLanguageByKey("LoginUI0041");
			}
			// A failed server-list request hides the overlay and shows a single-button prompt
			// whose OK requests the list again.
			ShowCenterTips(strContent, delegate(GameObject go){ReqServerList();tipsWnd.gameObject.SetActive(false);}, null);

			break;
		///弹出公告
		case (int)ProtocolIdentifiers.REQ_LOGIN_NOTICE:
			// The notice opens here only once an SDK user ID exists. Otherwise the LoginCallBack
			// case opens it later if loginNoticeLoaded is set.
			if(!string.IsNullOrEmpty(Game.GetSDKProxy().userID))
			{
				Game.GetUIManager().OpenWnd(LoginNoticeWnd.NAME, false, false);
			}
			break;
			
		///SDK登陆成功
		case NotifyTypes.SDKLogin:
			// With the SDK initialized, this calls the SDK login. For channels starting with "vt",
			// it also rebinds the switch button to switch the SDK user. Without the SDK, it shows
			// the account panel for account and password login.
			if(Game.GetSDKProxy().sdkInit)
			{
				Game.GetSDKProxy().Login();

				if(SDKProxy.GetSDKChannel().StartsWith("vt"))
				{
					UIEventListener.Get(loginComp.goSwithBtn).onClick = delegate(GameObject go) 
					{
						Game.GetSDKProxy().SwitchUser();
					};
				}
			}
			else
			{
				//打开账户密码登陆界面
				DisableAllComponent();
				accountWndComp.gameObject.SetActive(true);
			}
			break;
		//非SDK登陆成功
		case NotifyTypes.LoginCallBack:
			loginComp.gameObject.SetActive(false);

			//每次上线都重新获取大厅IP和port
			ReqServerList();

			{//公告已加载则直接弹出
				ServerListProxy sl = Facade.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
				if(sl.loginNoticeLoaded)
				{
					Game.GetUIManager().OpenWnd(LoginNoticeWnd.NAME, false, false);
				}
			}
			break;
		///SDK退出
		case NotifyTypes.SDKLogout:
			HandleSDKLogout();
			break;
		///网络超时
		case NotifyTypes.SDKTimeout:
		case NotifyTypes.SDKTimeoutSpecial:
			HandleNetConnectFail();
			break;
			
		///开始更新
		case NotifyTypes.UpdateBegin:
			
			break;

		///更新进度
		case NotifyTypes.UpdateProgress:
			if(resUpdateComp.gameObject.activeSelf)
			{
				// The body must be a boxed float, or unboxing throws. Values are clamped to 0..1,
				// and the percentage is truncated: 0.456 gives slider 0.456 and label 45%, while
				// 1.2 gives 1 and 100%.
				float progress = (float)notification.Body;
				if(progress < 0)
					progress = 0;
				if(progress > 1)
					progress = 1;
				//更新进度
				resUpdateComp.slider.value = progress;
				int p = (int)(progress*100);
				if(p > 100)
					p = 100;
				else if(p<0)
					p =0;
				resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0047") + p.ToString() + "%";
			}
			break;

		///解压缩
		case NotifyTypes.UpdateUnZip:
			// Shows the update panel with the installing text and hands over to ResUpdateFinish.
			resUpdateComp.gameObject.SetActive(true);
			//资源安装中...//描述
			resUpdateComp.updateDescLabel.text = Game.GetLanguageByKey("LoginUI0051");
			resUpdateComp.ResUpdateFinish();
			break;

		///更新完成
		case NotifyTypes.UpdateComplete:
			
			break;
		///没有更新
		case NotifyTypes.NoUpdate:
			// OK returns to the login panel and runs EnterGameSendProtocol again. This time
			// hasCheckUpdate decides whether it goes straight to the lobby login.
			ShowCenterTips(Game.GetLanguageByKey("LoginUI0048"), delegate(GameObject go){loginComp.gameObject.SetActive(true);resUpdateComp.gameObject.SetActive(false);EnterGameSendProtocol();}, null);
			break;
			
		///检查更新失败
		case NotifyTypes.CheckUpdateFail:
			// A failed check or update still returns to the login panel and retries entry instead
			// of blocking the player.
			loginComp.gameObject.SetActive(true);
			resUpdateComp.gameObject.SetActive(false);
			EnterGameSendProtocol();
			break;

		///更新失败
		case NotifyTypes.UpdateFail:
			loginComp.gameObject.SetActive(true);
			resUpdateComp.gameObject.SetActive(false);
			EnterGameSendProtocol();
			break;
		
		//错误信息
		case 2097189:
			
			int errId = (int)notification.Body;
			
			break;
		}
	}
	
	private void HandleNetConnectFail()
	{
		//提示网络连接失败
		Debug.Log ("-->HandleNetConnectFail");
		// Hides the connecting overlay before showing the retry prompt.
		loginConnect.gameObject.SetActive(false);
		TipsLoginGameFail();
	}

	/// <summary>
	/// With no cancel callback, the cancel button is hidden and OK is centred at x = 0. With one,
	/// cancel is shown and OK moves to x = 100. Assigning onClick replaces any earlier handler, so
	/// the shared panel holds only the latest callbacks.
	/// </summary>
	private void ShowCenterTips(string centerLabel, UIEventListener.VoidDelegate okCallBack, UIEventListener.VoidDelegate cancelCallBack = null)
	{
		tipsWnd.gameObject.SetActive(true);
		UILabel contentLabel = tipsWnd.transform.Find("ContentLabel").GetComponent<UILabel>();
		if(contentLabel != null)
		{
			contentLabel.text = centerLabel;
		}
		
		UIButton okBtn = tipsWnd.transform.Find("ButtonOK").GetComponent<UIButton>();
		UIButton cancelBtn = tipsWnd.transform.Find("ButtonCancel").GetComponent<UIButton>();
		
		if(cancelBtn != null)
		{
			if(cancelCallBack == null)
			{
                if (okBtn != null)
                {
                    Vector3 pos = okBtn.transform.localPosition;
                    okBtn.transform.localPosition = new Vector3(0, pos.y, pos.z);
                }
				cancelBtn.gameObject.SetActive(false);
			}
			else
			{
				cancelBtn.gameObject.SetActive(true);
				
                if (okBtn != null)
                {
                    Vector3 pos = okBtn.transform.localPosition;
                    okBtn.transform.localPosition = new Vector3(100, pos.y, pos.z);
                }
				
				UIEventListener.Get(cancelBtn.gameObject).onClick = cancelCallBack;

			}
		}
		
		if(okBtn != null)
		{
			UIEventListener.Get(okBtn.gameObject).onClick = okCallBack;
		}
	}

	//注销处理
	public void HandleSDKLogout()
	{
		PlayerPrefs.Save();
		loginComp.SetWelcomeNickName(Game.GetLanguageByKey("LoginUI0009"));
	}

	/// <summary>
	/// The selectedServer parameter shadows the static field of the same name. The reply arrives as
	/// CLLOBBY_SENDPROTECOL_LOGIN_ID, and nothing is sent while the lobby proxy is unavailable.
	/// </summary>
	public void SendLoginLobby(uint selectedServer, string userName, string password)
	{
		if(LobbyProxy != null)
		{
			LobbyProxy.SendReqLoginLobby(selectedServer ,userName, password) ;
		}
		
	}

	//玩家进行注册
	public void SendRegistAccountLobby(string userName, string password, string inviteCode, string gusestAccout = "", string guestPwd = "")
	{
		if(LobbyProxy != null)
		{
			LobbyProxy.SendReqRegisterAccountLobby(userName, password, inviteCode, gusestAccout, guestPwd);
		}
	}
}
