/*
 * Drives the guild city siege screen. Init takes city and player-list snapshots from
 * LeagueFightProxy and fills the win counts, the player's HP bar, the attack or defence panel
 * picked by byAttackOrDefend, the gate HP bar and the bombardment countdown. Start then finds the
 * scene's camera and effect templates, picks the attacker or defender stand point and loads the
 * player's model asynchronously; the load callbacks replace whatever stood on that point, add a
 * shadow, and LateUpdate keeps the HP label over it. A once-per-second timer polls city info,
 * counts the bombardment down, fires a rocket effect at a random second and, at zero, shakes the
 * camera and spawns explosions. The opponent lists show at most five rows, and row clicks send
 * fight requests or a throttled list refresh.
 */
using UnityEngine;
using System.Collections;
using System;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using System.Collections.Generic;

/// <summary>
/// Init must run before this component's Start, because Start calls CloneModel, which reads
/// cityInfo.byAttackOrDefend; CloseInvoke must be called to stop the per-second timer that Start
/// begins.
/// </summary>
public class UI_LeagueCityWnd : MonoBehaviour {

    /// <summary>
    /// Snapshot of the proxy's city data; only Init reassigns it, so panels and requests built from
    /// it use the values current at the last Init.
    /// </summary>
    private SanGuo.Protocol.NGAckCityInfo cityInfo;						//城市信息
	/// <summary>
	/// Replaced by Init and SetUserList; the row callbacks and MSGEmabttle index straight into its
	/// userInfo list with the row index.
	/// </summary>
	private LeagueFightProxy.UserInfoList userInfo;							//玩家列表

	private LeagueFightProxy leagueFightProxy;

	public UILegionWarCommonPart mUILegionWarCommonPart;					//宝箱

	public PUIWrapContent offensiveWrap;									//进攻队列总面板
	public PUIWrapContent guardWrap;										//防守队列总面板

	public GuildWarCityRank offensiveRank;									//进攻排名
	public GuildWarCityRank guardRank;										//防守排名

	public GameObject gateObj;												//城门面板

	public GameObject offensivePar;											//进攻面板
	public GameObject guardPar;												//防守面板

	public UILabel attackNum;												//进攻胜利次数
	public UILabel defenseNum;												//防守胜利次数

	public GameObject refreshBtn;											//刷新按钮
	public GameObject refreshBtn1;											//刷新按钮
	public GameObject heroLabel;											//英雄血条面板

	private Camera m_mainCamera;											//相机
	private GameObject modelPar;											//进攻武将位置
	private GameObject modelPar1;											//防守武将位置
	/// <summary>
	/// Offset passed to CaculateNguiPos, lifting the HP label 70 units above the model's projected
	/// point.
	/// </summary>
	private Vector2 modelPos = new Vector2(0,70);

	private GameObject heroModel;											//进攻武将模型
	private GameObject heroModel1;											//防守武将模型
	private GameObject mountModel;											//进攻坐骑模型
	private GameObject mountModel1;											//防守坐骑模型

    /// <summary>
    /// Seconds until the next bombardment, loaded by SetGateObj and lowered by one on each timer
    /// tick; once it passes zero it sits at -1 until SetGateObj loads it again.
    /// </summary>
    private int dwNextAttackCountDown;                                     //下次攻击倒计时
    private GameObject cityTime;                                            //倒计时标签
	private List<GameObject> effObj = new List<GameObject>();		//攻击时特效
	private List<GameObject> skyEffObj = new List<GameObject>();	//天空特效
	/// <summary>
	/// Live copies spawned by the latest PlayModelEffect; DestroyEff destroys them and empties the
	/// list.
	/// </summary>
	private List<GameObject> currentEffObjs = new List<GameObject>();	//当前召唤出的特效

	/// <summary>
	/// Countdown value at which the rocket effect fires; fiveSecondRun compares it for exact
	/// equality, so a value the countdown never reaches means no rocket.
	/// </summary>
	private int playSkyEffObjTime = 1;								//检查召唤天气炸弹用S数

	/// <summary>
	/// Sets the first rocket second, finds the camera and templates, starts the model load, starts
	/// the timer, then wires both refresh buttons to the same throttled handler.
	/// </summary>
	void Start() {

		// The integer overload of Random.Range excludes its upper bound, so the first rocket fires
		// when the countdown reads a value from 1 to 19.
		playSkyEffObjTime = UnityEngine.Random.Range(1,20);			//选取随机数

		CloneModel ();

		// Despite its name, fiveSecondRun repeats every 1 second; the zero delay makes the first
		// tick run at once.
		InvokeRepeating ("fiveSecondRun",0,1);

		UIEventListener.Get (refreshBtn).onClick = MSGRefresh;
		UIEventListener.Get (refreshBtn1).onClick = MSGRefresh;
	}

	/// <summary>
	/// Stops the per-second timer; in this class only Start starts it again.
	/// </summary>
	public void CloseInvoke(){

		CancelInvoke ("fiveSecondRun");
	}

	void Update() {

	}

	/// <summary>
	/// Runs after every Update of the frame, so the camera and model positions used for the label
	/// are final for that frame.
	/// </summary>
	void LateUpdate() {

		UpdateHandle ();
	}

	private void UpdateHandle() {

		ShowDiirplateUpdate ();
	}

	/// <summary>
	/// Projects modelPar through the main camera into NGUI space, using the UI root height to
	/// scale, and moves heroLabel there with z forced to 0 so the label stays on the UI plane;
	/// needs m_mainCamera and modelPar from CloneModel.
	/// </summary>
	private void ShowDiirplateUpdate() {

		Vector3 playerPosition = Util.CaculateNguiPos(m_mainCamera, modelPar.transform, modelPos, Game.GetUIRootSize().y);
		Vector3 particPos = new Vector3(playerPosition.x, playerPosition.y, 0f);
		heroLabel.transform.localPosition = particPos;
	}

	/// <summary>
	/// Picks i from 0 to 2 and spawns i+1 explosions. For i = 2: three copies one second apart, the
	/// camera shake stops at 3.3 s and the copies are destroyed at 6 s; for i = 0: one copy, stop
	/// at 1.1 s, destroy at 2 s.
	/// </summary>
	private void PlayModelEffect() {					//播放模型爆炸特效

		int i = UnityEngine.Random.Range (0, 3);

		// Swapping in a new list means DestroyEff later works on the copies from this call.
		currentEffObjs = new List<GameObject> ();	

		StartCoroutine (CloneEffect(i));	

		// The tween runs from the stored position shifted by (-0.1, +0.1, 0) back to the stored
		// position, giving the shake; CloseCameMove later turns the tween off.
		Vector3 old = m_mainCamera.transform.localPosition;
		m_mainCamera.GetComponent<TweenPosition> ().from = old - new Vector3(0.1f,-0.1f,0);
		m_mainCamera.GetComponent<TweenPosition> ().to = old;
		m_mainCamera.GetComponent<TweenPosition> ().enabled = true;


		// Both delays grow with the number of explosions, so the shake and the cleanup outlast the
		// last copy, which appears i seconds after the first.
		Invoke ("CloseCameMove",1.1f*(i+1));			//恢复相机坐标

		Invoke ("DestroyEff",2*(i+1));					//销毁特效

	}

