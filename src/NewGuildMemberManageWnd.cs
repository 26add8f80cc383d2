using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Interfaces;
using PMVC = CALNEREN.Patterns;
using Protocol = SanGuo.Protocol;

public class NewGuildMemberManageWnd : MonoBehaviour
{

	public GameObject close;
	public NewGuildPreLobbyComponent mainwndComp;
	public NewGuildMemberPanel guildMember;
	
	public PUIWrapContent wrap;
	
	protected int EachTypeNum = 0;
	protected int EachTypeSpacing;
	
	private int type = 0;
	private int jurisdiction;//玩家权限
	
	private List<GuildProxy.GuildMemberInfo.GuildMemberData> memberList = new List<GuildProxy.GuildMemberInfo.GuildMemberData>();
	private List<Protocol.NGTApplySummary> newMembersList = new List<Protocol.NGTApplySummary>();
	
	private GuildLobbyData mdata ;
	private bool mCanHandle = false;
 
	private bool bl = false;
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(close).onClick = MSGClose;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void refreshGuildNewMember(List<Protocol.NGTApplySummary> newInfo)
	{
		if(this.gameObject.activeSelf)
		{
			
			newMembersList = new List<Protocol.NGTApplySummary>(newInfo);
			SetType(2);
			CloseMemberPanel(null);
		}
	}
	
	
	public void InitWrap()
	{
		bl = true;
	}
	
	public void refreshGuildMember(GuildProxy.GuildMemberInfo meminfo , GuildLobbyData data , bool canhandle = false)
	{
		
		mCanHandle = canhandle;
		mdata = data;
		if(this.gameObject.activeSelf)
		{
			memberList = new List<GuildProxy.GuildMemberInfo.GuildMemberData>(meminfo.data);
			SetType(1);
			CloseMemberPanel(null);
		}
	}

	private void SetType(int type)
	{
		this.type = type;
		switch(type)
		{
			case 1:
				SetMember(memberList);
				break;
			case 2:
				SetNewMember(newMembersList);
				break;
			default:
				break;
		}

	}
	
