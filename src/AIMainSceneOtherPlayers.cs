/*
 * Drives one avatar in the town scene: InitData names the object after the uid, loads a model,
 * snaps onto the navmesh and starts the animation loop. It then schedules a first walk, or
 * destroys the object if MallProxy no longer lists that uid. Update counts WalkWait down and then
 * sends the NavMeshAgent toward the chosen NPC. The Stand and Move coroutines switch by remaining
 * distance. On arrival, Move picks the next NPC, records it on the player's MallProxy entry and
 * schedules the next walk.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using Battle;
using SanGuo.Protocol;

public class AIMainSceneOtherPlayers : MonoBehaviour {
	public string NPCName;
	private Vector3 target;
	/// <summary>
	/// -999 is a sentinel for "no countdown running"; while walking, Update skips it, and a
	/// positive value counts down to a destination request.
	/// </summary>
	public float WalkWait = -999;
	public bool StartWalk = false;
	public bool IamWalking = false;

	
	/// <summary>
	/// Holds the name of the coroutine method AnimationStateMachine runs next, so renaming
	/// Locomotion_Stand or Locomotion_Move breaks the loop.
	/// </summary>
	private string locoState = "Locomotion_Stand";
	
	public UnityEngine.AI.NavMeshAgent agent;
	
	public Animation anim;
	
	private Vector3 linkStart;
	private Vector3 linkEnd;
	private Quaternion linkRotate;
	private bool begin;

	private GameObject heroModel1;
	private GameObject heroModel;
	
	void Start () 
	{
	
	}

	public GameObject MainPlayer;

	CameraWay mCameraWay;

	public void InitData(PersonInfo info)
	{
		//看是否需要加载人物信息
		this.gameObject.name = "" + info.uid;

		//show aatar
		Dictionary<int, Hero> dicHero = DBStore.instance.HeroDic();
		Dictionary<int, RoleAvatar> dicAvatar = DBStore.instance.RoleAvatarDic();
				

		PlayerProxy mPlayerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		// The avatar table is checked before the hero table; unknown ids fall to "Model1000",
		// which ChangeTransfiguration swaps for a random hero model.
		if(dicAvatar.ContainsKey(info.modelid))
		{
			ChangeTransfiguration(dicAvatar[info.modelid].Model);
		}
		else if(dicHero.ContainsKey(info.modelid))
		{
			ChangeTransfiguration(dicHero[info.modelid].Model);
		}
		else
		{
			ChangeTransfiguration("Model1000");
		}

		WalkWait = -999f;

		agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		agent.autoTraverseOffMeshLink = false;
		UnityEngine.AI.NavMeshHit hit;
		// FindClosestEdge moves the object onto the nearest navmesh edge, not merely the nearest
		// point inside the mesh.
		if (UnityEngine.AI.NavMesh.FindClosestEdge(transform.localPosition, out hit, UnityEngine.AI.NavMesh.AllAreas))
		{
			transform.position = hit.position;
		}

		AnimationSetup();
		StartCoroutine(AnimationStateMachine());

		mCameraWay = CameraWay.pCameraWay;

		MallProxy mMallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;

		if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(this.gameObject.name)))
		{
			if (mCameraWay != null && null != mCameraWay.mMainSceneNPC)
			{
				GameObject walkToOBJ = mCameraWay.mMainSceneNPC[UnityEngine.Random.Range(0, mCameraWay.mMainSceneNPC.Count)];
				if (null != walkToOBJ)
				{
					// The first departure comes after a random 1 to 20 seconds.
					StartFind(UnityEngine.Random.Range(1f, 20f), walkToOBJ.name);
				}
				walkToOBJ = null;
			}
		}
		else
		{
			GameObject.Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Clears the "Player" holder at once, then loads asynchronously; SetHeroModel clears it again,
	/// so when loads overlap, only the last one to finish leaves a model.
	/// </summary>
	public void ChangeTransfiguration(string modol)
	{
		List<Hero> tmpHero = new List<Hero>(DBStore.instance.HeroDic().Values);

		if("Model1000" == modol)
		{
			// Random.Range with int bounds excludes the upper bound, so every hero can be picked.
			modol = tmpHero[UnityEngine.Random.Range(0, tmpHero.Count)].Model;
		}
		else if("Model1001" == modol)
		{
			modol = tmpHero[UnityEngine.Random.Range(0, tmpHero.Count)].Model;
		}
		
		
		
		heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Player").gameObject;
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		
		
		
		
		Game.GetResourceManager().LoadResByKey(modol, this.SetHeroModel);
	}
	
	void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
	{
		PublicFunction.DestoryTargeAllChildren(heroModel1);
		
		// The holder may have been destroyed before the load returned; the loaded asset is then
		// dropped.
		if(null == heroModel1)
		{
			return;
		}
		
		if(obj != null)
		{
			//随机NPC的脸得方向
			this.transform.localEulerAngles = new Vector3(0f, UnityEngine.Random.Range(0, 360), 0f);
			
			GameObject gj = UnityEngine.Object.Instantiate(obj) as GameObject;
			float scalew = gj.transform.localScale.x;
			
			gj.transform.parent = heroModel1.transform;
			gj.transform.localEulerAngles = new Vector3(0, 0, 0);
			// The model always gets scale 1.2, whatever the prefab's own scale was.
			gj.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			gj.transform.localPosition = new Vector3(0, 0, 0);
			
			
			heroModel = gj;
			
			Renderer[] lstRender = heroModel.gameObject.GetComponentsInChildren<Renderer>(true);
			for(int i = 0; i < lstRender.Length; i++)
			{
				// The check keeps each renderer from getting a second SceneObjSetActive.
				if(lstRender[i].GetComponent<SceneObjSetActive>() == null)
				{
					lstRender[i].gameObject.AddComponent<SceneObjSetActive>();
				}
			}
			
			ParticleSystem[] allPS = heroModel.gameObject.GetComponentsInChildren<ParticleSystem>(true);
			for(int i = 0;i < allPS.Length;i++)
			{
				GameObject.Destroy(allPS[i].gameObject);
			}
			
			Battle.FixedPositionFlag[] lstFPF = heroModel.gameObject.GetComponentsInChildren<Battle.FixedPositionFlag>(true);
			for(int i = 0; i < lstFPF.Length; i++)
			{
				GameObject.Destroy(lstFPF[i].gameObject);
			}
			
			
			SkinnedMeshRenderer[] skinnedRenderers = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
			for(int i = 0; i < skinnedRenderers.Length; i++)
			{
				Bounds localBounds = skinnedRenderers[i].localBounds;
				// Sets each half-size to 0.5, a one-unit box kept at the original centre.
				localBounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
				skinnedRenderers[i].localBounds = localBounds;
			}
			
			if(heroModel.GetComponent<CapsuleCollider>() != null)
			{
				GameObject.Destroy(heroModel.GetComponent<CapsuleCollider>());
			}
			
			anim = PublicFunction.GetComponentByLocalPath<Animation>(heroModel.gameObject, "Mesh");
			AnimationSetup();
		}
	}
	
	/// <summary>
	/// Ignored while a walk is in progress; otherwise the target and delay are stored, and Update
	/// turns StartWalk into IamWalking on its next frame.
	/// </summary>
	public void StartFind(float sTime, string sName)
	{
		if(false == IamWalking)
		{
			NPCName = sName;
			WalkWait = sTime;
			StartWalk = true;
		}
	}

	Vector3 GetNavMeshPosition(Vector3 inPos)
	{
		// +nearest point on navmesh
		UnityEngine.AI.NavMeshHit hit;
		if (UnityEngine.AI.NavMesh.SamplePosition(inPos, out hit, 2.0f, UnityEngine.AI.NavMesh.AllAreas))
		{
			return hit.position;
		}
		return inPos;
	}
	
	/// <summary>
	/// Coroutines stop when the object is disabled, so they restart here. Before InitData, or after
	/// a destination was sent, WalkWait is -999 and becomes 0. Otherwise a fresh 1 to 20 second
	/// wait replaces the old one.
	/// </summary>
	void OnEnable()
	{
		AnimationSetup();
		StartCoroutine(AnimationStateMachine());
		
		if(WalkWait == -999f)
		{
			WalkWait = 0f;
		}
		else
		{
			WalkWait = UnityEngine.Random.Range(1f, 20f);
		}
		
	}

	void Update () 
	{
		if(false == IamWalking)
		{
			if(StartWalk)
			{
				StartWalk = false;
				IamWalking = true;
			}
		}
		else
		{
			// The destination was already sent; IamWalking stays true until Locomotion_Move sees
			// arrival.
			if(WalkWait == -999f)
			{
				return;
			}
			else
			if(WalkWait > 0)
			{
				WalkWait -= Time.deltaTime;
			}
			else
			if(WalkWait <= 0)
			{
				WalkWait = -999f;
				
				if(CameraWay.MainSceneNPCWay.ContainsKey(NPCName))
				{
					// A random offset of up to 1.5 units per axis keeps avatars from converging on
					// one point. Without a waypoint for the name, the target is MainPlayer's
					// position.
					agent.SetDestination(CameraWay.MainSceneNPCWay[NPCName] + 
					                     new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), 
					            				UnityEngine.Random.Range(-1.5f, 1.5f), 
					            				UnityEngine.Random.Range(-1.5f, 1.5f)));
					
				}
				else
				{
					agent.SetDestination(MainPlayer.transform.localPosition + 
					                     new Vector3(UnityEngine.Random.Range(-1.5f, 1.5f), 
					            				UnityEngine.Random.Range(-1.5f, 1.5f), 
					            				UnityEngine.Random.Range(-1.5f, 1.5f)));
					
				}
			}
		}
		
	}
	
		
	private IEnumerator AnimationStateMachine()
	{
		while(Application.isPlaying)
		{	
			// Runs the coroutine named by locoState and waits for it, so each state runs until it
			// sets the next one.
			yield return StartCoroutine(locoState);
		}
	}
	
	private IEnumerator Locomotion_Stand()
	{
		
		
		// These checks wait only one frame; the stand loop below still runs afterwards.
		if(anim == null)
		{
			yield return new WaitForSeconds(0f);
		}
		else
		if (agent == null || !agent.enabled ||  !gameObject.activeSelf)
		{
			yield return new WaitForSeconds(0f);
		}
	
		// Do Stand
		do
		{			
			UpdateAnimationBlend();
			yield return new WaitForSeconds(0f);
		}
		while (agent.remainingDistance==0);
	
		locoState = "Locomotion_Move";
		yield return null;
	}
	
	private IEnumerator Locomotion_Move()
	{
		
		if(anim == null)
		{
			yield return new WaitForSeconds(0f);
		}
		
		// Do Move
		
		do
		{			
			UpdateAnimationBlend();
			yield return new WaitForSeconds(0f);
		}
		while (agent.remainingDistance!=0);
	
		// If the path is still pending, locoState stays Move and the loop re-enters this state.
		if (agent.remainingDistance ==0 &&  !agent.pathPending)
		{
			locoState = "Locomotion_Stand";
			IamWalking = false;
			
			if (mCameraWay != null && null != mCameraWay.mMainSceneNPC)
			{
				string sNpcName = mCameraWay.mMainSceneNPC[UnityEngine.Random.Range(0, mCameraWay.mMainSceneNPC.Count)].name;

				// The next walk waits 8 to 30 seconds, and the chosen name is saved as
				// ChooseNPCName.
				StartFind(UnityEngine.Random.Range(8f, 30), sNpcName);
				
				MallProxy mMallProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
				
				if(mMallProxy.mClientPersonInfoDic.ContainsKey(uint.Parse(this.gameObject.name)))
				{
					mMallProxy.mClientPersonInfoDic[uint.Parse(this.gameObject.name)].ChooseNPCName = sNpcName;
					
				}
				else
				{
					GameObject.Destroy(this.gameObject);
				}
				
				
				
			}
			
		}
		yield return null;
	}
	
	private void AnimationSetup()
	{	
		
		if(anim == null)
		{
			return;
		}
		
		// Run plays on layer 1 above Idle, so crossfading to Run overrides Idle.
		anim["Run"].layer = 1;
		
		anim.SyncLayer(1);
		
		anim.CrossFade("Idle",0.1f,PlayMode.StopAll);
		
	}
	
	
	
	private void UpdateAnimationBlend()
	{
		
		if(null == anim)
		{
			return;
		}
		
		
		// Horizontal speed picks the clip. Above 6, Run plays at v/8*1.2 (v=8 gives 1.2). Above
		// 0.1, it plays at v/4*0.5 (v=4 gives 0.5). At 0.1 or less, Idle fades in over 0.1
		// seconds.
		float runWalkThreshold = 4f;
		float idleThreshold = 8f;
		float adjust = 0.1f;
		
		Vector3 velocity = new Vector3(agent.velocity.x, 0, agent.velocity.z);
		float velocityMagnitude = velocity.magnitude;
		
		if(velocityMagnitude > (runWalkThreshold + idleThreshold) / 2)
		{
			anim["Run"].speed = velocityMagnitude / idleThreshold * 1.2f;
			anim.CrossFade("Run");
		}
		else if (velocityMagnitude > adjust)
		{
			anim["Run"].speed = velocityMagnitude / runWalkThreshold * 0.5f;
			anim.CrossFade("Run");
		}
		else
		{
			anim.CrossFade("Idle",0.1f,PlayMode.StopAll);
		}
	}
}