	/// <summary>
	/// Spawns one rocket copy from a template and rolls the next rocket second before returning.
	/// </summary>
	private void PlaySkyEffObj() 					{	//播放天空炸弹飞行特效

		// Called while the countdown still equals the old roll, so the new value falls in 0 to
		// countdown-1. Example: at 40 it rolls 0..39 and can fire again later in the same
		// countdown; at 0, Range(0,0) returns 0.
		playSkyEffObjTime = UnityEngine.Random.Range(0,dwNextAttackCountDown);	//重截取随机数

		int i = UnityEngine.Random.Range (0,2);

		// The copy takes the template's parent and local transform, so it appears where the
		// template sits in the scene.
		GameObject go = GameObject.Instantiate (skyEffObj [i]);

		go.transform.parent = skyEffObj [i].transform.parent;			//安排特效位置
		go.transform.localScale = skyEffObj [i].transform.localScale;
		go.transform.localPosition = skyEffObj [i].transform.localPosition;
		go.transform.localRotation = skyEffObj [i].transform.localRotation;

		Game.GetAudioManager ().PlayUIAudio (700033);					//播放飞行音效

		go.SetActive (true);

		// Each rocket copy is destroyed 2 seconds after it is shown, apart from the explosion
		// cleanup.
		StartCoroutine (DestroySkyEff (go,2));							//销毁特效


	}

	private IEnumerator DestroySkyEff(GameObject go, float time) {

		yield return new WaitForSeconds(time);

		GameObject.Destroy (go);
	}

	/// <summary>
	/// Coroutine that spawns copies of effObj[0] through effObj[sum], one per second, each placed
	/// like its template and recorded in currentEffObjs for DestroyEff.
	/// </summary>
	private IEnumerator CloneEffect(int sum) {						//实例话爆炸特效

		for (int i = 0; i < sum + 1; i++) {

			if (i < effObj.Count) {

				// A missing template is skipped without the one-second wait, so the remaining
				// copies move earlier.
				if (effObj [i]) {

					GameObject go = GameObject.Instantiate (effObj [i].gameObject);

					go.transform.parent = effObj [i].transform.parent;  //安排特效位置
					go.transform.localScale = effObj [i].transform.localScale;
					go.transform.localPosition = effObj [i].transform.localPosition;
					go.transform.localRotation = effObj [i].transform.localRotation;

					go.SetActive (true);

					Game.GetAudioManager().PlayUIAudio(700033);					//播放爆炸音效

					currentEffObjs.Add (go);					//将当前召唤出的特效存入数组

					// Spacing the copies one second apart staggers the blasts and their sounds.
					yield return new WaitForSeconds (1);
				}
			}
		}
	}

	/// <summary>
	/// Destroys every copy recorded by the current PlayModelEffect; copies that CloneEffect spawns
	/// after this call stay until a later DestroyEff.
	/// </summary>
	private void DestroyEff(){						//销毁特效

		if (currentEffObjs.Count > 0) {
			for (int i = 0; i < currentEffObjs.Count; i++) {

				GameObject.Destroy (currentEffObjs [i]);
			}
		}

		currentEffObjs.Clear ();	
	}

	private void CloseCameMove(){					//结束相机震动
		m_mainCamera.GetComponent<TweenPosition> ().enabled = false;
	}

	/// <summary>
	/// Fills the explosion and rocket template lists from fixed paths under AllCameras, grabs the
	/// main camera, chooses the stand point from the player's side and starts loading the player's
	/// model.
	/// </summary>
	private void CloneModel() {						//实例话模型

		effObj = new List<GameObject> ();
		skyEffObj = new List<GameObject>();

		GameObject go = GameObject.Find ("AllCameras");

		m_mainCamera = PublicFunction.GetComponentByLocalPath<Camera> (go,"MajorMoveCamera1/Main Camera").GetComponent<Camera>();

		effObj.Add (PublicFunction.GetComponentByLocalPath<Transform>(go,"MajorMoveCamera1/GuildBattleEffect002_a").gameObject);	//爆炸
		effObj.Add (PublicFunction.GetComponentByLocalPath<Transform>(go,"MajorMoveCamera1/GuildBattleEffect002_b").gameObject);	//爆炸
		effObj.Add (PublicFunction.GetComponentByLocalPath<Transform>(go,"MajorMoveCamera1/GuildBattleEffect002_e").gameObject);	//爆炸

		skyEffObj.Add (PublicFunction.GetComponentByLocalPath<Transform>(go,"MajorMoveCamera1/GuildBattleEffect002_d").gameObject);//火箭
		skyEffObj.Add (PublicFunction.GetComponentByLocalPath<Transform>(go,"MajorMoveCamera1/GuildBattleEffect002_d").gameObject);//火箭

		// Side 0 uses stand point "1" under the camera's parent; any other value uses "2".
		if (cityInfo.byAttackOrDefend == 0) {
			modelPar = PublicFunction.GetComponentByLocalPath<Transform>(m_mainCamera.transform.parent.gameObject,"1").gameObject;	//实例话进攻位置
		}
		else {
			modelPar = PublicFunction.GetComponentByLocalPath<Transform>(m_mainCamera.transform.parent.gameObject,"2").gameObject;	//实例话防守位置
		}

		

		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
		
		Hero main_hero = DBStore.instance.getHero((int)playerProxy.mainRoleID); //英雄
		Skin main_mount = DBStore.instance.getSkin((int)mountProxy.mountBaseInfo.NSkin);//坐骑
		
		int roleID = (int)playerProxy.mainRoleID;
		int levelIndex = CampProxy.mLastSelfRank;


		var roleModel = "";


		// The picture ID is looked up in the avatar table first and in the hero table only if the
		// avatar table lacks it.
		if ( DBStore.instance.RoleAvatarDic().ContainsKey((int)playerProxy.playerPicID) )
		{
			roleModel = DBStore.instance.getRoleAvatar((int)playerProxy.playerPicID).Model;
		}
		else
		{
			roleModel = DBStore.instance.getHero((int)playerProxy.playerPicID).Model;
		}
		
		
		List<string> modelList = new List<string>();
		modelList.Add(roleModel);

	    // Only the role model key is requested, and it is also passed as userData so the callback
	    // can tell the role asset apart by key.
	    Game.GetResourceManager().LoadResListByKeys(modelList,new ResourceManager.ResListLoadFinishDelegate(OnAssetListLoadFinish),roleModel);

	}

