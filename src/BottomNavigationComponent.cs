/*
 * Drives a bottom navigation bar of six feature buttons plus a toggle button. Awake builds three
 * lookups over the same buttons: a map from update type to button object for notification dots, a
 * static record of which dots are showing, and an ordered button list matched by index to level
 * requirements read from DBStore. Start wires clicks to handlers that play a sound, in most cases
 * request fresh data through a proxy, and open a window. HandleNavigation shows the buttons whose
 * required level is reached and packs them in a row over a resized background, while IsBoundBtn
 * slides the menu in or out as an arrow sprite rotates with overshoot through chained tween
 * callbacks, a flag blocking new toggles until the overshoot ends.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;

public class BottomNavigationComponent : UnityEngine.MonoBehaviour
{
	private void Awake()
	{
		// Includes the toggle button under UP_BOUND, so its dot is driven through
		// NoticeSpriteUpdate like the feature buttons.
		upSysDic = new Dictionary<UpdateSytemType, UnityEngine.GameObject>();
		upSysDic.Add(UpdateSytemType.UP_BAG, bagButton.gameObject);
		upSysDic.Add(UpdateSytemType.UP_HERO, heroBtn.gameObject);
		upSysDic.Add(UpdateSytemType.UP_SKILL, skillBtn.gameObject);
		upSysDic.Add(UpdateSytemType.UP_EQUIP, equipBtn.gameObject);
		upSysDic.Add(UpdateSytemType.UP_EMBATTLE, emBattleBtn.gameObject);
		upSysDic.Add(UpdateSytemType.UP_BOUND, boundBtn.gameObject);
		upSysDic.Add(UpdateSytemType.UP_TASK, taskBtn.gameObject);

		// Static and rebuilt on every Awake, so all instances share one copy. It starts without
		// UP_BOUND; the indexer assignment in NoticeSpriteUpdate adds that key the first time the
		// toggle's dot is set.
		isSprite = new Dictionary<UpdateSytemType, bool>();
		isSprite.Add(UpdateSytemType.UP_TASK, false);
		isSprite.Add(UpdateSytemType.UP_BAG, false);
		isSprite.Add(UpdateSytemType.UP_HERO, false);
		isSprite.Add(UpdateSytemType.UP_SKILL, false);
		isSprite.Add(UpdateSytemType.UP_EQUIP, false);
		isSprite.Add(UpdateSytemType.UP_EMBATTLE, false);

		// The order here defines the slot index shared by levelLimit, navOpenList and
		// navCloseList; lower slots are laid out further right.
		navBtnList = new List<UIButton>();
		navBtnList.Add(taskBtn);
		navBtnList.Add(bagButton);
		navBtnList.Add(emBattleBtn);
		navBtnList.Add(skillBtn);
		navBtnList.Add(equipBtn);
		navBtnList.Add(heroBtn);

		// One entry per navBtnList slot in the same order, the first two slots reading the same
		// entry; HandleNavigation parses each entry's Value as the level needed to show that slot.
		levelLimit.Add(DBStore.instance.getRoleBase(71));
		levelLimit.Add(DBStore.instance.getRoleBase(71));
		levelLimit.Add(DBStore.instance.getRoleBase(74));
		levelLimit.Add(DBStore.instance.getRoleBase(72));
		levelLimit.Add(DBStore.instance.getRoleBase(73));
		levelLimit.Add(DBStore.instance.getRoleBase(70));
	}
	
	private void Start()
	{
		UIEventListener.Get(heroBtn.gameObject).onClick = ShowHeroWnd;
		UIEventListener.Get(skillBtn.gameObject).onClick = ShowSkillWnd;
		UIEventListener.Get(equipBtn.gameObject).onClick = ShowEquipWnd;
		UIEventListener.Get(emBattleBtn.gameObject).onClick = ShowEmbattleWnd;
		UIEventListener.Get(bagButton.gameObject).onClick = ShowBagWnd;
		UIEventListener.Get(taskBtn.gameObject).onClick = OpenTask;
	}
	
	public void Init(System.Boolean isShow)
	{
		if (!isShow)
		{
			UnityEngine.GameObject menu = PublicFunction.FindChildByNameInTager(boundBtn.gameObject, "BottonRightMenu");
		}
	}
	
	public void ShowNavUpdate(System.Int32 level)
	{
	}
	
	/// <summary>
	/// Finds the child named Sprite under the button for type and shows it for any nonzero count,
	/// negative included, hiding it for zero. The state is written to isSprite only when both the
	/// button and its child exist.
	/// </summary>
	public void NoticeSpriteUpdate(UpdateSytemType type,  System.Int32 count)
	{
		UnityEngine.GameObject btnObj = null;
		if (upSysDic != null)
		{
			upSysDic.TryGetValue(type, out btnObj);
		}
		if (btnObj != null)
		{
			UnityEngine.GameObject sprite = PublicFunction.FindChildByNameInTager(btnObj, "Sprite");
			if (count != 0)
			{
				if (sprite != null)
				{
					sprite.SetActive(true);
					isSprite[type] = true;
				}
			}
			else if (sprite != null)
			{
				sprite.SetActive(false);
				isSprite[type] = false;
			}
		}
	}
	
	/// <summary>
	/// Same lookup as NoticeSpriteUpdate, but it sets visibility directly and leaves isSprite
	/// unchanged, so dots shown here are not counted when IsBoundBtn closes the menu.
	/// </summary>
	public void CheckModulePrompt(UpdateSytemType type,  System.Boolean bl)
	{
		UnityEngine.GameObject btnObj = null;
		if (upSysDic != null)
		{
			upSysDic.TryGetValue(type, out btnObj);
		}
		if (btnObj != null)
		{
			UnityEngine.GameObject sprite = PublicFunction.FindChildByNameInTager(btnObj, "Sprite");
			if (sprite != null)
			{
				sprite.SetActive(bl);
			}
		}
	}
	
	/// <summary>
	/// Branches on navOpenList: empty means first layout, partly filled means more slots may
	/// unlock, full means only re-show. Open buttons are placed by their position in navOpenList
	/// rather than their slot index, so they pack without gaps.
	/// </summary>
	private void HandleNavigation(System.Int32 level)
	{
		int spacing = 90;
		newNavopenlist.Clear();
		if (navOpenList.Count == 0)
		{
			navCloseList.Clear();
			for (int i = 0; i < levelLimit.Count; i++)
			{
				int needLevel = 0;
				// A Value that does not parse leaves needLevel at 0, so that slot opens for any
				// level of zero or more.
				int.TryParse(levelLimit[i].Value, out needLevel);
				if (level >= needLevel)
				{
					navOpenList.Add(i);
				}
				else
				{
					navCloseList.Add(i);
				}
			}
			for (int i = 0; i < navCloseList.Count; i++)
			{
				NGUITools.SetActive(navBtnList[navCloseList[i]].gameObject, false);
			}
			for (int i = 0; i < navOpenList.Count; i++)
			{
				NGUITools.SetActive(navBtnList[navOpenList[i]].gameObject, true);
				// x = (4 - i) * 90 + 14: i = 0 gives 374, i = 4 gives 14, i = 5 gives -76, so the
				// row grows leftward from the right end.
				navBtnList[navOpenList[i]].gameObject.GetComponent<UnityEngine.Transform>().localPosition = new UnityEngine.Vector3((4 - i) * spacing + 14, -270f, 0f);
			}
			// Background width is 90 per open button plus 50; four open buttons give 410.
			navbg.GetComponent<UISprite>().SetRect(0f, -305f, navOpenList.Count * spacing + 50, 73f);
			navbg.transform.localPosition = new UnityEngine.Vector3(468f, -305f, 0f);
		}
		else if (navOpenList.Count < navBtnList.Count)
		{
			// navCloseList is not pruned when slots later open, so closed slots are hidden before
			// open ones are shown and a slot in both lists ends up visible.
			for (int i = 0; i < navCloseList.Count; i++)
			{
				NGUITools.SetActive(navBtnList[navCloseList[i]].gameObject, false);
			}
			for (int i = 0; i < navOpenList.Count; i++)
			{
				NGUITools.SetActive(navBtnList[navOpenList[i]].gameObject, true);
				navBtnList[navOpenList[i]].gameObject.GetComponent<UnityEngine.Transform>().localPosition = new UnityEngine.Vector3((4 - i) * spacing + 14, -270f, 0f);
			}
			navbg.GetComponent<UISprite>().SetRect(0f, -305f, navOpenList.Count * spacing + 50, 73f);
			navbg.transform.localPosition = new UnityEngine.Vector3(468f, -305f, 0f);
			// Collects slots whose level is now met but that are not yet open; they stay hidden
			// from the loop above until the insertion below.
			for (int i = 0; i < levelLimit.Count; i++)
			{
				int needLevel = 0;
				int.TryParse(levelLimit[i].Value, out needLevel);
				if (level >= needLevel && !navOpenList.Contains(i))
				{
					newNavopenlist.Add(i);
				}
			}
			if (newNavopenlist.Count != 0)
			{
				// ShowInsertBtnAni receives the new and current lists separately, so it runs
				// before the merge; the background is then widened to the combined count, e.g. 3 +
				// 1 open gives 410.
				BtnAni btnAni = new BtnAni();
				btnAni.ShowInsertBtnAni(newNavopenlist, navOpenList, navBtnList);
				navbg.GetComponent<UISprite>().SetRect(0f, -305f, (navOpenList.Count + newNavopenlist.Count) * spacing + 50, 73f);
				navbg.transform.localPosition = new UnityEngine.Vector3(468f, -305f, 0f);
				navOpenList.AddRange(newNavopenlist);
				// Sorting keeps navOpenList in slot order, so later layouts place buttons by slot
				// index.
				navOpenList.Sort();
			}
		}
		else
		{
			// With every slot open, only visibility and position are refreshed; the background
			// keeps its last size.
			for (int i = 0; i < navOpenList.Count; i++)
			{
				if (navBtnList[navOpenList[i]] != null)
				{
					NGUITools.SetActive(navBtnList[navOpenList[i]].gameObject, true);
					navBtnList[navOpenList[i]].gameObject.GetComponent<UnityEngine.Transform>().localPosition = new UnityEngine.Vector3((4 - i) * spacing + 14, -270f, 0f);
				}
			}
		}
	}
	
	/// <summary>
	/// Ignored while the arrow's overshoot runs. MoveSign1 is called before isNavOpen flips because
	/// it picks the overshoot side from the old state.
	/// </summary>
	public void IsBoundBtn (UnityEngine.GameObject obj)
	{
		if (MoveSign1bol)
		{
			return;
		}
		UnityEngine.GameObject menu = PublicFunction.FindChildByNameInTager(boundBtn.gameObject, "BottonRightMenu");
		isStartRotate = true;
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		if (isNavOpen)
		{
			// Closing: the arrow heads to 0 and the menu slides x from -457 to 153 on a curve that
			// starts slow and ends fast.
			MoveSign1(0f);
			TweenPosition tween = menu.GetComponent<TweenPosition>();
			if (tween != null)
			{
				UnityEngine.Object.Destroy(tween);
			}
			tween = menu.AddComponent<TweenPosition>();
			tween.from = new UnityEngine.Vector3(-457f, 269f, 0f);
			tween.to = new UnityEngine.Vector3(153f, 269f, 0f);
			tween.duration = 0.5f;
			tween.ignoreTimeScale = false;
			tween.animationCurve = new UnityEngine.AnimationCurve(
				new UnityEngine.Keyframe(0f, 0f, 0f, 0f),
				new UnityEngine.Keyframe(1f, 1f, 2f, 2f));
			// The feature buttons' colliders are switched off here and stay off until a later
			// open's slide finishes.
			isBtnEnabled(false);
			boundBtn.GetComponent<UnityEngine.BoxCollider>().size = new UnityEngine.Vector3(100f, 106f, 0f);
			// The toggle's dot reflects how many dots isSprite records as shown; bag and task
			// showing give 2, which NoticeSpriteUpdate treats as visible.
			int noticeCount = 0;
			foreach (bool shown in isSprite.Values)
			{
				if (shown)
				{
					noticeCount++;
				}
			}
			NoticeSpriteUpdate(UpdateSytemType.UP_BOUND, noticeCount);
			isNavOpen = false;
		}
		else
		{
			// Opening: the arrow heads to 90 and the menu slides from 153 to -457 on a curve that
			// starts fast and ends slow.
			MoveSign1(90f);
			TweenPosition tween = menu.GetComponent<TweenPosition>();
			if (tween != null)
			{
				UnityEngine.Object.Destroy(tween);
			}
			tween = menu.AddComponent<TweenPosition>();
			tween.from = new UnityEngine.Vector3(153f, 269f, 0f);
			tween.to = new UnityEngine.Vector3(-457f, 269f, 0f);
			tween.duration = 0.5f;
			tween.ignoreTimeScale = false;
			tween.animationCurve = new UnityEngine.AnimationCurve(
				new UnityEngine.Keyframe(0f, 0f, 2f, 2f),
				new UnityEngine.Keyframe(1f, 1f, 0f, 0f));
			isBtnEnabled(false);
			List<EventDelegate> onFinished = new List<EventDelegate>();
			EventDelegate enableDelegate = new EventDelegate();
			// NGUI calls BtnEnabled by name when the slide finishes, so renaming that method
			// leaves the colliders disabled after opening.
			enableDelegate.methodName = "BtnEnabled";
			enableDelegate.target = gameObject.GetComponent<BottomNavigationComponent>();
			onFinished.Add(enableDelegate);
			tween.onFinished = onFinished;
			boundBtn.GetComponent<UnityEngine.BoxCollider>().size = new UnityEngine.Vector3(75f, 106f, 0f);
			// The toggle's dot is hidden while the menu is open.
			NoticeSpriteUpdate(UpdateSytemType.UP_BOUND, 0);
			isNavOpen = true;
		}
    }
	
	private void isBtnEnabled(System.Boolean enabled)
	{
		heroBtn.GetComponent<UnityEngine.Collider>().enabled = enabled;
		skillBtn.GetComponent<UnityEngine.Collider>().enabled = enabled;
		equipBtn.GetComponent<UnityEngine.Collider>().enabled = enabled;
		emBattleBtn.GetComponent<UnityEngine.Collider>().enabled = enabled;
		bagButton.GetComponent<UnityEngine.Collider>().enabled = enabled;
		taskBtn.GetComponent<UnityEngine.Collider>().enabled = enabled;
	}
	
	/// <summary>
	/// Parameterless twin of isBtnEnabled(true), so an EventDelegate can invoke it by name.
	/// </summary>
	private void BtnEnabled()
	{
		heroBtn.GetComponent<UnityEngine.Collider>().enabled = true;
		skillBtn.GetComponent<UnityEngine.Collider>().enabled = true;
		equipBtn.GetComponent<UnityEngine.Collider>().enabled = true;
		emBattleBtn.GetComponent<UnityEngine.Collider>().enabled = true;
		bagButton.GetComponent<UnityEngine.Collider>().enabled = true;
		taskBtn.GetComponent<UnityEngine.Collider>().enabled = true;
	}

    /// <summary>
    /// First arrow phase: rotates from the current z angle to 30 degrees past deb in 0.5 s, then
    /// calls MoveSign11 by name. With isNavOpen still holding the old state, opening (deb 90)
    /// overshoots to 120 and closing (deb 0) to -30.
    /// </summary>
    private void MoveSign1(float deb)
    {
		MoveSign1bol = true;
		debes = deb;
		TweenRotation tween;
		if (arrowsSpr.GetComponent<TweenRotation>() == null)
		{
			tween = arrowsSpr.gameObject.AddComponent<TweenRotation>();
		}
		else
		{
			UnityEngine.Object.Destroy(arrowsSpr.gameObject.GetComponent<TweenRotation>());
			tween = arrowsSpr.gameObject.AddComponent<TweenRotation>();
		}
		tween.animationCurve = new UnityEngine.AnimationCurve(
			new UnityEngine.Keyframe(0f, 0f, 0f, 0f),
			new UnityEngine.Keyframe(1f, 1f, 2f, 2f));
		// The start angle comes straight from localEulerAngles, which Unity reports in the range 0
		// to 360.
		tween.from = new UnityEngine.Vector3(0f, 0f, arrowsSpr.transform.localEulerAngles.z);
		float target = 0f;
		if (isNavOpen)
		{
			target = debes - 30f;
		}
		else
		{
			target = debes + 30f;
		}
		tween.to = new UnityEngine.Vector3(0f, 0f, target);
		tween.duration = 0.5f;
		tween.ignoreTimeScale = false;
		EventDelegate finished = new EventDelegate();
		finished.target = this;
		finished.methodName = "MoveSign11";
		tween.onFinished.Add(finished);
	}
	
	/// <summary>
	/// Second arrow phase: releases the lock at once, then settles the arrow from the overshoot
	/// back to debes in 0.15 s and calls MoveSign111 by name.
	/// </summary>
	private void MoveSign11()
	{
		MoveSign1bol = false;
		TweenRotation tween;
		if (arrowsSpr.GetComponent<TweenRotation>() == null)
		{
			tween = arrowsSpr.gameObject.AddComponent<TweenRotation>();
		}
		else
		{
			UnityEngine.Object.Destroy(arrowsSpr.gameObject.GetComponent<TweenRotation>());
			tween = arrowsSpr.gameObject.AddComponent<TweenRotation>();
		}
		tween.animationCurve = new UnityEngine.AnimationCurve(
			new UnityEngine.Keyframe(0f, 0f, 2f, 2f),
			new UnityEngine.Keyframe(1f, 1f, 0f, 0f));
		// An overshoot to -30 reads back as 330; mapping it to -30 makes the settle to 0 turn 30
		// degrees instead of 330.
		float current = arrowsSpr.transform.localEulerAngles.z;
		if (current > 180f)
		{
			current -= 360f;
		}
		tween.from = new UnityEngine.Vector3(0f, 0f, current);
		tween.to = new UnityEngine.Vector3(0f, 0f, debes);
		tween.duration = 0.15f;
		tween.ignoreTimeScale = false;
		EventDelegate finished = new EventDelegate();
		finished.target = this;
		finished.methodName = "MoveSign111";
		tween.onFinished.Add(finished);
	}
	
	/// <summary>
	/// Clears the lock again when the settle ends; MoveSign11 has already cleared it.
	/// </summary>
	private void MoveSign111()
	{
		MoveSign1bol = false;
	}
	
	/// <summary>
	/// iTween rotates the arrow to angle1 in 0.2 s, then sends BoundBtnRotateCallback with angle2
	/// to this GameObject by name, which rotates to angle2 in 0.08 s.
	/// </summary>
	private void BoundBtnRotate(System.Int32 angle1,  System.Int32 angle2)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		args.Add("rotation", new UnityEngine.Vector3(0f, 0f, angle1));
		args.Add("time", 0.2f);
		args.Add("oncomplete", "BoundBtnRotateCallback");
		args.Add("oncompletetarget", gameObject);
		args.Add("oncompleteparams", angle2);
		iTween.RotateTo(arrowsSpr.gameObject, args);
	}
	
	private void BoundBtnRotateCallback(System.Int32 angle2)
	{
		System.Collections.Hashtable args = new System.Collections.Hashtable();
		args.Add("rotation", new UnityEngine.Vector3(0f, 0f, angle2));
		args.Add("time", 0.08f);
		iTween.RotateTo(arrowsSpr.gameObject, args);
	}
	
	/// <summary>
	/// Resets isRecvData and requests bag items before opening; the window opens even when no proxy
	/// is registered.
	/// </summary>
	public void ShowBagWnd(UnityEngine.GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700023, 0f);
		PlayerBagProxy proxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
		if (proxy != null)
		{
			proxy.isRecvData = false;
			proxy.SendReqBagItems();
		}
		Game.GetUIManager().OpenWnd(PlayerBagWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}
	
	public void ShowSkillWnd(UnityEngine.GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		SkillTreeProxy proxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
		if (proxy != null)
		{
			proxy.isRecvData = false;
			proxy.SendReqRoleSkills(0);
		}
		Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}
	
	public void ShowHeroWnd(UnityEngine.GameObject go)
	{
		HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		if (proxy != null)
		{
			proxy.SendReqHeroList();
		}
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, null, EUILayer.MaxLayer);
	}

    public void ShowEquipWnd(UnityEngine.GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }

    /// <summary>
    /// The main formation type is set both on the static EmbattleProxy.mEmbattleType and in the
    /// data passed to the window.
    /// </summary>
    public void ShowEmbattleWnd(UnityEngine.GameObject obj)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
		EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
		data.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME,true,true,data, EUILayer.MaxLayer);
    }
	
	/// <summary>
	/// The static task type is set to daily before the request is sent and the window is opened.
	/// </summary>
	public void OpenTask(UnityEngine.GameObject go)
    {
		Game.GetAudioManager().PlayUIAudio(1001, 0f);
		TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
		TaskProxy proxy = Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
		proxy.SendReqDailyTaskList();
		Game.GetUIManager().OpenWnd(TaskWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }
	
	public UIButton boundBtn;
	public UIButton heroBtn;
	public UIButton skillBtn;
	public UIButton equipBtn;
	public UIButton emBattleBtn;
	public UIButton bagButton;
	public UIButton taskBtn;
	public UISprite navbg;
	public UISprite arrowsSpr;
	private System.Single speed = 1f;
	private System.Collections.Generic.Dictionary<UpdateSytemType,UnityEngine.GameObject> upSysDic;
	private static System.Collections.Generic.Dictionary<UpdateSytemType,System.Boolean> isSprite;
	/// <summary>
	/// True while the menu is open; IsBoundBtn reads it before flipping it.
	/// </summary>
	private System.Boolean isNavOpen;
	private System.Boolean isStartRotate;
	/// <summary>
	/// Set by MoveSign1 and cleared by MoveSign11, so IsBoundBtn is blocked only during the
	/// overshoot phase.
	/// </summary>
	private System.Boolean MoveSign1bol;
	/// <summary>
	/// Resting arrow angle stored by MoveSign1 for MoveSign11's settle tween.
	/// </summary>
	private System.Single debes;
	private System.Collections.Generic.List<System.Int32> newNavopenlist = new System.Collections.Generic.List<System.Int32>();
	/// <summary>
	/// Slot indices into navBtnList that are shown, sorted after each merge.
	/// </summary>
	public System.Collections.Generic.List<System.Int32> navOpenList = new System.Collections.Generic.List<System.Int32>();
	public System.Collections.Generic.List<UIButton> navBtnList = new System.Collections.Generic.List<UIButton>();
	/// <summary>
	/// Slot indices found closed in the first layout; not updated when slots later open.
	/// </summary>
	public System.Collections.Generic.List<System.Int32> navCloseList = new System.Collections.Generic.List<System.Int32>();
	private System.Collections.Generic.List<SanGuo.DB.RoleBase> levelLimit = new System.Collections.Generic.List<SanGuo.DB.RoleBase>();
}
