using UnityEngine;
using SanGuo.DB;
using CALNEREN.Interfaces;
using PMVC = CALNEREN.Patterns;

/// <summary>
/// 军团成员点击精细
/// </summary>
public class NewGuildMemberPanel : MonoBehaviour
{
	public NewExpelReasonWnd affirmWnd;
	public NewTwoAffirmWnd affirmTwoWnd;
	public UILabel name;
	
	public GameObject deputyHeadBtn;
	public GameObject brainmanBtn;
	public GameObject memberBtn;
	public GameObject expelBtn;
	public GameObject transferBtn;
	public UISprite bg;
	public GameObject close;
	
	private GuildLobbyData mdata;
	private ulong uid;
	private GuildProxy.GuildMemberInfo.GuildMemberData minfo;
	
	private Vector3 pos1 = new Vector3(0,66,0);
	private Vector3 pos2 = new Vector3(0,-10,0);
	private Vector3 pos3 = new Vector3(0,-90,0);
	private Vector3 pos4 = new Vector3(0,-170,0);
	
	private int h1 = 170 ;
	private int h2 = 310 ;
	private int h3 = 400 ;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(close).onClick = MSGClose;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void SetGuildMemberData(GuildProxy.GuildMemberInfo.GuildMemberData info,string name , ulong uid , GuildLobbyData data)
	{
		this.minfo = info;
		this.mdata = data;
		
		this.gameObject.SetActive(true);
		this.uid = uid;
		
		this.name.text = string.Format("[b]{0}[-]",name);
		
		UIEventListener.Get(deputyHeadBtn).onClick = MSGDeputyHead;
		UIEventListener.Get(memberBtn).onClick = MSGMember;
		UIEventListener.Get(expelBtn).onClick = MSGExpel;
		UIEventListener.Get(transferBtn).onClick = MSGTransfer;
		UIEventListener.Get(brainmanBtn).onClick = MSGBrainman;
		SetBtnPos();
	}
	
	private void SetBtnPos()
	{
		if(mdata.colonel)
		{
			if(mdata.serverInfo.tleaders.Count>0)
			{
				if(TleaderBl())
				{
					Tleader();
				}
			}
			if(mdata.serverInfo.brainmans.Count>0)
			{
				if(BrainmanBl())
				{
					Brainman();
				}
			}
			if(!TleaderBl() && !BrainmanBl())
			{
				Member();
			}
			
		}
		else
		{
			brainmanBtn.gameObject.SetActive(false);
			deputyHeadBtn.gameObject.SetActive(false);
			memberBtn.gameObject.SetActive(false);
			expelBtn.gameObject.SetActive(true);
			transferBtn.gameObject.SetActive(false);
			expelBtn.transform.localPosition = pos1;
			bg.SetDimensions(h1,274);
		}
	}
	
	private bool TleaderBl()
	{
		bool isTleader = false;
		for(int i = 0;i < mdata.serverInfo.tleaders.Count;i++)
		{
			if(mdata.serverInfo.tleaders[i] == uid)
			{
				isTleader = true;
			}
		}
		return isTleader;
	}
	
	//为副将
	private void SetTleader()
	{
		deputyHeadBtn.gameObject.SetActive(false);
		memberBtn.gameObject.SetActive(false);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(false);
		expelBtn.transform.localPosition = pos1;
		bg.SetDimensions(h1,274);
	}
	
	/// 副将权限
	private void Tleader()
	{
		brainmanBtn.gameObject.SetActive(true);
		deputyHeadBtn.gameObject.SetActive(false);
		memberBtn.gameObject.SetActive(false);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(true);
		UILabel lbhead = brainmanBtn.GetComponentByLocalPath<UILabel>("Label");
		lbhead.text = Game.GetLanguageByKey("GuildTitle00003");
		brainmanBtn.transform.localPosition = pos1;
		expelBtn.transform.localPosition = pos2;
		transferBtn.transform.localPosition = pos3;
		bg.SetDimensions(h3,274);
	}
	//军师权限
	private void Brainman()
	{
		brainmanBtn.gameObject.SetActive(false);
		deputyHeadBtn.gameObject.SetActive(true);
		memberBtn.gameObject.SetActive(true);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(false);
		UILabel lbhead = deputyHeadBtn.GetComponentByLocalPath<UILabel>("Label");
		lbhead.text = Game.GetLanguageByKey("GuildTitle00002");
		UILabel lbmember = memberBtn.GetComponentByLocalPath<UILabel>("Label");
		lbmember.text = Game.GetLanguageByKey("GuildTitle00003");
		deputyHeadBtn.transform.localPosition = pos1;
		memberBtn.transform.localPosition = pos2;
		expelBtn.transform.localPosition = pos3;
		bg.SetDimensions(h3,274);
	}
	