	/// <summary>
	/// Loads the rank-based role model and the mount model for the point "3" under
	/// MajorMoveCamera2, then hands them to OnAssetListLoadFinish1 with the role key as userData.
	/// </summary>
	private void CloneModel1() {					//实例话模型(防守模型)

		GameObject go = GameObject.Find ("AllCameras");

		m_mainCamera = PublicFunction.GetComponentByLocalPath<Camera> (go,"MajorMoveCamera1/Main Camera").GetComponent<Camera>(); 
		modelPar1 = PublicFunction.GetComponentByLocalPath<Transform> (go.gameObject,"MajorMoveCamera2/GateTowerPatrol_right/3").gameObject;

		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
		
		Hero main_hero = DBStore.instance.getHero((int)playerProxy.mainRoleID); //英雄
		Skin main_mount = DBStore.instance.getSkin((int)mountProxy.mountBaseInfo.NSkin);//坐骑
		
		int roleID = (int)playerProxy.mainRoleID;
		int levelIndex = CampProxy.mLastSelfRank;
		
		string roleModel = mountProxy.GetRoleModelByTitleID(roleID, levelIndex);
		string mountModel = mountProxy.GetMountModelByID((int)mountProxy.mountBaseInfo.NSkin);
		
		List<string> modelList = new List<string>();
		
		modelList.Add(roleModel);
		modelList.Add(mountModel);
		
		Game.GetResourceManager().LoadResListByKeys(modelList,new ResourceManager.ResListLoadFinishDelegate(OnAssetListLoadFinish1),roleModel);		
	}

	/// <summary>
	/// Sorts the loaded assets into slot 0 for keys containing the role key and slot 1 for all
	/// others. Dictionary.Add throws if two assets land in the same slot, so the load is expected
	/// to hold one role and at most one other asset.
	/// </summary>
	private void OnAssetListLoadFinish(Dictionary<string, UnityEngine.Object> objDic, object userData) {

		Dictionary<int,UnityEngine.Object> tmpDic = new Dictionary<int, UnityEngine.Object>();
		
		bool hasBag = false;
		//加载坐骑和包
		foreach	(KeyValuePair<string, UnityEngine.Object> keyPair in objDic)
		{
			//判断keypair是什么类型,是角色模型，坐骑模型
			if ( keyPair.Key.Contains(userData.ToString()))
			{
				//是角色
				tmpDic.Add(0,keyPair.Value);
			}
			else
			{
				//坐骑
				tmpDic.Add(1,keyPair.Value);
			}
		}
			
		// Slot 0 must exist; a load with no key containing the role key throws a
		// KeyNotFoundException here.
		CreateHeroModel(userData.ToString(),tmpDic[0]);
		
		// The mount is built only when a second asset arrived, and only after the hero, because
		// CreateMountModel reparents heroModel.
		if ( tmpDic.Count > 1 )
		{	
			CreateMountModel(userData.ToString(),tmpDic[1]);
		}
	}


	/// <summary>
	/// Same sorting as OnAssetListLoadFinish, but it builds the models on the defender point
	/// modelPar1.
	/// </summary>
	private void OnAssetListLoadFinish1(Dictionary<string, UnityEngine.Object> objDic, object userData) {

		Dictionary<int,UnityEngine.Object> tmpDic = new Dictionary<int, UnityEngine.Object>();
		
		bool hasBag = false;
		//加载坐骑和包
		foreach	(KeyValuePair<string, UnityEngine.Object> keyPair in objDic)
		{
			//判断keypair是什么类型,是角色模型，坐骑模型
			if ( keyPair.Key.Contains(userData.ToString()))
			{
				//是角色
				tmpDic.Add(0,keyPair.Value);
			}
			else
			{
				//坐骑
				tmpDic.Add(1,keyPair.Value);
			}
		}
		
		CreateHeroModel1(userData.ToString(),tmpDic[0]);
		
		if ( tmpDic.Count > 1 )
		{	
			CreateMountModel1(userData.ToString(),tmpDic[1]);
		}
	}
	
	/// <summary>
	/// Clears the stand point, places the new model at its origin with scale 2 and starts an
	/// asynchronous shadow load.
	/// </summary>
	private void CreateHeroModel(string key, UnityEngine.Object obj, object userData = null) {

		List<GameObject> tmpList = new List<GameObject>();
		
		foreach (Transform t in modelPar.gameObject.GetComponentsInChildren<Transform>())
		{
			tmpList.Add(t.gameObject);
		}
		// GetComponentsInChildren includes modelPar itself as the first entry, so starting at 1
		// keeps the point and removes the old model and shadow. DestroyImmediate removes them at
		// once, before the new model is added.
		for (int i = 1; i < tmpList.Count; i++)
		{
			if ( tmpList.Count > 1 )
			{	
				GameObject.DestroyImmediate(tmpList[i]);
			}
		}
		
		UnityEngine.GameObject model =  UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;

		float currScale = model.transform.lossyScale.x;
		float factor = 2f;
		
		model.transform.parent = modelPar.transform;
		model.transform.localRotation = Quaternion.identity;
		model.transform.localPosition = Vector3.zero;
		model.transform.localScale = new Vector3(factor,factor,factor);


		// Stored so CreateMountModel can seat the hero; the shadow load that follows is also
		// parented to modelPar and is therefore cleared by the next call.
		heroModel = model;
		

		//加载模型阴影
		Game.GetResourceManager().LoadResByKey("ActorShadow", new ResourceManager.ResLoadFinishDelegate(CreateHeroShadow), null);

	}

	/// <summary>
	/// Same as CreateHeroModel for the defender point modelPar1, storing heroModel1 and loading its
	/// shadow through CreateHeroShadow1.
	/// </summary>
	private void CreateHeroModel1(string key, UnityEngine.Object obj, object userData = null) {

		List<GameObject> tmpList = new List<GameObject>();
		
		foreach (Transform t in modelPar1.gameObject.GetComponentsInChildren<Transform>())
		{
			tmpList.Add(t.gameObject);
		}
		for (int i = 1; i < tmpList.Count; i++)
		{
			if ( tmpList.Count > 1 )
			{	
				GameObject.DestroyImmediate(tmpList[i]);
			}
		}
		
		UnityEngine.GameObject model =  UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;
		
		float currScale = model.transform.lossyScale.x;
		float factor = 2f;
		
		model.transform.parent = modelPar1.transform;
		model.transform.localRotation = Quaternion.identity;
		model.transform.localPosition = Vector3.zero;
		model.transform.localScale = new Vector3(factor,factor,factor);
		


		heroModel1 = model;
		
		//加载模型阴影
		Game.GetResourceManager().LoadResByKey("ActorShadow", new ResourceManager.ResLoadFinishDelegate(CreateHeroShadow1), null);
		
	}


