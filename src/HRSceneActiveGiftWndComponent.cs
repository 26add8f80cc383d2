/*
 * Shows the current timed online reward and lets the player claim it once its wait has passed.
 * Start asks the server for the reward state through the shared VIPProxy and looks up the widgets.
 * InitPropsList then reads proxy.nowOnlineRewardD, loads that ActiveReward from DBStore, builds
 * one icon per item and picks countdown or claim mode. Update ticks the countdown against server
 * time until it flips to claim mode. The claim click sends the icons' positions along with the
 * request, so the item and icon lists must stay index-aligned.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
public class HRSceneActiveGiftWndComponent:MonoBehaviour	
{
	#region 变量
	public bool DebugSign = true;
	private UIGrid mUIGrid;

	private UnityEngine.Transform mBtnGetGift;
	private UILabel mTime;
	private UILabel mLastTime;
	private bool StartRunTime;

	/// <summary>
	/// Shared proxy that holds the server's online-reward state; the countdown, claim request and
	/// tooltips all go through it.
	/// </summary>
	VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
	/// <summary>
	/// Filled in the same loop as objlist, so entry i here and icon i there describe the same
	/// reward.
	/// </summary>
	List<IDCount> idcountlist = new List<IDCount>();
	List<GameObject> objlist = new List<GameObject>();
	#endregion
	void Start ()
	{
		VIPProxy.SendReqOnlineRewardBaseInfo();
		// Passing true also reaches inactive children, so buttons hidden at start still get the
		// click handler.
		BoxCollider[] childs = gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach(BoxCollider c in childs)
		{
			UIEventListener.Get(c.gameObject).onClick = this.DealClickUIButton;
		}
		
		mUIGrid = PublicFunction.GetComponentByLocalPath<UIGrid>(gameObject,"UISprbgLeft/Grid");
		mBtnGetGift = PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(gameObject,"UISprbgLeft/BtnGetGift");
		mTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"UISprbgLeft/Time");
		mLastTime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject,"UISprbgLeft/LastTime");
	}

	void Update()
	{
		if(StartRunTime)
		{
			// Countdown target is last claim time plus the reward's wait; e.g. last claim 1000,
			// Time 600, server 1300 shows 300 seconds left, and at 1600 it switches to the claim
			// button.
			if((uint)Game.GetTimeManager().serverTime>=
			   (proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime+activeReward.Time))
			{
				DoRunTime(true);
			}
			else
			{
				mTime.text = string.Format(Game.GetLanguageByKey("ActiviteReward00004"),
				                    PublicFunction.TransTimeSecondIntToString(proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime
				                                                      +activeReward.Time-(uint)Game.GetTimeManager().serverTime));
			}
		}
	}

	/// <summary>
	/// Needs Start to have run first, since it uses mBtnGetGift, mLastTime and mUIGrid.
	/// </summary>
	public void InitPropsList()
	{
		idcountlist.Clear();
		foreach(GameObject o in objlist) NGUITools.Destroy(o);
		objlist.Clear();
		// Re-enables the claim button that a previous claim click disabled.
		mBtnGetGift.GetComponent<BoxCollider>().enabled = true;
		// The value's decimal digits are split as the first four, next two and next two and passed
		// as integers to the localized format; fewer than eight digits makes Substring throw.
		string timeOutDigits = proxy.mNGAckOnlineRewardBaseInfo.unRemianTimeOutSec.ToString();
		mLastTime.text = string.Format("{0}:{1}",Game.GetLanguageByKey("Lottery1000005"),
		                               string.Format(Game.GetLanguageByKey("AdditionalWord32"),
		              int.Parse(timeOutDigits.Substring(0,4)),int.Parse(timeOutDigits.Substring(4,2)),int.Parse(timeOutDigits.Substring(6,2))));

		// Zero means no reward is running, so the window closes before any DBStore lookup.
		if(proxy.nowOnlineRewardD==0)
		{
			Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME,false);
			Debug.LogWarning("该活动已经结束");
			return;
		}

		if(((DBStore)DBStore.instance).ActiveRewardDic().ContainsKey(proxy.nowOnlineRewardD))
		{
			activeReward = ((DBStore)DBStore.instance).getActiveReward(proxy.nowOnlineRewardD);
			for(int i=0;i<activeReward.ItemReward.Count;i++)
			{
				IDCount idc = new IDCount();
				idc.id = activeReward.ItemReward[i].id;
				idc.count = activeReward.ItemReward[i].count;
				idcountlist.Add(idc);
				objlist.Add(SetPic(idc.id,20,idc.count,IconType.ItemIcon));
			}
			mUIGrid.Reposition();
            // Starts in claim mode if the wait is already over, otherwise in countdown mode.
            DoRunTime((uint)Game.GetTimeManager().serverTime >= (proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime+activeReward.Time));
		}
		else
		{
			Debug.LogWarning("不存在的活动id = proxy.nowOnlineRewardD");
		}
	}

	/// <summary>
	/// true shows the claim button and stops Update's ticking; false hides it and starts ticking.
	/// Only called when activeReward is set, and with false only before the deadline, so the
	/// unsigned subtraction cannot wrap.
	/// </summary>
	void DoRunTime(bool bol)
	{
		StartRunTime = !bol;
		mBtnGetGift.gameObject.SetActive(bol);
		if(bol)
		{
			mTime.text = null;
		}
		else
		{
			mTime.text = PublicFunction.TransTimeSecondIntToString(
				proxy.mNGAckOnlineRewardBaseInfo.unGetLastTime+activeReward.Time-(uint)Game.GetTimeManager().serverTime);
		}
	}
	/// <summary>
	/// Icon1 serves as the template slot: a child named BtnIcon there is handed to GetIconByKey,
	/// otherwise null is. The result is moved into the grid with Icon1's scale.
	/// </summary>
	UnityEngine.GameObject SetPic(int id,int ph,int count,IconType icon)
	{
		var task = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"UISprbgLeft/Icon1");
		bool foundBtnIcon = false;
		GameObject returnObj = null;
		Transform btns = task.transform;
		for(var i1 =0;i1<btns.childCount;i1++)
		{
			GameObject source1 = btns.GetChild(i1).gameObject;
			if(source1.name=="BtnIcon")
			{
				returnObj = Game.GetResourceManager().GetIconByKey(source1,id, icon, ph, 
				                                                    IconSize.Fine);
				foundBtnIcon = true;
			}
		}
		if(!foundBtnIcon)
		{
			returnObj = Game.GetResourceManager().GetIconByKey(returnObj,id, icon, ph, 
			                                                    IconSize.Fine);
		}

		returnObj.transform.parent = mUIGrid.transform;
		returnObj.transform.localPosition = new Vector3(0,0,0);
		returnObj.transform.localScale = task.transform.localScale;

		// Renaming to BtnIcon is what routes its clicks to the tooltip branch of
		// DealClickUIButton.
		returnObj.name = "BtnIcon";
		returnObj.gameObject.SetActive(true);
		returnObj.GetComponent<BoxCollider>().enabled = true;
		UIEventListener curButtonLsn = UIEventListener.Get(returnObj.gameObject);
		curButtonLsn.onClick = this.DealClickUIButton;
		returnObj.GetComponent<UIIconManager>().SetIconCount(count);
		return returnObj;
	}
	/// <summary>
	/// 按钮点击处理.
	/// </summary>
	/// <returns>The click UI button.</returns>
	/// <param name="clickBtn">Click button.</param>
	public void DealClickUIButton (GameObject clickBtn) 
	{
		if (clickBtn.name.Equals("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerActiveGiftWnd.NAME, false);
		}
	    else if(clickBtn.name.Equals("BtnIcon"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			proxy.OpenTipById(clickBtn.GetComponent<UIIconManager>().tid);
		}
		
		// Tested separately from the close and icon branches.
		if(clickBtn.name.Equals("BtnGetGift"))
		{
			Game.GetAudioManager().PlayUIAudio(700009);
			if(proxy.nowOnlineRewardD==0)
			{
				Debug.LogWarning("该活动已经结束");
				return;
			}
			ErrorCodeWnd.ItemCoinCollect ic = new ErrorCodeWnd.ItemCoinCollect();
			// One fly-to-bag entry per icon, taking its world position as the start point.
			for(int i=0;i<objlist.Count;i++)
			{
				ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
				info.tid = (uint)idcountlist[i].id;
	            info.type = 0;
	            info.pos = objlist[i].transform.position;
				info.localScale = new Vector3(0.64f,0.64f,0.64f);
	            info.count = idcountlist[i].count;
	            ic.collects.Add(info);
			}
	
			ic.useItemPos = true;
	        ic.playItemScale = false;
	        ic.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
			
			proxy.SendReqGetOnlineReward((uint)proxy.nowOnlineRewardD,ic);
			// Blocks repeat claims until InitPropsList enables it again.
			mBtnGetGift.GetComponent<BoxCollider>().enabled = false;
		}
	}
	#region 活动数据
	/// <summary>
	/// Null until InitPropsList finds the reward in DBStore; Update and DoRunTime read it.
	/// </summary>
	ActiveReward activeReward;
	#endregion
}
