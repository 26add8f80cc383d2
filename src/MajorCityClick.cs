/*
 * Sets up the main city view and routes clicks on its models. Init either moves the selection
 * camera along an iTween path, the first time only, or snaps it into place. It then raises
 * adjustCompleteEvent through adjustComplete, picks a scenery variant from the Rising table,
 * switches sun, moon, sky and lightmaps, and calls ShowSpecialShop, which starts a once-a-second
 * check of the discount NPC. Hover calls pass straight to MajorSelectObjectEx. Clicks go through
 * OnClickModelByName to handleByModelName, which checks data loading, open modal windows and the
 * function's open level before it opens a window or sends a request. The static isRunOnce flag is
 * shared by all instances.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using System.Collections.Generic;

public class MajorCityClick : MonoBehaviour
{
	//城门上悬挂的邮递员图片
	public Transform m_postmanT;

	//控制面板属性，用于为城门上挂载的窗口赋值
	public MajorDoorplate m_majorDoopplate;

	//鼠标滑过模型时触发事件
	public MajorSelectObjectEx m_majorSelectObject;

	public Vector3 m_cameraInitAngle;
	/// <summary>
	/// Rotation the camera ends at: tweened to on the first Init, set directly on later ones.
	/// </summary>
	public Vector3 m_cameraTargetAngle;
	/// <summary>
	/// Duration in seconds of both the path move and the rotate tween, so the two finish together.
	/// </summary>
	public float m_time;

	private MallProxy Mallproxys;
	private PlayerProxy proxy;
	private PlayerBaseInfo info;
	/// <summary>
	/// Time left for the discount NPC, recomputed by ShowSpecialShop and fiveSecondRun; zero or
	/// less, or no entry keyed 2015, counts as expired.
	/// </summary>
	private long Lesstime;

	public GameObject mScene;
	public GameObject SpecialShopNPC;
	public GameObject SpecialShopNPCClone;

	/// <summary>
	/// Snapped position when height/width is at most 3/4, for example 768/1024 = 0.75; taller
	/// ratios such as 2048/1536 use m_cameraNo34Pos.
	/// </summary>
	public Vector3 m_camera34Pos = new Vector3(0,1005.7f,46.55f);
	public Vector3 m_cameraNo34Pos = new Vector3(0,1005.75f,49.9f);

	public delegate void adjustCompleteDelegate();
	public event adjustCompleteDelegate adjustCompleteEvent;
	/// <summary>
	/// Static, so every instance shares it; it turns false after the first Init or adjustComplete,
	/// which makes the path tween play once per run.
	/// </summary>
	public static bool isRunOnce = true;

	//初始化主城场景
	public void Init()
	{
		GameObject majorClick = m_majorSelectObject.gameObject;
		Transform target = majorClick.transform;
		int sceneVariant = 0;
		Vector2 size = Game.GetUIRootSize();
		GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
		// An active forced guide step skips the tween so the camera is already in its final place.
		if(guideProxy != null && guideProxy.topForceGuideStep != null)
		{
			isRunOnce = false;
		}
		if(isRunOnce)
		{
			MainSceneWndComponent.TweenColbol = false;
			Hashtable h = new Hashtable();
			h.Add("time", m_time);
			Vector3[] camPath = iTweenPath.GetPath("MajorCamera_34");
			// Taller screens reuse the 3:4 path but end at the same spot as the non-3:4 snap.
			if(camPath != null && camPath.Length > 0 && size.y/size.x > 3/4f)
			{
				camPath = (Vector3[])camPath.Clone();
				camPath[camPath.Length - 1] = m_cameraNo34Pos;
			}
			h.Add("path", camPath);
			h.Add("islocal", true);
			// iTween calls adjustComplete by name on this object when the move ends, so this
			// string must match the method name.
			h.Add( "oncomplete", "adjustComplete");
			h.Add( "oncompletetarget", base.gameObject );
			h.Add("easetype", iTween.EaseType.linear);
			iTween.MoveTo(majorClick, h);
			h.Clear();
			// An existing TweenRotation drives the rotation; otherwise iTween rotates to
			// m_cameraTargetAngle over the same time.
			if( m_majorSelectObject.gameObject.GetComponent<TweenRotation>() != null)
			{
				m_majorSelectObject.gameObject.GetComponent<TweenRotation>().enabled = true;
			}else
			{
				h.Add("rotation",m_cameraTargetAngle);
				h.Add("time", m_time);
				h.Add("easetype", iTween.EaseType.linear);
				iTween.RotateTo( majorClick, h);
			}
			isRunOnce = false;
		}else
		{
			// Later inits place the camera at once and call adjustComplete directly so listeners
			// still get the event.
			target.localPosition = (size.y/size.x <= 3/4f) ? m_camera34Pos : m_cameraNo34Pos;
			target.localEulerAngles = this.m_cameraTargetAngle;
			adjustComplete();
		}

		m_majorSelectObject.Init(m_majorDoopplate);
		List<Rising> lta = new List<Rising>(DBStore.instance.RisingDic().Values);
		int nowtime = 0;
		nowtime = Game.GetTimeManager().serverRemainTime();
		// Each Rising whose Time is below the server remain time draws one id, with count passed
		// as Weight. Later matches overwrite earlier ones, so the last match wins. With no match
		// sceneVariant stays 0 and the scenery branch only logs.
		for(int i=0;i<lta.Count;i++)
		{
			if(nowtime > lta[i].Time)
			{
				List<Advert> ltb = new List<Advert>();
				for(int j=0;j<lta[i].State.Count;j++)
				{
					ltb.Add(new Advert{id=lta[i].State[j].id,Weight=lta[i].State[j].count});
				}
				sceneVariant = PublicFunction.GetRandomList<Advert>(ltb,1)[0].id;
			}
		}
		ShowSpecialShop();
		//春节活动切换场景光照及天空材质
		if(mScene != null)
		{
			GameObject sun = PublicFunction.GetComponentByLocalPath<Transform>(mScene.gameObject,"MainScene_Winter_Sun").gameObject;
			GameObject moon = PublicFunction.GetComponentByLocalPath<Transform>(mScene.gameObject,"MainScene_Winter_Moon").gameObject;
			Renderer sky = PublicFunction.GetComponentByLocalPath<Renderer>(mScene.gameObject,"MainScene_Winter_Sky");
			Renderer surface = PublicFunction.GetComponentByLocalPath<Renderer>(mScene.gameObject,"SG_Env_MainScene_Snow");

			// Variant 1 shows the sun, hides the moon and sets the sky texture's vertical offset
			// to 0.5.
			if(sceneVariant == 1)
			{
				if(sun != null)
				{
					sun.SetActive(true);
				}
				if(moon != null)
				{
					moon.SetActive(false);
				}
				if(sky!= null)
				{
					sky.material.mainTextureOffset = new Vector2(0f,0.5f);
				}
			}
			else if(sceneVariant == 2)
			{
				// Variant 2 swaps the first two lightmaps; the array is swapped and assigned back
				// because the getter returns a copy.
				if(LightmapSettings.lightmaps.Length > 1)
				{
					LightmapData[] ldatas = LightmapSettings.lightmaps;
					LightmapData temp = ldatas[0];
					ldatas[0] = ldatas[1];
					ldatas[1] = temp;
					LightmapSettings.lightmaps = ldatas;
				}
				else
				{
					Debug.LogWarning("场景没有足够多的lightmap");	
				}
				
				if(sun != null)
				{
					sun.SetActive(false);
				}
				if(moon != null)
				{
					moon.SetActive(true);
				}
				if(sky!= null)
				{
					sky.material.mainTextureOffset = new Vector2(0f,0f);
				}
			}
			else
			{
				Debug.Log("Random Error");
			}
		}
	}
	
	/// <summary>
	/// Below the VIP level from getSpeBase(3) the NPC shows only while Lesstime is positive; at or
	/// above it, it always shows. A player below the function's open level never sees it, and only
	/// a player at or above that level starts fiveSecondRun, called at once and then every second.
	/// </summary>
	public void ShowSpecialShop()
	{
		//拿到当前时间戳
		uint Nowtime = (uint)Game.GetTimeManager().serverTime;
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		info = proxy.playerBaseInfo;
		Mallproxys = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		
		if(info.vipLevel <  DBStore.instance.getSpeBase(3).Value)
		{
			//商店达到一定等级大侠特价 
			if(Mallproxys.mSpecialShopList.ContainsKey(2015))
			{
				// Example: unRemianTimestamp 1000, getSpeBase(5) 600 and server time 1500 give
				// 100, so the NPC shows; at 1600 the result is 0 and it hides.
				Lesstime = Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - Nowtime;
			}
			else
			{
				Lesstime = (long)0;
			}
			
			if(Lesstime > 0)
			{
				SpecialShopNPC.gameObject.SetActive(true);
			}
			else
			{
				SpecialShopNPC.gameObject.SetActive(false);
			}
		}
		else
		{
			SpecialShopNPC.gameObject.SetActive(true);
		}
		
		//特价商店未开启不显示
		if(info.level >= DBStore.instance.getFunctionOpen((int)FunctionOpen.EnumKeys.PROCEDURE_NEED_SpecialShop).OpenLevel)
		{		
			InvokeRepeating("fiveSecondRun", 0, 1);
		}
		else
		{
			SpecialShopNPC.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Repeats ShowSpecialShop's VIP and time check every second, using the Mallproxys that method
	/// set. It only ever turns the NPC on, so hiding is done by ShowSpecialShop and EndLessTimeDo.
	/// </summary>
	private void fiveSecondRun()
	{
		if(Game.GetTimeManager() != null)
		{
			uint Nowtime = (uint)Game.GetTimeManager().serverTime;
			proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			info = proxy.playerBaseInfo;
			if(info.vipLevel <  DBStore.instance.getSpeBase(3).Value)
			{
				//商店达到一定等级大侠特价 
				if(Mallproxys.mSpecialShopList.ContainsKey(2015))
				{
					Lesstime = Mallproxys.mSpecialShopList[2015].unRemianTimestamp + DBStore.instance.getSpeBase(5).Value - Nowtime;
				}
				else
				{
					Lesstime = (long)0;
				}
				
				if(Lesstime > 0)
				{
					SpecialShopNPC.gameObject.SetActive(true);
				}
			}
			else
			{
				SpecialShopNPC.gameObject.SetActive(true);
			}
		}
	}

	//镜头旋转适配完成回调
	private void adjustComplete()
	{
		if(adjustCompleteEvent != null) adjustCompleteEvent();
		isRunOnce = false;
	}

	//鼠标滑过模型时触发克隆方法
	public void CheckMouseEnter(string name)
	{
		m_majorSelectObject.CheckMouseEnter(name);
	}

	//鼠标滑离模型时触发克隆方法
	public void CheckMouseExit()
	{
		m_majorSelectObject.CheckMouseExit();
	}

	//单击模型
	public void OnClickModelByName(string name)
	{
		if(!string.IsNullOrEmpty(name))
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			handleByModelName(name);
		}
	}

	//处理点击模型事件
	private void handleByModelName(string name)
	{
		// Clicks before all init data has loaded only show a loading notice.
		if(!PlayerProxy.allInitDataLoaded)
		{
			Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("LoginGameDataLoading"));
			return;
		}
		string funcName = name.ToUpper();
		funcName = string.Format("FUNCTIONOPEN_{0}",funcName);

		// An open modal window blocks clicks on the city.
		if(Game.GetUIManager().IsOpenModelWnd())
		{
			return;
		}
		//判断是否开启功能
		PlayerProxy selfInfo = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(System.Enum.IsDefined(typeof(SanGuo.DB.FunctionOpen.EnumKeys), funcName))
		{
			SanGuo.DB.FunctionOpen.EnumKeys enumKey = (SanGuo.DB.FunctionOpen.EnumKeys)System.Enum.Parse(typeof(SanGuo.DB.FunctionOpen.EnumKeys), funcName);
			FunctionOpen fData = DBStore.instance.getFunctionOpen((int)enumKey);
			if(selfInfo.level < fData.OpenLevel)
			{
				Facade.Instance.SendNotification(1114117,
					string.Format("{0}{1}{2}",Game.GetLanguageByKey(fData.Name),fData.OpenLevel,Game.GetLanguageByKey("IngameUI0034")));
				return;
			}
		}
		else if(name.Equals("procedure_need_bun")){
			//面粉和食物没有开启等级
		}
		else
		{
			return;
		}
		switch(name)
		{
		//闯关
		case "procedure_need_fight":
			PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
			pveProxy.SendReqChapterList(false);
			Game.GetUIManager().CloseAllWndExceptTop();
			//清除卡牌位置记录
			PlayerProxy playerProxy2 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			// Removes this user's stored chapter card position and resets lastSelectLevel to 1
			// before the chapter window opens.
			string card = "ChapterCardPos" + playerProxy2.playerBaseInfo.userID.ToString();
			if(PlayerPrefs.HasKey(card))
				PlayerPrefs.DeleteKey(card);
			pveProxy.lastSelectLevel = 1;
			Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
			break;
		//队伍
		case "procedure_need_team":
			CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
			if (campProxy != null) {
				campProxy.SendGetCampDatas();
			}
			PlayerBaseInfo info = selfInfo.playerBaseInfo;
			// A campID of 0 opens PlayerCampWnd with mBianType cleared; any other id opens
			// PlayerCampMainWnd.
			if(info.campID == 0)
			{
				campProxy.mBianType = false;
				Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, true, null, EUILayer.MaxLayer);
			}
			else
			{
				Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
			}

			break;
		//试炼
		case "procedure_need_trial":
			MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
			mountProxy.SendReqGetMount();
			MainSceneWnd mainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
			mainSceneWnd.OpenHeroTrial(null);
			break;
		//招贤
		case "procedure_need_recruit":
			HeroRecruitProxy.SendReqGetRecruitInfo();
			Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, null, EUILayer.MaxLayer);
			break;
		//人物擂台
		case "procedure_need_arena":
			EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
			Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
		//军团
		case "procedure_need_armyGroup":
			GuildProxy gp = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			// A nonzero leagueID opens the lobby; otherwise the pre window opens and the guild
			// list is requested.
			if(selfInfo.playerBaseInfo.leagueID != 0)
			{
				Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
			}else
			{
				Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false, null, EUILayer.MaxLayer);
				gp.SendReqProGuildList();
			}
			break;
		//炼炁
		case "procedure_need_refiningAndChemicals":
			Game.GetUIManager().OpenWnd(PlayerRecyclingWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
		//商店
		case "procedure_need_shop":			
			Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true, null, EUILayer.MaxLayer);
			MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
			if(mallProxy != null)
			{
				mallProxy.isRecvData = false;
				PlayerShopWnd.mTypeSign = 1; //商店物品
				mallProxy.SendShopDatasItems();
			}
			break;
		//坐骑
		case "procedure_need_mount":
			MountProxy mount = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
			mount.SendReqGetMount();
			Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
		//邮件
		case "procedure_need_postMan":
			//邮递员消失不能点击
			if(m_postmanT != null)
			{
				// The postman can be clicked only while its local x is exactly -12; at any other
				// position the click is ignored.
				if(m_postmanT.transform.localPosition.x != -12f) return;
			}
			MailProxy mailProxy = Facade.Instance.RetrieveProxy(MailProxy.NAME) as MailProxy;
			if(mailProxy != null)
			{
				mailProxy.isRecvData = false;
				mailProxy.SendReqMailIDs();
			}
			Game.GetUIManager().OpenWnd(PlayerMailWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
		//排行榜
		case "procedure_need_rank":
			Game.GetUIManager().OpenWnd(PlayerRankingWnd.NAME, true, false, null, EUILayer.MaxLayer);
			break;
		//活动
		case "procedure_need_battle":
			Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
			ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
			break;
		//征伐
		case "procedure_need_crusade":
			Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
			ActivityProxy.SendReqActivityList(ActivityProxy.ActType._MATERIAL);
			break;
		//大侠论剑
		case "procedure_need_PeakArena":
			Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
			TopArenaProxy.SendReqTopArenaSelfInfo();
			break;
		//商店特价
		case "procedure_need_SpecialShop":			
			Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, true, null, EUILayer.MaxLayer);
			// Crossfades into ShowPose, queues Idle after it and makes Idle the default clip.
			Animation am = PublicFunction.GetComponentByLocalPath<Animation>(SpecialShopNPC.gameObject,"Mesh");
			am.CrossFade("ShowPose");
			am.PlayQueued("Idle");
			am.clip = am.GetClip("Idle");
			break;
		//藏经阁
		case "procedure_need_Tower":
			GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
			getStarProxy.mGetStarNowFloorShow = 0;
			MainSceneWnd InfoSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
			InfoSceneWnd.OpenGetStar(null);
			break;
		//行囊
		case "procedure_need_Artifact":
			// The scene switch runs in a callback sent with the notification, so windows close and
			// MagicalBoxScene is entered only after the loading fade-in ends.
			Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(()=>{
				Game.GetUIManager().CloseAllWndExceptTop();
				MagicalBoxScene scene=Game.GetScenesManager().GetMagicalBoxScene();
				scene.EnterScene(MagicalBoxScene.NAME);
			}));
			break;
		//面馆
		case "procedure_need_bun":
				selfInfo.SendReqGetBun();
				// Only hours are compared. Each role base value is read as two comma-separated
				// times with the hour before a colon, so 7:00,9:00 gives a window from hour 7 up
				// to 9. Outside both windows a notice is shown; inside a window a notice is shown
				// only when the matching bun state is nonzero.
				int nowTime = Game.GetTimeManager().serverDataTime().Hour;
				string breakfast = DBStore.instance.getRoleBase(139).Value;
				string lunch = DBStore.instance.getRoleBase(140).Value;
				string[] breakfastArray = breakfast.Split(',');
				string[] lunchArray = lunch.Split(',');
				string[] breakfastTimeA = breakfastArray[0].Split(':');
				string[] breakfastTimeB = breakfastArray[1].Split(':');
				string[] lunchTimeA = lunchArray[0].Split(':');
				string[] lunchTimeB = lunchArray[1].Split(':');
				int breakfastTimeBefor = int.Parse(breakfastTimeA[0]);
				int breakfastTimeAfter = int.Parse(breakfastTimeB[0]);
				int lunchTimeBefor = int.Parse(lunchTimeA[0]);
				int lunchTimeAfter = int.Parse(lunchTimeB[0]);
				if(nowTime >= 0 && nowTime < breakfastTimeBefor)
				{
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("RecoverSpiritcode1"));
				}
			else if(nowTime >= breakfastTimeBefor && nowTime < breakfastTimeAfter)
			{
				if(selfInfo.bunState.bunStateAM == 0)
				{
				}else
				{
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("RecoverSpiritcode2"));
				}
			}
			else if(nowTime >= breakfastTimeAfter && nowTime < lunchTimeBefor)
			{
				Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("RecoverSpiritcode2"));
			}
			else if(nowTime >= lunchTimeBefor && nowTime < lunchTimeAfter)
			{
				if(selfInfo.bunState.bunStatePM == 0)
				{
				}else
				{
					Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("0xD007"));
				}
			}
			else {Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("0xD007"));}		
			break;
		//雪人
		case "procedure_need_Snowman":
			SnowManProxy.SendReqSnowBaseInfo();
			Game.GetUIManager().OpenWnd(SnowManWnd.NAME, true, true, null, EUILayer.MaxLayer);
			break;
				
		default:
			break;
		}
	}

	/// <summary>
	/// Hides the NPC and spawns an active copy of SpecialShopNPCClone with its parent, scale and
	/// local position. The copy is destroyed after 18 seconds.
	/// </summary>
	public void EndLessTimeDo()
	{
		SpecialShopNPC.SetActive(false);
		
		GameObject clonePrj = GameObject.Instantiate(SpecialShopNPCClone.gameObject);
		clonePrj.transform.parent = SpecialShopNPCClone.transform.parent;
		clonePrj.transform.localScale = SpecialShopNPCClone.transform.localScale;
		clonePrj.transform.localPosition = this.SpecialShopNPCClone.transform.localPosition;
		clonePrj.SetActive(true);
		Destroy(clonePrj, 18);
	}
	void Update(){
	}
}