	/// <summary>
	/// Places the mount at the stand point and seats the already created heroModel on the mount's
	/// actorMeshPosPoint, so CreateHeroModel must have run first.
	/// </summary>
	private void CreateMountModel(string key, UnityEngine.Object obj, object userData = null) {
		
		UnityEngine.GameObject model =  UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;
		
		float currScale = model.transform.localScale.x;
		float factor = 2f;

		model.transform.parent = modelPar.transform;
		model.transform.localRotation = Quaternion.identity;
		model.transform.localPosition = Vector3.zero;
	

		mountModel = model;

		// Local position and rotation are reset after reparenting so the hero sits exactly on the
		// mount's seat point.
		heroModel.transform.parent = mountModel.GetComponent<Battle.MountCfg>().actorMeshPosPoint;
		heroModel.transform.localPosition = Util.zeroVec3;
		heroModel.transform.localRotation = Util.indentityQuaternion;

		model.transform.localScale = new Vector3(factor,factor,factor);

		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		HeroTrialProxy heroTrialProxy = Facade.Instance.RetrieveProxy (HeroTrialProxy.NAME) as HeroTrialProxy;
		bool  isDead = false;
		
		//待死亡清理列表中判断是否死亡
		if (heroTrialProxy.trialOneselfHeroList.ContainsKey(playerProxy.mainRoleID)) {
			
			if (heroTrialProxy.trialOneselfHeroList[playerProxy.mainRoleID].isDie) 
			{
				if(playerProxy.playerBaseInfo.resurrection <= 0)
				{
					heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Dizzy");
					mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Dizzy");
				}
				else
				{
					heroModel.transform.Find ("Mesh").GetComponent<Animation> ().CrossFade ("Idle");
					mountModel.transform.Find ("Mesh").GetComponent<Animation> ().CrossFade ("Idle");
				}
				
			}
			else
			{
				heroModel.transform.Find ("Mesh").GetComponent<Animation> ().CrossFade ("Idle");
				mountModel.transform.Find ("Mesh").GetComponent<Animation> ().CrossFade ("Idle");
			}	
		}
	}

	/// <summary>
	/// Builds the defender-side mount at scale 1, seats heroModel1 on it and starts a looping Run
	/// on both.
	/// </summary>
	private void CreateMountModel1(string key, UnityEngine.Object obj, object userData = null) {
		
		UnityEngine.GameObject model =  UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;
		
		float currScale = model.transform.localScale.x;
		float factor = 1f;
		
		model.transform.parent = modelPar1.transform;
		model.transform.localRotation = Quaternion.identity;
		model.transform.localPosition = Vector3.zero;
		
		
		mountModel1 = model;
		
		heroModel1.transform.parent = mountModel1.GetComponent<Battle.MountCfg>().actorMeshPosPoint;
		heroModel1.transform.localPosition = Util.zeroVec3;
		heroModel1.transform.localRotation = Util.indentityQuaternion;
		
		model.transform.localScale = new Vector3(factor,factor,factor);


		Animation heroAni = heroModel1.transform.Find("Mesh").GetComponent<Animation>();	
		Animation mountAni = mountModel1.transform.Find("Mesh").GetComponent<Animation>();				
		
		heroAni.CrossFade ("Run");
		mountAni.CrossFade ("Run");
				
		// Queuing Run again and making it the default clip keeps the run going after the
		// cross-fade finishes.
		heroAni.PlayQueued("Run");
		heroAni.clip = heroAni.GetClip ("Run");

		mountAni.PlayQueued("Run");
		mountAni.clip = mountAni.GetClip ("Run");
		
	}

	/// <summary>
	/// The shadow goes under modelPar, 0.2 up and stretched to 1.8 × 1.2 × 3, so it follows the
	/// stand point rather than the model.
	/// </summary>
	private void CreateHeroShadow(string key, UnityEngine.Object obj, object userData) {
		
		UnityEngine.GameObject shadow =  UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;
		
		shadow.transform.parent = modelPar.transform;
		shadow.transform.localPosition = new Vector3(0f,0.2f,0f);
		shadow.transform.localScale = new Vector3(1.8f,1.2f,3f);
		
	}

	private void CreateHeroShadow1(string key, UnityEngine.Object obj, object userData) {
		
		UnityEngine.GameObject shadow =  UnityEngine.GameObject.Instantiate(obj) as UnityEngine.GameObject;
		
		shadow.transform.parent = modelPar1.transform;
		shadow.transform.localPosition = new Vector3(0f,0.2f,0f);
		shadow.transform.localScale = new Vector3(1.8f,1.2f,3f);
		
	}

	/// <summary>
	/// Pulls the city and list snapshots, fills the win counts and the player HP bar, shows the
	/// panel for the player's side, then always sets the gate bar, the countdown, the city title
	/// and the treasure part.
	/// </summary>
	public void Init() {

		cityTime = PublicFunction.GetComponentByLocalPath<Transform>(gateObj,"CityTime").gameObject;

		leagueFightProxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
		cityInfo = leagueFightProxy.cityInfo;							//城市信息
        userInfo = leagueFightProxy.userInfoList;						//玩家列表

		attackNum.text = string.Format("[b]{0}{1}",cityInfo.dwAttackNum,Game.GetLanguageByKey("LJY1"));
		defenseNum.text = string.Format("[b]{0}{1}",cityInfo.dwDefendNum,Game.GetLanguageByKey("LJY1"));


		GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(heroLabel,"Spr").gameObject;

		// The bar width is 80 × current/max HP; for 300 of 1200 it is 20. At zero HP it is drawn
		// full width in black instead of empty.
		if (cityInfo.dwCurrentHp != 0) {
			go.GetComponent<UISprite>().SetDimensions((int)(80*((float)cityInfo.dwCurrentHp / (float)cityInfo.dwHpMax)),17);
			go.GetComponent<UISprite>().color = Color.red;
		}
		else {
			go.GetComponent<UISprite>().SetDimensions(80,17);
			go.GetComponent<UISprite>().color = Color.black;
		}

		// Side 0 shows the attack panel and side 1 the defence panel; any other value leaves both
		// panels as they were.
		if (cityInfo.byAttackOrDefend == 0) {

			ShowOffensive ();					//显示进攻信息
		}

		if (cityInfo.byAttackOrDefend == 1) {

			ShowGuard ();						//显示防守信息
		}
			

			// The gate and countdown are set for both sides, so the bombardment timer runs
			// whichever panel is shown.
			SetGateObj ();							//城门模型

			mUILegionWarCommonPart.RefreshSelfInfo ();				//宝箱

			// The treasure part gets its own countdown from the proxy, separate from the
			// bombardment countdown.
			mUILegionWarCommonPart.ActCountDownTime = (int)leagueFightProxy.countDown;
		
	}

