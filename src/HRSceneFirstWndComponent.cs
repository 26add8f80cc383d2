/*
 * Shows a first-purchase or top-up reward: three item icons, an optional spending progress bar,
 * and either a recharge button (Yes1) or a claim button (Yes2). Start requests VIP data, wires
 * every collider to DealClickUIButton, and picks the button from VIPProxy.mOpenAct and the proxy's
 * mIsFirst1/2/3 flags, closing the window when no case applies. InitPropsList then picks one of
 * three panels by the same flags and fills the icons from a DBStore RoleBase entry parsed into
 * idcountlist. Claiming sends a level-gift request chosen by the same conditions and sets the
 * matching flag to -1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using ProtoBuf;
using SanGuo.DB;
public class HRSceneFirstWndComponent:MonoBehaviour	
{
	#region 变量
	public bool DebugSign = true;

	/// <summary>
	/// Yes1 opens the VIP recharge window; Yes2 claims the reward. Start shows exactly one of them.
	/// </summary>
	GameObject Yes1;
	GameObject Yes2;
	UISprite Icon1;
	UISprite Icon2;
	UISprite Icon3;
	UISprite UISprText;

	VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
	/// <summary>
	/// Parsed from a RoleBase value; the first three entries line up with objlist's three icons.
	/// </summary>
	List<IDCount> idcountlist = new List<IDCount>();
	List<GameObject> objlist = new List<GameObject>();
	#endregion
	void Start ()
	{
		proxy.SendVIPDatas();
		BoxCollider[] childs = gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach(BoxCollider childCollider in childs)
		{
			UIEventListener.Get(childCollider.gameObject).onClick = this.DealClickUIButton;
		}
		
		Yes1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"Yes1").gameObject;
		Yes2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"Yes2").gameObject;
		Icon1 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"Icon1");
		Icon2 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"Icon2");
		Icon3 = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject,"Icon3");
		// Only the slots' own sprites are hidden; the item icons are built as their children by
		// SetPic.
		Icon1.enabled = false;
		Icon2.enabled = false;
		Icon3.enabled = false;
		Transform UISprText1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"UISprText1");
		Transform UISprText2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"UISprText2");
		UISprText1.gameObject.SetActive(false);
		UISprText2.gameObject.SetActive(true);
		
		//设置为状态
		if(VIPProxy.mOpenAct==1)
		{
			// Flag value 0 shows the recharge button and 1 the claim button; any other value, such
			// as the -1 set after a claim, closes the window.
			if(0==proxy.mIsFirst1)
			{
				Yes1.SetActive(true);
				Yes2.SetActive(false);
			}
			else if(1==proxy.mIsFirst1)
			{
				Yes1.SetActive(false);
				Yes2.SetActive(true);
			}
			else
			{
				Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
			}
		}
		else
		{
			// mIsFirst2 is checked before mIsFirst3, so the mIsFirst3 cases apply only when
			// mIsFirst2 is neither 0 nor 1.
			if(0==proxy.mIsFirst2)
			{
				Yes1.SetActive(true);
				Yes2.SetActive(false);
			}
			else if(1==proxy.mIsFirst2)
			{
				Yes1.SetActive(false);
				Yes2.SetActive(true);
			}
			else if(0==proxy.mIsFirst3)
			{
				Yes1.SetActive(true);
				Yes2.SetActive(false);
			}
			else if(1==proxy.mIsFirst3)
			{
				Yes1.SetActive(false);
				Yes2.SetActive(true);
			}
			else
			{
				Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
			}
		}
		// Runs even when a branch above has asked to close the window.
		InitPropsList();
	}

	void Update()
	{
	}
	/// <summary>
	/// 初始化奖励显示.
	/// </summary>
	public void InitPropsList()
	{
		// Each branch shows one of the three text panels, overriding what Start set.
		Transform UISprText1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"UISprText1");
		Transform UISprText2 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"UISprText2");
		Transform UISprText3 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"UISprText3");
		idcountlist.Clear();

		
		if(VIPProxy.mOpenAct==1)//限时
		{
			UISprText1.gameObject.SetActive(false);
			UISprText2.gameObject.SetActive(true);
			UISprText3.gameObject.SetActive(false);
			UITexture texture2 = UISprText2.GetComponentInChildren<UITexture>();
			// A texture is loaded only when the panel has none yet; the callback sets it later and
			// does nothing if loading failed.
			if(texture2!=null&&texture2.mainTexture==null)
			{
				Game.GetResourceManager().LoadTexture2D("HeroAngerIcon1073",delegate(string key, UnityEngine.Object obj, object userData) 
				{
					if (obj != null)
					{
						texture2.mainTexture = obj as UnityEngine.Texture2D;
					}
					return;
				});
			}
			RoleBase rb = ((DBStore)DBStore.instance).getRoleBase(133);
			InitIdcountlist(rb);
			
			objlist.Clear();
			// Each branch reads entries 0 to 2, so its RoleBase value must hold at least three
			// pairs; further pairs are parsed but not shown.
			objlist.Add(SetPic(Icon1.gameObject,idcountlist[0].id,20,idcountlist[0].count,IconType.ItemIcon));
			objlist.Add(SetPic(Icon2.gameObject,idcountlist[1].id,20,idcountlist[1].count,IconType.ItemIcon));
			objlist.Add(SetPic(Icon3.gameObject,idcountlist[2].id,20,idcountlist[2].count,IconType.ItemIcon));
		}
		else if(proxy.mIsFirst2==-1)//及时送
		{
			UISprText1.gameObject.SetActive(false);
			UISprText2.gameObject.SetActive(false);
			UISprText3.gameObject.SetActive(true);
			UITexture texture3 = UISprText3.GetComponentInChildren<UITexture>();
			if(texture3!=null&&texture3.mainTexture==null)
			{
				Game.GetResourceManager().LoadTexture2D("HeroAngerIcon1034",delegate(string key, UnityEngine.Object obj, object userData) 
				{
					if (obj != null)
					{
						texture3.mainTexture = obj as UnityEngine.Texture2D;
					}
					return;
				});
			}

			UILabel labelSchedule = PublicFunction.GetComponentByLocalPath<UILabel>(UISprText3.gameObject,"ScheduleLab");
			UISlider spriteSchedule = PublicFunction.GetComponentByLocalPath<UISlider>(UISprText3.gameObject,"Schedule");
			int cCashNum = 1;
			// RoleBase 234 holds the spending goal that HasChargeNum also compares against.
			int.TryParse(((DBStore)DBStore.instance).getRoleBase(234).Value,out cCashNum);
			labelSchedule.text = string.Format("[b]{0}/{1}",proxy.mIsFirst3Data,cCashNum);
			// E.g. mIsFirst3Data 30 with goal "100" gives the label "[b]30/100" and slider value
			// 0.3.
			spriteSchedule.value = (float)proxy.mIsFirst3Data/(float)cCashNum;
			
			RoleBase rb = ((DBStore)DBStore.instance).getRoleBase(233);
			InitIdcountlist(rb);
			
			objlist.Clear();
			objlist.Add(SetPic(Icon1.gameObject,idcountlist[0].id,20,idcountlist[0].count,IconType.ItemIcon));
			objlist.Add(SetPic(Icon2.gameObject,idcountlist[1].id,20,idcountlist[1].count,IconType.ItemIcon));
			objlist.Add(SetPic(Icon3.gameObject,idcountlist[2].id,20,idcountlist[2].count,IconType.ItemIcon));
		}
		else//新服送
		{
			UISprText1.gameObject.SetActive(true);
			UISprText2.gameObject.SetActive(false);
			UISprText3.gameObject.SetActive(false);
			UITexture texture1 = UISprText1.GetComponentInChildren<UITexture>();
			if(texture1!=null&&texture1.mainTexture==null)
			{
				Game.GetResourceManager().LoadTexture2D("HeroAngerIcon1073",delegate(string key, UnityEngine.Object obj, object userData) 
				{
					if (obj != null)
					{
						texture1.mainTexture = obj as UnityEngine.Texture2D;
					}
					return;
				});
			}
			
			RoleBase rb = ((DBStore)DBStore.instance).getRoleBase(134);
			InitIdcountlist(rb);
			
			objlist.Clear();
			objlist.Add(SetPic(Icon1.gameObject,idcountlist[0].id,20,idcountlist[0].count,IconType.ItemIcon));
			objlist.Add(SetPic(Icon2.gameObject,idcountlist[1].id,20,idcountlist[1].count,IconType.ItemIcon));
			objlist.Add(SetPic(Icon3.gameObject,idcountlist[2].id,20,idcountlist[2].count,IconType.ItemIcon));

		}
	}

	/// <summary>
	/// Value is comma-separated id:count pairs; "1001:5,1002:10,1003:1" appends three IDCount
	/// entries. A pair without a colon or with non-numeric parts makes int.Parse or the index
	/// throw.
	/// </summary>
	void InitIdcountlist(RoleBase data)
	{
		string[] strIdCount = new string[3];
		string[] strs= new string[2];
		strIdCount = data.Value.Split(new char[]{','});
		for(int i=0;i<strIdCount.Length;i++)
		{
			strs = strIdCount[i].Split(new char[]{':'});
			IDCount idc = new IDCount();
			idc.id = int.Parse(strs[0]);
			idc.count = int.Parse(strs[1]);
			idcountlist.Add(idc);
		}
	}
	/// <summary>
	/// Unlike the grid version, the icon goes into the given slot at unit scale.
	/// </summary>
	GameObject SetPic(GameObject objs,int id,int ph,int count,IconType icon)
	{
		bool foundBtnIcon = false;
		GameObject returnObj = null;
		Transform btns = objs.transform;
		for(var i =0;i<btns.childCount;i++)
		{
			GameObject child = btns.GetChild(i).gameObject;
			if(child.name=="BtnIcon")
			{
				returnObj = Game.GetResourceManager().GetIconByKey(child,id, icon, ph, 
				                                                    IconSize.Fine);
				foundBtnIcon = true;
			}
		}
		if(!foundBtnIcon)
		{
			returnObj = Game.GetResourceManager().GetIconByKey(returnObj,id, icon, ph, 
			                                                    IconSize.Fine);
		}

	    returnObj.transform.parent = objs.transform;
		returnObj.transform.localPosition = new Vector3(0,0,0);
		returnObj.transform.localScale = new Vector3(1,1,1);
		returnObj.name = "BtnIcon";

		returnObj.GetComponent<BoxCollider>().enabled = true;
		UIEventListener curButtonLsn = UIEventListener.Get(returnObj.gameObject);
		curButtonLsn.onClick = this.DealClickUIButton;
		returnObj.GetComponent<UIIconManager>().SetIconCount(count);

		// Items missing from ItemDic skip the scaling and star setup.
		if(((DBStore)DBStore.instance).ItemDic().ContainsKey(id))
		{
			if(id==400338)
			{
				returnObj.transform.parent.localScale = new Vector3(0.7f,0.7f,0.7f);
				PublicFunction.GetComponentByLocalPath<Transform>(
					returnObj.transform.parent.gameObject,"SG_Eft_UI_UpStar").gameObject.SetActive(true);
			}
			// For these items ItemPropValue is treated as a hero id; the icon shows that hero's
			// StartStar count, or a warning is logged if HeroDic lacks it.
			if(((DBStore)DBStore.instance).getItem(id).ItemSave==7)
			{
				returnObj.transform.parent.localScale = new Vector3(0.7f,0.7f,0.7f);
				PublicFunction.GetComponentByLocalPath<Transform>(
					returnObj.transform.parent.gameObject,"SG_Eft_UI_UpStar").gameObject.SetActive(true);
				if(((DBStore)DBStore.instance).HeroDic().ContainsKey(((DBStore)DBStore.instance).getItem(id).ItemPropValue))
				{
					returnObj.GetComponent<UIIconManager>().SetStar(
						((DBStore)DBStore.instance).getHero(((DBStore)DBStore.instance).getItem(id).ItemPropValue).StartStar,false);
				}
				else
				{
					Debug.LogWarning("HeroDic is not have ="+((DBStore)DBStore.instance).getItem(id).ItemPropValue);
				}
			}
		}

		// Enables the effect even when the item is absent from ItemDic, though without the 0.7
		// scale.
		if(id==400338)
		{
			PublicFunction.GetComponentByLocalPath<Transform>(
				returnObj.transform.parent.gameObject,"SG_Eft_UI_UpStar").gameObject.SetActive(true);
		}
		return returnObj;
	}
	
	/// <summary>
	/// 按钮点击处理.
	/// </summary>
	/// <returns>The click UI button.</returns>
	/// <param name="clickBtn">Click button.</param>
	void DealClickUIButton (GameObject clickBtn) 
	{
		if (clickBtn.name.Equals("CloseBtn"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
		}
	    else if(clickBtn.name.Equals("BtnIcon"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			proxy.OpenTipById(clickBtn.GetComponent<UIIconManager>().tid);
		}
		
		if(clickBtn.name.Equals("Yes1"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
			// Set before opening the VIP window; the flag is read by code outside this class.
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME,true);
		}
		else if(clickBtn.name.Equals("Yes2"))
		{
			Game.GetAudioManager().PlayUIAudio(700009);
			ErrorCodeWnd.ItemCoinCollect ic = new ErrorCodeWnd.ItemCoinCollect();
			for(int i=0;i<objlist.Count;i++)
			{
				ErrorCodeWnd.ItemCoinCollectInfo info = new ErrorCodeWnd.ItemCoinCollectInfo();
				info.tid = (uint)idcountlist[i].id;
				info.type = 0;
				info.pos = objlist[i].transform.position;
				info.localScale = new Vector3(1,1,1);
				info.count = idcountlist[i].count;
				ic.collects.Add(info);
			}
			
			ic.useItemPos = true;
			ic.playItemScale = false;
			ic.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
			
			// The collect data goes out both as this notification and with the request below.
			Facade.Instance.SendNotification(1114119, ic);
			// Uses the same order of conditions as InitPropsList, though Start chose Yes2 by flag
			// value 1 while the second test here is > 0.
			if(VIPProxy.mOpenAct==1)//限时
			{
				proxy.SendReqGetLevelGift(2,1025,ic);
				proxy.mIsFirst1 = -1;
			}
			else if(proxy.mIsFirst2>0)
			{
				proxy.SendReqGetLevelGift(2,1026,ic);
				proxy.mIsFirst2 = -1;
			}
			else if(HasChargeNum())
			{
				proxy.SendReqGetLevelGift(2,1027,ic);
				proxy.mIsFirst3 = -1;
			}
			Game.GetUIManager().CloseWnd(PlayerFirstWnd.NAME, false);
		}
	}
	/// <summary>
	/// Same threshold as the progress bar, but parsed with int.Parse, which throws on a non-numeric
	/// value instead of falling back.
	/// </summary>
	bool HasChargeNum()
	{
		return proxy.mIsFirst3Data>=
			int.Parse(((DBStore)DBStore.instance).getRoleBase(234).Value);
	}
}