	private void SetMember(List<GuildProxy.GuildMemberInfo.GuildMemberData> info)
	{
		wrap.maxNum = info.Count;
		if(bl == true)
		{
			bl = false;
			wrap.first = 0;
		}
		else
		{
			wrap.first = wrap.GetNowSize();
			
		}
		wrap.updateItemCallback = InitMemberData;
		wrap.Reset(false);
		
		if(wrap.maxNum<=4){
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}
		else{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
	}
	
	private void SetNewMember(List<Protocol.NGTApplySummary> info)
	{
		wrap.maxNum = info.Count;
		if(bl == true)
		{
			bl = false;
			wrap.first = 0;
		}
		else
		{
			wrap.first = wrap.GetNowSize();
		}
		
		wrap.updateItemCallback = InitNewMemberData;
		wrap.Reset(false);
		
		if(wrap.maxNum<=4){
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=false;
		}
		else{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled=true;
		}
	}
	
	/// <summary>
	/// 设置成员列表
	/// </summary>
	/// <param name="item"></param>
	/// <param name="index"></param>
	private void InitMemberData(GameObject item, int index)
	{
		item.name = index.ToString();
		GuildProxy.GuildMemberInfo.GuildMemberData meminfo = memberList[index];
		
		GameObject Member = item.gameObject.GetComponentByLocalPath<Transform>("Member").gameObject;
		GameObject New = item.gameObject.GetComponentByLocalPath<Transform>("New").gameObject;
		Member.gameObject.SetActive(true);
		New.gameObject.SetActive(false);
		GameObject Icon =  Member.gameObject.GetComponentByLocalPath<Transform>("Icon").gameObject;
		GameObject Level =  Member.gameObject.GetComponentByLocalPath<Transform>("LevelLb").gameObject;
		GameObject Name =  Member.gameObject.GetComponentByLocalPath<Transform>("Name").gameObject;
		GameObject Duty =  Member.gameObject.GetComponentByLocalPath<Transform>("Office").gameObject;
		GameObject Oposition =  Member.gameObject.GetComponentByLocalPath<Transform>("Oposition").gameObject;
		GameObject Camp =  Member.gameObject.GetComponentByLocalPath<Transform>("Camp").gameObject;
		GameObject Time =  Member.gameObject.GetComponentByLocalPath<Transform>("Time").gameObject;
		GameObject Enter =  Member.gameObject.GetComponentByLocalPath<Transform>("EnterTime").gameObject;
		GameObject Gong =  Member.gameObject.GetComponentByLocalPath<Transform>("Gong").gameObject;
		
		
		GameObject IconObj = null;
		bool blo = false;
		for(int i = 0;i<Icon.transform.childCount;i++)
		{
			GameObject go = Icon.transform.GetChild(i).gameObject;
			if(go.name == "BtnIcon")
			{
				IconObj = Game.GetResourceManager().GetIconByKey(go,meminfo.serverInfo.iconID,IconType.PlayerIcon,10,IconSize.Thick);
				IconObj.GetComponent<BoxCollider>().enabled = false;
				blo = true;
			}
		}
		if(blo == false)
		{
			IconObj = Game.GetResourceManager().GetIconByKey(IconObj,meminfo.serverInfo.iconID,IconType.PlayerIcon,10,IconSize.Thick);
			IconObj.GetComponent<BoxCollider>().enabled = false;
		}
		if(meminfo.serverInfo.status == 1)
		{
			Time.GetComponent<UILabel>().text = string.Format("[b][ff5200]{0}[-]",(Game.GetLanguageByKey("GuildHallUI0065")));
		}
		else
		{
			long offtime = (long)Game.GetTimeManager().serverTime - meminfo.serverInfo.offline_time;
			if(offtime>(long)24*3600)
			{
				Time.GetComponent<UILabel>().text = string.Format("[b][88898e]{0}[-]",Game.GetLanguageByKey("GuildHallUI0064",offtime/(long)(24*3600)));
			}
			else
			{
				Time.GetComponent<UILabel>().text = string.Format("[b][88898e]{0}[-]",Game.GetLanguageByKey("GuildHallUI0063"));
			}
		}
		Enter.GetComponent<UILabel>().text = "[b]" + meminfo.serverInfo.battlePower;
		Gong.GetComponent<UILabel>().text = string.Format("[b]{0}{1}",meminfo.serverInfo.league_gong,Game.GetLanguageByKey("GuildHallUI0067"));
		
		IconObj.transform.parent = Icon.transform;
		IconObj.transform.localPosition = Vector3.zero;
		IconObj.name = "BtnIcon";
		IconObj.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		Level.GetComponent<UILabel>().text = string.Format("[b]{0}[-]",meminfo.serverInfo.level);
		int le = NumberLength((int)meminfo.serverInfo.level);
		int pos = 14+12*le;
		Name.GetComponent<UILabel>().text = "[b]" + meminfo.serverInfo.name;
		switch(meminfo.serverInfo.campid )
		{
			case 0:
				Camp.gameObject.SetActive(false);
				break;
			case 1:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_wei";
				Camp.gameObject.SetActive(true);
				break;
			case 2:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_shu";
				Camp.gameObject.SetActive(true);
				break;
			case 3:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_wu";
				Camp.gameObject.SetActive(true);
				break;
			case 4:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_qun";
				Camp.gameObject.SetActive(true);
				break;
		}
		SanGuo.DB.GuildMember gm = DBStore.instance.getGuildMember(meminfo.serverInfo.oposition);
		if(Member != null)Oposition.GetComponent<UILabel>().text = Game.GetLanguageByKey(gm.PositionName);
		
		if(meminfo.tleader || meminfo.colonel || meminfo.brainman)
		{
			Duty.gameObject.SetActive(true);
			if(meminfo.tleader)
			{
				Duty.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildHallUI0040");
			}
			if(meminfo.colonel)
			{	
				Duty.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildHallUI0039");
			}
			if(meminfo.brainman)
			{	
				Duty.GetComponent<UILabel>().text = Game.GetLanguageByKey("GuildTitle00001");
			}
		}
		else
		{
			Duty.gameObject.SetActive(false);
		}
		
		if(mCanHandle)
		{
			UIEventListener.Get(Member).onClick = MSGMemberPanel;
		}
		else
		{
			UIEventListener.Get(Member).onClick = MSGMember;
		}
		

	}
	/// <summary>
	/// 设置申请列表
	/// </summary>
	/// <param name="item"></param>
	/// <param name="index"></param>
	private void InitNewMemberData(GameObject item, int index)
	{
		item.name = index.ToString();
		
		Protocol.NGTApplySummary ginfo = newMembersList[index];
		
		GameObject Member = item.gameObject.GetComponentByLocalPath<Transform>("Member").gameObject;
		GameObject New = item.gameObject.GetComponentByLocalPath<Transform>("New").gameObject;
		Member.gameObject.SetActive(false);
		New.gameObject.SetActive(true);
		GameObject Icon =  New.gameObject.GetComponentByLocalPath<Transform>("Icon").gameObject;
		GameObject Level =  New.gameObject.GetComponentByLocalPath<Transform>("LevelLb").gameObject;
		GameObject Name =  New.gameObject.GetComponentByLocalPath<Transform>("Name").gameObject;
		GameObject Camp =  New.gameObject.GetComponentByLocalPath<Transform>("Camp").gameObject;
		GameObject Neglect =  New.gameObject.GetComponentByLocalPath<Transform>("NeglectBtn").gameObject;
		GameObject Accept =  New.gameObject.GetComponentByLocalPath<Transform>("AcceptBtn").gameObject;
		GameObject Fight =  New.gameObject.GetComponentByLocalPath<Transform>("Fight").gameObject;
		GameObject IconObj = null;
		bool blo = false;
		Fight.GetComponent<UILabel>().text = string.Format("[b]{0}",ginfo.battlePower);
		for(int i = 0;i<Icon.transform.childCount;i++)
		{
			GameObject go = Icon.transform.GetChild(i).gameObject;
			if(go.name == "BtnIcon")
			{
				IconObj = Game.GetResourceManager().GetIconByKey(go,ginfo.act_id,IconType.PlayerIcon,10,IconSize.Thick);
				IconObj.GetComponent<BoxCollider>().enabled = false;
				blo = true;
			}
		}
		if(blo == false)
		{
			IconObj = Game.GetResourceManager().GetIconByKey(IconObj,ginfo.act_id,IconType.PlayerIcon,10,IconSize.Thick);
			IconObj.GetComponent<BoxCollider>().enabled = false;
		}
		

		IconObj.transform.parent = Icon.transform;
		IconObj.transform.localPosition = Vector3.zero;
		IconObj.name = "BtnIcon";
		IconObj.transform.localScale = new Vector3(0.7f,0.7f,0.7f);
		
		Level.GetComponent<UILabel>().text = string.Format("[b]{0}[-]",ginfo.level);
		int le = NumberLength((int)ginfo.level);
		int pos = 14+12*le;
		Name.GetComponent<UILabel>().text = "[b]" + ginfo.name;
		switch(ginfo.camp_id )
		{
			case 0:
				Camp.gameObject.SetActive(false);
				break;
			case 1:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_wei";
				Camp.gameObject.SetActive(true);
				break;
			case 2:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_shu";
				Camp.gameObject.SetActive(true);
				break;
			case 3:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_wu";
				Camp.gameObject.SetActive(true);
				break;
			case 4:
				Camp.GetComponent<UISprite>().spriteName = "SG_UI_BCAMP_Flag_qun";
				Camp.gameObject.SetActive(true);
				break;
		}
		UIEventListener.Get(Neglect).onClick = MSGNeglect;
		UIEventListener.Get(Accept).onClick = MSGAccept;

	}
	
	
	private void MSGMemberPanel(GameObject go)
	{
		int memberIndex = 0;
		int.TryParse(go.transform.parent.name,out memberIndex);
		
		guildMember.gameObject.SetActive(false);
		PlayerProxy pp = (PlayerProxy)PMVC.Facade.Instance.RetrieveProxy (PlayerProxy.NAME);
		if (!memberList[memberIndex].colonel && pp.playerBaseInfo.userID != memberList[memberIndex].serverInfo.uid)
		{
			Game.GetAudioManager().PlayUIAudio(1001, 0f);
			guildMember.SetGuildMemberData(memberList[memberIndex],memberList[memberIndex].serverInfo.name,memberList[memberIndex].serverInfo.uid,mdata);
		}
	}
	
	private void MSGMember(GameObject go)
	{
		int memberIndex = 0;
		int.TryParse(go.transform.parent.name,out memberIndex);
		Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME,true,false,null,EUILayer.MaxLayer);
		ChatProxy ch = (ChatProxy)PMVC.Facade.Instance.RetrieveProxy (ChatProxy.NAME);
		ch.SendReqChatInfo(memberList[memberIndex].serverInfo.uid);
	}
	