	/// <summary>
	/// Takes the latest list from the proxy and rebuilds the rows for the player's side; it uses
	/// the side stored at the last Init.
	/// </summary>
	public void SetUserList() {									//设置用户排名列表

		userInfo = leagueFightProxy.userInfoList;						//玩家列表

		if (cityInfo.byAttackOrDefend == 0) {
			ShowOffensiveItem();			//显示队列信息
		}

		if (cityInfo.byAttackOrDefend == 1) {

			ShowGuardItem();				//显示队列信息
		}

	}

	public void UserAlive() {					//武将定时器

		mUILegionWarCommonPart.UserAlive ();
	}

	/// <summary>
	/// Shows the attack panel, hides the defence panel, then fills the attack rank and the player's
	/// own card.
	/// </summary>
	private void ShowOffensive() {				//进攻面板

		offensivePar.SetActive (true);
		guardPar.gameObject.SetActive (false);

		offensiveRank.Init (false);				//进攻排名面板

		OffensiveInitSelfData ();				//进攻该玩家信息
	}

	private void ShowGuard() {					//防守面板

		offensivePar.SetActive (false);
		guardPar.gameObject.SetActive (true);

		guardRank.Init(false);					//防守排名面板

		GuardInitSelfData ();					//防守该玩家信息
	}
		
	/// <summary>
	/// Sets the city title, the gate HP bar and label, and reloads the bombardment countdown.
	/// </summary>
	private void SetGateObj() {				//血条

		GameObject SSpr = PublicFunction.GetComponentByLocalPath<Transform>(gateObj,"SBG/SSpr").gameObject;		//城门血条
		GameObject CityHP = PublicFunction.GetComponentByLocalPath<Transform>(gateObj,"CityHP").gameObject;		//城门上的剩余血条赋值

		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel> (mUILegionWarCommonPart.gameObject, "Top/Title/Label");
		Name.text = Game.GetLanguageByKey (DBStore.instance.getGuildBattleCity ((int)cityInfo.byCityId).CityNameLangId);

        // Width is 270 × gate HP / max; 500 of 1000 gives 135.
        SSpr.GetComponent<UISprite>().SetDimensions((int)(270*((float)cityInfo.dwGateHp / (float)cityInfo.dwGateHpMax)),16);
		CityHP.GetComponent<UILabel>().text = String.Format("[b]{0}/{1}",cityInfo.dwGateHp,cityInfo.dwGateHpMax);

		// Reloading here restarts a countdown that had stopped at -1; the pending rocket second is
		// not rolled again.
		dwNextAttackCountDown = (int)cityInfo.dwNextAttackCountDown;
	}

    /// <summary>
    /// Per-second tick: polls city info, fires the rocket at its rolled second, and runs the
    /// countdown and label while it is not negative.
    /// </summary>
    void fiveSecondRun() {

        // During a battle the whole tick is skipped, so the countdown freezes and no requests or
        // effects happen.
        if (leagueFightProxy.IsBattle)
            return;

        // Sends a city info request whenever at least 5 seconds of server time have passed since
        // the proxy's last request time.
        if(Game.GetTimeManager().serverTime - leagueFightProxy.ReqCityInfoTime >= 5)
        {
			LeagueFightProxy.SendReqCityInfo (cityInfo.byCityId);
        }

		// Checked before the countdown drops, so it matches the value shown on this tick.
		if (playSkyEffObjTime == dwNextAttackCountDown)	
			PlaySkyEffObj();							//播放天空特效

		// At -1 the block is skipped, so the label and effects stay put until SetGateObj reloads
		// the countdown.
		if (dwNextAttackCountDown >= 0) {

			// At zero a fresh city info request goes out straight away, on top of the 5-second
			// poll, and the explosions play.
			if (dwNextAttackCountDown == 0) {		//倒数为0时刷新界面信息，播放模型超级炸弹爆炸特效

				LeagueFightProxy.SendReqCityInfo (cityInfo.byCityId);

				PlayModelEffect();
			}


			// Shows minutes and seconds between language strings; 125 seconds gives 2 and 5, with
			// seconds not zero-padded.
			cityTime.GetComponent<UILabel>().text = string.Format("[b]{0}{1}{2}{3}{4}",
                Game.GetLanguageByKey("GuildBattleTitle00010"),
                                  dwNextAttackCountDown / 60,
                Game.GetLanguageByKey("GuildBattleTitle00030"),
                                  dwNextAttackCountDown % 60,
                Game.GetLanguageByKey("GuildBattleTitle00031"));

            dwNextAttackCountDown--;
		}
	}

	/// <summary>
	/// Sets up the attack wrap with at most five rows drawn by InitDefenseLine; unlike
	/// ShowOffensiveItem, an empty list gives zero rows.
	/// </summary>
	private void ShowDefenseLine() {			//队列

		UISprite tab1 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/BGSliced1");		//队列
		UISprite tab2 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/BGSliced2");		//队列
		UISprite tab3 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/BGSliced3");		//队列

        Debug.Log("当前人数"+userInfo.userInfo);

        int sum = userInfo.userInfo.Count;					//队列数量	

        if (sum >= 5)
            sum = 5;

		offensiveWrap.maxNum = sum;


		offensiveWrap.first = 0;

		offensiveWrap.updateItemCallback = InitDefenseLine;									//显示玩家列表
		offensiveWrap.clickCallback = MSGEmabttle;											//处理玩家列表点击
		
		offensiveWrap.Reset ();

		// The scroll view is turned off so the capped row set cannot be dragged.
		offensiveWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
	}


