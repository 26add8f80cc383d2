/*
 * Runs the game's NGUI interface as a mediator: Init builds one persistent UI root and camera,
 * chooses a virtual screen height from the aspect ratio, and registers the manager with the
 * Facade. Prefab UIs go through AddUI, which hands a LoadUIData to the resource loader;
 * LoadUICallBack then instantiates the prefab under its own anchor, sets its panel depth from its
 * layer and records it in DicUIAdd. Windows come from a fixed list of class names: InitDBWnd
 * creates them by reflection into BaseWnd.DicWnd, and the open, close, hide and query methods look
 * them up by name. Closing a window also requests player data, rechecks whether the 3D main scene
 * should be hidden, and refreshes the remaining open windows. Init must run before AddUI or the
 * camera calls, and InitDBWnd must run before the name-based window calls can find anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class UIManager : MonoBehaviour, IMediator {

	/// <summary>
	/// Name returned by MediatorName, under which Init registers this manager with the Facade.
	/// </summary>
	public static string NAME = "UIManager";
	/// <summary>
	/// Panel depth step between EUILayer values; a window loaded on a layer whose enum value is 3
	/// gets base depth 300.
	/// </summary>
	public static int ONE_LAYER_DEPTH = 100;
	/// <summary>
	/// UIs created by LoadUICallBack, grouped by the layer they ended up on; each entry is the
	/// instantiated prefab, not the anchor that holds it.
	/// </summary>
	public Dictionary<EUILayer, List<GameObject>> DicUIAdd = new Dictionary<EUILayer, List<GameObject>>();
	/// <summary>
	/// Set by InitUIRoot; while it is null, LoadUICallBack creates nothing and logs a warning.
	/// </summary>
	private Camera mUICamera;
	private GameObject goSceneFadeTexture;
	public GameObject goFadeInOut;
	//协议消息列表关注
	private List<int> mListNotification = new List<int>();

	/// <summary>
	/// Set by InitDBWnd and reset by ClearWnds, so the window instances are built only once per
	/// clear.
	/// </summary>
	public bool DBWndInit { get; set; }
	public ulong HeroId { get; set; }
	/// <summary>
	/// Starts at -1 until a caller stores an id.
	/// </summary>
	private int equipid = -1;
	public int equipId{
		get{ return equipid;}
		set{ equipid = value;}
	}
	public UIFont ReferenceFont;
	public UIRoot uiRoot;
	GameObject mAllUIRoot;
	public GameObject uiRootObj;

	/// <summary>
	/// 分辨率适配
	/// </summary>
	public const float SCREEN_RATE_SPLIT = 0.72f;

	/// <summary>
	/// Because Unity treats a destroyed component as null, Init will build a new root after this
	/// has run.
	/// </summary>
	public void DestoryUIRootObj() {
		DestroyImmediate (uiRootObj);
		uiRootObj = null;
	}

	#region Mediator用到的方法

	public string MediatorName
	{
		get { return NAME; }
	}

	public System.Object ViewComponent
	{
		set;
		get;
	}

	public GameObject allUIRoot
	{
		get{ return mAllUIRoot; }
	}

	/// <summary>
	/// Returns the live list rather than a copy.
	/// </summary>
	public IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public void HandleNotification(INotification notification)
	{
	}

	public void OnRegister()
	{
	}

	public void OnRemove()
	{
	}

	/// <summary>
	/// Worked example: on a 1920x1080 screen the rate is 0.5625, so height 640; on 1024x768 it is
	/// 0.75, so height 768. The same height is copied to the battle code's global. go must contain
	/// a UIRoot in its children.
	/// </summary>
	public void SetUIRootHeight(GameObject go)
	{
		uiRoot = go.GetComponentInChildren<UIRoot> ();
		float rate = Screen.height * 1.0f / (Screen.width * 1.0f); 
		if (rate > SCREEN_RATE_SPLIT) {
			uiRoot.manualHeight = 768;
		}else{
			uiRoot.manualHeight = 640;
		}
		Battle.BattleGlobal.nguiScreenHeight = uiRoot.manualHeight;
	}

	/// <summary>
	/// Valid only after SetUIRootHeight has set uiRoot.
	/// </summary>
	public int GetUIRootManualHeight() {
		return uiRoot.manualHeight;
	}

	/// <summary>
	/// Width is the screen aspect ratio times the manual height; at 1920x1080 with height 640 that
	/// gives about (1137.8, 640).
	/// </summary>
	public Vector2 GetUIRootSize() {
		float rate = Screen.width * 1.0f / (Screen.height * 1.0f);
		float width = rate * GetUIRootManualHeight ();
		return new Vector2 (width, GetUIRootManualHeight ());
	}
	#endregion
	/// <summary>
	/// The uiRoot null check makes this a one-time setup: the first call builds the root, keeps
	/// this object across scene loads, registers the mediator and returns true, and later calls
	/// return false.
	/// </summary>
	public bool Init()
	{
		if (uiRoot == null) {
            //大厅模块加载
			InitUIRoot ();
			DontDestroyOnLoad (transform);
			Facade.Instance.RegisterMediator (this);
			return true;
		} else {
			return false;
		}
	}

	//prefabPath表示Resource目录下的相对路径，layer表示UI所对应层级
	//第一个性别的参数：当前显示的是哪层级的UI。
	//第二个参数：如果当前的UI已经有了，那么直接激活与否。要用哪一层级的UI，而 不是用哪几层的UI。
	public void AddUI(AddUIDelegate callBack, string prefabPath, bool showScaleIn, bool modal, object transData, EUILayer layer, bool bActive = true)
	{
		// A null path only logs, so the callback is never invoked.
		if(prefabPath != null)
		{

			LoopResource(callBack, prefabPath, showScaleIn, modal, transData, layer, bActive);                   
		}
		else
		{
			Debug.LogWarning("AddUI(prefabPath is null)");
		}
	}

	public delegate void AddUIDelegate(GameObject go,object transData = null);
	/// <summary>
	/// Carries the AddUI arguments through the asynchronous resource load as user data, so
	/// LoadUICallBack can finish the job.
	/// </summary>
	public class LoadUIData
	{
		public string prefabPath;
		public bool forceCenter;
		public EUILayer layer;
		public bool active;
        public bool model;
        public object transData;
		public AddUIDelegate callback;
		public bool showScaleIn;
	}

	/// <summary>
	/// Finishes an AddUI request once the asset arrives. Each UI gets a fresh anchor named after
	/// the load key under the "Anchor" object, and the prefab is reset to the anchor's origin. A
	/// clone is created and recorded only when the camera and the asset both exist.
	/// </summary>
	public void LoadUICallBack(string key, Object asset, System.Object userData)
	{
		LoadUIData data = userData as LoadUIData;
		if (mUICamera != null && asset != null)
		{
			GameObject oNew = Instantiate (asset) as GameObject;
			if (oNew != null) {
                // The clone is moved onto the UI camera's layer so that camera renders it.
                NGUITools.SetLayer(oNew, mUICamera.gameObject.layer);
				GameObject uiAnchor = new GameObject ();
				uiAnchor.name = key;
				uiAnchor.transform.parent = mAllUIRoot.transform;
				uiAnchor.transform.localPosition = Vector3.zero;
				uiAnchor.transform.localScale = Vector3.one;
				Transform trr = oNew.transform;
				trr.parent = uiAnchor.transform;
                // Modal windows get a 2000 by 1000 collider of zero depth, so UI events in that
                // area land on this window instead of on UI behind it.
                if (data.model) {
                    oNew.AddComponent<BoxCollider>();
                    BoxCollider box = oNew.GetComponent<BoxCollider>();
                    box.center = Vector3.one;
                    box.size = new Vector3(2000,1000,0);
                }
                // Layers at or above MaxLayer, which is OpenWnd's default, are remapped to
                // LoadLayer before the depth and the DicUIAdd grouping are computed.
                if (data.layer >= EUILayer.MaxLayer)
                {
                    data.layer = EUILayer.LoadLayer;
                }

				trr.localPosition = Vector3.zero;
				trr.localRotation = Quaternion.identity;
				trr.localScale = Vector3.one;
				//设置depth
                UIPanel panel = trr.GetComponent<UIPanel>();
				// Only a root UIPanel gets the layer-based depth; AllPanelReSortDepth, when
				// present, receives that base depth so nested panels can be renumbered from it.
				if (panel != null)
				{
					panel.depth = (int)(data.layer) * ONE_LAYER_DEPTH;
                    AllPanelReSortDepth reSortObj = trr.GetComponent<AllPanelReSortDepth>();
                    if (reSortObj != null)
                    {
                        reSortObj.ReSortPanelDepth(panel.depth);
                    }
				}

				if (DicUIAdd.ContainsKey (data.layer)) {
					DicUIAdd [data.layer].Add (oNew);
				} else {
					List<GameObject> goList = new List<GameObject> ();
					goList.Add (oNew);
					DicUIAdd.Add (data.layer, goList);
				}
				// The scale-in animation is applied to the anchor, not the prefab, and only when
				// the UI starts active.
				oNew.SetActive (data.active);
				if (data.active) {
					if (data.showScaleIn) {
						uiAnchor.transform.localScale = Vector3.zero;
						AddWndScaleInAnim (uiAnchor);
					}
				}

				// The callback runs after the clone is recorded and its active state is set, so it
				// sees the final state.
				if (data.callback != null)
				{
					data.callback(oNew, data.transData);
				}

                // Every new UI can change whether the main scene should be hidden, so this is
                // rechecked after each load.
                ShowHideMainScene();

			}
		}
		else
		{
			Debug.LogWarning("AddUI(Instantiate Prefab is null)" + " " + " prefabPath:" + data.prefabPath);
		}
	}

	/// <summary>
	/// The prefab path doubles as the loader key, and LoadUICallBack names the new anchor after the
	/// key it receives.
	/// </summary>
	void LoopResource(AddUIDelegate callBack, string prefabPath, bool showScaleIn, bool model, object transData, EUILayer layer, bool bActive)
	{
		LoadUIData data = new LoadUIData();
		data.prefabPath = prefabPath;
		data.layer = layer;
		data.active = bActive;
		data.callback = callBack;
        data.model = model;
		data.showScaleIn = showScaleIn;
		data.transData = transData;
		Game.GetResourceManager().LoadResByKey(prefabPath, LoadUICallBack, data);
	}

    /// <summary>
    /// Snaps the object to 0.8 scale and tweens it to 1 in local space over 0.2 seconds with
    /// quadratic ease-out, so any earlier scale is overwritten.
    /// </summary>
    public static void AddWndScaleInAnim(GameObject go)
    {
        Hashtable ht = new Hashtable();
        go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        ht.Add("scale", Vector3.one);
        ht.Add("time", 0.2f);
        ht.Add("easetype", iTween.EaseType.easeOutQuad);
        ht.Add("islocal", true);
        ht.Add("loopType", "none");
        iTween.ScaleTo(go, ht);
    }

    //主界面隐藏判断
    public  void ShowHideMainScene() {
        // Works only while the main scene is loaded. If any window in mHideMainSceneWnds is open,
        // the scene counts as hidden. The blur background and the scene node change only when one
        // of the four host windows below is open; for example, with MainSceneWnd and PlayerBagWnd
        // open, the blur turns on and the scene node is hidden.
        if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
        {
            bool isHideMainScene = false;
            foreach (string name in mHideMainSceneWnds)
            {
                BaseWnd hide = BaseWnd.GetWndByName(name);
                if (hide != null && hide.IsOpen())
                {
                    isHideMainScene = true; ;
                    break;
                }
            }

            if (IsWndOpen(MainSceneWnd.NAME) || IsWndOpen(PlayerLegionCheckpointWnd.NAME)
                || IsWndOpen(PlayerCampNewBattleWnd.NAME) || IsWndOpen(PlayerBreakoutWnd.NAME))
            {
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
                {
                    MainSceneWnd mw = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mw != null)
                    {
                        mw.ShowBlurBG(isHideMainScene);
                    }

                    MainScene main = Game.GetScenesManager().GetMainScene();
                    main.ShowMainSceneNode(!isHideMainScene);
                }
            }
        }
    }

	/// <summary>
	/// 删除指定的UI，但是UI资源还保留
	/// </summary>
	/// <returns><c>true</c> if this instance delete UI the specified goUI; otherwise, <c>false</c>.</returns>
	/// <param name="goUI">删除的UI</param>
	public bool DeleteUI(GameObject goUI)
	{
		// Searches every layer list for this exact object. It destroys the anchor made by
		// LoadUICallBack, which takes the UI with it, and returns at once after the removal so the
		// changed list is not enumerated further. It returns false for objects not created through
		// AddUI.
		foreach(List<GameObject> li in DicUIAdd.Values)
		{
			foreach(GameObject objA in li)
			{
				if (System.Object.Equals(objA, goUI))
				{
					li.Remove(objA);
                    Destroy(objA.transform.parent.gameObject);
					return true;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Every window the manager knows: InitDBWnd passes each entry to CreateInstance as a type
	/// name, and all the window-wide loops below walk this order. A window missing from this list
	/// is never created and never reached by CloseAllWnd or the other loops.
	/// </summary>
	private List<string> mWndClassNames = new List<string>{"PreResLoadWnd", "LoginWnd", "SelectRoleWnd", "MainSceneWnd", "SceneLoadWnd",
		"PlayerBagWnd", "PlayerShopWnd" , "PlayerShopSpecialWnd", "PlayerShopSpecialTipWnd", "PlayerShopLegionWnd" ,
		 "PlayerShopActivityWnd", "PlayerFuseWnd", "PlayerShowGetGiftAllWnd", "PlayerRecyclingWnd", "PlayerVIPWnd", "PlayerCampWnd","PlayerCampMainWnd",
		"PlayerCampBattleWnd","PlayerCampNewBattleWnd","PlayerCampTurntableWnd","PlayerTIPWnd","PlayerTIPEQWnd","PlayerTIPTRWnd","PlayerOtherPlayersWnd",
		"PlayerFirstWnd","PlayerBreakoutWnd","PlayerTeamStrongholdWnd","PlayerActiveGiftWnd",
		"PlayerRecyclingTIPWnd","PlayerRecyclingTIPWnd1","PlayerBagTipWnd","PlayerBattleReadyWnd","PlayerRankingWnd","PlayerRPGWnd","PlayerWorldBossWnd","PlayerExplanationWnd",
		"PlayerTIPConfirmationWnd","PlayerGangWnd","PlayerHomeWnd","PlayerGiftWnd","PlayerBlackListWnd","PlayerFindFriendWnd","PlayerLegionCityBattleWnd",
		 "PlayerLegionCheckpointWnd","PlayerBackGiftWnd","PlayerTurntableWnd","PlayerGetStarWnd","PlayerTravelWnd","HeroSceneWnd","EmbattleSceneWnd", "ArenaEmbattle",
		 "HeroFettersWnd","PlayerMailWnd","GemCompoundWnd","PVEUIWnd","PVESceneWnd","PVEResultWnd","TeamPVERewardsWnd","BarbarianBreakoutDetailesWnd","TeamInviteFriendWnd","AppointWnd",
		 "EquipmentWnd","NewEquipmentWnd","ErrorCodeWnd","SkillTreeWnd","HeroTrialWnd","ArenaWnd","SettingWnd","MountWnd","HeroRecruitWnd", "CampGrainWnd",
		 "CampThroughWnd","NewCampThroughWnd","CampResWnd","CampRankWnd","CampInstructionWnd","GuildPreWnd","GuildPreLobbyWnd" ,"ArmyMainWnd","ArmyFlagWnd","GuildBeastWnd","GuildStorageWnd",
		 "GuildWarMainWnd","GuildWarRankWnd","GuildWarRecordWnd", "LeagueCityWnd","LeagueEndTypeWnd", "LeagueBattleWnd","GuideWnd","TaskWnd","TopLoadingWnd",
		 "UpgradeWnd","MountUpgradeWnd","PlayerLvUpWnd","ItemCoinGetWnd","CoinBuyUseTipsWnd","InputTestWnd","PlayerInfoWnd","ChangeNameWnd","ActivityWnd","GuildFlagEditWnd","LoginNoticeWnd","PromotionsWnd",
		 "HeroDetailedWnd","EquipCompoundWnd","YYBLoginWnd","TopBattleOneEndWnd","TopPVPRivalWnd","TopPVPRankWnd","TopArenaMainWnd","TopArenaEmbattleWnd",
		 "TopPVPRecordWnd","TopArenaEndWnd","WareFareWnd","LotteryWnd","TowerEmbattleWnd","TopArenaBattleEmbattleWnd","ExpChangeWnd","GetStarSweepWnd","SnowManWnd",
		 "HeroSoulWnd","AllHeroWnd","BattleLotteryWnd","MagicalBoxWnd","TalentChooseCardWnd","TreasureDrawCardWnd","SevenTaskWnd","MagicalBookWnd",
			"SelectArtifactWnd","HeroArtifactWnd","HeroArtifactSaveWashWnd","HeroUpgradeWnd","ArtifactSwitchWnd","ArtifactAutoWashWnd","FriendWnd",
		"ActiveShopWnd","AttackEmbattleWnd","TipsConsumWnd","HeroFragConvertWnd","HeroTalentWnd","RelicsWnd",
        "HeroAwakeWnd","ActivateHeroFetterWnd","TeamPVERoomLobbyWnd","TeamEstablishRoomWnd","PrepareRoomWnd",
        "PeakednessEmbattleWnd","PeakednessLobbyWnd","PeakednessBattlelogWnd","PeakednessBetInfoWnd","PeakednessBetWnd","FlagEndTypeWnd",
            "HeroArmsSkillSelWnd","HeroRebirthWnd","HeroArmsUpGradeWnd","FBShareWnd","ASevenTaskWnd", "HeroTreasureWnd", "HeroTreasureUpgradeWnd", "SelectTreasureWnd","DJLoginWnd", 
            "HomeMarketWnd", "HomebarracksWnd", HomeChallengeWnd.NAME, HomeCommissionedWnd.NAME, InvadeBattleWnd.NAME };

    public enum AllWndName
    {
        MainSceneWnd = 0,
        HeroSceneWnd = 1,
        HeroTrialWnd = 2,
        ArenaWnd = 3,
    }

    /// <summary>
    /// Returns the highest curLayer among open or opening windows, ignoring the three top windows,
    /// and 0 when none qualify; for example, with windows open on layers 2 and 5 it returns 5.
    /// </summary>
    public int GetMaxUILayerExceptTop()
	{
		int maxLayer = 0;
		List<string> hideWndsNames = new List<string>{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
		foreach(string name in mWndClassNames)
		{
			if (!hideWndsNames.Contains(name))
			{
				BaseWnd wnd = BaseWnd.GetWndByName(name);
				if (wnd != null)
				{
					if (wnd.IsOpen() || wnd.IsOpening())
					{
						if (maxLayer < (int)wnd.curLayer)
						{
							maxLayer = (int)wnd.curLayer;
						}
					}
				}
			}
		}

		return maxLayer;
    }

	/// <summary>
	/// 是否有插入模式的窗口打开
	/// </summary>
	/// <returns></returns>
	public bool IsOpenModelWnd()
	{
		// Returns true at the first open or opening modal window, ignoring the three top windows.
		List<string> hideWndsNames = new List<string>{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
		foreach(string name in mWndClassNames)
		{
			if (!hideWndsNames.Contains(name))
			{
				BaseWnd wnd = BaseWnd.GetWndByName(name);
				if (wnd != null)
				{
					if (wnd.IsOpen() || wnd.IsOpening())
					{
                        if(wnd.modal)
                        {
                            return true;
                        }
					}
				}
			}
		}
		return false;
	}

    public bool ChangeToTopLayer()
    {
        return true;
    }

	public Camera GetUICamera()
	{
		return mUICamera;
	}

    /// <summary>
    /// Sets the UI camera's clear flags; valid only after Init.
    /// </summary>
    public void SetUICameraDepth(CameraClearFlags flag)
    {
        mUICamera.clearFlags = flag;
    }

	//设置物体及子物体所有透明度
	public void SetAlpha(GameObject gameObject,float alpha)
	{
		// Replaces, rather than multiplies, the alpha of each active UIWidget under the object; a
		// widget at 0.5 set with 1 becomes fully opaque.
		if(gameObject == null)
		{
			Debug.LogWarning("GameObject is null!");
			return;
		}
		UIWidget[] uiWidgets = gameObject.GetComponentsInChildren<UIWidget>();
		foreach(UIWidget widget in uiWidgets)
		{
			Color col = widget.color;
			col.a = alpha;
			widget.color = col;
		}
	}

	/// <summary>
	/// 打开窗口
	/// </summary>
	/// <param name="strWndName">窗口名</param>
	/// <param name="bModal">是否插入模式</param>
	/// <param name="transData">窗口附加数据</param>
	/// <param name="layer">窗口层级</param>
    /// <param name="showScaleIn">窗口弹出动画</param>
	public void OpenWnd(string strWndName, bool bModal = false, bool showScaleIn = true, object transData = null, EUILayer layer = EUILayer.MaxLayer)
	{
        // Three names get special gates before the lookup. For ItemCoinGetWnd the minimum level is
        // the integer in role base entry 229. int.TryParse overwrites the default 8 with 0 when
        // the text does not parse, and a missing entry skips the check. With value "15" and player
        // level 10, notification 1114117 carries the localized message and the window stays
        // closed.
        if (strWndName == ItemCoinGetWnd.NAME)
        {
            RoleBase rb = DBStore.instance.getRoleBase(229);
            if (rb != null)
            {
                int groupLv = 8;
                int.TryParse(rb.Value, out groupLv);
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                if (playerProxy != null && playerProxy.level < groupLv)
                {
                    Facade.Instance.SendNotification(1114117, Game.GetLanguageByKeyValue("AdditionalWord36", groupLv));
                    return;
                }
            }
        }

        // The recharge flag is cleared here, so the next attempt passes this gate.
        if (strWndName == PlayerVIPWnd.NAME && VIPProxy.mPanelRechargeSign && !VIPProxy.IsOpenPay) // 测试服定额度充值
        {
            VIPProxy.mPanelRechargeSign = false;
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ErrorTestcode000001"));
            return;
        }
        
        // SDK 定量
        if (strWndName == PlayerVIPWnd.NAME && VIPProxy.mPanelRechargeSign && SDKProxy.GetSDKChannel().StartsWith("vt"))
        {
            // For channels starting with "vt", the payment call replaces the window and the
            // recharge flag is left set.
            Game.GetSDKProxy().PayWithAmount(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
            return;
        }

        // PlayerGangWnd requests are redirected, so callers asking for it get
        // PlayerLegionCheckpointWnd.
        if (strWndName == PlayerGangWnd.NAME)
        {
            strWndName = PlayerLegionCheckpointWnd.NAME;
        }

		BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
		if (wnd == null)
		{
			Debug.LogWarning("Open Window " + strWndName + "fail!");
			return;
		}

		// An already open window is left as is, so the modal, scale-in and layer values of a
		// repeated call are ignored.
		if (!wnd.IsOpen())
		{
			wnd.modal = bModal;
            wnd.showScaleIn = showScaleIn;
			wnd.curLayer = layer;
			wnd.OpenWnd(transData);
		}
	}

	/// <summary>
	/// The sixth flag (false at every caller) changes nothing in how the window opens.
	/// </summary>
	public void OpenWnd(string strWndName, bool bModal, bool showScaleIn, object transData, EUILayer layer, bool flag)
	{
		// Forwards to the five-argument overload.
		OpenWnd(strWndName, bModal, showScaleIn, transData, layer);
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	/// <param name="strWndName">窗口名</param>
    public void CloseWnd(string strWndName, bool force = false)
	{
		// With force, CloseWnd runs even on a window that is not open. Closing happens before the
		// follow-up steps so that ShowHideMainScene and RefreshWnds see the window as closed.
		BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
		if (wnd == null)
		{
			Debug.LogWarning("Close Window " + strWndName + "fail!");
			return;
		}

        if (wnd.IsOpen() || force)
		{
			wnd.CloseWnd();
			GetMainRefreshInfo();
            ShowHideMainScene();
            RefreshWnds();
		}
	}

    //刷新所有模块
    public void RefreshWnds()
    {
		// Calls OnRefresh on every open listed window except the three top windows.
		List<string> hideWndsNames = new List<string>{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };
        foreach (string name in mWndClassNames)
        {
			if (!hideWndsNames.Contains(name))
            {
                BaseWnd wnd = BaseWnd.GetWndByName(name);
                if (wnd != null)
                {
                    if( wnd.IsOpen())
                    {
                        wnd.OnRefresh();
                    }
                }
            }
        }
        
    }

	/// <summary>
	/// True only when MainSceneWnd is open and no other listed window is open; the three top
	/// windows do not count.
	/// </summary>
	public bool IsJustOpenMainSceneWnd()
	{
		if (!IsWndOpen(MainSceneWnd.NAME))
		{
			return false;
		}
		List<string> hideWndsNames = new List<string>{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME };
		foreach(string name in mWndClassNames)
		{
			if (!hideWndsNames.Contains(name))
			{
				BaseWnd wnd = BaseWnd.GetWndByName(name);
				if (wnd != null && wnd.IsOpen())
				{
					return false;
				}
			}
		}

		return true;
	}

    //判断窗口是否打开
    public bool IsWndOpen(string strWndName)
    {
        // Unknown names return false without logging, unlike CloseWnd and GetWnd.
        BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
        if(wnd!=null && wnd.IsOpen())
        {
            return true;
        }
        return false;
    }

	public bool IsWndOpening(string strWndName)
	{
		BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
		if(wnd!=null && wnd.IsOpening())
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 关闭窗口
	/// </summary>
	/// <param name="strWndName">窗口名</param>
	public void CloseWndOnlyForDelay(string strWndName)
	{
		// Unlike CloseWnd, this does not recheck the main scene or refresh the other windows; it
		// only requests player data.
		BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
		if (wnd == null)
		{
			Debug.LogWarning("Close Window " + strWndName + "fail!");
			return;
		}

		if (wnd.IsOpen())
		{
			wnd.CloseWndOnlyForDelay();
			GetMainRefreshInfo();
		}
	}

	/// <summary>
	/// 切换窗口
	/// </summary>
	/// <param name="strWndName">窗口名</param>
	public void SwitchWnd(string strWndName)
	{
		// Delegates to the window whatever its open state.
		BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
		if (wnd == null)
		{
			Debug.LogWarning("Open Window " + strWndName + "fail!");
			return;
		}

		wnd.SwitchWnd();
	}

	/// <summary>
	/// Also closes the three top windows. Each window closed sends its own player request and
	/// main-scene check, so three open windows cause three sends.
	/// </summary>
	public void CloseAllWnd()
	{
		foreach(string name in mWndClassNames)
		{
			BaseWnd wnd = BaseWnd.GetWndByName(name);
			if (wnd != null)
			{
				if ( wnd.IsOpen())
				{
					wnd.CloseWnd();
					GetMainRefreshInfo();
					ShowHideMainScene();
				}
			}
		}
	}

	/// <summary>
	/// Needs PlayerProxy to be registered, otherwise the call dereferences null.
	/// </summary>
	private void GetMainRefreshInfo()
	{
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		playerProxy.Send();
	}

	/// <summary>
	/// Undoes HideAllWndExcept by reactivating the window roots. VisibleAllWndExceptTop toggles the
	/// roots' parents instead, so each hide must be paired with its own show.
	/// </summary>
	public void ShowAllwnd()
	{
		foreach(string name in mWndClassNames)
		{
			BaseWnd wnd = BaseWnd.GetWndByName(name);
			if (wnd != null)
			{
				if ( wnd.IsOpen())
				{
					if (!wnd.WndRootGameobject.activeSelf)
					{
						wnd.WndRootGameobject.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides windows only by deactivating their root object; they stay open, so IsWndOpen still
	/// reports them. Names are compared exactly against the exception array.
	/// </summary>
	public void HideAllWndExcept(string[] wndNames)
	{
		foreach(string windowName in mWndClassNames)
		{
			bool needclose = true;
			for (int i = 0; i < wndNames.Length; ++i)
			{
				if (windowName == wndNames[i])
				{
					needclose = false;
					break;
				}
			}
			if (!needclose)
			{
				continue;
			}
			BaseWnd wnd = BaseWnd.GetWndByName(windowName);
			if (wnd != null)
			{
				if ( wnd.IsOpen())
				{
					wnd.WndRootGameobject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Closes instead of hiding, with the same per-window follow-up as CloseAllWnd.
	/// </summary>
	public void CloseAllWndExcept(string[] wndNames)
	{
		foreach(string windowName in mWndClassNames)
		{
			bool needclose = true;
			for (int i = 0; i < wndNames.Length; ++i)
			{
				if (windowName == wndNames[i])
				{
					needclose = false;
					break;
				}
			}
			if (!needclose)
			{
				continue;
			}
			BaseWnd wnd = BaseWnd.GetWndByName(windowName);
			if (wnd != null)
			{
				if ( wnd.IsOpen())
				{
					wnd.CloseWnd();
					GetMainRefreshInfo();
					ShowHideMainScene();
				}
			}
		}
	}

	public void CloseAllWndExceptTop()
	{
        CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME });
	}

	public void HideAllWndExceptTopAndTalentChoose()
	{
		HideAllWndExcept (new string[]{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, TalentChooseCardWnd.NAME });
	}

	public void ShowAllHideWnd()
	{
		ShowAllwnd ();
	}

	/// <summary>
	/// Opens the three top windows without modality or scale-in, on the layers the loops above
	/// exclude.
	/// </summary>
	public void OpenTopWnds()
	{
		Game.GetUIManager ().OpenWnd (ErrorCodeWnd.NAME, false, false, null, EUILayer.LoadLayer);
		Game.GetUIManager ().OpenWnd (GuideWnd.NAME, false, false, null, EUILayer.GuideLayer);
		Game.GetUIManager ().OpenWnd (TopLoadingWnd.NAME, false, false, null, EUILayer.LoadLayer);
	}

	/// <summary>
	/// True when wndName is open and no other listed window is open, apart from the three top
	/// windows.
	/// </summary>
	public bool JustWndOpenExceptTop(string wndName)
	{
		List<string> hideWndsNames = new List<string>{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };

		BaseWnd wnd = BaseWnd.GetWndByName(wndName);
		if (wnd == null || (!wnd.IsOpen()))
		{
			return false;
		}

		foreach(string name in mWndClassNames)
		{
			if (!hideWndsNames.Contains(name) && name != wndName)
			{
				wnd = BaseWnd.GetWndByName(name);
				if (wnd != null && wnd.IsOpen())
				{
					return false;
				}
			}
		}
		return true;
	}

	/// <summary>
	/// Toggles the parent of each window root. Showing also refreshes each window, since it may
	/// have missed updates while hidden.
	/// </summary>
	public void VisibleAllWndExceptTop(bool visible)
	{
		List<string> hideWndsNames = new List<string>{ ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME };

		if (visible)
		{
			foreach(string name in mWndClassNames)
			{
				if (!hideWndsNames.Contains(name))
				{
					BaseWnd wnd = BaseWnd.GetWndByName(name);
					if (wnd != null && wnd.IsOpen())
					{
						wnd.WndRootGameobject.transform.parent.gameObject.SetActive(true);
						wnd.OnRefresh();
					}
				}
			}
		}
		else
		{
			foreach(string name in mWndClassNames)
			{
				if (!hideWndsNames.Contains(name))
				{
					BaseWnd wnd = BaseWnd.GetWndByName(name);
					if (wnd != null && wnd.IsOpen())
					{
						wnd.WndRootGameobject.transform.parent.gameObject.SetActive(false);
					}
				}
			}
		}
	}

	/// <summary>
	/// 获取窗口
	/// </summary>
	/// <param name="strWndName">窗口名</param>
	public BaseWnd GetWnd(string strWndName)
	{
		// Same lookup as BaseWnd.GetWndByName, plus a warning when the name is unknown.
		BaseWnd wnd = BaseWnd.GetWndByName(strWndName);
		if (wnd == null)
		{
            Debug.LogWarning("Get Window " + strWndName + "fail!");
			return null;
		}

		return wnd;
	}

	//淡入淡出
	public void StartFadeInOut()
	{
	}

	//淡入淡出加载完
	public void OnFadeInOutLoaded(GameObject go)
	{
		// A null object is stored as well, which clears any earlier fade object.
		goFadeInOut = go;
		if(goFadeInOut != null)
		{
			goFadeInOut.AddComponent<FadeInOut>();
		}
	}

	//切换场景淡入淡出
	public void FadeChangeScene(float fTime = 1.0f, bool bFadeOut = true)
	{
	}
	
	/// <summary>
	/// Stretches the fade texture to 2000 by 1500 so it covers the screen, then fades its alpha to
	/// 0 over 1.5 seconds and deactivates it when the fade ends.
	/// </summary>
	private void OnSceneFadeLoaded(GameObject go)
	{
		goSceneFadeTexture = go;
		goSceneFadeTexture.transform.localScale = new Vector3(2000, 1500, 0);
		TweenAlpha.Begin(go, 1.5f, 0, 0).AddOnFinished(OnFadeSceneFinished);
	}
	
	void OnFadeSceneFinished()
	{
		goSceneFadeTexture.SetActive(false);
	}

	/// <summary>
	/// Order matters: the height is fixed before the camera is looked up, and the camera needs a
	/// child named "Anchor", which becomes the parent of every AddUI anchor.
	/// </summary>
	private void InitUIRoot()
	{
		uiRootObj = Instantiate (Resources.Load ("UI/Wnd/UIRoot")) as GameObject;
		DontDestroyOnLoad (uiRootObj);
		SetUIRootHeight (uiRootObj);
		mUICamera = uiRootObj.GetComponentInChildren<Camera> ();
        mAllUIRoot = mUICamera.gameObject.transform.Find("Anchor").gameObject;

        Game.GetAudioManager().Init();
    }

    //主界面隐藏窗口相关
    private List<string> mHideMainSceneWnds = new List<string>{
        "PlayerBagWnd","PlayerShopWnd","PlayerShopSpecialWnd","PlayerShopSpecialTipWnd","PlayerShopLegionWnd" ,
		 "PlayerShopActivityWnd", "PlayerFuseWnd", "PlayerShowGetGiftAllWnd", "PlayerRecyclingWnd", "PlayerVIPWnd", "PlayerCampWnd","PlayerCampMainWnd",
		"PlayerCampBattleWnd","PlayerCampNewBattleWnd","PlayerCampTurntableWnd","PlayerTIPWnd","PlayerTIPEQWnd","PlayerTIPTRWnd",
		"PlayerFirstWnd","PlayerBreakoutWnd","PlayerActiveGiftWnd",
		"PlayerRecyclingTIPWnd","PlayerRecyclingTIPWnd1","PlayerBagTipWnd","PlayerBattleReadyWnd","PlayerRPGWnd","PlayerWorldBossWnd","PlayerExplanationWnd",
		"PlayerTIPConfirmationWnd","PlayerGangWnd","PlayerHomeWnd","PlayerGiftWnd","PlayerBlackListWnd","PlayerLegionCityBattleWnd",
		 "PlayerLegionCheckpointWnd","PlayerBackGiftWnd","PlayerTurntableWnd","PlayerGetStarWnd","PlayerTravelWnd","HeroSceneWnd","EmbattleSceneWnd", "ArenaEmbattle","PlayerMailWnd",
		 "GemCompoundWnd","PVEUIWnd","PVESceneWnd","PVEResultWnd","TeamPVERewardsWnd","BarbarianBreakoutDetailesWnd","TeamInviteFriendWnd","AppointWnd",
		 "EquipmentWnd","NewEquipmentWnd","SkillTreeWnd","HeroTrialWnd","HeroFettersWnd","ArenaWnd","SettingWnd","MountWnd","HeroRecruitWnd", "CampGrainWnd",
		 "CampThroughWnd","NewCampThroughWnd","CampResWnd","GuildPreWnd","GuildPreLobbyWnd" ,"ArmyMainWnd","ArmyFlagWnd","GuildBeastWnd",
		 "LeagueCityWnd","LeagueEndTypeWnd","GuildWarMainWnd","ActivityWnd","GuildFlagEditWnd","LoginNoticeWnd","PromotionsWnd",
		 "HeroDetailedWnd","EquipCompoundWnd","TopArenaMainWnd","TopArenaEmbattleWnd","TopArenaEndWnd","WareFareWnd",
		 "LotteryWnd","TowerEmbattleWnd","TopArenaBattleEmbattleWnd","ExpChangeWnd","GetStarSweepWnd","SnowManWnd",
		 "HeroSoulWnd","AllHeroWnd","SevenTaskWnd","SelectArtifactWnd","HeroArtifactWnd","HeroArtifactSaveWashWnd","HeroUpgradeWnd",
		 "AttackEmbattleWnd","TipsConsumWnd","FriendWnd" ,"HeroFragConvertWnd","HeroTalentWnd","HeroAwakeWnd","RelicsWnd","ActivateHeroFetterWnd","TaskWnd","PlayerRankingWnd",
		 "TeamPVERoomLobbyWnd","PrepareRoomWnd","PeakednessEmbattleWnd","PeakednessLobbyWnd","PeakednessBattlelogWnd","PeakednessBetInfoWnd",
         "PeakednessBetWnd","FlagEndTypeWnd","HeroArmsSkillSelWnd","HeroRebirthWnd","HeroArmsUpGradeWnd","HeroTreasureWnd", "HeroTreasureUpgradeWnd", "SelectTreasureWnd", 
         "TreasureDrawCardWnd","HomeMarketWnd", "HomebarracksWnd", HomeChallengeWnd.NAME, HomeCommissionedWnd.NAME, InvadeBattleWnd.NAME
    };

    /// <summary>
    /// Each instance is initialized before the duplicate check, so a name already in DicWnd gets a
    /// fresh instance that is initialized and then dropped. Names that do not resolve to a BaseWnd
    /// type are skipped.
    /// </summary>
    public void InitDBWnd()
    {
        if (!DBWndInit)
        {
            foreach (string name in mWndClassNames)
            {
                BaseWnd newWnd = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(name) as BaseWnd;
                if (newWnd != null)
                {
                    newWnd.Init(name);
                    if (BaseWnd.DicWnd.ContainsKey(name))
                    {
                        Debug.LogWarning("DicWnd.ContainsKey " + name);
                        continue;
                    }
                    BaseWnd.DicWnd.Add(name, newWnd);
                    newWnd.SetMediatorName(name);
                    
                }
            }
            DBWndInit = true;
        }
    }

    /// <summary>
    /// Clears DicWnd first, then removes each window's mediator. The per-name try/catch keeps one
    /// failing removal from stopping the rest, and resetting DBWndInit lets InitDBWnd rebuild
    /// everything.
    /// </summary>
    public void ClearWnds()
    {
        //清除Wnds
        if (DBWndInit)
        {
            DBWndInit = false;
            BaseWnd.DicWnd.Clear();
            foreach (string name in mWndClassNames)
            {
                try
                {
                    if (Facade.Instance.HasMediator(name))
                    {
                        Facade.Instance.RemoveMediator(name);
                    }
                }
                catch (System.Exception)
                {
                    Debug.LogError("ClearWnds  Exception " + name);
                }
            }
        }
    }

    /// <summary>
    /// Forwards Unity's per-frame update only to windows whose root object exists, so windows that
    /// were never built are skipped.
    /// </summary>
    void Update()
    {
        foreach(var wnd in BaseWnd.DicWnd.Values)
        {
			if (wnd.WndRootGameobject != null)
            {
                wnd.Update();
            }
        }
    }

    /// <summary>
    /// Same filter as Update, at the physics step.
    /// </summary>
    void FixedUpdate()
    {
        foreach(var wnd in BaseWnd.DicWnd.Values)
        {
            if(wnd.WndRootGameobject != null) {  wnd.FixedUpdate(); }
        }
    }

    /// <summary>
    /// Passes the text with a fixed file name to CommonDefine.LogText.
    /// </summary>
    public void debug(string test)
    {
        CommonDefine.LogText(test, "\\debug.txt");
    }
}