	private void MSGNeglect(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		if(!proxy.lobbyGuildInfo.tleaderPermissionDic[(int)SanGuo.Core.GuildPos.GuildPosLWCZ])
		{
			PMVC.Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("PermissionTag007"));
			return;
		}
		int memberIndex = 0;
		int.TryParse(go.transform.parent.parent.name,out memberIndex);
		GuildProxy guildProxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		guildProxy.SenReqGuildLeaderOP(newMembersList[memberIndex].uid,GuildProxy.Operation.Refuse ,null,0,0,GuildProxy.LegionOperation.repeal);
		CloseMemberPanel(null);
	}
	
	private void MSGAccept(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		GuildProxy proxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		if(!proxy.lobbyGuildInfo.tleaderPermissionDic[(int)SanGuo.Core.GuildPos.GuildPosLWCZ])
		{
			PMVC.Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("PermissionTag007"));
			return;
		}
		int memberIndex = 0;
		int.TryParse(go.transform.parent.parent.name,out memberIndex);
		GuildProxy guildProxy = (GuildProxy)PMVC.Facade.Instance.RetrieveProxy (GuildProxy.NAME);
		guildProxy.SenReqGuildLeaderOP(newMembersList[memberIndex].uid,GuildProxy.Operation.Accept ,null,0,0,GuildProxy.LegionOperation.repeal);
		CloseMemberPanel(null);
	}
	
	
	
	private void MSGClose(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700007, 0f);
		//关闭全部自身
		this.gameObject.SetActive(false);
		CloseMemberPanel(null);
		mainwndComp.mainWnd.SetActive(true);
	}
	
	private int NumberLength(int number)
	{
		int length = 0;
		int shang = number/10;
		
		length++;
		if(shang!=0)
		{
			length += NumberLength(shang);
		}
		return length;
	}
	
	//关闭子界面
	private void CloseMemberPanel(GameObject go)
	{
		guildMember.gameObject.SetActive(false);
	}
	
}