	/// <summary>
	/// Sets up the attack wrap with at most five rows drawn by InitOffensiveItemDataMain, with
	/// clicks sent to MSGEmabttle.
	/// </summary>
	private void ShowOffensiveItem() {			//队列

		UISprite tab1 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/BGSliced1");		//队列
		UISprite tab2 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/BGSliced2");		//队列
		UISprite tab3 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/BGSliced3");		//队列

		int sum = userInfo.userInfo.Count;					//队列数量	

		if (sum >= 5)
			sum = 5;


		offensiveWrap.maxNum = sum;

		// An empty list still gives one row, which the item callback then draws as the free
		// Occupation slot.
		if (offensiveWrap.maxNum == 0)
			offensiveWrap.maxNum = 1;

		if (offensiveWrap.maxNum == 0)
			offensiveWrap.maxNum = 1;
		
		offensiveWrap.first = 0;

		offensiveWrap.updateItemCallback = InitOffensiveItemDataMain;									//显示玩家列表
		offensiveWrap.clickCallback = MSGEmabttle;											//处理玩家列表点击
		
		offensiveWrap.Reset ();

		offensiveWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
	}

	/// <summary>
	/// Draws one attack row: the Occupation slot when the list is empty or missing, otherwise the
	/// opponent at that index with icon, name, power and HP bar.
	/// </summary>
	private void InitOffensiveItemDataMain(GameObject item , int index) {		//进攻玩家列表

		GameObject NPC = PublicFunction.GetComponentByLocalPath <Transform>(item.gameObject , "NPC").gameObject;
		GameObject Occupation = PublicFunction.GetComponentByLocalPath <Transform>(item.gameObject , "Occupation").gameObject;

		if (userInfo == null || userInfo.userInfo == null || userInfo.userInfo.Count <= 0) {			//空闲
			NPC.SetActive(false);
			Occupation.SetActive(true);
		}
		else {
			// Rows are capped at the list size (at most five), so index stays inside the list
			// whenever the list has entries.
			LeagueFightProxy.UserInfo info = userInfo.userInfo[index];

			NPC.SetActive(true);
			Occupation.SetActive(false);

			GameObject BuyBtn = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;		//挑战按钮
			UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");						//头像
			UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");							//名字
			UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");							//战力
			UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");							//血量
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");							//血量背景
			GameObject pan = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;			//选中状态
	
			// HP bar width is 150 × current/max; 600 of 1000 gives 90. At zero or below the bar is
			// hidden.
			if (info.info.dwCurrentHp <= 0) {
				Spr.enabled = false;
			} else {
				Spr.enabled = true;
				Spr.SetDimensions((int)(150 * ((float)info.info.dwCurrentHp / info.info.dwMaxHp)),14);
			}

			BuyBtn.SetActive(true);

			pan.SetActive(true);

			SetPic(Icon.gameObject, (int)info.showInfo.avatarId, 10);

			Name.text = string.Format("[b]{0}",info.showInfo.roleName);
			Text.text = string.Format("[b]{0}",info.info.dwPower);
		}
	}

	/// <summary>
	/// Draws rows the same way as InitOffensiveItemDataMain, reading the same shared userInfo list.
	/// </summary>
	private void InitDefenseLine(GameObject item , int index) {					//防守队列

		GameObject NPC = PublicFunction.GetComponentByLocalPath <Transform>(item.gameObject , "NPC").gameObject;
		GameObject Occupation = PublicFunction.GetComponentByLocalPath <Transform>(item.gameObject , "Occupation").gameObject;

		if (userInfo == null || userInfo.userInfo == null || userInfo.userInfo.Count <= 0) {			//空闲
			NPC.SetActive(false);
			Occupation.SetActive(true);
		}
		else {
			LeagueFightProxy.UserInfo info = userInfo.userInfo[index];

			NPC.SetActive(true);
			Occupation.SetActive(false);

			GameObject BuyBtn = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;		//挑战按钮
			UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");						//头像
			UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");							//名字
			UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");							//战力
			UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");							//血量
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");							//血量背景
			GameObject pan = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;			//选中状态

			if (info.info.dwCurrentHp <= 0) {
				Spr.enabled = false;
			} else {
				Spr.enabled = true;
				Spr.SetDimensions((int)(150 * ((float)info.info.dwCurrentHp / info.info.dwMaxHp)),14);
			}
			BuyBtn.SetActive(true);

			pan.SetActive(true);
			
			SetPic(Icon.gameObject, (int)info.showInfo.avatarId, 10);
			
			Name.text = string.Format("[b]{0}",info.showInfo.roleName);
			Text.text = string.Format("[b]{0}",info.info.dwPower);
		}
	}


	/// <summary>
	/// Defence rows are capped at five, but with no minimum of one, so an empty list shows no rows
	/// and no Occupation slot.
	/// </summary>
	private void ShowGuardItem() {				//防守队列

		int sum = userInfo.userInfo.Count;					//队列数量	

		if (sum >= 5)
			sum = 5;


		guardWrap.maxNum = sum;
		
		
		guardWrap.first = 0;
		
		guardWrap.updateItemCallback = InitGuardItemDataMain;									//显示玩家列表
		guardWrap.clickCallback = MSGEmabttle;											//处理玩家列表点击
		
		guardWrap.Reset ();

		guardWrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
	}
	
