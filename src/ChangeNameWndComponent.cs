/*
 * Drives a rename dialog. ShowWnd reads the length and price limits from RoleNameBase rows, places
 * the widgets for guide or normal mode, and fills the input with a random name that contains no
 * shield word. While the player types, the onchange delegate updates a length tip. On confirm, the
 * text is normalized, the current name and invalid strings are rejected, and SureChangeName then
 * checks length, shield words and diamond balance before asking PlayerProxy to change the
 * nickname. ShowWnd must run before any click, because it sets proxy, maxLen and diam, which the
 * handlers read.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class ChangeNameWndComponent : MonoBehaviour {

	/// <summary>
	/// The candidate name; every check and the rename request read this field's value.
	/// </summary>
	public UIInput name;
	public UIButton cancleBtn;
	public UIButton sureBtn;
	public GameObject randomNameBtn;
	public UILabel pay;
	public GameObject free;
	public UITexture bg;
	public UIButton sureBtn_guide;
	public UILabel tips;
	public GameObject comeCity;
	public UILabel PleaseChangeName;

	/// <summary>
	/// Diamond cost, parsed from RoleNameBase row 6 only in the non-guide branch of ShowWnd;
	/// otherwise it stays 0.
	/// </summary>
	private int  diam = 0;
	private PlayerProxy proxy = null;
	private bool isGuide = false;
	/// <summary>
	/// Upper length bound from RoleNameBase row 2; until ShowWnd parses it, it is 0 and any
	/// nonempty input shows the too-long tip.
	/// </summary>
	private int maxLen = 0;


	void Start (){
		Vector2 size=Game.GetUIRootSize();
		// The background is made 24 px taller and 4 px wider than the UI root, e.g. a 1280x720
		// root gives 1284x744.
		int height = (int)size.y + 24;
		int width = (int)size.x + 4;
		bg.SetDimensions(width,height);

		UIEventListener.Get(sureBtn_guide.gameObject).onClick = OnClickSureBtn;
		UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSureBtn;
		UIEventListener.Get(cancleBtn.gameObject).onClick = OnClickCancleBtn;
		UIEventListener.Get(randomNameBtn.gameObject).onClick = OnClickRandomNameBtn;
		// Any inspector-assigned onChange delegates are replaced, and onchange is bound by method
		// name, so that method must keep this exact name.
		name.onChange = new System.Collections.Generic.List<EventDelegate>();
		EventDelegate onChangeDelegate = new EventDelegate ();
		onChangeDelegate.target = this;
		onChangeDelegate.methodName = "onchange";
		name.onChange.Add (onChangeDelegate);


		// The guard stops a second schedule from stacking; the spin starts at once and repeats
		// every second until cancel stops it.
		if(!IsInvoking("InvockRepeadOnePlay")){
			InvokeRepeating("InvockRepeadOnePlay",0f,1f);
		}
	}

	void onchange(){
		// Reacts only while the field has focus, so names set from code do not change the tip
		// here.
		if (name.isSelected) {
			// Counts UTF-16 characters, so each Chinese character counts as one; shows a red tip
			// above maxLen and the brown hint otherwise.
			int chineseLen = name.value.Length;
			if(chineseLen > maxLen){
				tips.color = new Color(236f/255f,0f,0f);
				tips.text = Game.GetLanguageByKey("RoleInform0010");
			}else{
				tips.color = new Color(107f/255f,48f/255f,16f/255f);
				tips.text = Game.GetLanguageByKey("RoleInformCode0008");
			}
		}
	}

	void InvockRepeadOnePlay(){
		// Restarts the Background child's rotation tween from its first frame on each call.
		TweenRotation rotationTween = randomNameBtn.transform.Find("Background").GetComponent<TweenRotation>();
		rotationTween.enabled = true;
		rotationTween.ResetToBeginning();
		rotationTween.PlayForward();
	}

	public void ShowWnd(bool isGuide){
		this.isGuide = isGuide;
		proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(isGuide){
			Game.GetAudioManager().PlayUIAudio(900001);
		}
		RoleNameBase data = DBStore.instance.getRoleNameBase(2);
		// A non-numeric value leaves maxLen at 0, because TryParse writes 0 on failure.
		int.TryParse (data.Value, out maxLen);

		// Alpha 0 hides the hint at first; onchange and the random button later set an opaque
		// colour.
		tips.color = new Color(107f/255f,48f/255f,16f/255f,0f);
		tips.text = Game.GetLanguageByKey("RoleInformCode0008");
		randomNameBtn.gameObject.SetActive(true);
		// BtnShow reads proxy.playerBaseInfo, so proxy must be fetched above first.
		BtnShow (isGuide);

		if(isGuide){
			randomNameBtn.transform.localPosition = new Vector3(252f,-122f,0);
			name.transform.localPosition = new Vector3(73f,-126f,0);
			tips.transform.localPosition = new Vector3(96f,-170f,0);
			PleaseChangeName.transform.localPosition = new Vector3(32f,-78f,0);
			PleaseChangeName.text = Game.GetLanguageByKey("CreatName00002");
		}else{

			RoleNameBase dbData = DBStore.instance.getRoleNameBase(6);
			int.TryParse(dbData.Value, out diam);

			randomNameBtn.transform.localPosition = new Vector3(252f,-125f,0);
			name.transform.localPosition = new Vector3(73f,-129f,0);
			tips.transform.localPosition = new Vector3(96f,-173f,0);
			PleaseChangeName.transform.localPosition = new Vector3(32f,-70f,0);
			PleaseChangeName.text = Game.GetLanguageByKey("CreatName00003");
			pay.text = diam.ToString();
		}

		name.value = GetRandomName ();
		// Rerolls until no shield word is found; passing false keeps these rerolls silent.
		while(!CheckShieldWord(name.value,false)){
			name.value = GetRandomName ();
		}
		name.transform.Find ("Label").GetComponent<UILabel> ().alpha = 0f;
	}
	
	/// <summary>
	/// comeCity follows the flag and the guide-only confirm button is always hidden; free or pay is
	/// shown depending on whether the player still has the original name.
	/// </summary>
	void BtnShow(bool show){
		comeCity.SetActive (show);
		sureBtn_guide.gameObject.SetActive (false);
		cancleBtn.gameObject.SetActive (true);
		sureBtn.gameObject.SetActive (true);
		if(proxy.playerBaseInfo.isOrgimalName){
			free.SetActive(true);
			pay.gameObject.SetActive(false);
		}else{
			free.SetActive(false);
			pay.gameObject.SetActive(true);
		}
	}

	#region onclick

	private void OnClickSureBtn(GameObject obj){
		if (!string.IsNullOrEmpty (name.value)) {
			// The normalized text is written back so the field shows exactly what gets validated
			// and sent.
			string value = CommonFunc.DealNameString(name.value);
			name.value = value;
			name.UpdateLabel();
			// Reusing the current name is rejected before the validity and length checks, with
			// sound 1002 and notification 1114117.
			if(proxy.name.Equals(name.value))
			{
				Game.GetAudioManager().PlayUIAudio(1002);
				Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd,Game.GetLanguageByKey("RoleInformCode0003"));
			}
			else if(CommonFunc.IsValidNameString(name.value))//普通的名字有效性
			{
				SureChangeName(isGuide);
			}else{
				Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd,Game.GetLanguageByKey("RoleInformCode0005"));
			}
		}else{
			Game.GetAudioManager().PlayUIAudio(1002);
			Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd,Game.GetLanguageByKey("Des0xB117"));
		}
	}

	/// <summary>
	/// Checks run in order: minimum length from row 1, then maxLen, then guide mode sends the
	/// rename without a price. Otherwise a balance of at least diam sends it and records a diamond
	/// use of diam. For example, with limits 2 and 6, a 7-character name fails the second check and
	/// the message reports 6. A short balance opens a confirmation that leads to HandleTwoSure.
	/// </summary>
	private void SureChangeName(bool comeGuide){
		int lmin = 0;
		RoleNameBase dbData = DBStore.instance.getRoleNameBase(1);
		int.TryParse (dbData.Value,out lmin);

		int len = name.value.Length;
		if(len < lmin) {
			Game.GetAudioManager().PlayUIAudio(1002);
			Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd,
			                                 string.Format(Game.GetLanguageByKey("RoleInformCode0001"), lmin));
		} else if(len > maxLen){
			Game.GetAudioManager().PlayUIAudio(1002);
			Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd,
			     string.Format(Game.GetLanguageByKey("RoleInformCode0002"), maxLen));
		}else if(comeGuide){
			if(CheckShieldWord(name.value,true)){
				Game.GetAudioManager().PlayUIAudio(1001);
				proxy.ReqModNick(name.value);
			}
		}else if(proxy.diamond >= diam){
			// A failing shield check plays its own sound and message, so nothing more is sent from
			// here.
			if(CheckShieldWord(name.value,true)){
				Game.GetAudioManager().PlayUIAudio(1001);
				proxy.ReqModNick(name.value);
				proxy.SetDiamondUse(PlayerProxy.DiamondUse.CHANGE_NICKNAME, 1, diam, 0);
			}
		}else{
			Game.GetAudioManager().PlayUIAudio(1002);
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"),HandleTwoSure,null,null);
		}
	}

	private void OnClickCancleBtn(GameObject obj){
		Game.GetAudioManager().PlayUIAudio(1001);
		// Closing the window also cancels the repeating spin.
		Game.GetUIManager().CloseWnd(ChangeNameWnd.NAME,false);
		if(IsInvoking("InvockRepeadOnePlay"))
		{
			CancelInvoke("InvockRepeadOnePlay");
		}

		GuideProxy proxy = (Facade.Instance.RetrieveProxy("GuideProxy")) as GuideProxy;
		// If the forced guide is at the rename step, cancelling advances two sub-steps, readies
		// the guide and sends GuideRequest.RESPONSE_GUIDE.
		if(proxy != null && proxy.topForceGuideStep != null && proxy.topForceGuideStep.curSubGuideID == (int)GuideProxy.GUID_STEPS.GUID_CHANGE_NAME)
		{
			proxy.ToNextForceSubGuide(false);
			proxy.ToNextForceSubGuide(false);
			proxy.ReadyForGuide();
			Facade.Instance.SendNotification(GuideRequest.RESPONSE_GUIDE);
		}

	}

	private void OnClickRandomNameBtn(GameObject obj){
		// Restores the neutral hint in opaque brown, since a too-long tip may still be showing.
		tips.color = new Color(107f/255f,48f/255f,16f/255f);
		tips.text = Game.GetLanguageByKey("RoleInformCode0008");
		Game.GetAudioManager().PlayUIAudio(1001);
		name.value = GetRandomName ();
		while(!CheckShieldWord(name.value,false)){
			name.value = GetRandomName ();
		}
	}
	#endregion
	
	#region 生成随机名字

	/// <summary>
	/// Next(1, n) yields 1 to n-1. For example, with 30 male and 20 female names, Next(1,50) gives
	/// 1 to 49: values 1–30 pick male key n, and 31–49 pick female key n-30. A missing key leaves
	/// that part empty.
	/// </summary>
	public string GetRandomName(){
		string name = string.Empty;
		string xing = string.Empty;
		string ming = string.Empty;
		
		System.Random random = new System.Random();
		int xingNumber = random.Next(1,DBStore.instance.LastNameDic().Count);
		
		int ranNumber = 0;
		int maleNameCount = DBStore.instance.MaleFirstNameDic().Count;             //随机男名长度
		int femaleNameCount = DBStore.instance.FemaleFirstNameDic().Count;//随机女名长度
		
		ranNumber = random.Next(1,maleNameCount + femaleNameCount);                     //获取1 到 随机男名长度和随机女名长度和
		
		
		if(ranNumber <= maleNameCount){
			if(DBStore.instance.MaleFirstNameDic().ContainsKey(ranNumber)){
				ming = DBStore.instance.MaleFirstNameDic()[ranNumber].Name ;
			}
		}else if(ranNumber < maleNameCount + femaleNameCount){
			ranNumber -= maleNameCount;
			if(DBStore.instance.FemaleFirstNameDic().ContainsKey(ranNumber)){
				ming = DBStore.instance.FemaleFirstNameDic()[ranNumber].Name ;
			}
		}
		
		if(DBStore.instance.LastNameDic().ContainsKey(xingNumber)){
			xing = DBStore.instance.LastNameDic()[xingNumber].Surname ;
		}
		name = string.Format("{0}{1}",xing,ming);
		
		return name;
	}
	#endregion

	/// <summary>
	/// Tests each ShieldWord entry as a substring of the input field's current text; the first hit
	/// returns false. With isCode true it also plays sound 1002 and sends the banned-word message.
	/// Entries whose Words is null are skipped.
	/// </summary>
	private bool CheckShieldWord(string na,bool isCode){
		foreach (KeyValuePair<int, ShieldWord> pair in DBStore.instance.ShieldWordDic()) {
			if(pair.Value.Words != null && name.value.Contains(pair.Value.Words)){
				if(isCode){
					Game.GetAudioManager().PlayUIAudio(1002);
					Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd,Game.GetLanguageByKey("RoleInformCode0004"));
				}
				return false;
			}
		}
		return true;
	}

	private void HandleTwoSure()
	{
		// Opens the VIP window with the recharge flag set only when PlayerInfoCheck returns true
		// for diamonds with amount 1.
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND,1,false))
		{
			VIPProxy.mPanelRechargeSign = true;
			Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
		}
	}

}
