/*
 * Runs the card-flip challenge window. ShowCampThrough reads the shared CampThroughProxy state
 * (tries left, current level, flip records, resets used) and the config tables, then fills the
 * labels and decides whether cards accept clicks. Each input path first checks the remaining tries
 * and diamonds, then records the diamond use and sends a request through the proxy. It also clears
 * canClickCard, so no second request goes out until the scene reports back through
 * ShowTurnCardAnim or PlayCardMoveAnimEnd. Leaving the window fades the screen in first and then
 * switches to the main scene and a faction window.
 */
using System.Collections.Generic;
using CALNEREN;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class NewCampThroughWndComponent : MonoBehaviour
{
	public UIButton returnBtn;
	public UIButton resetBtn;
	public UIButton infoBtn;
	public GameObject infoWnd;
	public GameObject rewardWnd;
	public GameObject cardWnd;
	public GameObject campThroughOneLevelInfo;
	public GameObject flyGetRewardObj;
	public GameObject levelWinRewardAttachObj ;
	public UISprite levelWinRewardBGSprite;
	public UIButton levelWinGetRewardBtn;

	public UILabel titleLabel;
	public UIButton oneClickBtn;
	public UILabel oneCardCostLabel;
	public UISprite oneCardCostIcon;
	public GameObject oneCardCostObj;
	public UILabel nowYuanBaoLabel;
	public UILabel nationContributeLabel;
	public UILabel oneClickBtnLabel;
	public UISprite bgSprite;

	public UILabel remainTimeLabel;
	public UILabel oneLevelInfoTitle;
	public UILabel oneLevelInfoCount;
	public UISprite oneLevelBGSprite;


	/// <summary>
	/// Input gate for flips. Set true only by the non-first-time branch of ShowCampThrough and by
	/// PlayCardMoveAnimEnd. Cleared whenever a flip request is sent or a turn animation is
	/// accepted.
	/// </summary>
	private bool canClickCard = false;

	public delegate void OneLevelCloseCallBack();

	/// <summary>
	/// Cap on resets, parsed from config by InitNums. A parse failure leaves it at 0, so
	/// OnClickReset then refuses every reset.
	/// </summary>
	private int totalResetCount = 1;

	/// <summary>
	/// Assigned only when ShowCampThrough receives a non-null scene component. StartCampThrough and
	/// ShowTurnCardAnim dereference it, so that call must come first.
	/// </summary>
	private CampThroughSceneComp mCampThroughSceneComp;

	/// <summary>
	/// Level id sent with every flip request. It is refreshed from the proxy info in
	/// ShowCampThrough and from the server's start reply in ShowTurnCardAnim.
	/// </summary>
	private uint curTollgateID;

	public UILabel resetCostLabel;
	/// <summary>
	/// Diamond cost of the next reset, chosen by InitNums from the escalating cost list.
	/// </summary>
	int resetCampCost=0;
	/// <summary>
	/// Diamond cost of one flip, set by ShowOneCardCost. It is 0 on the starting level.
	/// </summary>
	private int oneCardCostNum = 0;

	/// <summary>
	/// Last displayed values. The animated refreshes pulse a label only when the new value differs
	/// from these.
	/// </summary>
	private int lastDiamond;
	private int lastNationContribute;

	/// <summary>
	/// Reads the reset cap and the list of reset costs, then picks the cost indexed by resets
	/// already used, clamped to the last entry. With three costs, resetNums 1 picks the second
	/// cost, and resetNums 5 picks the third.
	/// </summary>
	void InitNums()
	{
		string nums = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getCampBase (35).Value;
		totalResetCount = 0;
		int.TryParse(nums, out totalResetCount);

		CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;

		string resetCostStr = ((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).getCampBase (36).Value;
		List<int> costArray = new List<int>();
		CommonFunc.StringSplitListValue<int>(resetCostStr, costArray);
		if(proxy.campThroughInfo.resetNums < costArray.Count)
		{
			resetCampCost = costArray[proxy.campThroughInfo.resetNums];
		}
		else
		{
			resetCampCost = costArray[costArray.Count -1 ];
		}
		resetCostLabel.text = "[b]" + resetCampCost.ToString();
	}

	public void Start()
	{
		UIEventListener.Get(returnBtn.gameObject).onClick = CloseCampThrough;
		UIEventListener.Get(infoBtn.gameObject).onClick = ShowInfoWnd;
		UIEventListener.Get(oneClickBtn.gameObject).onClick = OnClickOneClick;
		UIEventListener.Get(bgSprite.gameObject).onClick = OnClickBGSprite;

	}

	/// <summary>
	/// Background click handler that ray-picks a card model. The model's name is its zero-based
	/// slot, while the proxy records and the request use one-based positions, hence the pos + 1.
	/// </summary>
	public void OnClickBGSprite(GameObject go)
	{
		Debug.Log ("OnClickBGSprite");
		if(canClickCard)
		{
			GameObject model = UI3DButton.GetRayModel (500);
			if (model != null) {
				byte pos = 255;
				if (byte.TryParse (model.name, out pos)) {
					// A model named 255 counts as no card.
					if (pos != 255) {
						// 开始翻牌
						CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
						NGAckCampThroughInfo msg = proxy.campThroughInfo;
						// With no tries left, the costs are reloaded before the message is shown,
						// so the reset label reflects the current reset count.
						if(msg.remainTimeofNums > 0)
						{
							if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,oneCardCostNum))
							{
								// A slot already present in the flip records is rejected with a
								// message, and no request or diamond use is sent.
								foreach(NGTRunalotteryRecord record in proxy.campThroughInfo.records)
								{
									if(record.pos == (pos + 1))
									{
										Facade.Instance.SendNotification(EventName.ErrorCodeMsg,Game.GetLanguageByKey("Des0xC805"));
										return;
									}                        
								}
								// Cleared before sending so that repeated clicks while waiting for
								// the reply cannot send duplicate flips.
								canClickCard = false;
								if(oneCardCostNum>0)
								{
									PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
									playerProxy.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_THROUGH, 1, oneCardCostNum);
								}
								// The second argument is 0 for a single flip; OnClickOneClick
								// sends 1 with position 0 to flip all.
								proxy.SendReqStartCampThrough(curTollgateID,0,(byte)(pos+1));
							}
						}
						else
						{
							InitNums();
							Facade.Instance.SendNotification(EventName.ErrorCodeMsg,Game.GetLanguageByKey("CampThroughUI00000023"));
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only plays a sound and asks the loading overlay to fade in. The scene switch happens in
	/// FadeInSceneLoadingEnd once the overlay reports the fade finished.
	/// </summary>
	public void CloseCampThrough(GameObject go)
	{
		Game.GetAudioManager ().PlayUIAudio (700007, 0);
		Facade.Instance.SendNotification (EventName.ShowAnnimation, new TopLoadingWnd.SceneLoadingFadeInEnd(this.FadeInSceneLoadingEnd));

	}

	/// <summary>
	/// Order matters here: close this window, change to the main scene, open its window, and only
	/// then request fresh camp data and open the faction window on top.
	/// </summary>
	void FadeInSceneLoadingEnd()
	{
		Game.GetUIManager ().CloseWnd (NewCampThroughWnd.NAME, false);
		Game.GetScenesManager ().ChangeScene (MainScene.NAME, null);
		Game.GetUIManager ().OpenWnd (MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo playerInfo = playerProxy.playerBaseInfo;
		CampProxy campProxy = Facade.Instance.RetrieveProxy (CampProxy.NAME) as CampProxy;
		if(campProxy != null)
		{
			campProxy.SendGetCampDatas ();
		}
		// A campID of 0 opens the faction selection window; any other id opens the faction main
		// window.
		if(playerInfo.campID == 0)
		{
			campProxy.mBianType = false;
			Game.GetUIManager ().OpenWnd (PlayerCampWnd.NAME, true, false, null, EUILayer.MaxLayer);
		}	
		else
		{
			Game.GetUIManager ().OpenWnd (PlayerCampMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
		}
	}

	/// <summary>
	/// Reward icons are named by their item id. A name that fails to parse, or parses to 0 or less,
	/// opens no tip.
	/// </summary>
	public void OnClickRewardIcon(GameObject go)
	{
		int iconId = 0;
		int.TryParse (go.name, out iconId);
		if (iconId > 0)
		{
			VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			if (proxy != null) {
				Game.GetAudioManager().PlayUIAudio(1001);
				proxy.OpenTipById(iconId);
			}
		}
	}

	/// <summary>
	/// Two modes. On a pass, when the reward window is not already open, it lays out one icon per
	/// drop from the last start reply, plus a merit icon if totalGuoGong is non-zero. Otherwise,
	/// including a pass while the reward window is open, it shows the small panel with the merit
	/// count. Either view calls callBack when dismissed.
	/// </summary>
	public void ShowCampThroughOneLevelInfo(bool isPass,int totalGuoGong,int guoGongID, OneLevelCloseCallBack callBack)
	{
		if (isPass && !rewardWnd.gameObject.activeSelf) {
			rewardWnd.gameObject.SetActive(true);

			CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
			NGAckStartCampThrough msg = campThroughProxy.startCampThroughInfo;
			int totalIconNum = 1;
			if(totalGuoGong == 0)
			{
				totalIconNum = 0;
			}
			totalIconNum += msg.itemArray.Count;
			// 根据获得奖励数量创建奖励图标
			List<GameObject> allIcons = new List<GameObject> ();
			int offsetX = 150;
			// Centres the row on x = 0. With 3 icons, initPos is -(1 * 150) = -150, giving -150, 0
			// and 150. With 4 icons it is -225, giving -225, -75, 75 and 225.
			int initPos = -(int)(((totalIconNum-1) / 2.0f) * offsetX);
			Vector3 scaleVec = new Vector3 (1, 1, 1);
			for (int i = 0; i < msg.itemArray.Count; i++) {
				NGTDrop drop = msg.itemArray [i];
				GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, drop.tid, IconType.ItemIcon, 30);
				iconObj.transform.parent = levelWinRewardAttachObj.transform;
				iconObj.transform.localScale = scaleVec;
				iconObj.transform.localPosition = new Vector3 (initPos + i * offsetX, 0, 0);
				iconObj.GetComponent<UIIconManager> ().SetIconQuantity (drop.count.ToString ());
				iconObj.name = drop.tid.ToString ();
				UIEventListener.Get (iconObj).onClick = OnClickRewardIcon;
				allIcons.Add (iconObj);
			}
			if(totalGuoGong != 0)
			{
				GameObject guoGongIconObj = IconManager.GetInstance().GetIconByKey(null, guoGongID, IconType.ItemIcon, 30);
				guoGongIconObj.transform.parent = levelWinRewardAttachObj.transform;
				guoGongIconObj.transform.localScale = scaleVec;
				// The merit icon always takes the last slot, after all drop icons.
				guoGongIconObj.transform.localPosition = new Vector3 (initPos + (totalIconNum-1) * offsetX, 0, 0);
				guoGongIconObj.GetComponent<UIIconManager> ().SetIconQuantity (totalGuoGong.ToString ());
				allIcons.Add (guoGongIconObj);
				guoGongIconObj.name = guoGongID.ToString ();
				UIEventListener.Get (guoGongIconObj).onClick = OnClickRewardIcon;
			}

			// Replaces any earlier handler. The closure owns the icons created in this call and
			// destroys them when the button is pressed.
			UIEventListener.Get(levelWinGetRewardBtn.gameObject).onClick = delegate(GameObject go) {
				rewardWnd.gameObject.SetActive(false);
				for(int i=0;i<allIcons.Count;i++)
				{
					Destroy(allIcons[i]);
				}
				allIcons.Clear();
				if(callBack != null)
					callBack();
			} ;

		} else {
			campThroughOneLevelInfo.gameObject.SetActive(true);
			oneLevelInfoTitle.text = Game.GetLanguageByKey("CampThroughUI00000011");
			oneLevelInfoCount.text = totalGuoGong.ToString ();

			UIEventListener.Get(oneLevelBGSprite.gameObject).onClick = delegate(GameObject go) {
				campThroughOneLevelInfo.gameObject.SetActive(false);
				if(callBack != null)
					callBack();
			} ;
		}
	}

	/// <summary>
	/// Refreshes everything from the proxy. canShowInfo lets a first visit open the instruction
	/// window, and a non-null scene component is kept for the animations.
	/// </summary>
	public void ShowCampThrough(bool canShowInfo=false, CampThroughSceneComp campThroughSceneComp=null)
	{
		if (campThroughSceneComp != null)
		{
			this.mCampThroughSceneComp = campThroughSceneComp;
		}
		InitNums();
		CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
		NGAckCampThroughInfo msg = proxy.campThroughInfo;
		Debug.Log("ShowCampThrough  " + msg.remainTimeofNums);
		remainTimeLabel.text = Game.GetLanguageByKey("CampThroughUI00000016") + msg.remainTimeofNums;

		cardWnd.gameObject.SetActive (true);
		if (msg != null) {
			CampThrough campThrough = SanGuo.DB.DBStore.instance.getCampThrough ((int)msg.curTollgateID);
			ShowOneCardCost ((CampThrough)campThrough);
			curTollgateID = msg.curTollgateID;
			oneClickBtnLabel.text = Game.GetLanguageByKey("CampThroughUI00000009");
			// First visit means no records, level 1 and no saved start key. In that case cards
			// stay unclickable and the one-click button stays hidden.
			if(msg.records.Count == 0 && msg.curTollgateID == 1 && !PlayerPrefs.HasKey(CampThroughProxy.START_CAMPTHROUGH_KEY))
			{
				if(canShowInfo)
				{
					infoWnd.GetComponent<CampThroughRewardComponent>().ShowRewardBtn(this);
					Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampThrought,EUILayer.MaxLayer);
					cardWnd.gameObject.SetActive(false);
				}
				oneClickBtn.gameObject.SetActive(false);
			}
			else
			{
				canClickCard = true;
				oneClickBtn.gameObject.SetActive(true);
				oneCardCostObj.gameObject.SetActive(true);
				titleLabel.gameObject.SetActive(true);
			}
		}
		ShowTitle ((int)curTollgateID);
		ShowYuanBaoHave ();
		ShowNationContributeHave ();
	}

	/// <summary>
	/// The starting level flips for free. A zero cost hides the currency icon and shows the free
	/// text nearer the centre; otherwise the label shifts left beside the visible icon.
	/// </summary>
	void ShowOneCardCost(CampThrough campThrough)
	{
		if(campThrough != null)
		{
			if(campThrough.ID == CampThroughProxy.startThroughID){
				oneCardCostNum = 0;
			}else{
				oneCardCostNum = campThrough.FlopExpend;
			}
			if(oneCardCostNum == 0)
			{
				oneCardCostIcon.gameObject.SetActive(false);
				oneCardCostLabel.text = Game.GetLanguageByKey("CampThroughUI00000018");
				oneCardCostLabel.transform.localPosition = new  Vector3(0,-2,0);
			}
			else
			{
				oneCardCostIcon.gameObject.SetActive(true);
				oneCardCostLabel.text = Game.GetLanguageByKey("CampThroughUI00000017") + oneCardCostNum;
				oneCardCostLabel.transform.localPosition = new  Vector3(-10,-2,0);
			}
		}
	}

	void Update()
	{
	}

	/// <summary>
	/// Hides the cards while the instruction window is open.
	/// </summary>
	public void ShowInfoWnd(GameObject go)
	{
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampThrought,EUILayer.MaxLayer);
		cardWnd.gameObject.SetActive(false);
	}

	public void OnClickOneMore(GameObject go)
	{
	}

	/// <summary>
	/// Copies the template near the lower-left of the root. position1 slides it 250 right over 0.5
	/// s. After a 1 s delay the second position tween lifts it to y = 0 while alpha fades it out,
	/// and the object is destroyed when the fade ends. For a 1280x720 root it starts at (-820,
	/// -210), slides to (-570, -210) and then rises to (-570, 0).
	/// </summary>
	public void ShowFlyGetReward(int guogong)
	{
		float animTime = 0.5f;
		float delay = animTime + 0.5f;
		int offsetX = 250;


		Vector2 rootSize = Game.GetUIManager().GetUIRootSize();

		GameObject flyNode = GameObject.Instantiate(flyGetRewardObj);
		flyNode.SetActive(true);
		flyNode.transform.parent = cardWnd.transform;
		flyNode.transform.localPosition = new Vector3(-rootSize.x/2.0f - 180,-rootSize.y/2.0f + 150,0);
		TweenAlpha alpha = flyNode.AddComponent<TweenAlpha>();
		alpha.delay = delay;
		alpha.duration = animTime;
		alpha.to = 0;
	
		Vector3 initPos = flyNode.transform.localPosition;
		TweenPosition position = flyNode.AddComponent<TweenPosition> ();
		position.from = new Vector3 (initPos.x + offsetX, initPos.y, 0);
		position.to = new Vector3 (initPos.x + offsetX, 0, 0);
		position.duration = animTime;
		position.delay = delay;

		TweenPosition position1 = flyNode.AddComponent<TweenPosition> ();
		position1.from = initPos;
		position1.to = new Vector3 (initPos.x + offsetX, initPos.y, 0);
		position1.duration = animTime;
		alpha.SetOnFinished (new EventDelegate.Callback (
			() => {
				DestroyImmediate(flyNode);
			}
		));
		flyNode.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("CampThroughUI00000022") + guogong;
	}

	/// <summary>
	/// Cards stay unclickable after this until PlayCardMoveAnimEnd runs.
	/// </summary>
	public void StartCampThrough()
	{
		cardWnd.gameObject.SetActive (true);
		oneClickBtn.gameObject.SetActive (false);
		oneClickBtnLabel.text = Game.GetLanguageByKey("CampThroughUI00000009");
		mCampThroughSceneComp.PlayCardMoveAnim();
	}

	/// <summary>
	/// Opens the reward window, filled from the current challenge info.
	/// </summary>
	public void GetRewardAnim()
	{
		CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
		NGAckCampThroughInfo msg = campThroughProxy.campThroughInfo;
		rewardWnd.gameObject.SetActive (true);
		rewardWnd.GetComponent<CampThroughRewardComponent> ().Show (this, msg, true);
	}

	/// <summary>
	/// Animated mode pulses the label to 1.2x over 0.25 s, swaps the text at the peak, then a
	/// second tween delayed 0.25 s scales it back. Both tweens remove themselves when done. The
	/// pulse is skipped while a scale tween is already on the label, and lastDiamond is updated in
	/// every case.
	/// </summary>
	public void ShowYuanBaoHave(bool anim=false)
	{
		// 元宝
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string diamondStr = string.Empty;
		diamondStr = "[b]" + playerProxy.diamond;
		if (anim) {
			if(lastDiamond != playerProxy.diamond && nowYuanBaoLabel.GetComponent<TweenScale>() == null)
			{
				TweenScale ts = nowYuanBaoLabel.gameObject.AddComponent<TweenScale> ();
				ts.from = new Vector3 (1, 1, 1);
				ts.to = new Vector3 (1.2f, 1.2f, 1);
				ts.style = UITweener.Style.Once;
				ts.duration = 0.25f;
				ts.SetOnFinished (new EventDelegate.Callback (() => {
					nowYuanBaoLabel.text = "[b]" + playerProxy.diamond;
					DestroyImmediate (ts);}
				));


				TweenScale ts1 = nowYuanBaoLabel.gameObject.AddComponent<TweenScale> ();
				ts1.from = new Vector3 (1.2f, 1.2f, 1.2f);
				ts1.to = new Vector3 (1, 1, 1);
				ts1.style = UITweener.Style.Once;
				ts1.delay = 0.25f;
				ts1.duration = 0.25f;
				ts1.SetOnFinished (new EventDelegate.Callback (() => {
					DestroyImmediate (ts1);}
				));
			}
			else
			{
				nowYuanBaoLabel.text = diamondStr;
			}
		} else {
				nowYuanBaoLabel.text = diamondStr;
		}
		lastDiamond = playerProxy.diamond;
	}

	/// <summary>
	/// Unlike the diamond version, this destroys one existing scale tween on the label before
	/// starting a new pulse, so a new change is never skipped.
	/// </summary>
	public void ShowNationContributeHave(bool anim=false)
	{
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string nationContributeStr = string.Empty;
		nationContributeStr = "[b]" + playerProxy.playerBaseInfo.nationContribute;
		if (anim) {
			if(lastNationContribute != playerProxy.playerBaseInfo.nationContribute)
			{
				TweenScale ts2 = nationContributeLabel.GetComponent<TweenScale>();
				if(ts2 != null)
				{
					DestroyImmediate(ts2);
					ts2 = null;
				}
				TweenScale ts = nationContributeLabel.gameObject.AddComponent<TweenScale> ();
				ts.from = new Vector3 (1, 1, 1);
				ts.to = new Vector3 (1.2f, 1.2f, 1);
				ts.style = UITweener.Style.Once;
				ts.duration = 0.25f;
				ts.SetOnFinished (new EventDelegate.Callback (() => {
					nationContributeLabel.text = nationContributeStr;
					DestroyImmediate (ts);}
				));


				TweenScale ts1 = nationContributeLabel.gameObject.AddComponent<TweenScale> ();
				ts1.from = new Vector3 (1.2f, 1.2f, 1.2f);
				ts1.to = new Vector3 (1, 1, 1);
				ts1.style = UITweener.Style.Once;
				ts1.delay = 0.25f;
				ts1.duration = 0.25f;
				ts1.SetOnFinished (new EventDelegate.Callback (() => {
					DestroyImmediate (ts1);}
				));
			}
		} else {
			nationContributeLabel.text = nationContributeStr;
		}
		lastNationContribute = playerProxy.playerBaseInfo.nationContribute;
	}

	/// <summary>
	/// Flip-all request. It makes the same tries and diamond checks as a single flip but does no
	/// duplicate-slot check.
	/// </summary>
	public void OnClickOneClick(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700026,0);
		if(canClickCard)
		{
			CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
			NGAckCampThroughInfo msg = proxy.campThroughInfo;
			if(msg.remainTimeofNums > 0)
			{
				if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,oneCardCostNum))
				{
					if(oneCardCostNum>0)
					{
						PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						playerProxy.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_THROUGH, 1, oneCardCostNum);
					}
					proxy.SendReqStartCampThrough(curTollgateID, 1, 0);
					canClickCard = false;
				}
			}
			else
			{
				InitNums();
				Facade.Instance.SendNotification(EventName.ErrorCodeMsg,Game.GetLanguageByKey("CampThroughUI00000023"));
				return;
			}
		}
	}

	/// <summary>
	/// Re-enables input after the cards move into place. ShowCampThrough(true) here may open the
	/// instructions on a first visit.
	/// </summary>
	public void PlayCardMoveAnimEnd()
	{
		oneClickBtn.gameObject.SetActive(true);
		oneCardCostObj.gameObject.SetActive (true);
		titleLabel.gameObject.SetActive(true);
		ShowCampThrough (true);
		canClickCard = true;
	}

	/// <summary>
	/// Takes the level id from the server reply. Input is disabled only if the scene accepts the
	/// turn animation.
	/// </summary>
	public void ShowTurnCardAnim(NGAckStartCampThrough msg)
	{
		curTollgateID = msg.tollgateID;
		CampThrough campThrough = SanGuo.DB.DBStore.instance.getCampThrough ((int)curTollgateID);
		if(campThrough != null)
		{
			if(mCampThroughSceneComp.ShowTurnCardAnim(msg))
			{
				canClickCard = false;
				oneClickBtn.gameObject.SetActive(false);
				oneCardCostObj.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A reset is allowed only once no tries remain and resets used are below totalResetCount.
	/// InitNums runs just before the diamond check so the cost matches the current reset count.
	/// </summary>
	public void OnClickReset(GameObject go)
	{
		CampThrough campThrough = SanGuo.DB.DBStore.instance.getCampThrough ((int)curTollgateID);
		CampThroughProxy campThroughProxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
		if (campThroughProxy.campThroughInfo.remainTimeofNums > 0)
		{
			Facade.Instance.SendNotification(EventName.ErrorCodeMsg, Game.GetLanguageByKey("CampThroughUI00000025"));
			return;
		}
		int canResetNum = totalResetCount - campThroughProxy.campThroughInfo.resetNums;
		if(canResetNum <=0)
		{
			Debug.Log("今天重置次数已用完！");
			Facade.Instance.SendNotification(EventName.ErrorCodeMsg, Game.GetLanguageByKey("CampThroughUI00000024"));
			return;
		}
		InitNums();
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,resetCampCost))
		{
			if(resetCampCost>0)
			{
				PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				playerProxy.SetDiamondUse (PlayerProxy.DiamondUse.CAMP_THROUGH_RESET, 1, resetCampCost);
			}
			campThroughProxy.SendReqResetCampThrough();
		}
	}

	/// <summary>
	/// Shows the level as a "current/last" pair, for example "3/" followed by endThroughID.
	/// </summary>
	public void ShowTitle(int levelID)
	{
		titleLabel.text = Game.GetLanguageByKeyValue("CampThroughUI00000019", string.Empty+levelID+"/"+CampThroughProxy.endThroughID);
	}
}
