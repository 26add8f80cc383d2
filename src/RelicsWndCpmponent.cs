/*
 * Runs a relics window in which the player browses relics, checks unlock conditions, and sends
 * strengthen, advance and unlock requests. InitRelics wires child widgets by path, restores the
 * saved selection index and copies the relics proxy list sorted by ShowOrder. It then builds one
 * clickable marker per relic and calls CurrentRelics. Arrow and marker clicks change currentIndex
 * and call CurrentRelics, which redraws the name, icon, markers and either the locked panel (stats
 * at max level, unlock conditions) or the unlocked panel (strength bars, properties, costs).
 * Request handlers check costs locally, disable the strengthen buttons and rely on a later
 * RefreshRelics or CurrentRelics call to re-enable them; closing saves currentIndex per user.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// Each widget field is filled by the Init* methods from fixed child paths, so the prefab hierarchy
/// must keep those names.
/// </summary>
public class RelicsWndCpmponent : MonoBehaviour {
	UILabel relicsDesc;//遗物描述
	UILabel unlockDesc;//解锁描述
	
	Transform lockValuePar;//未解锁遗物属性值
	Transform lockGradeValuePar;//未解锁遗物升阶属性值
	
	UISprite lockValueItem;
	UISprite lockValueBG;
	UISprite lockGradeBG;
	UISprite bg;
	
	Transform lockConditionPar;//锁定遗物解锁条件
	Transform lockConditionItem;
	
	Transform relicsStrongPar;//解锁遗物能量值列表
	UISprite relicsStrongItem;
	
	Transform relicsPropertyPar;//解锁遗物属性值列表
	UISprite relicsPropertyItem;
	
	Transform relicsUpgradeObj;//强化
	Transform relicsGradeObj;//升阶
	
	Transform relicsGradeWnd;//升阶嵌套窗口
	
	UISprite mainBG;
	UISprite leftBtn;
	UISprite rightBtn;
	UISprite unLockBtn;
	UISprite closeBtn;
	UILabel name;
	UITexture relicsIcon;
	UITexture nextRelicsIcon;
	Transform relicsPosPar;
	UISprite relicsPos;
	
	Transform lockRelicsWnd;
	Transform unlockRelicsWnd;
	Transform unlockRelicsPropertyWnd;
	Transform lockRelicsConditionWnd;
	
	Transform relicsEffPar;
	
	Transform autoStrengBtn;//一键强化
	Transform strengBtn;//强化
	
	UISprite explainBtn;
	UILabel strongMax;//强化达到最大等级
	UILabel gradeMax;//升阶达到最大等级
	
	
	Transform eff1;
	Transform eff2;
	Transform eff3;
	
	/// <summary>
	/// Markers in sortRelicsList order; marker i is also named i so a click can be mapped back to
	/// its index.
	/// </summary>
	List<UISprite> relicsPosList = new List<UISprite>();
	
	/// <summary>
	/// Position in sortRelicsList, not a relic ID; restored from PlayerPrefs and saved again on
	/// close.
	/// </summary>
	int currentIndex;
	/// <summary>
	/// -1 means no relic has been shown yet; CurrentRelics uses this to choose the intro tween
	/// instead of the crossfade.
	/// </summary>
	int oldIndex = -1;
	bool bl = true;
	/// <summary>
	/// Set by CurrentRelics before any panel is drawn; the click handlers and lookups below all
	/// read it.
	/// </summary>
	RelicsProxy.RelicsData currentRelics;
	/// <summary>
	/// A sorted copy of the proxy's list, so sorting here leaves the proxy's own order untouched.
	/// </summary>
	List<RelicsProxy.RelicsData> sortRelicsList = new List<RelicsProxy.RelicsData> ();
	
	void Start(){
	}
	
	void Update(){

	}
	/// <summary>
	/// 保存ID
	/// </summary>
	void SetActivateID()
	{
		// The key joins the user ID with a fixed number, e.g. user 1001 gives "100149676", so each
		// account on the device keeps its own selection.
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string key = string.Format ("{0}{1}", playerProxy.playerBaseInfo.userID, 49676);//激活遗物ID唯一	
		// The stored value is a list position, so it only restores the same relic while the sorted
		// order stays the same.
		string val = currentIndex.ToString ();
		PlayerPrefs.SetString (key, val);
	}
	/// <summary>
	/// 获取ID
	/// </summary>
	void GetActivateID()
	{
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		string key = string.Format ("{0}{1}", playerProxy.playerBaseInfo.userID, 49676);//激活遗物ID唯一	
		// When nothing was stored, GetString returns an empty string and currentIndex keeps its
		// current value.
		string val = PlayerPrefs.GetString (key);
		if(val != string.Empty){
			currentIndex = int.Parse(val);
		}
	}
	
	public void ShowActivate(){
		// Switching eff1 off and then on within one call restarts the effect from its first frame.
		eff2.gameObject.SetActive (false);
		eff1.gameObject.SetActive (false);
		eff1.gameObject.SetActive (true);
		// Invoke looks the method up by name, so the string must match ShowoOpen exactly for eff2
		// to appear after one second.
		Invoke ("ShowoOpen", 1.0f);
	}
	void ShowoOpen(){
		eff2.gameObject.SetActive (true);
	}
	
	
		/// <summary>
		/// Rebuilds the sorted copy from the proxy after data changes but keeps currentIndex and
		/// the markers already built; CurrentRelics then redraws every marker from the new data.
		/// </summary>
		public void RefreshRelics(){
		RelicsProxy RelicsProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
		sortRelicsList = new List<RelicsProxy.RelicsData>(RelicsProxy.RelicsList);
		// The marker count is fixed at InitRelics, so this refresh assumes the list length has not
		// changed.
		sortRelicsList.Sort (SortRelice);
		CurrentRelics (currentIndex);
	}
	
	/// <summary>
	/// Closes the advance sub-window, which also plays its close sound, and replays eff1 by
	/// toggling it.
	/// </summary>
	public void ShowRelicsEff(){
		MSGCloseRelicsGradeWnd (null);
		eff1.gameObject.SetActive (false);
		eff1.gameObject.SetActive (true);
	}
	
	/// <summary>
	/// 初始化遗物窗口信息
	/// </summary>
	public void InitRelics(){
		// Order matters: the saved index must be loaded before CurrentRelics, and InitObj must run
		// before InitUnLockObj and InitLockObj because they search under windows that InitObj
		// finds.
		GetActivateID ();
		InitObj ();
		InitUnLockObj ();
		InitLockObj ();
		// Binds the arrow buttons, which InitObj has already located.
		SelectRelicsSlide ();
		//获取所有遗物列表
		RelicsProxy RelicsProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
		//生成遗物位置坐标
		sortRelicsList = new List<RelicsProxy.RelicsData>(RelicsProxy.RelicsList);
		// Same ShowOrder sort as RefreshRelics, so marker i and list entry i refer to the same
		// relic.
		sortRelicsList.Sort (SortRelice);
		// Markers are instantiated here only; RefreshRelics reuses them.
		InitRelicsPos (sortRelicsList.Count);
		
		CurrentRelics (currentIndex);
	}
	
	/// <summary>
	/// Ascending ShowOrder, e.g. orders 3 and 5 give -2 so the first relic comes first; List.Sort
	/// is not stable, so relics with equal ShowOrder may swap.
	/// </summary>
	int SortRelice(RelicsProxy.RelicsData a, RelicsProxy.RelicsData b) {
		return a.RelicsDB.ShowOrder - b.RelicsDB.ShowOrder;
	}
	
	//*******************遗物轮播**************
	void SelectRelicsSlide(){
		// Assigning onClick replaces any earlier handler instead of adding another one.
		UIEventListener.Get(rightBtn.gameObject).onClick = MSGRight;
		UIEventListener.Get(leftBtn.gameObject).onClick = MSGLeft;
	}
	
	void OnDrag(GameObject go,Vector2 delta){
	}
	
	/// <summary>
	/// Steps forward and wraps, e.g. with 4 relics index 3 goes back to 0.
	/// </summary>
	void MSGRight(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1002);
		if(currentIndex < sortRelicsList.Count - 1){
			currentIndex ++;
		}
		else{
			currentIndex = 0;
		}
		// select is true so the icon crossfades from the previous relic.
		CurrentRelics(currentIndex,true);
	}
	
	/// <summary>
	/// Steps back and wraps, e.g. with 4 relics index 0 goes to 3.
	/// </summary>
	void MSGLeft(GameObject go){
		Game.GetAudioManager().PlayUIAudio(1002);
		if(currentIndex > 0){
			currentIndex --;
		}else{
			currentIndex = sortRelicsList.Count - 1;
		}
		CurrentRelics(currentIndex,true);
	}
	
	/// <summary>
	/// 当前遗物信息
	/// </summary>
	void CurrentRelics(int index,bool select = false){
		// Redraws every marker first so levels, lock tints and the selected scale follow the
		// latest data.
		SetRelicsPosSpr (index);
		RelicsProxy.RelicsData currentData = sortRelicsList [index];
		// Stored before the panels are built because InitLockRelics, LockValueItem and the
		// handlers read currentRelics, not the argument.
		currentRelics = currentData;

		// The "+N" suffix appears only when an upgrade record exists with level above zero, e.g.
		// level 2 shows "Name +2"; otherwise only the localized name is shown.
		if(currentData.RelicsUpgradeDB != null){
			if(currentData.RelicsUpgradeDB.RelicsLevel > 0){
				name.text = string.Format("[b]{0} +{1}",Game.GetLanguageByKey(currentData.RelicsDB.RelicsShowName),currentData.RelicsUpgradeDB.RelicsLevel);
			}else{
				name.text = Game.GetLanguageByKey(currentData.RelicsDB.RelicsShowName);
			}
		}else{
			name.text = Game.GetLanguageByKey(currentData.RelicsDB.RelicsShowName);
		}
		
		// Only the first display plays the position tween on the new icon; later non-select calls
		// such as RefreshRelics leave the icon as it is.
		if(oldIndex == -1){
			SetRelicsIcon(currentData.RelicsDB.RelicsAvatar);
			relicsIcon.GetComponent<TweenPosition>().ResetToBeginning();
			relicsIcon.GetComponent<TweenPosition>().PlayForward();
		}else if(select){
			// Runs before oldIndex is updated below, so MoveRelicsIcon still sees the previous
			// relic in oldIndex.
			MoveRelicsIcon();
		}
		
		// IsOpen chooses the whole layout: locked relics show the description and condition
		// windows, unlocked ones show strengthening and properties.
		if(currentData.IsOpen){
			lockRelicsWnd.gameObject.SetActive(false);
			lockRelicsConditionWnd.gameObject.SetActive(false);
			unlockRelicsWnd.gameObject.SetActive(true);
			unlockRelicsPropertyWnd.gameObject.SetActive(true);
			InitUnlockRelics(currentData);
		}else{
			lockRelicsWnd.gameObject.SetActive(true);
			lockRelicsConditionWnd.gameObject.SetActive(true);
			unlockRelicsWnd.gameObject.SetActive(false);
			unlockRelicsPropertyWnd.gameObject.SetActive(false);
			InitLockRelics(currentData);
		}
		oldIndex = index;
		// The second open effect is shown only for unlocked relics.
		eff2.gameObject.SetActive(currentData.IsOpen);
		// Re-enables the strengthen buttons that MSGAutoStreng and MSGStreng disable after sending
		// a request.
		ShowUpgradeBtnA(true);
	}
	
	/// <summary>
	/// Crossfades from the old relic to the new one: the old texture stays on relicsIcon, the new
	/// one goes on nextRelicsIcon, both play alpha and scale tweens from the start, and the end of
	/// the next icon's scale tween calls MoveOverRelicsIcon.
	/// </summary>
	void MoveRelicsIcon(){
		if (IsInvoking("MoveOverRelicsIcon")) {
			CancelInvoke("MoveOverRelicsIcon");
		}
		RelicsProxy.RelicsData currentData = sortRelicsList [currentIndex];
		RelicsProxy.RelicsData oldData = sortRelicsList [oldIndex];
		SetRelicsIcon(oldData.RelicsDB.RelicsAvatar);
		// Stops the position tween so the main icon does not drift during the crossfade.
		relicsIcon.GetComponent<TweenPosition>().enabled = false;
		SetNextIcon (currentData.RelicsDB.RelicsAvatar);
		nextRelicsIcon.gameObject.SetActive (true);
		relicsIcon.GetComponent<TweenAlpha> ().ResetToBeginning ();
		relicsIcon.GetComponent<TweenScale> ().ResetToBeginning ();
		nextRelicsIcon.GetComponent<TweenAlpha> ().ResetToBeginning ();
		nextRelicsIcon.GetComponent<TweenScale> ().ResetToBeginning ();
		relicsIcon.GetComponent<TweenAlpha> ().PlayForward ();
		relicsIcon.GetComponent<TweenScale> ().PlayForward ();
		nextRelicsIcon.GetComponent<TweenAlpha> ().PlayForward ();
		nextRelicsIcon.GetComponent<TweenScale> ().PlayForward ();
		// The callback is built by method name and target, so renaming MoveOverRelicsIcon breaks
		// the hand-off.
		List<EventDelegate> onFinished = new List<EventDelegate> ();
		EventDelegate eventObj = new EventDelegate ();
		eventObj.methodName = "MoveOverRelicsIcon";
		eventObj.target = gameObject.GetComponent<RelicsWndCpmponent> ();
		onFinished.Add (eventObj);
		// The list is replaced rather than appended to, so repeated clicks do not pile up
		// duplicate callbacks.
		nextRelicsIcon.GetComponent<TweenScale> ().onFinished = onFinished;
	}
	
	/// <summary>
	/// Ends the crossfade by moving the current relic's texture onto the main icon and resetting
	/// the scale and alpha left by the tweens. It reads currentIndex at finish time, so quick
	/// repeated clicks settle on the latest selection.
	/// </summary>
	void MoveOverRelicsIcon(){
		RelicsProxy.RelicsData currentVaule = sortRelicsList[currentIndex];
		nextRelicsIcon.gameObject.SetActive (false);
		SetRelicsIcon (currentVaule.RelicsDB.RelicsAvatar);
		relicsIcon.transform.localScale = Vector3.one;
		relicsIcon.alpha = 1;
		relicsIcon.GetComponent<TweenPosition>().ResetToBeginning();
		relicsIcon.GetComponent<TweenPosition>().PlayForward();
	}
	
	/// <summary>
	/// Loads Resources/Textures/&lt;icon&gt;; if nothing loads, the main icon keeps its previous
	/// texture, size, scale and alpha.
	/// </summary>
	void SetRelicsIcon(string icon){
		string iconName = "Textures/" + icon;
		Texture2D tex2d = Resources.Load (iconName,typeof(UnityEngine.Texture2D)) as Texture2D;//从source中读取图片
		if(tex2d != null){
			relicsIcon.mainTexture = tex2d;
			// MakePixelPerfect sizes the widget to the texture, and the scale and alpha are then
			// reset to their neutral values.
			relicsIcon.MakePixelPerfect();
			relicsIcon.transform.localScale = Vector3.one;
			relicsIcon.alpha = 1;
		}
	}
	
	/// <summary>
	/// Unlike SetRelicsIcon this leaves scale and alpha alone, because MoveRelicsIcon resets the
	/// next icon's tweens right after.
	/// </summary>
	void SetNextIcon(string icon){
		string iconName = "Textures/" + icon;
		Texture2D tex2d = Resources.Load (iconName,typeof(UnityEngine.Texture2D)) as Texture2D;//从source中读取图片
		if(tex2d != null){
			nextRelicsIcon.mainTexture = tex2d;
			nextRelicsIcon.MakePixelPerfect();
		}
	}
	//***********共用界面**********
	/// <summary>
	/// 挂载对象
	/// </summary>
	void InitObj(){
		// Every path is relative to this GameObject and must match the prefab hierarchy.
		lockRelicsWnd = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"Activate");
		unlockRelicsWnd = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"UnLock");
		unlockRelicsPropertyWnd = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"Main/RelicsProperty");
		lockRelicsConditionWnd = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"Main/Condition");
		leftBtn = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject,"Main/GameObject/LeftBtn");
		rightBtn = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject,"Main/GameObject/RightBtn");
		closeBtn = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject,"BG/Close");
		name = PublicFunction.GetComponentByLocalPath<UILabel> (gameObject,"Main/Name");
		relicsPosPar = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"Main/RelicsPosPar");
		relicsPos = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject,"Main/RelicsPos");
		relicsIcon = PublicFunction.GetComponentByLocalPath<UITexture> (gameObject,"BG/Icon");
		nextRelicsIcon = PublicFunction.GetComponentByLocalPath<UITexture> (gameObject,"BG/NextIcon");
		explainBtn = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject,"BG/ExplainBtn");
		eff1 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"BG/Eff/RelicsOpenEffect01");
		eff2 = PublicFunction.GetComponentByLocalPath<Transform> (gameObject,"BG/Eff/RelicsOpenEffect02");
		bg = PublicFunction.GetComponentByLocalPath<UISprite> (gameObject,"BG/BG"); 
		
		UIEventListener.Get(this.explainBtn.gameObject).onClick = MSGExplain;
		UIEventListener.Get(this.closeBtn.gameObject).onClick = MSGClose;
		// Clicking the background closes the window the same way the close button does.
		UIEventListener.Get(this.bg.gameObject).onClick = MSGClose;
	}
	void MSGClose(GameObject go){
		// Saves the selection before closing so the next InitRelics reopens on the same position.
		SetActivateID ();
		Game.GetAudioManager ().PlayUIAudio (700007);
		Game.GetUIManager().CloseWnd(RelicsWnd.NAME, false);
	}
	/// <summary>
	/// 生成遗物位置坐标
	/// </summary>
	void InitRelicsPos(int num){
		// Clones the hidden template marker once per relic; the name set to the index string, e.g.
		// "2" for the third marker, is parsed back by MSGRelicsPos.
		for(int i = 0; i < num; i ++){
			GameObject posItem = GameObject.Instantiate(relicsPos.gameObject);
			// Setting transform.parent keeps the world scale, so the local scale is reset to one
			// after reparenting.
			posItem.transform.parent = relicsPosPar.transform;
			posItem.transform.localScale = Vector3.one;
			posItem.SetActive(true);
			posItem.name = i.ToString();
			InitRelicsPosItem(i,posItem);
			UIEventListener.Get(posItem).onClick = MSGRelicsPos;
			relicsPosList.Add(posItem.GetComponent<UISprite>());
		}
		// Lays the markers out only after all of them have been added to the grid.
		relicsPosPar.GetComponent<UIGrid>().Reposition ();
	}
	
	/// <summary>
	/// Draws one marker from sortRelicsList[index]: the relic's atlas icon, a "+N" level label with
	/// its badge, the lock tint and the advance effect. The index check leaves the marker untouched
	/// if the list has become shorter than the markers.
	/// </summary>
	void InitRelicsPosItem(int index,GameObject go){
		UILabel label = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Label");//等级
		UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(go,"Sprite");
		if(sortRelicsList.Count > index){
			RelicsProxy.RelicsData currentVaule = sortRelicsList[index];
			// The atlas is assigned only when the lookup returns one, otherwise the marker keeps
			// the template's sprite.
			if(Game.GetResourceManager().GetIconAtlasByKey(currentVaule.RelicsDB.RelicsIcon) != null){
				go.GetComponent<UISprite>().atlas = Game.GetResourceManager().GetIconAtlasByKey(currentVaule.RelicsDB.RelicsIcon);
				go.GetComponent<UISprite>().spriteName = currentVaule.RelicsDB.RelicsIcon;
				go.GetComponent<UISprite>().MakePixelPerfect();
			}
			if(label != null){
				// A level above zero shows e.g. "+3" with the badge sprite; level 0 clears the
				// text and hides the badge.
				if(currentVaule.RelicsUpgradeDB.RelicsLevel > 0){
					label.text = string.Format("[b]+{0}",currentVaule.RelicsUpgradeDB.RelicsLevel);
					sprite.gameObject.SetActive(true);
				}else{
					label.text = string.Empty;
					sprite.gameObject.SetActive(false);
				}
			}
			ShowRelicsPosActivate(go,currentVaule.IsOpen,currentVaule.IsActivate);
			ShowRelicsUpgrade(go,currentVaule.IsGrade);
		}
	}
	
	/// <summary>
	/// Called on every selection; e.g. selecting index 1 of 3 leaves marker 1 at full scale and
	/// markers 0 and 2 at 0.8.
	/// </summary>
	void SetRelicsPosSpr(int index){
		for(int i = 0; i < relicsPosList.Count; i ++){
			InitRelicsPosItem(i,relicsPosList[i].gameObject);
			if(index == i){
				relicsPosList[i].transform.localScale = Vector3.one;
			}else{
				relicsPosList[i].transform.localScale = Vector3.one * 0.8f;
			}
		}
	}
	
	/// <summary>
	/// Three states: an unlocked relic is plain white; a locked relic that can be unlocked pulses
	/// between white and grey every 0.5 seconds in ping-pong; a locked relic that cannot be
	/// unlocked is black. The tween component is added on first use and reused after that.
	/// </summary>
	void ShowRelicsPosActivate(GameObject go,bool isopen,bool isActivate){
		TweenColor tweenColor = go.GetComponent<TweenColor>();
		if(tweenColor == null){
			tweenColor = go.AddComponent<TweenColor>();
		}
		//当前为解锁状态
		if(isopen) {
			// The tween is disabled before the fixed colour is set so it does not overwrite that
			// colour on the next frame.
			tweenColor.enabled = false;
			go.GetComponent<UISprite>().color = Color.white;
		}else{//当前未解锁状态
			if(isActivate){
				tweenColor.from = Color.white;
				tweenColor.to = new Color32(115,115,115,255);
				tweenColor.style = UITweener.Style.PingPong;
				tweenColor.duration = 0.5f;
				tweenColor.PlayForward();
			}else{
				tweenColor.enabled = false;
				go.GetComponent<UISprite>().color = Color.black;
			}
		}
	}
	/// <summary>
	/// Overload taking a marker; it only toggles the advance-ready animation under Eff1/Sprite.
	/// </summary>
	void ShowRelicsUpgrade(GameObject go,bool isUpgrade){
		UISpriteAnimation spriteAnimation = PublicFunction.GetComponentByLocalPath<UISpriteAnimation>(go,"Eff1/Sprite");
		spriteAnimation.gameObject.SetActive(isUpgrade);
	}
	
	/// <summary>
	/// Maps a marker click back to its index through the marker's name; a name that does not parse
	/// leaves the index at 0.
	/// </summary>
	void MSGRelicsPos(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1002);
		int index = 0;
		int.TryParse (go.name, out index);
		// Clicking the marker already selected only plays the sound.
		if(index != currentIndex){
			currentIndex = index;
			CurrentRelics (index, true);
		}
	}
	
	void MSGExplain(GameObject go){
		Game.GetAudioManager().PlayUIAudio (1001);
		// Opens the shared instruction window for the relics system on the top UI layer.
		Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME,false,true,CampSys.Relics,EUILayer.MaxLayer);
	}
	//****************未解锁**********************
	void InitLockObj(){
		relicsDesc = PublicFunction.GetComponentByLocalPath<UILabel> (lockRelicsWnd.gameObject,"Scroll View/RelicsDesc");
		unlockDesc = PublicFunction.GetComponentByLocalPath<UILabel> (lockRelicsWnd.gameObject,"Scroll View/UnlockDesc");
		lockConditionPar = PublicFunction.GetComponentByLocalPath<Transform> (lockRelicsConditionWnd.gameObject,"LockConditionPar");
		lockConditionItem = PublicFunction.GetComponentByLocalPath<Transform> (lockRelicsConditionWnd.gameObject,"Item");
		lockValuePar = PublicFunction.GetComponentByLocalPath<Transform> (lockRelicsWnd.gameObject,"Scroll View/ValuePar");
		lockGradeValuePar = PublicFunction.GetComponentByLocalPath<Transform> (lockRelicsWnd.gameObject,"Scroll View/GradeValuePar");
		lockValueBG = PublicFunction.GetComponentByLocalPath<UISprite> (lockRelicsWnd.gameObject,"Scroll View/ValueBG");
		lockGradeBG = PublicFunction.GetComponentByLocalPath<UISprite> (lockRelicsWnd.gameObject,"Scroll View/GradeBG");
		lockValueItem = PublicFunction.GetComponentByLocalPath<UISprite> (lockRelicsWnd.gameObject,"Item");
		unLockBtn = PublicFunction.GetComponentByLocalPath<UISprite>(lockRelicsConditionWnd.gameObject,"UnLockBtn");
	}
	/// <summary>
	/// 初始化未解锁遗物信息
	/// </summary>
	void InitLockRelics(RelicsProxy.RelicsData data){
		ShowDesc (data.RelicsDB.RelicsStory);
		ShowUnlockDesc (data.RelicsDB.UpgradeReward);
		ShowLockValue (data.RelicsDB.Elements);
		ShowLockGradeValue ();
		ShowLockCondition (data.RelicsDB.RelicsLevel, data.RelicsDB.UnlockType);
		SetBtnColor (unLockBtn.gameObject, currentRelics.IsActivate);
		// Rebinding on each call replaces the previous handler, so only one unlock handler stays
		// attached.
		UIEventListener.Get (unLockBtn.gameObject).onClick = MSGUnLock;
	}
	
	void ShowDesc(string test){
		relicsDesc.text = Game.GetLanguageByKey (test);
	}
	/// <summary>
	/// 未激活遗物解锁提升属性
	/// </summary>
	void ShowLockValue(List<int> value){
		List<Transform> transformList = lockValuePar.GetComponent<UIGrid> ().GetChildList ();
		foreach (Transform item in transformList) {
			// Detaching before Destroy matters because Destroy only takes effect at the end of the
			// frame, and the grid would otherwise still lay out the old rows.
			item.parent = null;
			Destroy(item.gameObject);
		}
		lockValuePar.GetComponent<UIGrid> ().Reposition ();
		
		for(int i = 0; i < value.Count; i ++){
			GameObject labelNeedObj = GameObject.Instantiate(lockValueItem.gameObject);
			labelNeedObj.gameObject.SetActive(true);
			LockValueItem(labelNeedObj,value[i]);
			labelNeedObj.transform.parent = lockValuePar.transform;
			labelNeedObj.transform.localScale = Vector3.one;
		}
		// Each row is 30 units high, e.g. 3 stats give a 340x99 background, put the advance rows
		// at y -111 and the advance background at y -90.
		lockValueBG.SetDimensions (340, value.Count * 30 + 9);
		lockGradeValuePar.transform.localPosition = new Vector3(0.1f, - (value.Count * 30 + 21));
		lockGradeBG.transform.localPosition = new Vector3(-2, - (value.Count * 30));
		lockValuePar.GetComponent<UIGrid> ().Reposition ();
	}
	
	GameObject LockValueItem(GameObject go,int strID){
		// Looks up the strength record at the relic's LevelMax, so a locked relic shows what the
		// stat reaches at full strength; only the first TotalValue entry is shown, and a missing
		// record leaves the template text.
		RelicsStrength relicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel (strID, currentRelics.RelicsDB.LevelMax);
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Name");
		UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Value");
		if (relicsStrength != null) {
			name.text = Game.GetLanguageByKey (relicsStrength.DeskShow);
			value.text = string.Format ("[b]{0}", relicsStrength.TotalValue [0].count);
		}
		return go;
	}
	/// <summary>
	/// 未激活遗物升阶提升属性
	/// </summary>
	void ShowLockGradeValue(){
		// Shows the base properties of the record at AdvanceMax, i.e. the fully advanced relic.
		RelicsUpgrade relicsUpgrade = DBStore.instance.getRelicsUpgradebyRelicsIdAndRelicsLevel(currentRelics.RelicsDB.RelicsId,currentRelics.RelicsDB.AdvanceMax);
		List<Transform> transformList = lockGradeValuePar.GetComponent<UIGrid> ().GetChildList ();
		foreach (Transform item in transformList) {
			item.parent = null;
			Destroy(item.gameObject);
		}
		lockGradeValuePar.GetComponent<UIGrid> ().Reposition ();
		// With no record or no properties the old rows are cleared but the advance background
		// keeps its previous size.
		if (relicsUpgrade != null && relicsUpgrade.BaseElements.Count > 0) {
			for(int i = 0; i < relicsUpgrade.BaseElements.Count; i ++){
				GameObject labelNeedObj = GameObject.Instantiate(lockValueItem.gameObject);
				labelNeedObj.gameObject.SetActive(true);
				LockGradeValueItem(labelNeedObj,relicsUpgrade.BaseElements[i].id,relicsUpgrade.BaseElements[i].count);
				labelNeedObj.transform.parent = lockGradeValuePar.transform;
				labelNeedObj.transform.localScale = Vector3.one;
			}
			lockGradeValuePar.GetComponent<UIGrid> ().Reposition ();
			lockGradeBG.SetDimensions (340, relicsUpgrade.BaseElements.Count * 30 + 9);
		}
	}
	
	/// <summary>
	/// Fills one advance row with the localized property name and its amount.
	/// </summary>
	GameObject LockGradeValueItem(GameObject go,int propertyID,int propertyValue){
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Name");
		UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Value");
		name.text = Game.GetLanguageByKey (CommonDefine.PropertyType (propertyID).name);
		value.text = string.Format ("[b]{0}", propertyValue);
		return go;
	}
	
	void ShowUnlockDesc(string test){
		unlockDesc.text = Game.GetLanguageByKey (test);
	}
	/// <summary>
	/// 遗物解锁条件
	/// </summary>
	void ShowLockCondition(List<int> relics,int relicsType){
		List<Transform> transformList = lockConditionPar.GetComponent<UIGrid> ().GetChildList ();
		foreach (Transform item in transformList) {
			item.parent = null;
			Destroy(item.gameObject);
		}
		lockConditionPar.GetComponent<UIGrid> ().Reposition ();
		if (relicsType == 0) {
			if (relics.Count > 0) {
				for (int i = 0; i < relics.Count; i++) {
					GameObject labelNeedObj = GameObject.Instantiate (lockConditionItem.gameObject);
					labelNeedObj.transform.parent = lockConditionPar.transform;
					labelNeedObj.transform.localScale = Vector3.one;
					labelNeedObj.gameObject.SetActive (true);
					LockAndCondition (labelNeedObj, relics [i]);
				}
				lockConditionPar.GetComponent<UIGrid> ().Reposition ();
			}
		} else {
			if (relics.Count > 0) {
				// The loop steps by two so each pass consumes one pair.
				for (int i = 0; i < relics.Count; i++,i++) {
					GameObject labelNeedObj = GameObject.Instantiate (lockConditionItem.gameObject);
					labelNeedObj.transform.parent = lockConditionPar.transform;
					labelNeedObj.transform.localScale = Vector3.one;
					labelNeedObj.gameObject.SetActive (true);
					// A final ID without a partner is drawn as a single condition.
					if(i + 1 < relics.Count){
						LockORCondition (labelNeedObj, relics [i],relics[i + 1]);
					}else{
						LockAndCondition (labelNeedObj, relics [i]);
					}
				}
				lockConditionPar.GetComponent<UIGrid> ().Reposition ();
			}
		}
	}
	
	/// <summary>
	/// Draws an either-or condition row: the tick appears if either task is met, otherwise the lock
	/// icon. When either is met both descriptions are green with the separator text between them;
	/// when neither is met each shows grey text with red (current/required) progress.
	/// </summary>
	GameObject LockORCondition(GameObject go,int taskID,int taskID1){
		UILabel taskName = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Label");
		UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(go,"Sprite");
		sprite.gameObject.SetActive (true);
		// A fresh RelicsData instance is used only to call TaskCondition and TaskNum.
		RelicsProxy.RelicsData relicsData = new RelicsProxy.RelicsData ();
		RelicsTask task = DBStore.instance.getRelicsTask (taskID);
		bool bl = relicsData.TaskCondition (task);
		
		RelicsTask task1 = DBStore.instance.getRelicsTask (taskID1);
		bool bl1 = relicsData.TaskCondition (task1);
		
		
		if(bl || bl1){
			sprite.spriteName = "SG_UI_BSnowman_dui";
			sprite.MakePixelPerfect();
		}else{
			sprite.spriteName = "SG_UI_Bfight_button_Lock";
			sprite.MakePixelPerfect();
		}
		// Scaled after MakePixelPerfect, which resizes the sprite to its native size.
		sprite.transform.localScale = Vector3.one * 0.5f;
		
		// With no record for the first task the label keeps its template text.
		if (task != null) {
			if (bl) {
				if (task1 != null) {
					taskName.text = string.Format ("[b][6cff00]{0}[-][7eedff]{1}[-][6cff00]{2}[-]",Game.GetLanguageByKey (task.TaskDes),Game.GetLanguageByKey("RelicsUI003"),Game.GetLanguageByKey(task1.TaskDes));
				} else {
					taskName.text = string.Format ("[b][6cff00]{0}[-]", Game.GetLanguageByKey (task.TaskDes));
				}
			} else {
				if (task1 != null) {
					if(bl1){
						taskName.text = string.Format ("[b][6cff00]{0}[-][7eedff]{1}[-][6cff00]{2}[-]",Game.GetLanguageByKey (task.TaskDes),Game.GetLanguageByKey("RelicsUI003"),Game.GetLanguageByKey(task1.TaskDes));
					}else{
						taskName.text = string.Format ("[b][c3c3c3]{0}[-][ff4646]({1}/{2})[-][7eedff]{3}[-][c3c3c3]{4}[-][ff4646]({5}/{6})[-]", 
				                              Game.GetLanguageByKey (task.TaskDes),relicsData.TaskNum (task)[0],relicsData.TaskNum(task)[1],
				                              Game.GetLanguageByKey("RelicsUI003"),
				                              Game.GetLanguageByKey (task1.TaskDes),relicsData.TaskNum (task1)[0],relicsData.TaskNum(task1)[1]);
					}
				} else {
					taskName.text = string.Format ("[b][c3c3c3]{0}[-][ff4646]({1}/{2})[-]", Game.GetLanguageByKey (task.TaskDes),relicsData.TaskNum (task)[0],relicsData.TaskNum(task)[1]);
				}
			}
		}
		return go;
	}
	
	/// <summary>
	/// Draws a single condition row: a met task shows a tick and green text, an unmet one shows a
	/// lock and grey text with red progress such as (2/5), taken from TaskNum entries 0 and 1.
	/// </summary>
	GameObject LockAndCondition(GameObject go,int taskID){
		UILabel taskName = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Label");
		UISprite sprite = PublicFunction.GetComponentByLocalPath<UISprite>(go,"Sprite");
		sprite.gameObject.SetActive (true);
		RelicsProxy.RelicsData relicsData = new RelicsProxy.RelicsData ();
		RelicsTask task = DBStore.instance.getRelicsTask (taskID);
		if (relicsData.TaskCondition (task)) {
			sprite.spriteName = "SG_UI_BSnowman_dui";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.5f;
			taskName.text = string.Format ("[b][6cff00]{0}[-]", Game.GetLanguageByKey (task.TaskDes));
		} else {
			sprite.spriteName = "SG_UI_Bfight_button_Lock";
			sprite.MakePixelPerfect();
			sprite.transform.localScale = Vector3.one * 0.5f;
			taskName.text = string.Format ("[b][c3c3c3]{0}[-][ff4646]({1}/{2})[-]", Game.GetLanguageByKey (task.TaskDes),relicsData.TaskNum (task)[0],relicsData.TaskNum(task)[1]);
		}
		return go;
	}

	/// <summary>
	/// Sends the unlock request only when the relic can be activated; otherwise posts the same
	/// notification ID used by SendRelicsGrade with a localized message.
	/// </summary>
	public void MSGUnLock(GameObject go){
		Game.GetAudioManager().PlayUIAudio (700039);
		if (currentRelics.IsActivate) {
			RelicsProxy.SendReqRelicsUnlock ((uint)currentRelics.RelicsID);
		} else {
			CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Des0xF310"));
		}
		
	}
	
	/// <summary>
	/// Tints the button and its direct children, not deeper descendants: sprites become white or
	/// black and labels switch between two colour and outline pairs. The child path
	/// Shade/SG_Eft_UI_UpStar must exist because its glow is toggled first.
	/// </summary>
	void SetBtnColor(GameObject go,bool bl){
		Transform shade = PublicFunction.GetComponentByLocalPath<Transform>(go,"Shade");
		Transform eff = PublicFunction.GetComponentByLocalPath<Transform>(shade.gameObject,"SG_Eft_UI_UpStar");
		eff.gameObject.SetActive (bl);
		if (go.transform.GetComponent<UISprite> () != null) {
			if (bl) {
				go.transform.GetComponent<UISprite> ().color = Color.white;
			} else {
				go.transform.GetComponent<UISprite> ().color = Color.black;
			}
		}
		if (go.transform.GetComponent<UILabel> () != null) {
			if (bl) {
				go.transform.GetComponent<UILabel> ().color = new Color32 (246, 246, 238, 255);
				go.transform.GetComponent<UILabel> ().effectColor = new Color32(179,101,38,255);
			} else {
				go.transform.GetComponent<UILabel> ().color = new Color32 (253, 253, 253, 255);
				go.transform.GetComponent<UILabel> ().effectColor = new Color32(103,103,103,255);
			}
		}
		for (int i = 0; i < go.transform.childCount; i++) {
			if (go.transform.GetChild (i).GetComponent<UISprite> () != null) {
				if (bl) {
					go.transform.GetChild (i).GetComponent<UISprite> ().color = Color.white;
				} else {
					go.transform.GetChild (i).GetComponent<UISprite> ().color = Color.black;
				}
			}
			if(go.transform.GetChild (i).GetComponent<UILabel> () != null){
				if (bl) {
					go.transform.GetChild (i).GetComponent<UILabel> ().color = new Color32 (246, 246, 238, 255);
					go.transform.GetChild (i).GetComponent<UILabel> ().effectColor = new Color32(179,101,38,255);
				} else {
					go.transform.GetChild (i).GetComponent<UILabel> ().color = new Color32 (253, 253, 253, 255);
					go.transform.GetChild (i).GetComponent<UILabel> ().effectColor = new Color32(103,103,103,255);
				}
			}
		}
	}
	
	//******************已解锁的遗物界面**********************
	void InitUnLockObj(){
		relicsStrongPar = PublicFunction.GetComponentByLocalPath<Transform> (unlockRelicsWnd.gameObject,"RelicsStrongPar");
		relicsStrongItem = PublicFunction.GetComponentByLocalPath<UISprite> (unlockRelicsWnd.gameObject,"RelicsStrongItem");
		relicsPropertyPar = PublicFunction.GetComponentByLocalPath<Transform> (unlockRelicsPropertyWnd.gameObject,"PropertyPar");
		relicsPropertyItem = PublicFunction.GetComponentByLocalPath<UISprite> (unlockRelicsPropertyWnd.gameObject,"Item");
		relicsUpgradeObj = PublicFunction.GetComponentByLocalPath<Transform> (unlockRelicsWnd.gameObject,"RelicsUpgradeObj");
		relicsGradeObj = PublicFunction.GetComponentByLocalPath<Transform> (unlockRelicsWnd.gameObject,"RelicsGradeObj");
		relicsEffPar = PublicFunction.GetComponentByLocalPath<Transform> (unlockRelicsWnd.gameObject,"RelicsEffPar");
		strongMax = PublicFunction.GetComponentByLocalPath<UILabel> (unlockRelicsWnd.gameObject,"StrongMax");
		gradeMax = PublicFunction.GetComponentByLocalPath<UILabel> (unlockRelicsWnd.gameObject,"GradeMax");
		relicsGradeWnd = PublicFunction.GetComponentByLocalPath<Transform>(unlockRelicsWnd.gameObject,"RelicsGradeWnd");
		autoStrengBtn = PublicFunction.GetComponentByLocalPath<Transform>(relicsUpgradeObj.gameObject,"AutoStreng");
		strengBtn = PublicFunction.GetComponentByLocalPath<Transform>(relicsUpgradeObj.gameObject,"Streng");
	}
	
	/// <summary>
	/// Row count for the advance sub-window, reset and recounted by each ShowRelicGradeWnd call and
	/// used to size its backgrounds.
	/// </summary>
	int gradeItemSum = 0;//升阶嵌套窗口属性值数量
	Transform gradeValuePar;
	Transform gradeItem;
	/// <summary>
	/// Opens the advance confirmation window. It compares the current advance record with the one
	/// at level + 1 for every HeroProperty value and adds a row through ShowGradeProperty when
	/// either level lists that property. It then sizes the window from the row count and writes the
	/// requirement text.
	/// </summary>
	void ShowRelicGradeWnd(){
		relicsGradeWnd.gameObject.SetActive (true);
		gradeItemSum = 0;
		UILabel title = PublicFunction.GetComponentByLocalPath<UILabel>(relicsGradeWnd.gameObject,"Name");
		UILabel upgradeCondition = PublicFunction.GetComponentByLocalPath<UILabel>(relicsGradeWnd.gameObject,"Condition");
		gradeValuePar = PublicFunction.GetComponentByLocalPath<Transform>(relicsGradeWnd.gameObject,"ValuePar");
		Transform cancelBtn = PublicFunction.GetComponentByLocalPath<Transform> (relicsGradeWnd.gameObject,"Cancel");
		Transform confirmBtn = PublicFunction.GetComponentByLocalPath<Transform>(relicsGradeWnd.gameObject,"Confirm");
		UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(relicsGradeWnd.gameObject,"BG");
		UISprite propertyBG = PublicFunction.GetComponentByLocalPath<UISprite>(relicsGradeWnd.gameObject,"PropertyBG");
		gradeItem = PublicFunction.GetComponentByLocalPath<Transform> (relicsGradeWnd.gameObject, "1");
		title.text = Game.GetLanguageByKey ("RelicsUI017", Game.GetLanguageByKey (currentRelics.RelicsDB.RelicsShowName));
		
		// Old rows are detached before Destroy so the grid does not lay them out again this frame.
		List<Transform> transformList = gradeValuePar.GetComponent<UIGrid> ().GetChildList ();
		if (transformList.Count > 0) {
			for (int i = 0; i < transformList.Count; i++) {
				transformList[i].parent = null;
				Destroy (transformList[i].gameObject);
			}
		}
		RelicsUpgrade currentUpgrade = currentRelics.RelicsUpgradeDB;
		RelicsUpgrade nextUpgrade = DBStore.instance.getRelicsUpgradebyRelicsIdAndRelicsLevel (currentUpgrade.RelicsId, currentUpgrade.RelicsLevel + 1);
		Type enumType = typeof(CommonDefine.HeroProperty); 
		Array enumArray = Enum.GetValues (enumType); 
		for (int i = 0; i < enumArray.Length; i++) {
			int currentValue = 0;
			int nextValue = 0;
			// True when the property appears at either level; a property only in the next level
			// shows a current value of 0.
			bool bl = false;
			if(currentUpgrade.BaseElements.Count > 0){
				for(int j = 0; j < currentUpgrade.BaseElements.Count; j ++){
					// If a property appears more than once in a list, the last match wins.
					if(currentUpgrade.BaseElements[j].id == (int)enumArray.GetValue(i)){
						bl = true;
						currentValue = currentUpgrade.BaseElements[j].count;
					}
				}
			}
			if (nextUpgrade.BaseElements.Count > 0) {
				for (int j = 0; j < nextUpgrade.BaseElements.Count; j++) {
					if (nextUpgrade.BaseElements [j].id == (int)enumArray.GetValue (i)) {
						bl = true;
						nextValue = nextUpgrade.BaseElements [j].count;
					}
				}
			}
			if (bl) {
				ShowGradeProperty ((int)enumArray.GetValue (i), currentValue, nextValue);
			}
		}
		gradeValuePar.GetComponent<UIGrid> ().Reposition ();
		// Each row adds 40 units, e.g. 3 rows give a 490x290 background, a 445x130 property area
		// and buttons at y -80.
		bg.SetDimensions (490, gradeItemSum * 40 + 170);
		propertyBG.SetDimensions (445,gradeItemSum * 40 + 10);
		cancelBtn.transform.localPosition = new Vector3 (-120, - (gradeItemSum * 40 - 40));
		confirmBtn.transform.localPosition = new Vector3 (120, - (gradeItemSum * 40 - 40));
		
		if (nextUpgrade != null) {
			// The requirement text is green when advancing is possible and red otherwise.
			if (currentRelics.IsGrade) {
				upgradeCondition.text = string.Format ("[6e4628][b]([2c93ff]{0} +{1}[-] [23871e]{2}[-])",Game.GetLanguageByKey (currentRelics.RelicsDB.RelicsShowName),nextUpgrade.RelicsLevel,
				                                       Game.GetLanguageByKey ("RelicsUI018", nextUpgrade.UpgradeCondition));
			} else {
				upgradeCondition.text = string.Format ("[6e4628][b]([2c93ff]{0} +{1}[-] [ff2e2e]{2}[-])",Game.GetLanguageByKey (currentRelics.RelicsDB.RelicsShowName),nextUpgrade.RelicsLevel,
				                                       Game.GetLanguageByKey ("RelicsUI018", nextUpgrade.UpgradeCondition));
			}
		}

		
		UIEventListener.Get (cancelBtn.gameObject).onClick = MSGCloseRelicsGradeWnd;
		UIEventListener.Get (confirmBtn.gameObject).onClick = MSGRelicsGradeWnd;
	}
	
	/// <summary>
	/// Adds a row only when the value changes, and counts it in gradeItemSum; the "+" label shows
	/// the next level's total, not the difference, e.g. 100 and 150 show "100" and "+150".
	/// </summary>
	void ShowGradeProperty(int propertyID, int currProperty,int nextProperty){
		if (currProperty != nextProperty) {
			gradeItemSum++;
			GameObject propertyObj = GameObject.Instantiate (gradeItem.gameObject);
			UILabel name = PublicFunction.GetComponentByLocalPath<UILabel> (propertyObj, "Name");
			UILabel value = PublicFunction.GetComponentByLocalPath<UILabel> (propertyObj, "Value");
			UILabel addValue = PublicFunction.GetComponentByLocalPath<UILabel> (propertyObj, "AddValue");
			// Scale is reset after reparenting because setting the parent keeps the world scale.
			propertyObj.transform.parent = gradeValuePar.transform;
			propertyObj.transform.localScale = Vector3.one;
			name.text = Game.GetLanguageByKey (CommonDefine.PropertyType (propertyID).name);
			value.text = string.Format ("[b]{0}", currProperty);
			addValue.text = string.Format ("[b]+{0}", nextProperty);
			propertyObj.gameObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// Public so other code can close the sub-window; it also plays the close sound.
	/// </summary>
	public void MSGCloseRelicsGradeWnd(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (700007);
		relicsGradeWnd.gameObject.SetActive (false);
	}
	
	void MSGRelicsGradeWnd(GameObject go){
		Game.GetAudioManager().PlayUIAudio (700039);
		SendRelicsGrade ();
	}
	
	/// <summary>
	/// 解锁遗物信息
	/// </summary>
	void InitUnlockRelics(RelicsProxy.RelicsData data){
		ShowCurrentRelicsStrong (data);
		ShowRelicsProperty (data);
		ShowRelicsUpgrade (data.RelicsDB);
		// At the top advance level this lookup finds no record, and ShowRelicsGrade then only
		// clears its icons.
		RelicsUpgrade relicsUpgrade = DBStore.instance.getRelicsUpgradebyRelicsIdAndRelicsLevel (data.RelicsUpgradeDB.RelicsId, data.RelicsUpgradeDB.RelicsLevel + 1);
		ShowRelicsGrade(relicsUpgrade);
		
		bool bl = false;
		if (data.StrengthProList.Count > 0) {
			for(int i = 0; i < data.StrengthProList.Count; i ++){
				if(data.StrengthProList[i].level < data.RelicsDB.LevelMax){
					bl = true;
				}
			}
		}
		
		if (bl) {
			relicsUpgradeObj.gameObject.SetActive(true);
			strongMax.gameObject.SetActive(false);
		}else{
			relicsUpgradeObj.gameObject.SetActive(false);
			strongMax.gameObject.SetActive(true);
		}
		
		if(data.RelicsUpgradeDB.RelicsLevel < data.RelicsDB.AdvanceMax){
			relicsGradeObj.gameObject.SetActive(true);
			gradeMax.gameObject.SetActive(false);
		}else{
			relicsGradeObj.gameObject.SetActive(false);
			gradeMax.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// 已解锁遗物强化显示
	/// </summary>
	void ShowCurrentRelicsStrong(RelicsProxy.RelicsData data){
		List<Transform> transformList = relicsStrongPar.GetComponent<UIGrid> ().GetChildList ();
		foreach (Transform item in transformList) {
			item.parent = null;
			Destroy(item.gameObject);
		}
		relicsStrongPar.GetComponent<UIGrid> ().Reposition ();
		if (data.StrengthProList.Count > 0) {
			for (int i = 0; i < data.StrengthProList.Count; i++) {
				GameObject labelNeedObj = GameObject.Instantiate (relicsStrongItem.gameObject);
				labelNeedObj.transform.parent = relicsStrongPar.transform;
				labelNeedObj.transform.transform.localScale = Vector3.one;
				labelNeedObj.gameObject.SetActive (true);
				ShowRelicsStrongItem (labelNeedObj, data.StrengthProList [i]);
			}
			relicsStrongPar.GetComponent<UIGrid> ().Reposition ();
		}
	}
	
	/// <summary>
	/// Plays the gain feedback after a strengthen response. For each row it finds the property
	/// whose type matches the row name and whose addNeed is non-zero, then spawns a floating
	/// "+addNeed" label that rises 20 units at x + 123 along with a bar flash.
	/// </summary>
	public void ShowStrongEff(){
		List<Transform> transformList = relicsStrongPar.GetComponent<UIGrid> ().GetChildList ();
		RelicsProxy relicsProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (RelicsProxy.NAME) as RelicsProxy;
		foreach (Transform item in transformList) {
			int itemName = 0;
			int.TryParse(item.name, out itemName);
			if(currentRelics.StrengthProList.Count > 0){
				for(int j = 0; j < currentRelics.StrengthProList.Count; j ++){
					if(currentRelics.StrengthProList[j].addNeed != 0 && itemName == (int)currentRelics.StrengthProList[j].type){
						UILabel value = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject,"Eff");
						UISprite expEff = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject,"Exp/UIEff");
						GameObject uIEffObj = GameObject.Instantiate(expEff.gameObject);
						GameObject valueObj = GameObject.Instantiate(value.gameObject);
						valueObj.transform.parent = relicsEffPar.transform;
						valueObj.transform.localPosition = item.transform.localPosition;
						valueObj.transform.localScale = Vector3.one;
						valueObj.GetComponent<TweenPosition>().from = new Vector3(item.transform.localPosition.x + 123 ,item.transform.localPosition.y );
						valueObj.GetComponent<TweenPosition>().to = new Vector3(item.transform.localPosition.x + 123 ,item.transform.localPosition.y + 20);
						valueObj.GetComponent<DestroyUIEff>().DestroyEff();
						valueObj.GetComponent<UILabel>().text = string.Format("[b]{0}",currentRelics.StrengthProList[j].addNeed);
						valueObj.SetActive(true);
						// addNeed is cleared once shown, so calling this again does not replay the
						// same gain.
						currentRelics.StrengthProList[j].addNeed = 0;
						ShowUIEff(uIEffObj.GetComponent<UISprite>(),currentRelics.StrengthProList[j],new Vector3(expEff.transform.localPosition.x + item.transform.localPosition.x,expEff.transform.localPosition.y +  item.transform.localPosition.y - 7));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Positions the bar flash over the row's bar, sizes it to the current fill of a 134-wide bar
	/// and removes it after 0.5 seconds; e.g. need 30 of 120 gives width 33 (0.25 x 134 = 33.5,
	/// truncated).
	/// </summary>
	void ShowUIEff(UISprite uieff,RelicsProxy.RelicsData.StrengthProperty property,Vector3 v3){
		uieff.transform.parent = relicsEffPar.transform;
		uieff.transform.localPosition = v3;
		uieff.transform.localScale = Vector3.one;
		RelicsStrength currentRelicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel ((int)property.type, (int)property.level);
		RelicsStrength nextRelicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel ((int)property.type, (int)property.level + 1);
		// Without both records the flash keeps the template's size.
		if(currentRelicsStrength != null && nextRelicsStrength != null){
			uieff.SetDimensions((int)(((float)property.need/nextRelicsStrength.ExpNeed) *134),13);
		}
		uieff.GetComponent<TweenAlpha>().PlayForward();
		//0.5f后删除UI特效
		Destroy (uieff.gameObject, 0.5f);
	}
	
	/// <summary>
	/// Draws a strength row: level, name with its first total value, and experience bar. The bar
	/// compares need with the next level's ExpNeed, e.g. 45 of 100 gives 0.45; at LevelMax it shows
	/// full with "ExpNeed/ExpNeed".
	/// </summary>
	void ShowRelicsStrongItem(GameObject go,RelicsProxy.RelicsData.StrengthProperty property){
		RelicsStrength nextStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel ((int)property.type, (int)property.level + 1);
		RelicsStrength relicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel ((int)property.type, (int)property.level);
		go.name = property.type.ToString ();
		UILabel name = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Name");
		UILabel level = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Level");
		UISlider expSlider = PublicFunction.GetComponentByLocalPath<UISlider>(go,"Exp");
		UILabel expValue = PublicFunction.GetComponentByLocalPath<UILabel>(go,"Exp/ExpLabel");
		if(relicsStrength != null){
			// A pending level gain hands the name text to RelicsStrongItem, which plays its own
			// name effect.
			if(property.addLevel != 0){
				go.GetComponent<RelicsStrongItem>().ShowNameEff(property);
			}else{
				name.text = string.Format ("[b]{0}+{1}",Game.GetLanguageByKey(relicsStrength.DeskShow),relicsStrength.TotalValue [0].count);
			}
			level.text = string.Format ("[b]{0}",property.level);
			if(property.level >= currentRelics.RelicsDB.LevelMax){
				expSlider.value = (float)relicsStrength.ExpNeed/ (float)relicsStrength.ExpNeed;
				expValue.text = string.Format ("[b]{0}/{1}", relicsStrength.ExpNeed,relicsStrength.ExpNeed);
			}else if(nextStrength != null){
				expSlider.value = (float)property.need/nextStrength.ExpNeed;
				expValue.text = string.Format ("[b]{0}/{1}", property.need,nextStrength.ExpNeed);
			}
		}
	}
	/// <summary>
	/// 遗物属性列表
	/// </summary>
	void ShowRelicsProperty(RelicsProxy.RelicsData data){
		
		List<Transform> transformList = relicsPropertyPar.GetComponent<UIGrid> ().GetChildList ();
		foreach (Transform item in transformList) {
			item.parent = null;
			Destroy(item.gameObject);
		}
		relicsPropertyPar.GetComponent<UIGrid> ().Reposition ();
		
		foreach(KeyValuePair<CommonDefine.HeroProperty, int> dic in data.AllProperty){
			if (dic.Key != CommonDefine.HeroProperty.Fight) {
				GameObject labelNeedObj = GameObject.Instantiate(relicsPropertyItem.gameObject);
				labelNeedObj.transform.parent = relicsPropertyPar.transform;
				labelNeedObj.transform.localScale = Vector3.one;
				labelNeedObj.gameObject.SetActive(true);
				ShowRelicsPropertyItem(labelNeedObj,(int)dic.Key,dic.Value);
			}
		}
		
		relicsPropertyPar.GetComponent<UIGrid> ().Reposition ();
	}
	
	/// <summary>
	/// name is a property ID that is turned into its localized display name.
	/// </summary>
	void ShowRelicsPropertyItem(GameObject go,int name,int value){
		UILabel nameLabel = PublicFunction.GetComponentByLocalPath<UILabel> (go,"Name");
		UILabel valueLabel = PublicFunction.GetComponentByLocalPath<UILabel> (go,"Value");
		nameLabel.text = Game.GetLanguageByKey (CommonDefine.PropertyType (name).name);
		valueLabel.text = string.Format ("[b]{0}", value);
	}
	
	/// <summary>
	/// Overload taking the relic's table row; it shows the first item cost and first coin cost of
	/// one strengthen as icons with "owned/required" counts and rebinds both strengthen buttons. A
	/// coin is drawn with the icon of the item linked to it.
	/// </summary>
	void ShowRelicsUpgrade(relics relics){
		PlayerBagProxy playerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		UISprite itemIcon = PublicFunction.GetComponentByLocalPath<UISprite>(relicsUpgradeObj.gameObject,"ItemIcon");
		UILabel itemSum = PublicFunction.GetComponentByLocalPath<UILabel>(relicsUpgradeObj.gameObject,"ItemSum");
		UISprite costIcon = PublicFunction.GetComponentByLocalPath<UISprite>(relicsUpgradeObj.gameObject,"CostIcon");
		UILabel costSum = PublicFunction.GetComponentByLocalPath<UILabel>(relicsUpgradeObj.gameObject,"CostSum");
		Transform itemPar = PublicFunction.GetComponentByLocalPath<Transform>(relicsUpgradeObj.gameObject,"ItemPar");
		List<Transform> transformList = itemPar.GetComponent<UIGrid> ().GetChildList ();
		foreach (Transform item in transformList) {
			item.parent = null;
			Destroy(item.gameObject);
		}
		itemPar.GetComponent<UIGrid> ().Reposition ();
		if (relics.ItemCost.Count > 0) {
			GameObject iconObj = null;
			Item itemdb =  DBStore.instance.getItem(relics.ItemCost[0].id);
			if(itemdb != null)
			{
				iconObj = Game.GetResourceManager ().GetIconByKey (iconObj, relics.ItemCost [0].id, IconType.ItemIcon, 10, IconSize.Thick);
				iconObj.transform.parent = itemPar.transform;
				iconObj.transform.localPosition = Vector3.zero;
				iconObj.transform.localScale = Vector3.one * 0.6f;
				// Owned counts come from the bag proxy for items and from ErrorCodeWnd for coins.
				string needValue = string.Format ("[b]{0}/{1}", playerBagProxy.GetItemCountByID (relics.ItemCost [0].id),relics.ItemCost[0].count);
				iconObj.GetComponent<UIIconManager>().SetItemNum(needValue);
			}
		}
		if (relics.Cost.Count > 0) {
			GameObject iconObj = null;
			Coin itemdb =  DBStore.instance.getCoin(relics.Cost[0].id);
			if(itemdb != null)
			{
				iconObj = Game.GetResourceManager ().GetIconByKey (iconObj, itemdb.OneCoinItemID, IconType.ItemIcon, 10, IconSize.Thick);
				iconObj.transform.parent = itemPar.transform;
				iconObj.transform.localPosition = Vector3.zero;
				iconObj.transform.localScale = Vector3.one * 0.6f;
				string needValue = string.Format ("[b]{0}/{1}", ErrorCodeWnd.PlayerInfoCoinCount(relics.Cost[0].id),relics.Cost[0].count);
				iconObj.GetComponent<UIIconManager>().SetItemNum(needValue);
			}
		}
		
		itemPar.GetComponent<UIGrid> ().Reposition ();
		
		UIEventListener.Get (autoStrengBtn.gameObject).onClick = MSGAutoStreng;
		UIEventListener.Get (strengBtn.gameObject).onClick = MSGStreng;
	}
	
	/// <summary>
	/// When strengthening is allowed it simulates on a cloned property list how many strengthens in
	/// a row the player can pay for, up to 10, then sends that count and disables the buttons until
	/// the window is redrawn. Otherwise it runs the coin and then the item check, which show the
	/// player what is missing.
	/// </summary>
	void MSGAutoStreng(GameObject go){
		if (currentRelics.IsUpgrade) {
			Game.GetAudioManager ().PlayUIAudio (1007);
			int sum = 0;
			// The clone lets JudgeUpgrade raise levels and experience without changing the data
			// that is displayed.
			List<RelicsProxy.RelicsData.StrengthProperty> strengthProList = PublicFunction.Clone<List<RelicsProxy.RelicsData.StrengthProperty>>(currentRelics.StrengthProList);
			List<SanGuo.DB.IDCount> idcount = new List<IDCount>();
			sum = JudgeUpgrade(strengthProList,sum,idcount);
			RelicsProxy.SendReqRelicsStrong ((uint)currentRelics.RelicsID, (uint)sum);
			ShowUpgradeBtnA (false);
		} else {
			Game.GetAudioManager().PlayUIAudio (1002);
			if (currentRelics.RelicsDB.Cost.Count > 0) {
				if(!ErrorCodeWnd.PlayerInfoCoin (currentRelics.RelicsDB.Cost[0].id,currentRelics.RelicsDB.Cost[0].count,false)){
					return;
				}
			}
			if (currentRelics.RelicsDB.ItemCost.Count > 0) {
				if(!ErrorCodeWnd.PlayerBagCheck(currentRelics.RelicsDB.ItemCost[0].id,currentRelics.RelicsDB.ItemCost[0].count)){
					ErrorCodeWnd.ItemAndHeroFragGet(currentRelics.RelicsDB.ItemCost[0].id,currentRelics.RelicsDB.ItemCost[0].count);
					return;
				}
			}
		}
		
	}
	/// <summary>
	/// Same flow as MSGAutoStreng but always requests a single strengthen.
	/// </summary>
	void MSGStreng(GameObject go){
		if (currentRelics.IsUpgrade) {
			Game.GetAudioManager ().PlayUIAudio (1007);
			RelicsProxy.SendReqRelicsStrong ((uint)currentRelics.RelicsID, 1);
			ShowUpgradeBtnA (false);
		} else {
			Game.GetAudioManager().PlayUIAudio (1002);
			if (currentRelics.RelicsDB.Cost.Count > 0) {
				if(!ErrorCodeWnd.PlayerInfoCoin (currentRelics.RelicsDB.Cost[0].id,currentRelics.RelicsDB.Cost[0].count,false)){
					return;
				}
			}
			if (currentRelics.RelicsDB.ItemCost.Count > 0) {
				if(!ErrorCodeWnd.PlayerBagCheck(currentRelics.RelicsDB.ItemCost[0].id,currentRelics.RelicsDB.ItemCost[0].count)){
					ErrorCodeWnd.ItemAndHeroFragGet(currentRelics.RelicsDB.ItemCost[0].id,currentRelics.RelicsDB.ItemCost[0].count);
					return;
				}
			}
		}
	}
	
	/// <summary>
	/// Recursive count of affordable strengthens. Each step adds one strengthen's Cost and ItemCost
	/// to the running totals in idcount, checks those totals against what the player owns, then
	/// adds GetExp to every property below LevelMax and increments sum. It stops at 10, when every
	/// property is maxed, or when a total can no longer be paid. For example, a cost of 100 gold
	/// with 350 owned passes at 100, 200 and 300, fails at 400 and returns 3.
	/// </summary>
	int JudgeUpgrade(List<RelicsProxy.RelicsData.StrengthProperty> strengthProList,int sum,List<SanGuo.DB.IDCount> idcount){
		if (sum >= 10) {
			return sum;
		} else {
			bool bl = false;
			if (strengthProList.Count > 0) {
				for(int i = 0; i < strengthProList.Count; i ++){
					if(strengthProList[i].level < currentRelics.RelicsDB.LevelMax){
						bl = true;
					}
				}
			}
			if(!bl){
				return sum;
			}
			if (currentRelics.RelicsDB.Cost.Count > 0) {
				for(int i = 0; i < currentRelics.RelicsDB.Cost.Count; i ++){
					bool alreadyListed = false;
					// Entries with the same ID are merged into one running total, including a coin
					// ID that appears in both lists.
					for(int j = 0; j < idcount.Count; j++){
						if(idcount[j].id == currentRelics.RelicsDB.Cost[i].id){
							alreadyListed = true;
							idcount[j].count += currentRelics.RelicsDB.Cost[i].count;
						}
					}
					if(!alreadyListed){
						// Cloned so that adding to the running total does not change the table's
						// cost entry.
						IDCount costData = PublicFunction.Clone<IDCount>(currentRelics.RelicsDB.Cost[i]);
						idcount.Add(costData);
					}
				}
			}
			if(currentRelics.RelicsDB.ItemCost.Count > 0){
				for(int i = 0; i < currentRelics.RelicsDB.ItemCost.Count; i ++){
					bool alreadyListed = false;
					for(int j = 0; j < idcount.Count; j ++){
						if(idcount[j].id == currentRelics.RelicsDB.ItemCost[i].id){
							alreadyListed = true;
							idcount[j].count += currentRelics.RelicsDB.ItemCost[i].count;
						}
					}
					if(!alreadyListed){
						IDCount idcountData = PublicFunction.Clone<IDCount>(currentRelics.RelicsDB.ItemCost[i]);
						idcount.Add(idcountData);
					}
				}
			}
			if(idcount.Count > 0){
				for(int i = 0; i < idcount.Count; i ++){
					// Coin IDs are checked against the player's currencies and item IDs against
					// the bag; a failed item check also opens the guide for getting that item.
					if(DBStore.instance.CoinDic().ContainsKey(idcount[i].id)){
						if(!ErrorCodeWnd.PlayerInfoCoin(idcount[i].id,idcount[i].count,false)){
							return sum;
						}
					}
					if(DBStore.instance.ItemDic().ContainsKey(idcount[i].id)){
						if(!ErrorCodeWnd.PlayerBagCheck(idcount[i].id,idcount[i].count)){
							ErrorCodeWnd.ItemAndHeroFragGet(idcount[i].id,idcount[i].count);
							return sum;
						}
					}
				}
			}
			if (strengthProList.Count > 0) {
				for (int i = 0; i < strengthProList.Count; i++) {
					if(strengthProList[i].level >= currentRelics.RelicsDB.LevelMax){
						continue;
					}
					// The experience threshold is read from the record at the property's current
					// level.
					RelicsStrength relicsStrength = DBStore.instance.getRelicsStrengthbyTypeAndLevel ((int)strengthProList[i].type, (int)strengthProList[i].level);
					strengthProList[i].need += (uint)currentRelics.RelicsDB.GetExp;
					// On level-up the experience is reset to 0, so any overflow above the
					// threshold is dropped in the simulation.
					if(strengthProList[i].need >= relicsStrength.ExpNeed){
						strengthProList[i].level ++;
						strengthProList[i].need = 0;
					}
				}
			}
			sum ++;
			sum = JudgeUpgrade(strengthProList,sum,idcount);
		}
		return sum;
	}
	
	/// <summary>
	/// Shows the cost of the next advance: one coin icon and one item icon, each with an
	/// owned/required count that turns red when short. The glow on the advance button follows
	/// IsGrade.
	/// </summary>
	void ShowRelicsGrade(RelicsUpgrade relicsUpgrade){
		Transform itemPar = PublicFunction.GetComponentByLocalPath<Transform> (relicsGradeObj.gameObject, "ItemPar");
		Transform gradeBtn = PublicFunction.GetComponentByLocalPath<Transform> (relicsGradeObj.gameObject, "GradeBtn");
		Transform btnShade = PublicFunction.GetComponentByLocalPath<Transform> (gradeBtn.gameObject, "Shade");
		Transform btnEff = PublicFunction.GetComponentByLocalPath<Transform> (btnShade.gameObject, "SG_Eft_UI_UpStar");
		List<Transform> transformList = itemPar.GetComponent<UIGrid> ().GetChildList ();
		btnEff.gameObject.SetActive (currentRelics.IsGrade);
		foreach (Transform item in transformList) {
			item.parent = null;
			Destroy (item.gameObject);
		}
		itemPar.GetComponent<UIGrid> ().Reposition ();
		// With no next record, e.g. at the top advance level, only the old icons are cleared and
		// the button handler is not rebound.
		if (relicsUpgrade != null) {
			if (relicsUpgrade.LevelUpCost.Count > 0) {
				Coin coin = DBStore.instance.getCoin (relicsUpgrade.LevelUpCost [0].id);
				if (coin != null) {
					Item item = DBStore.instance.getItem (coin.OneCoinItemID);
					if (item != null) {
						PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
						GameObject iconObj = Game.GetResourceManager ().GetIconByKey (null, item.ItemID, IconType.ItemIcon, 10, IconSize.Thick);
						iconObj.transform.parent = itemPar.transform;
						iconObj.transform.localScale = Vector3.one * 0.7f;
						iconObj.transform.localPosition = Vector3.zero;
						// Coin balances come from the player's role attributes, looked up by the
						// coin ID.
						if(playerProxy.RoleAttr (relicsUpgrade.LevelUpCost [0].id) < relicsUpgrade.LevelUpCost[0].count){
							iconObj.GetComponent<UIIconManager>().SetItemNum(string.Format ("[b][ea1c00]{0}/{1}", playerProxy.RoleAttr (relicsUpgrade.LevelUpCost [0].id), relicsUpgrade.LevelUpCost[0].count));
						}else{
							iconObj.GetComponent<UIIconManager>().SetItemNum(string.Format ("[b]{0}/{1}", playerProxy.RoleAttr (relicsUpgrade.LevelUpCost [0].id), relicsUpgrade.LevelUpCost[0].count));
						}
					}
				}
			}
			if (relicsUpgrade.ItemCost.Count > 0) {
				Item item = DBStore.instance.getItem (relicsUpgrade.ItemCost [0].id);
				if (item != null) {
					PlayerBagProxy playerBagProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy (PlayerBagProxy.NAME) as PlayerBagProxy;
					GameObject iconObj = Game.GetResourceManager ().GetIconByKey (null, relicsUpgrade.ItemCost [0].id, IconType.ItemIcon, 10, IconSize.Thick);
					iconObj.transform.parent = itemPar.transform;
					iconObj.transform.localScale = Vector3.one * 0.7f;
					iconObj.transform.localPosition = Vector3.zero;
					if(playerBagProxy.GetItemCountByID(relicsUpgrade.ItemCost [0].id) < relicsUpgrade.ItemCost[0].count){
						iconObj.GetComponent<UIIconManager>().SetItemNum(string.Format ("[b][ea1c00]{0}/{1}", playerBagProxy.GetItemCountByID (relicsUpgrade.ItemCost [0].id), relicsUpgrade.ItemCost[0].count));
					}else{
						iconObj.GetComponent<UIIconManager>().SetItemNum(string.Format ("[b]{0}/{1}", playerBagProxy.GetItemCountByID (relicsUpgrade.ItemCost [0].id), relicsUpgrade.ItemCost[0].count));
					}
				}
			}
			itemPar.GetComponent<UIGrid> ().Reposition ();
			UIEventListener.Get (gradeBtn.gameObject).onClick = MSGRelicsGrade;
		}
	}

	/// <summary>
	/// The advance button opens the confirmation sub-window; the request is only sent from its
	/// confirm button.
	/// </summary>
	void MSGRelicsGrade(GameObject go){
		Game.GetAudioManager ().PlayUIAudio (1001);
		ShowRelicGradeWnd ();
	}
	
	/// <summary>
	/// When advancing is allowed, sends the request. Otherwise it checks every item cost and then
	/// every coin cost of the next level and stops at the first shortfall. If none is found, it
	/// closes the sub-window and posts a localized notice.
	/// </summary>
	void SendRelicsGrade(){
		if(currentRelics.IsGrade){
			Game.GetAudioManager().PlayUIAudio (1007);
			RelicsProxy.SendReqRelicsGrade ((uint)currentRelics.RelicsID);
		}else{
			Game.GetAudioManager().PlayUIAudio (1002);
			RelicsUpgrade relicsUpgrade = DBStore.instance.getRelicsUpgradebyRelicsIdAndRelicsLevel (currentRelics.RelicsUpgradeDB.RelicsId, currentRelics.RelicsUpgradeDB.RelicsLevel + 1);
			if (relicsUpgrade != null) {
				if (relicsUpgrade.ItemCost.Count > 0) {
					for (int i = 0; i < relicsUpgrade.ItemCost.Count; i++) {
						if (!ErrorCodeWnd.PlayerBagCheck (relicsUpgrade.ItemCost [i].id, relicsUpgrade.ItemCost [i].count)) {
							ErrorCodeWnd.ItemAndHeroFragGet (relicsUpgrade.ItemCost [i].id, relicsUpgrade.ItemCost [i].count);
							return;
						}
					}
				}
				if (relicsUpgrade.LevelUpCost.Count > 0) {
					for (int i = 0; i < relicsUpgrade.LevelUpCost.Count; i++) {
						if (!ErrorCodeWnd.PlayerInfoCoin (relicsUpgrade.LevelUpCost [i].id, relicsUpgrade.LevelUpCost [i].count, false)) {
							return;
						}
					}
				}
			}
			MSGCloseRelicsGradeWnd (null);
			CALNEREN.Patterns.Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("RelicsUI015"));
		}
	}
	
	/// <summary>
	/// Toggles both strengthen buttons together: disabling turns off their colliders so clicks are
	/// ignored and fades them to half alpha.
	/// </summary>
	public void ShowUpgradeBtnA(bool bl){
		if (bl) {
			autoStrengBtn.GetComponent<BoxCollider> ().enabled = true;
			strengBtn.GetComponent<BoxCollider> ().enabled = true;
			autoStrengBtn.GetComponent<UISprite> ().alpha = 1.0f;
			strengBtn.GetComponent<UISprite> ().alpha = 1.0f;
		} else {
			autoStrengBtn.GetComponent<BoxCollider> ().enabled = false;
			strengBtn.GetComponent<BoxCollider> ().enabled = false;
			autoStrengBtn.GetComponent<UISprite> ().alpha = 0.5f;
			strengBtn.GetComponent<UISprite> ().alpha = 0.5f;
		}
	}
	
}
