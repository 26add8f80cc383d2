/*
 * Shows the other players in the main city with name tags, and handles clicks on its buttons.
 * Update writes the player count and waits for CameraWay.pCameraWay. Once that is available, it
 * fills in the player's own tag, destroys the old tags and clones one tag per CameraWay model, one
 * per frame. From then on, CameraWay repositions the tags every frame. CloneOtherPlayers builds a
 * model and a tag for each listed person. Clicks hide or show the other models, add test players,
 * or walk the NPC agent to a named point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
public class UIOtherPlayers : MonoBehaviour {
	public bool startsign;
	CameraWay mCameraWay;
	public GameObject mSelfUI;
	public GameObject mCloneUIs;

	/// <summary>
	/// Start replaces both with the registered PlayerProxy and its playerBaseInfo. info is read
	/// later for the player's own name and for the test players.
	/// </summary>
	PlayerProxy proxy1 = new PlayerProxy();
	PlayerBaseInfo info = new PlayerBaseInfo();
	MallProxy mMallProxy;

	/// <summary>
	/// Holds the tag transforms that CameraWay positions each frame. The dictionary holds the same
	/// tags, keyed by model index when CloneUIsAlong builds them and by player uid when
	/// CloneOtherPlayers1 builds them.
	/// </summary>
	List<Transform> OtherPlayersUIList=new List<Transform>();
	Dictionary<int,GameObject> OtherPlayersUIDic=new Dictionary<int,GameObject>();
	Coroutine mCloneUIsAlongCoroutine;
	// Use this for initialization
	void Start () {
		mMallProxy=Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		proxy1 = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		info = proxy1.playerBaseInfo;

		if(PublicFunction.GetComponentByLocalPath<UILabel>(transform.gameObject,"LabelFindway")!=null)
		    PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"LabelFindway").gameObject.SetActive(false);
		if(PublicFunction.GetComponentByLocalPath<UILabel>(transform.parent.gameObject,"LabelFindway")!=null)
		    PublicFunction.GetComponentByLocalPath<UILabel>(transform.parent.gameObject,"LabelFindway").gameObject.SetActive(false);
		// Every child collider, inactive ones included, sends its clicks to DealClickUIButton,
		// which branches on the name of the clicked object.
		BoxCollider[] mBoxColliders=gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach(BoxCollider item in mBoxColliders)
		{
			var listener = UIEventListener.Get(item.gameObject);
			listener.onClick = DealClickUIButton;
		}
		startsign=true;

	}

	// Update is called once per frame
	void Update () {
		// The count is the number of children under the OtherPlayers node, written every frame
		// whenever both that node and the label are found.
		if(PublicFunction.GetComponentByLocalPath<UILabel>(transform.gameObject,"TopLeft/Label")!=null
		   &&PublicFunction.GetComponentByLocalPath<Transform>(null,"OtherPlayers")!= null)
		PublicFunction.GetComponentByLocalPath<UILabel>(transform.gameObject,"TopLeft/Label").text = string.Format("[b]当前同屏玩家：{0}",PublicFunction.GetComponentByLocalPath<Transform>(null,"OtherPlayers").childCount);
		// startsign is true after Start and can be set again from outside. It clears mCameraWay
		// for one frame, so the next frame rebuilds every tag.
		if(startsign)
		{
			mCameraWay=null;
			startsign=false;
		}
		else if(mCameraWay != null)
		{
			mCameraWay.ShowSelfUpdate(mSelfUI.transform);
			mCameraWay.ShowDoorplateUpdate(OtherPlayersUIList);
		}

		else
		{
			// While pCameraWay stays null this branch runs again every frame. Once it is set, the
			// tags are rebuilt once and later frames take the branch above.
			ChangeName();
			if(mCameraWay != null)
			{
				if(PublicFunction.ShowLogSign)
					Debug.Log("开始创建UI");
				for(int i=0; i<OtherPlayersUIList.Count; i++)
				{
					DestroyImmediate(OtherPlayersUIList[i].gameObject);
				}
				OtherPlayersUIList.Clear();
				OtherPlayersUIDic.Clear();
				if(mCloneUIsAlongCoroutine != null)
					StopCoroutine(mCloneUIsAlongCoroutine);
				mCloneUIsAlongCoroutine = StartCoroutine(CloneUIsAlong(mCameraWay.m_modelTransforms));
			}
		}
	}
	public void ChangeName()
	{
		mCameraWay=CameraWay.pCameraWay;
		mSelfUI.gameObject.SetActive(true);
		if(proxy1!=null)
		{
			// Adding the [b] tag and then removing it leaves the plain name: "Abc" becomes
			// "[b]Abc" and then "Abc".
			PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI,"Name").text = string.Format("[b]{0}",info.name);
			PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI,"Name").text = PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI,"Name").text.Replace("[b]",string.Empty);

		}
		else
		{
			PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI,"Name").text =  string.Format("[b]主城测试");
			PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI,"Name").text = PublicFunction.GetComponentByLocalPath<UILabel>(mSelfUI,"Name").text.Replace("[b]",string.Empty);
		}
	}
	/// <summary>
	/// Yields one frame before each clone, so tags are built one per frame. Count is read again on
	/// each pass, so models added to the list in the meantime are also covered.
	/// </summary>
	private IEnumerator CloneUIsAlong(List<Transform> tran)
	{
		for(int i=0; i<tran.Count; i++)
		{
			yield return 1;
			CloneUIs(i,tran[i]);
		}
		yield return 1;
	}
	public void CloneUIs(int id,Transform tran)

	{
		GameObject mCloneUI = GameObject.Instantiate(mCloneUIs.gameObject);
		mCloneUI.transform.parent = mCloneUIs.transform.parent;
		mCloneUI.transform.localEulerAngles = mCloneUIs.transform.localEulerAngles;
		mCloneUI.transform.localScale = mCloneUIs.transform.localScale;
		mCloneUI.transform.localPosition = mCloneUIs.transform.localPosition;
		mCloneUI.gameObject.SetActive(true);
		mCloneUI.name = tran.gameObject.name;

		// The name comes from mClientPersonInfoDic under the model's name parsed as a uint. A tag
		// whose model is not found there is still recorded, with no name, so the tags stay paired
		// by index with CameraWay's models.
		uint personId;
		string personName = string.Empty;
		if(uint.TryParse(mCloneUI.name, out personId) && mMallProxy.mClientPersonInfoDic.ContainsKey(personId))
			personName = mMallProxy.mClientPersonInfoDic[personId].Info.name;
		PublicFunction.GetComponentByLocalPath<UILabel>(mCloneUI,"Name").text = string.Format("[b]{0}",personName);
		PublicFunction.GetComponentByLocalPath<Transform>(mCloneUI,"Name").localPosition = new Vector3(0,115,0);
		
		PublicFunction.GetComponentByLocalPath<UILabel>(mCloneUI,"Name").text = PublicFunction.GetComponentByLocalPath<UILabel>(mCloneUI,"Name").text.Replace("[b]",string.Empty);
		
		OtherPlayersUIDic[id]=mCloneUI;
		OtherPlayersUIList.Add(mCloneUI.transform);
	}
	float MathAbs(float abs)
	{
		return System.Math.Abs(abs);
	}

	//调用克隆并生成其他玩家角色

	public void CloneOtherPlayers()
	{
		// When this object is inactive, nothing is started and the request is dropped. Any
		// exception raised while starting is only logged.
		try
		{
			if(gameObject.activeInHierarchy)
				StartCoroutine(CloneOtherPlayers1());
		}
		catch
		{
			Debug.LogWarning("CloneOtherPlayers　Error");
		}
	}

	IEnumerator CloneOtherPlayers1()
	{
		MallProxy mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
		do
		{
			mMallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
			yield return new WaitForEndOfFrame();
		}
		while(mMallProxy == null);
		List<PersonInfo> infolistchange = PublicFunction.Clone<List<PersonInfo>>(mMallProxy.mChangePersonInfoList);
		for(int i=0; i<infolistchange.Count; i++)
		{
			if(mCameraWay!=null)
				mCameraWay.ChangeEndWay(mMallProxy.GetNameFromNPCId(mMallProxy.mPersonInfoLastId),infolistchange[i]);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();
		List<PersonInfo> infolist = PublicFunction.Clone<List<PersonInfo>>(mMallProxy.mPersonInfoList);
		
		for(int i=0; i<infolist.Count; i++)
		{
			yield return new WaitForEndOfFrame();
			if(PublicFunction.ShowLogSign)
			Debug.Log("创建玩家"+infolist[i].name);
			yield return new WaitForEndOfFrame();
			if(mMallProxy==null)
			{
				mMallProxy=Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
			}
			GameObject obj=null;
			if(mCameraWay!=null)
				obj = mCameraWay.CloneOtherPlayers(mMallProxy.mPersonInfoLastId,infolist[i]);
			if(obj != null)
				CloneUIs((int)infolist[i].uid,obj.transform);
			obj=null;
			yield return new WaitForEndOfFrame();
			
			if(PublicFunction.ShowLogSign)
			Debug.Log("创建完毕"+infolist[i].name);
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForEndOfFrame();

	}
	/// <summary>
	/// Adds one test person through SetInfoDic under module 9999, with the server time as uid, the
	/// player's own name and model 0.
	/// </summary>
	void TestCloneOtherPlayers1()
	{
		PersonInfo OtherPlayersInfo = new PersonInfo();
		OtherPlayersInfo.uid = (uint)Game.GetTimeManager().serverTime;
		OtherPlayersInfo.name = info.name;
		OtherPlayersInfo.modelid = 0;
		NGAckPullModulePersons OtherPlayers = new NGAckPullModulePersons();
		OtherPlayers.module = 9999;
		OtherPlayers.count = 0;
		OtherPlayers.PersonInfolist.Add(OtherPlayersInfo);
		mMallProxy.SetInfoDic(OtherPlayers);
	}
	void TestCloneOtherPlayers10()
	{
		NGAckPullModulePersons OtherPlayers = new NGAckPullModulePersons();
		for(int i=0; i<10; i++)
		{
			PersonInfo OtherPlayersInfo = new PersonInfo();
			// The uid joins the server time minus 1460000000 with the loop index. For example, an
			// offset of 57 gives uids 570 through 579.
			OtherPlayersInfo.uid = uint.Parse(string.Format("{0}{1}",(int)(Game.GetTimeManager().serverTime-1460000000), i));
			OtherPlayersInfo.name = info.name;
			OtherPlayersInfo.modelid = 0;
			
			OtherPlayers.module = 9999;
			OtherPlayers.count = 0;
			OtherPlayers.PersonInfolist.Add(OtherPlayersInfo);
		}
		//动态的修改dic
		mMallProxy.SetInfoDic(OtherPlayers);
	}
	void DealClickUIButton(GameObject clickBtn)
	{
		if(clickBtn.name.Equals("CloseUIs"))
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			if(mCameraWay!=null)
			{
				// Scales every other model to zero and renames the button to OpenUIs, so the next
				// click takes the branch below. With no models, the button is left unchanged.
				for(int i=0; i<mCameraWay.m_modelTransforms.Count; i++)
				{
					PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn,"Label").text = string.Format("[b]{0}","恢复玩家");
					clickBtn.name = "OpenUIs";
					{
						mCameraWay.m_modelTransforms[i].localScale = new Vector3(0,0,0);
					}
				}
			}
		}
		else if(clickBtn.name.Equals("OpenUIs"))
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			if(mCameraWay!=null)
			{
				for(int i=0; i<mCameraWay.m_modelTransforms.Count; i++)
				{
					PublicFunction.GetComponentByLocalPath<UILabel>(clickBtn,"Label").text = string.Format("[b]{0}","屏蔽玩家");
					clickBtn.name = "CloseUIs";
					{
						mCameraWay.m_modelTransforms[i].localScale = new Vector3(1,1,1);
					}
				}
			}
		}
		else if(clickBtn.name.Equals("AddNPC1"))
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			TestCloneOtherPlayers1();
		}
		else if(clickBtn.name.Equals("AddNPC10"))
		{
			Game.GetAudioManager().PlayUIAudio(700039);
			TestCloneOtherPlayers10();
		}
		// This check is not part of the chain above. Any clicked name that is a key of
		// MainSceneNPCWay starts a walk to that point.
		foreach(string item in CameraWay.MainSceneNPCWay.Keys)
		{
			if(clickBtn.name.Equals(item))
			{
				if(mCameraWay!=null)
				{
					AgentLocomotion mAgentLocomotion=mCameraWay.NPC.GetComponent<AgentLocomotion>();	
					// The x and z offsets are compared separately against a limit of 3 units. An
					// x of -10 against a point at 12 gives |-10 - 12| = 22,
					// which does not count as arrived.
					if(MathAbs(mAgentLocomotion.transform.localPosition.x-CameraWay.MainSceneNPCWay[item].x)<=3
					   &&MathAbs(mAgentLocomotion.transform.localPosition.z-CameraWay.MainSceneNPCWay[item].z)<=3)
					{
						mAgentLocomotion.GetComponent<NavMeshAgent>().Stop();
						if(PublicFunction.ShowLogSign)
							Debug.Log("点击"+item+",开始寻路");
						// The enum value whose name matches the key becomes NowChooseNPC. Since
						// the agent is already there, the path label is hidden, the NPC window
						// opens and the method returns.
						foreach(AgentLocomotion.EnumNPCChoose EnumType in System.Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose))) 
						{
							if(EnumType.ToString()==item)
							{
								if(PublicFunction.ShowLogSign)
								Debug.Log("设置目标NPC："+EnumType);
								mAgentLocomotion.NowChooseNPC=EnumType;
							}
						}
						PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"LabelFindway").gameObject.SetActive(false);
						mAgentLocomotion.OpenNPCWnd();
						if(PublicFunction.ShowLogSign)
							Debug.Log("已经在当前点");
						return;
					}
					// Otherwise, following is switched off and the stopping distance is set to
					// zero. The new target gets a random offset of up to 0.5 on each axis, and the
					// path label is shown.
					mAgentLocomotion.StartFollow=false;
					mAgentLocomotion.agent.stoppingDistance=0;
					mCameraWay.NPC.GetComponent<NavMeshAgent>().Stop();
					if(PublicFunction.ShowLogSign)
						Debug.Log("点击"+item+",开始寻路");
					foreach(AgentLocomotion.EnumNPCChoose EnumType in System.Enum.GetValues(typeof(AgentLocomotion.EnumNPCChoose))) 
					{
						if(EnumType.ToString()==item)
						{
							if(PublicFunction.ShowLogSign)
								Debug.Log("设置目标NPC："+EnumType);
							mAgentLocomotion.NowChooseNPC=EnumType;
						}
					}
					mAgentLocomotion.Settarget(CameraWay.MainSceneNPCWay[item]+new Vector3(UnityEngine.Random.Range(-0.5f,0.5f),UnityEngine.Random.Range(-0.5f,0.5f),UnityEngine.Random.Range(-0.5f,0.5f)));
					PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"LabelFindway").gameObject.SetActive(true);
				}
			}
		}
		
	}
}
