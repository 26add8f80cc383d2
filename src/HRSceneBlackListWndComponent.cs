/*
 * Shows the chat block list in a recycling wrap list. Start wires every child collider to one
 * click handler, caches ChatProxy and sends a request for the block list. InitData takes
 * ChatProxy's current list, sizes the wrap and lets it call InitItemDataMain for each row it
 * shows. A click on a row's Buy button sends a removal request for that row's user, found by
 * reading the parent object's name as an index.
 */
using UnityEngine;
using SanGuo.DB;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class HRSceneBlackListWndComponent : MonoBehaviour {

	public PUIWrapContent wrap;
	private ChatProxy proxy;
	private List<TChatUser> mBlackNameList = new List<TChatUser>();

	public int num;
	public bool DebugSign = true;

	void Start () {
		DebugSign = false;
		// Passing true also wires colliders on inactive children, so rows hidden at start still
		// respond.
		BoxCollider[] collider =this.gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach(BoxCollider btn in collider)
		{
			UIEventListener.Get(btn.gameObject).onClick = DealClickUIButton;
		}
		proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
		ChatProxy.SendReqBlackList ();
	}

	void Update () {
	
	}


	public void InitData()
	{
		InitPropsList(false);
	}


	private void InitPropsList(bool bol){
		// Row indexes from the wrap and from clicked item names both index into this list.
		mBlackNameList = proxy.GetBlackNameList ();
		num =mBlackNameList.Count;
		wrap.maxNum = num;
		wrap.first = 0f;
		wrap.updateItemCallback = InitItemDataMain;
		wrap.clickCallback = DealClickUIButton;
		wrap.Reset(bol);
		// Up to five entries are shown with scrolling disabled; an empty list also shows the
		// Findnull label.
		if(num <= 5){
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = false;
		}else{
			wrap.transform.parent.GetComponent<UIScrollView>().enabled = true;
		}
		PublicFunction.GetComponentByLocalPath<UILabel> (this.gameObject, "PanelBg/Findnull").gameObject.SetActive (num == 0);
	}

	private void InitItemDataMain(GameObject item , int index)
	{
		// index comes from the wrap and must lie within mBlackNameList.
		TChatUser mLogData = mBlackNameList[index];

		UISprite Icon = PublicFunction.GetComponentByLocalPath<UISprite> (item.gameObject, "Icon");
		SetPic (Icon.gameObject, mLogData.tid, 20);

		UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Name");
		Name.text = string.Format("[b]{0}",mLogData.name);

		UILabel Lv = PublicFunction.GetComponentByLocalPath<UILabel> (item.gameObject, "Lv");
		Lv.text = string.Format (Game.GetLanguageByKey ("EquipUI000053"), mLogData.level);

	}

	/// <summary>
	/// Reuses a child named BtnIcon if one exists, otherwise requests a new icon. The icon is then
	/// parented under objs at the origin, scaled to 0.8, renamed BtnIcon and has its collider
	/// disabled.
	/// </summary>
	private GameObject SetPic(GameObject objs , uint id, int ph){
		bool hasChild = false;
		GameObject icon = null;
		Transform trans = objs.transform;
		for(int i = 0;i < trans.childCount;i++)
		{
			GameObject child = trans.GetChild(i).gameObject;
			if(child.name == "BtnIcon")
			{
				icon = Game.GetResourceManager().GetIconByKey(child,(int)id, 
				                                              IconType.HeroIcon,ph,IconSize.Thick);
				hasChild = true;
			}
		}

		if(!hasChild)
		{
			icon = Game.GetResourceManager().GetIconByKey(icon,(int)id, 
			                                               IconType.HeroIcon,ph,IconSize.Thick);
		}
		
		icon.transform.parent = objs.transform;
		icon.transform.localPosition = new Vector3(0,0,0);
		icon.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		icon.name="BtnIcon";
		
		icon.GetComponent<BoxCollider>().enabled = false;
		
		return icon;
	}



	private void DealClickUIButton(GameObject clickBtn)
	{
		if(clickBtn.name.Equals("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerBlackListWnd.NAME,false);
		}else if(clickBtn.name.Equals("Buy")){
			Game.GetAudioManager().PlayUIAudio(1001);
			int index =0;
			// Row objects are named by their index; a name that fails to parse gives 0, so the
			// first entry is targeted.
			int.TryParse(clickBtn.transform.parent.gameObject.name.ToString(),out index);
			proxy.SendReqDelBlack(mBlackNameList[index].id);
			// The success message is sent right after the request, without waiting for a reply.
			Facade.Instance.SendNotification(1114117,Game.GetLanguageByKey("CharUI1000019"));
		}
	}
}