	/// <summary>
	/// Same drawing rules as the attack rows: Occupation when empty, otherwise the opponent at the
	/// index.
	/// </summary>
	private void InitGuardItemDataMain(GameObject item , int index) {	//防守玩家列表

		GameObject NPC = PublicFunction.GetComponentByLocalPath <Transform>(item.gameObject , "NPC").gameObject;
		GameObject Occupation = PublicFunction.GetComponentByLocalPath <Transform>(item.gameObject , "Occupation").gameObject;

		if (userInfo == null || userInfo.userInfo == null || userInfo.userInfo.Count <= 0) {	//空闲
			NPC.SetActive(false);
			Occupation.SetActive(true);
		}
		else {
			LeagueFightProxy.UserInfo info = userInfo.userInfo[index];
			
			NPC.SetActive(true);
			Occupation.SetActive(false);
			
			GameObject BuyBtn = PublicFunction.GetComponentByLocalPath<Transform>(NPC.gameObject, "Buy").gameObject;		//挑战按钮
			UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Icon");						//头像
			UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Name");							//名字
			UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(NPC.gameObject, "Text");							//战力
			UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Spr");							//血量
			UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "bg");							//血量背景
			GameObject pan = PublicFunction.GetComponentByLocalPath<UISprite>(NPC.gameObject, "Light").gameObject;			//选中状态

			if (info.info.dwCurrentHp <= 0) {
				Spr.enabled = false;
			} else {
				Spr.enabled = true;
				Spr.SetDimensions((int)(150 * ((float)info.info.dwCurrentHp / info.info.dwMaxHp)),14);
			}
			BuyBtn.SetActive(true);

			pan.SetActive(true);
			
			SetPic(Icon.gameObject, (int)info.showInfo.avatarId, 10);
			
			Name.text = string.Format("[b]{0}",info.showInfo.roleName);
			Text.text = string.Format("[b]{0}",info.info.dwPower);
		}
	}
 
	/// <summary>
	/// Reuses a child named BtnIcon if there is one, otherwise asks the resource manager for a new
	/// icon; either way it is parented under objs at scale 0.8.
	/// </summary>
	private GameObject SetPic(GameObject objs , int id , int ph) {

		bool target = false;
		GameObject obj = null;

		Transform ts = objs.transform;

		for (int i = 0;i < ts.childCount;i ++) {
			
			GameObject go = ts.GetChild(i).gameObject;

			if (go.name == "BtnIcon") {
				 obj = Game.GetResourceManager().GetIconByKey(go , id , IconType.HeroIcon , ph , IconSize.Thick);

				target = true;
			}
		}

		// obj is still null on this path, so the resource manager is passed null and supplies a
		// new icon object.
		if (!target) {
			obj = Game.GetResourceManager().GetIconByKey(obj , id , IconType.HeroIcon , ph , IconSize.Thick);
		}

		obj.transform.parent = objs.transform;
		obj.transform.localPosition = new Vector3(0 ,0 ,0);
		obj.transform.localScale = new Vector3(.8f ,.8f ,.8f);
		
		// Renaming to BtnIcon lets the next call on the same slot reuse this icon rather than add
		// another. The collider is switched off so NGUI input on the slot is not caught by the
		// icon.
		obj.name = "BtnIcon";
		obj.GetComponent<BoxCollider>().enabled = false;

		return obj;
	}

	/// <summary>
	/// Fills the defence panel's player card: city title, attack count, own icon, name, level,
	/// power, HP bar and fatigue button.
	/// </summary>
	public void GuardInitSelfData() {			//防守 防守玩家面板信息

		GameObject NPC = PublicFunction.GetComponentByLocalPath<Transform>(guardPar.gameObject, "Left/NPC").gameObject;

		NPC.SetActive (true);

		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(guardPar.gameObject, "Left/NPC/Icon");						//头像
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "Left/NPC/Name");							//名字
		UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "Left/NPC/Level");							//等级
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject, "Left/NPC/Text");							//战力
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(guardPar.gameObject, "Left/NPC/Spr");							//血量
		GameObject BtnFatigue = PublicFunction.GetComponentByLocalPath<Transform>(guardPar.gameObject, "Left/NPC/BtnFatigue").gameObject;		//疲劳

		GameObject BtnCloseFatigue = PublicFunction.GetComponentByLocalPath<Transform>(guardPar.gameObject, "Left/NPC/BtnFatigue/FatigueTips/BtnCloseFatigue").gameObject;	//疲劳关闭

		// The fatigue button is shown only while PropDebuff is above zero.
		BtnFatigue.gameObject.SetActive(leagueFightProxy.PropDebuff > 0);			//疲劳面板开关

		UILabel tab1 = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject,"popPanel/BG/Label");		//标题
		UISprite tab2 = PublicFunction.GetComponentByLocalPath<UISprite>(guardPar.gameObject,"popPanel/BG/Spr");		//标题
		UILabel tab3 = PublicFunction.GetComponentByLocalPath<UILabel>(guardPar.gameObject,"popPanel/BG/Label1");	    //标题

		tab1.text = Game.GetLanguageByKey (DBStore.instance.getGuildBattleCity ((int)cityInfo.byCityId).CityNameLangId);
		tab2.spriteName = "SG_UI_BARMY_zdjl";
		// The defence panel shows the city's attack count, while the attack panel shows the defend
		// count.
		tab3.text = string.Format("[b]{0}",cityInfo.dwAttackNum);

        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        SetHeroPic(Icon.gameObject, (int)playerProxy.playerBaseInfo.playerPicID, 10);

        Name.text = String.Format("[b]{0}", playerProxy.playerBaseInfo.name);//名字
        Level.text = String.Format("[b]{0}", playerProxy.playerBaseInfo.level);//等级
        Text.text = String.Format("[b]{0}", playerProxy.playerBaseInfo.battlePower);//战力

		
		// Same 150-wide HP rule as the list rows, using the proxy's hero HP.
		if (leagueFightProxy.heroCurrentHp <= 0) {
			Spr.enabled = false;
		} else {
			Spr.enabled = true;
			Spr.SetDimensions((int)(150 * ((float)leagueFightProxy.heroCurrentHp / (float)leagueFightProxy.heroHpMax)),14);
		}

		// Assigning onClick replaces any earlier handler, so calling Init again does not stack
		// handlers. Each click toggles the tips and rewrites the percentage as 100 × PropDebuff
		// truncated; 0.15 shows 15.
		UIEventListener.Get (BtnFatigue).onClick = delegate(GameObject go) {

			Transform sp = PublicFunction.GetComponentByLocalPath<Transform>(go, "FatigueTips");

			if (sp != null) {
				
				if (leagueFightProxy.PropDebuff > 0) {
					UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(sp.gameObject, "Label");
					label.text = string.Format (Game.GetLanguageByKey("GuildBattle01002"), (int)(100 * leagueFightProxy.PropDebuff));
				}
				
				sp.gameObject.SetActive (!sp.gameObject.activeSelf);
			}
		};

		// Hides FatigueTips, the close button's parent, leaving the fatigue button visible.
		UIEventListener.Get (BtnCloseFatigue).onClick = delegate(GameObject go) {						//疲劳关闭按钮

			BtnCloseFatigue.transform.parent.gameObject.SetActive (false);
		};

	}

	/// <summary>
	/// Same card setup as GuardInitSelfData for the attack panel, with its own sprite and the
	/// defend count.
	/// </summary>
	public void OffensiveInitSelfData() {		//攻击 攻击玩家面板信息

		GameObject NPC = PublicFunction.GetComponentByLocalPath<Transform>(offensivePar.gameObject, "Left/NPC").gameObject;

		NPC.SetActive (true);
		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject, "Left/NPC/Icon");						//头像
		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "Left/NPC/Name");							//名字
		UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "Left/NPC/Level");							//等级
		UILabel Text = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject, "Left/NPC/Text");							//战力
		UISprite Spr = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject, "Left/NPC/Spr");							//血量

		UILabel tab1 = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject,"popPanel/BG/Label");				//标题

		UISprite tab2 = PublicFunction.GetComponentByLocalPath<UISprite>(offensivePar.gameObject,"popPanel/BG/Spr");				//标题
		UILabel tab3 = PublicFunction.GetComponentByLocalPath<UILabel>(offensivePar.gameObject,"popPanel/BG/Label1");			//标题

		GameObject BtnFatigue = PublicFunction.GetComponentByLocalPath<Transform>(offensivePar.gameObject, "Left/NPC/BtnFatigue").gameObject;		//疲劳

		GameObject BtnCloseFatigue = PublicFunction.GetComponentByLocalPath<Transform>(offensivePar.gameObject, "Left/NPC/BtnFatigue/FatigueTips/BtnCloseFatigue").gameObject;	//疲劳关闭

		BtnFatigue.gameObject.SetActive(leagueFightProxy.PropDebuff > 0);

		tab1.text = Game.GetLanguageByKey (DBStore.instance.getGuildBattleCity ((int)cityInfo.byCityId).CityNameLangId);		//标题
		tab2.spriteName = "SG_UI_BARMY_fs";
		tab3.text = string.Format("[b]{0}",cityInfo.dwDefendNum);


        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        SetHeroPic(Icon.gameObject, (int)playerProxy.playerBaseInfo.playerPicID, 10);

        Name.text = String.Format("[b]{0}", playerProxy.playerBaseInfo.name);//名字
        Level.text = String.Format("[b]{0}", playerProxy.playerBaseInfo.level);//等级
        Text.text = String.Format("[b]{0}", playerProxy.playerBaseInfo.battlePower);//战力
		
		if (leagueFightProxy.heroCurrentHp <= 0) {
			Spr.enabled = false;
		} else {
			Spr.enabled = true;
			Spr.SetDimensions((int)(150 * ((float)leagueFightProxy.heroCurrentHp / (float)leagueFightProxy.heroHpMax)),14);
		}

		UIEventListener.Get (BtnFatigue).onClick = delegate(GameObject go) {								//疲劳开关
			
			Transform sp = PublicFunction.GetComponentByLocalPath<Transform>(go, "FatigueTips");
			
			if (sp != null) {
				
				if (leagueFightProxy.PropDebuff > 0) {
					UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(sp.gameObject, "Label");
					label.text = string.Format (Game.GetLanguageByKey("GuildBattle01002"), (int)(100 * leagueFightProxy.PropDebuff));
				}
				
				sp.gameObject.SetActive (!sp.gameObject.activeSelf);
			}
		};
		
		UIEventListener.Get (BtnCloseFatigue).onClick = delegate(GameObject go) {							//疲劳关闭按钮
			
			BtnCloseFatigue.transform.parent.gameObject.SetActive (false);
		};
	}

    /// <summary>
    /// Same lookup and reuse as SetPic, then sets the player icon using the last known own rank.
    /// </summary>
    private GameObject SetHeroPic(GameObject objs, int id, int ph)
    {
        bool target = false;
        GameObject obj = null;

        Transform ts = objs.transform;

        for (int i = 0; i < ts.childCount; i++)
        {

            GameObject go = ts.GetChild(i).gameObject;

            if (go.name == "BtnIcon")
            {
                obj = Game.GetResourceManager().GetIconByKey(go, id, IconType.HeroIcon, ph, IconSize.Thick);

                target = true;
            }
        }

        if (!target)
        {
            obj = Game.GetResourceManager().GetIconByKey(obj, id, IconType.HeroIcon, ph, IconSize.Thick);
        }

        obj.transform.parent = objs.transform;
        obj.transform.localPosition = new Vector3(0, 0, 0);
        obj.transform.localScale = new Vector3(.8f, .8f, .8f);

        obj.name = "BtnIcon";

        obj.GetComponent<BoxCollider>().enabled = false;

		obj.GetComponent<UIIconManager>().SetPlayerIcon(id, CampProxy.mLastSelfRank);

        return obj;
    }

	//模型设置

	public void MSGCityModel(string name) {


        // The fight module is set before the request goes out, on every path that sends a fight
        // request.
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT;

        LeagueFightProxy leagueFightProxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;

			// Requests a fight against the gate monster for the city's current step, with the user
			// and copy IDs left at zero.
			LeagueFightProxy.SendReqFightTarget(leagueFightProxy.cityInfo.byCityId ,leagueFightProxy.cityInfo.byCityStep ,0 ,0 ,0 ,leagueFightProxy.cityInfo.dwGateMonsterId);
	}

	/// <summary>
	/// Handles row clicks. Occupation fights the gate monster; Buy fights the player whose index
	/// comes from the row's name.
	/// </summary>
	private void MSGEmabttle(GameObject go) {			//玩家列表按钮

		PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		pveProxy.openFightModule = SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT;
		
		var leagueFightProxy = Facade.Instance.RetrieveProxy (LeagueFightProxy.NAME) as LeagueFightProxy;
		
		if (go.name.Equals ("Occupation")) {			//占领按钮
            Game.GetAudioManager().PlayUIAudio(1001);
            LeagueFightProxy.SendReqFightTarget(leagueFightProxy.cityInfo.byCityId, leagueFightProxy.cityInfo.byCityStep, 0, 0, 0, leagueFightProxy.cityInfo.dwGateMonsterId);
		}


		if (go.name.Equals("Buy")) {					//挑战按钮

            Game.GetAudioManager().PlayUIAudio(1001);
            // The row index is read from the Buy button's grandparent name; if that name is not a
            // number, TryParse leaves index at 0.
            int index = 0; int.TryParse(go.transform.parent.parent.gameObject.name, out index);//isbuttton里包括index

			// A null entry at that index sends a new list request instead of a fight request.
			if (userInfo.userInfo[index] != null) {
				
				LeagueFightProxy.UserInfo info = userInfo.userInfo [index];

                LeagueFightProxy.SendReqFightTarget(leagueFightProxy.cityInfo.byCityId, leagueFightProxy.cityInfo.byCityStep, 0, info.info.dwUserId, info.info.dwCopyId, 0);
			} else {
				LeagueFightProxy.SendReqUserList(cityInfo.byCityId ,0 ,0);
			}
		} 
	}

    void MSGBattlePlayer(GameObject go) {
        int index = 0; int.TryParse(go.name, out index);
    }

	/// <summary>
	/// Throttles list refreshes: a request goes out only once the server time since RankInfoTime
	/// reaches the interval held as text in guild base entry 98.
	/// </summary>
	private void MSGRefresh(GameObject go) {
		// int.Parse throws if that entry's Value is not an integer.
		if (Game.GetTimeManager().serverTime - leagueFightProxy.RankInfoTime >= int.Parse(DBStore.instance.getGuildBase(98).Value))
        {
			LeagueFightProxy.SendReqUserList(cityInfo.byCityId ,0 ,0);			
		}
        else {//间隔时间内不发送刷新列表请求
            // Inside the interval no request is sent; a notification carrying a language string is
            // sent instead.
            Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("Des0xDB05"));
        }
	}	
}