	//队员权限
	private void Member()
	{
		brainmanBtn.gameObject.SetActive(true);
		deputyHeadBtn.gameObject.SetActive(false);
		memberBtn.gameObject.SetActive(false);
		expelBtn.gameObject.SetActive(true);
		transferBtn.gameObject.SetActive(false);
		
		UILabel lbhead = brainmanBtn.GetComponentByLocalPath<UILabel>("Label");
		lbhead.text = Game.GetLanguageByKey("GuildTitle00002");
		brainmanBtn.transform.localPosition = pos1;
		expelBtn.transform.localPosition = pos2;
		
		bg.SetDimensions(h2,274);
	}
	
	private bool BrainmanBl()
	{
		bool isBrainman = false;
		for(int i = 0;i < mdata.serverInfo.brainmans.Count;i++)
		{
			if(mdata.serverInfo.brainmans[i] == uid)
			{
				isBrainman = true;
			}
		}
		return isBrainman;
	}
	
	
	private void MSGDeputyHead(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		
		if(proxy.lobbyGuildInfo.serverInfo.tleaders.Count >= int.Parse(DBStore.instance.getGuildBase(79).Value))
		{
			PMVC.Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("GuildDes01052"));
			return;
		}
		proxy.SenReqGuildLeaderOP((uint)uid,GuildProxy.Operation.TempColonel ,null,0,0 , GuildProxy.LegionOperation.tleader);
		
	}
	
	private void MSGMember(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		proxy.SenReqGuildLeaderOP((uint)uid,GuildProxy.Operation.TempColonel ,null,0,0,GuildProxy.LegionOperation.repeal);
	}
	
	private void MSGBrainman(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		if(proxy.lobbyGuildInfo.serverInfo.brainmans.Count >= int.Parse(DBStore.instance.getGuildBase(133).Value))
		{
			if(!minfo.tleader)
			{
				PMVC.Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("GuildDes01051"));
			}
			else
			{
				proxy.SenReqGuildLeaderOP((uint)uid,GuildProxy.Operation.TempColonel ,null,0,0,GuildProxy.LegionOperation.repeal);
			}
			return;
		}
		proxy.SenReqGuildLeaderOP((uint)uid,GuildProxy.Operation.TempColonel ,null,0,0,GuildProxy.LegionOperation.brainman);
	}
	
	private void MSGExpel(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		if(!proxy.lobbyGuildInfo.tleaderPermissionDic[(int)SanGuo.Core.GuildPos.GuildPosTRCY])
		{
			PMVC.Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("PermissionTag007"));
			return;
		}
		GuildMember gm = DBStore.instance.getGuildMember(mdata.serverInfo.oposition);
		string des = Game.GetLanguageByKey("GuildHallUI0019",Game.GetLanguageByKey(gm.PositionName),gm.KickCost);
		affirmWnd.SetExpelData(minfo);
		this.gameObject.SetActive(false);
	}
	
	private void MSGTransfer(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		
		ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GuildLog17"), 
			new ErrorCodeWnd.Callback(MSGConfirm), 
		null, null);
	}
	
	private void MSGConfirm(){
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		proxy.SenReqGuildLeaderOP((uint)uid,GuildProxy.Operation.AssignColonel ,null,0,0,GuildProxy.LegionOperation.repeal);
	}
	private void MSGClose(GameObject go)
	{
		this.gameObject.SetActive(false);
	}
}
