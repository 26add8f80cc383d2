/*
 * Drives a reusable NGUI icon widget: the sprites and labels wired in the inspector are filled,
 * tinted, shown or hidden by public Set/Show methods, most of which first null-check the one
 * widget they touch. Several methods query DBStore tables (hero evolution colors, items, arms,
 * heroes, monsters, role avatars) to choose sprite names, frame colors or visibility. Recursive
 * helpers walk the whole child hierarchy to hide every part, offset depths or change pivots. Init
 * hides all descendants, so a caller wanting a fresh icon calls it first and then reactivates only
 * the parts it fills, as ShowBG does for the background.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

/// <summary>
/// 通用Icon脚本.
/// </summary>
public class UIIconManager : MonoBehaviour
{
	/// <summary>
	/// Main picture; its atlas is swapped to match each sprite name through the resource manager's
	/// icon atlas lookup.
	/// </summary>
	public UISprite icon;
	/// <summary>
	/// Frame sprite; the item and hero frame methods give it different pivots, positions and sizes,
	/// so whichever ran last decides its layout.
	/// </summary>
	public UISprite IconFrame;
	public UILabel heroLv;
	public UILabel quantity;
	public UISprite ifBattle;
	public UISprite checkedFrame;
	public UISprite job;
	public UILabel itemLv;
	public UISprite bg;
	public UISprite cover;
	public UILabel heroQuantity;
	public UISprite lvBG;
	public UILabel newLv;//橙或者橙升级暗金色
	public UISprite upgrade;
	public UILabel iconName;
	public UISprite embattleCover;
	public GameObject star;
	public UISprite heroDebris;
	public UISprite itemDebris;
	public UISprite friend;
	public UILabel itemNum;
	public UILabel plotLabel;
	public UISprite ifLeader;
	public UISprite armsIcon;
	public UISprite iconEff;
	/// <summary>
	/// Set from code rather than the inspector.
	/// </summary>
	[HideInInspector]
	public ulong uid;
	/// <summary>
	/// Item table id read by SetRotateLight to look up the item's color and type.
	/// </summary>
	[HideInInspector]
	public int tid;
	public int outData;
    /// <summary>
    /// Rotating-light animation that SetRotateLight activates and starts when the item is of high
    /// enough quality.
    /// </summary>
    public UISpriteAnimation spriteAni;
    #region system method

    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake (){
	
	}
	/// <summary>
	/// Start this instance, execute after Awake.
	/// </summary>
	// Use this for initialization
	void Start (){
		//这里用start函数去处理脚本想做的事 
		//多 数时候在start里处理比较好，可以确保脚本执行了其他初始方法后在再处理
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update (){
		//这里一般用于每帧去检查一些数据 等操作
	}
	
	#endregion
	
	#region function
	//---------------ui提供模块---------------------
	
	
    /// <summary>
    /// 设置深度值
    /// </summary>
    /// <param name="depth"></param>
    public void SetDrpthValue(int depth) 
	{
		// Adds to the existing depths rather than replacing them: children at depth 2 and 5 become
		// 12 and 15 after SetDrpthValue(10), and a second call makes them 22 and 25.
		SetDepth(gameObject,depth);
	}
	/// <summary>
	/// Walks descendants depth-first; the root object's own widget is left untouched, and the
	/// result is always true.
	/// </summary>
	private bool SetDepth(GameObject go,int depth)
	{
		if(go.transform.childCount>0)
		{
			for(int i=0;i<go.transform.childCount;i++)
			{
				if(go.transform.GetChild(i).GetComponent<UIWidget>()!=null)
				{
					go.transform.GetChild(i).GetComponent<UIWidget>().depth+=depth;
				}
				SetDepth(go.transform.GetChild(i).gameObject,depth);
			}
		}
		return true;
	}
	
	/// <summary>
	/// 设置icon图标.
	/// </summary>
	/// <param name="icon">Icon.</param>
	public void SetIcon(string icon)
	{
		// The sprite is changed only when an atlas exists for the key; otherwise the previous
		// atlas and sprite stay.
		if(Game.GetResourceManager().GetIconAtlasByKey(icon) != null)
		{
			this.icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
			this.icon.spriteName = icon;
		}
	}
	
	/// <summary>
	/// Sets the init.
	/// </summary>
	/// <returns><c>true</c>, if init was set, <c>false</c> otherwise.</returns>
	/// <param name="go">Go.</param>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	private bool SetInit(GameObject go, bool bl)
	{
		// Sets the active state of every descendant, not of the root itself, recursing even into
		// children just deactivated so their own children are switched too.
		if(go.transform.childCount > 0)
		{
			for (int i = 0; i < go.transform.childCount; i++) {
				go.transform.GetChild(i).gameObject.SetActive(bl);
				SetInit(go.transform.GetChild(i).gameObject, bl);
			}
		}
		return true;
	}
	/// <summary>
	/// Sets the pivot of the icon.
	/// </summary>
	/// <param name="pivot">Pivot.</param>
	public void SetIconPivot(UIWidget.Pivot pivot)
	{
		// Applies the pivot to every descendant UIWidget through the recursive overload; the root
		// is not changed.
		SetIconPivot(gameObject, pivot);
	}
	/// <summary>
	/// Sets the pivot of the icon.
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="pivot">Pivot.</param>
	private void SetIconPivot(GameObject go, UIWidget.Pivot pivot)
	{
		// Same depth-first walk as SetDepth, assigning rather than adding.
		if(go.transform.childCount > 0)
		{
			for (int i = 0; i < go.transform.childCount; i++) {
				if(go.transform.GetChild(i).GetComponent<UIWidget>() != null)
				{
					go.transform.GetChild(i).GetComponent<UIWidget>().pivot = pivot;
				}
				SetIconPivot(go.transform.GetChild(i).gameObject, pivot);
			}
		}
	}
	/// <summary>
	/// Init this instance.
	/// </summary>
	public void Init()
	{
		// Hides all children so the icon starts blank while its root stays active; Show/Set calls
		// then reactivate the parts they fill.
		SetInit(gameObject, false);
	}
	
	/// <summary>
	/// Sets the item quantity.
	/// </summary>
	/// <param name="test">Value.</param>
	public void SetItemNum(string test)
	{
		if(itemNum != null)
		{
			// Shows the label whenever text is assigned, even an empty string.
			itemNum.text = test;
			itemNum.gameObject.SetActive(true);
		}
	}
	
	#region 物品、英雄、装备
	/// <summary>
	/// Shows the icon sprite.
	/// </summary>
	/// <param name="iconSpr">Icon spr.</param>
	public void ShowIconSprite(string iconSpr)
	{
		if(icon != null && icon.GetComponent<UISprite>() != null)
		{
			// Unlike SetIcon, the atlas is assigned from the lookup without checking it, and the
			// icon is reactivated after Init hid it.
			icon.atlas = Game.GetResourceManager().GetIconAtlasByKey(iconSpr);
			icon.spriteName = iconSpr;
			icon.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Shows the color of the icon frame.
	/// </summary>
	/// <param name="color">Color.</param>
	public void ShowIconFrameColor(int color)
	{
		if (IconFrame != null) {
			// Only tints the frame via CommonDefine's color table; it does not activate or resize
			// it.
			IconFrame.color = CommonDefine.HeroEquipColor(color).itemColor;
		}
	}
	/// <summary>
	/// Shows the icon item frame sprite.
	/// </summary>
	/// <param name="frameSpr">Frame spr.</param>
	/// <param name="v2">自定义大小</param>
	public void ShowIconItemFrameSprite(string frameSpr, Vector2 v2, Color col)
	{
		if(IconFrame != null && IconFrame.GetComponent<UISprite>() != null)
		{
			// Top pivot at the origin, which undoes the bottom pivot and y -52 offset the hero
			// frame methods use.
			IconFrame.GetComponent<UISprite>().pivot = UIWidget.Pivot.Top;
			IconFrame.transform.localPosition = Vector3.zero;
			IconFrame.spriteName = frameSpr;
			IconFrame.color = col;
			// Size is truncated to int, so (95.7, 95.2) gives 95 by 95; no MakePixelPerfect
			// follows, so this custom size is kept.
			IconFrame.SetDimensions((int)v2.x, (int)v2.y);
			SetIconFrameSpriteActive(true);
		}
	}
	/// <summary>
	/// Shows the icon hero frame sprite.
	/// </summary>
	public void ShowIconHeroFrameSprite(int evolutionID)
	{
		// The evolution id is resolved to its EvolutionLv first; that level then keys the color
		// table whose Square field names the frame sprite.
		SanGuo.DB.HeroEvolution heroEvolution = DBStore.instance.getHeroEvolution(evolutionID);
		if(IconFrame != null && heroEvolution != null && IconFrame.GetComponent<UISprite>() != null)
		{
			HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(heroEvolution.EvolutionLv);
			if(heroColor != null)
			{

				IconFrame.GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;
				// Bottom pivot at y -52 anchors the frame's lower edge under the icon, so its
				// height grows upward.
				IconFrame.transform.localPosition = new Vector3(0,-52f,0);
				IconFrame.spriteName = heroColor.Square;


				// Sizes the frame to the sprite's native size, then hides the background because
				// the hero frame takes its place.
				IconFrame.MakePixelPerfect();
				SetIconFrameSpriteActive(true);
				SetBGSpriteActive(false);

			}
		}
	}
	/// <summary>
	/// Shows the icon hero frame sprite level.
	/// </summary>
	/// <param name="evolutionLv">Evolution lv.</param>
	public void ShowIconHeroFrameSpriteLevel(int evolutionLv)
	{
		// Same as ShowIconHeroFrameSprite but takes the evolution level directly, skipping the
		// evolution id lookup.
		if(IconFrame != null && IconFrame.GetComponent<UISprite>() != null)
		{
			HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(evolutionLv);
			if(heroColor != null)
			{
				IconFrame.GetComponent<UISprite>().pivot = UIWidget.Pivot.Bottom;
				IconFrame.spriteName = heroColor.Square;
				IconFrame.MakePixelPerfect();
				// Position is set after MakePixelPerfect here, while the other hero frame method
				// sets it before; both end at y -52.
				IconFrame.transform.localPosition = new Vector3(0,-52.0f,0);
				SetIconFrameSpriteActive(true);
				SetBGSpriteActive(false);
			}
		}
	}

	
	/// <summary>
	/// Shows the friend icon.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public	void ShowFriendIcon(bool bl)
	{
		if(friend != null)
		{
			friend.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 边框
	/// <summary>
	/// Sets the state of the icon frame sprite.
	/// </summary>
	public void SetIconFrameSpriteActive(bool bl)
	{
		if(IconFrame != null && IconFrame.GetComponent<UISprite>() != null)
		{
			IconFrame.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 底框

	/// <summary>
	/// Shows the BG sprite.
	/// </summary>
	/// <param name="bgSpr">Background spr.</param>
	/// <param name="v2">自定义大小</param>
	public void ShowBGSprite(string bgSpr , Vector2 v2)
	{
		if(bg != null && bg.GetComponent<UISprite>() != null)
		{
			bg.spriteName = bgSpr;
			// Dimensions from v2 are applied before MakePixelPerfect, which may adjust them
			// depending on the sprite type, so the last call decides.
			bg.SetDimensions((int)v2.x, (int)v2.y);
			bg.gameObject.SetActive(true);
			bg.MakePixelPerfect();
		}
	}
	/// <summary>
	/// Shows the BG sprite.
	/// </summary>
	/// <param name="bgSpr">Background spr.</param>

	public void ShowBGSprite(string bgSpr)
	{
		// Only the sprite name changes; bg keeps whatever atlas it already has, so the name must
		// exist in that atlas.
		if(bg != null && bg.GetComponent<UISprite>() != null)
		{
			bg.spriteName = bgSpr;
			bg.gameObject.SetActive(true);
			bg.MakePixelPerfect();
		}
	}
	/// <summary>
	/// Sets the state of the icon BG sprite.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void SetBGSpriteActive(bool bl)
	{
		if(bg != null && bg.GetComponent<UISprite>() != null)
		{
			bg.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 碎片

	/// <summary>
	/// Shows the item debris.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public	void ShowItemDebris(bool bl)
	{
		if(itemDebris != null)
		{
			itemDebris.gameObject.SetActive(bl);
		}
	}
	/// <summary>
	/// Shows the hero debris.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public	void ShowHeroDebris(bool bl)
	{
		if(heroDebris != null)
		{
			heroDebris.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 选中框

	/// <summary>
	/// Shows the checked frame.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void ShowCheckedFrame(bool bl)
	{
		if(checkedFrame != null)
		{
			checkedFrame.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 是否上阵

	public void ShowIfBattle(bool bl)
	{
		if(ifBattle != null)
		{
		}
	}
	#endregion

	#region 是否是队长

	public void ShowIfLeader(bool bl)
	{
		if(ifLeader != null)
		{
			ifLeader.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 等级/装备强化等级
	/// <summary>
	/// Sets the item icon lv.
	/// </summary>
	/// <param name="lv">Value.</param>
	public void SetItemIconLv(string lv)
	{
		if(itemLv != null)
		{
			// Wraps the text in NGUI bold markup, so "12" becomes "[b]12[-]"; the hero and
			// quantity labels use the same format.
			itemLv.text = string.Format("[b]{0}[-]", lv);
			itemLv.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Sets the hero icon lv.
	/// </summary>
	/// <param name="Lv">Lv.</param>
	public void SetHeroIconLv(string Lv)
	{
		if(heroLv != null)
		{
			heroLv.text = string.Format("[b]{0}[-]", Lv);
			heroLv.gameObject.SetActive(true);
		}
	}
	#endregion
	#region 数量/职业

	/// <summary>
	/// Sets the icon count.
	/// </summary>
	/// <param name="count">Count.</param>
	public void SetIconCount(int count)
	{
		if(quantity != null)
		{
			// Int overload: 5 becomes "[b]5[-]". It writes the same label as the string overload
			// and SetIconQuantity.
			quantity.text = string.Format("[b]{0}[-]", count);
			quantity.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Sets the icon count.
	/// </summary>
	/// <param name="count">Count.</param>
	public void SetIconCount(string count)
	{
		if(quantity != null)
		{
			quantity.text = string.Format("[b]{0}[-]", count);
			quantity.gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Sets the icon job.
	/// </summary>
	/// <param name="job">Job.</param>
	public	void SetIconJob(int job)
	{
		if(this.job != null)
		{
			// Job 0 means no job and hides the sprite; any other value takes element 1 of the name
			// array from CommonDefine.jobIcon.
			if(job == 0){
                this.job.gameObject.SetActive(false);
			}else{
				this.job.spriteName = CommonDefine.jobIcon(job)[1];
                this.job.gameObject.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Sets the icon quantity.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetIconQuantity(string value)
	{
		if(quantity != null)
		{
			quantity.text = string.Format("[b]{0}[-]", value);
			quantity.gameObject.SetActive(true);
		}
	}

	#endregion

	#region 显示完整icon
	/// <summary>
	/// Shows the BG.
	/// </summary>
	public void ShowBG()
	{
		// Clears every child first, then reactivates only the background; bg is not null-checked
		// here.
		Init();
		bg.gameObject.SetActive(true);
	}
	#endregion

	#region 橙品质英雄等级
	/// <summary>
	/// Sets the new hero lv.
	/// </summary>
	/// <param name="lv">Value.</param>
	public void SetNewHeroLv(int lv)
	{
		// Both the level label and its background must be present, otherwise nothing is changed.
		if(newLv != null && lvBG != null && lvBG.GetComponent<UISprite>() != null && newLv.GetComponent<UILabel>() != null)
		{
			if(lv > 0)
			{
				newLv.text = string.Format("[b]{0}[-]", lv);
				newLv.gameObject.SetActive(true);
				// Background width grows 12 per digit from a base of 14: level 7 gives 26, 45
				// gives 38, 120 gives 50; height stays 26.
				int lvBgValue = NumberLength(lv);
				int bgValue = 14 + 12 * lvBgValue;
				lvBG.SetDimensions( bgValue , 26);
				lvBG.gameObject.SetActive(true);
			}
			else
			{
				// Zero or negative levels hide both the label and its background.
				newLv.gameObject.SetActive(false);
				lvBG.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// 获取数值的长度
	/// </summary>
	/// <returns>The length.</returns>
	/// <param name="a">数值</param>
	private int NumberLength(int a)
	{
		// Counts decimal digits recursively by dividing by ten: 120 → 12 → 1 → 0 gives 3. It
		// returns at least 1, so 0 counts as one digit.
		int digitCount = 0;
		int lv = a / 10;
		digitCount +=1;
		if(lv!=0)
		{
			digitCount += NumberLength(lv);
		}
		return digitCount;
	}
	/// <summary>
	/// Sets the new hero quantity.
	/// </summary>
	/// <param name="value">Value.</param>
	public void SetNewHeroQuantity(int value)
	{
		// The value is an evolution level; its color row's Addition text is shown with a leading
		// plus, e.g. "2" becomes "[b]+2[-]". The lookup runs before the widget null checks.
		HeroEvolutionColor heroColor = DBStore.instance.getHeroEvolutionColor(value);
		
		if (heroQuantity != null && heroQuantity.GetComponent<UILabel> () != null && heroColor != null) {
			// An empty or null Addition hides the label instead of showing a bare "+".
			if(string.IsNullOrEmpty(heroColor.Addition))
			{
				heroQuantity.gameObject.SetActive(false);
			}
			else
			{
				heroQuantity.text = string.Format("[b]+{0}[-]", heroColor.Addition);
				heroQuantity.gameObject.SetActive(true);
			}
	
		}
	}
	#endregion

	#region 封面
	/// <summary>
	/// Actives the cover.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	public void ActiveCover(bool active)
	{
		if(cover != null)
		{
			NGUITools.SetActive(cover.gameObject, active);
		}
	}
	#endregion

	#region PVP 编组切图
	public void TrialEmbattleCover(bool active)
	{
		if(embattleCover != null && embattleCover.GetComponent<UISprite>() !=null)
		{
			// Forces a fixed 120 by 125 size at y 55 before toggling; EmbattleCover later only
			// toggles, so this size and position persist.
			embattleCover.SetDimensions(120,125);
			embattleCover.transform.localPosition = new Vector3(0,55,0);
			embattleCover.gameObject.SetActive (active);
		}
	}

	/// <summary>
	/// Embattles the cover.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	public void EmbattleCover(bool active)
	{
		if(embattleCover != null)
		{
			embattleCover.gameObject.SetActive (active);
		}
	}
	#endregion

	/// <summary>
	/// 全部图片变灰
	/// </summary>
	#region 变灰
	/// <summary>
	/// Alls the icon gray.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void AllIconGray(bool bl, int star = 0)
	{
		// All nine widgets and their UISprite/UILabel components must exist; if any is missing,
		// none of them is recolored.
		if (heroQuantity != null && heroQuantity.GetComponent<UILabel> () != null && icon != null && icon.GetComponent<UISprite>() != null && bg != null && bg.GetComponent<UISprite>()
		    != null&&ifBattle!=null&&ifBattle.GetComponent<UISprite>() != null&&job!=null&&job.GetComponent<UISprite>() != null&&checkedFrame!=null&&checkedFrame.GetComponent<UISprite>()
		    != null&&cover!=null&&cover.GetComponent<UISprite>()!=null&&lvBG!=null&&lvBG.GetComponent<UISprite>() != null&&upgrade!=null && upgrade.GetComponent<UISprite>() != null) {
			if (bl)
			{
				// Gray state tints every sprite black (0,0,0) and turns the quantity label white;
				// the else branch restores white sprites and the (255,109,133) label color.
				heroQuantity.color = new Color32 (255, 255, 255, 255);
				icon.color = new Color (0, 0, 0);
				bg.color = new Color (0, 0, 0);
				ifBattle.color = new Color (0, 0, 0);
				job.color = new Color (0, 0, 0);
				checkedFrame.color = new Color (0, 0, 0);
				cover.color = new Color (0, 0, 0);
				lvBG.color = new Color (0, 0, 0);
				upgrade.color = new Color (0, 0, 0);
			} else {
				heroQuantity.color = new Color32 (255, 109, 133, 255);
				icon.color = new Color (1, 1, 1);
				bg.color = new Color (1, 1, 1);
				ifBattle.color = new Color (1, 1, 1);
				job.color = new Color (1, 1, 1);
				checkedFrame.color = new Color (1, 1, 1);
				cover.color = new Color (1, 1, 1);
				lvBG.color = new Color (1, 1, 1);
				upgrade.color = new Color (1, 1, 1);
			}
		}
	}
	/// <summary>
	/// Affects only direct children that carry a UISprite, not deeper descendants.
	/// </summary>
	public void AllTweenColor(float delay, float duration, Color32 color)
	{
		if(this.gameObject.transform.childCount > 0)
		{
			for (int i = 0; i < this.gameObject.transform.childCount; i++) {
				if(this.gameObject.transform.GetChild(i).GetComponent<UISprite>() != null)
				{
					// Reuses an existing TweenColor or adds one; only delay, duration and the
					// target color are set, so the start color is whatever the component already
					// holds.
					TweenColor tweenColor = this.gameObject.transform.GetChild(i).GetComponent<TweenColor>();
					if(tweenColor == null)
					{
						tweenColor = this.gameObject.transform.GetChild(i).gameObject.AddComponent<TweenColor>();
					}
					tweenColor.delay = delay;
					tweenColor.duration = duration;
					tweenColor.to = color;
					// PlayForward plays the tween toward the new target color.
					tweenColor.PlayForward();
				}
			}
		}
	}

	/// <summary>
	/// Icon the gray.
	/// </summary>
	public void IconGray(bool bl)
	{
		// Tints just the main picture, leaving the frame, background and badges as they are.
		if(icon != null && icon.GetComponent<UISprite>() != null)
		{
			if(bl)
			{
				icon.color = new Color (0, 0, 0);
			}
			else
			{
				icon.color = new Color (1, 1, 1);
			}
		}
	}
	#endregion

	#region 可升级/可上阵
	/// <summary>
	/// Shows the upgrade sp.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void ShowUpgradeSp(bool bl)
	{
		if(upgrade != null && upgrade.GetComponent<UISprite>() != null)
		{
			upgrade.gameObject.SetActive(bl);
		}
	}
	#endregion

	#region 名字
	/// <summary>
	/// Sets the NM.
	/// </summary>
	public void SetIconName(string value)
	{
		if(iconName != null && iconName.GetComponent<UILabel>() != null)
		{
			// Only the opening bold tag is prefixed; the label's visibility is controlled
			// separately by ActiveIconName.
			iconName.text = "[b]"+value;
		}
	}

	/// <summary>
	/// Actives the name of the icon.
	/// </summary>
	/// <param name="value">If set to <c>true</c> value.</param>
	public void ActiveIconName(bool value)
	{
		if(iconName != null)
		{
			NGUITools.SetActive(iconName.gameObject, value);
		}
	}
	#endregion 
	#region 主线
	
	/// <summary>
	/// Shows the PVE hard.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void ShowPlot(bool bl)
	{
		if(plotLabel != null)
		{
			// The text is loaded from the language table on every call, whether the label is being
			// shown or hidden.
			plotLabel.text = Game.GetLanguageByKey("PVENormalText");
			plotLabel.gameObject.SetActive(bl);
		}
	}
	#endregion


	#region 转光
	/// <summary>
	/// 设置转光
	/// </summary>
	/// <param name="startRotateQulity">Start rotate quality.</param>
	public void SetRotateLight(int startRotateQulity = 3)
	{
        if (spriteAni != null && spriteAni.GetComponent<UISpriteAnimation>() != null)
        {
			// The item is found by tid; with the default threshold 3, ItemColor 4 starts the
			// light, while 2 does nothing and leaves any earlier light state untouched.
			Item item = DBStore.instance.getItem(tid);
			if(item!=null && item.ItemColor >= startRotateQulity)
			{
				spriteAni.gameObject.SetActive(true);
				// The playing check avoids restarting an animation already running from a previous
				// call.
				if(!spriteAni.isPlaying)
				{
					spriteAni.PlayUIEff();
				}
			}
		}
	}

	public void SetRotateLight(PlayerBagProxy.BagItemType itemType,int startRotateQulity = 3)
	{
        if (spriteAni != null && spriteAni.GetComponent<UISpriteAnimation>() != null)
		{
			Item item = DBStore.instance.getItem(tid);
			if(item!=null)
			{
				// This overload also requires the item's ItemType to equal the given bag type; a
				// mismatch returns without touching the light.
				if(item.ItemType != (int)itemType)
				{
					return;
				}if(item.ItemColor >= startRotateQulity)
				{
					spriteAni.gameObject.SetActive(true);
					if(!spriteAni.isPlaying)
					{
						spriteAni.PlayUIEff();
					}
				}
			}
		}
	}

	#endregion
	#region PVP 玩家头像设置
	public void SetPlayerIcon(int heroId, int title)
	{
		if(icon != null && icon.GetComponent<UISprite>() != null)
		{
			string iconSpr = string.Empty;
			// Role avatars take priority; otherwise a hero with HeroType 1 gets its icon from
			// MountProxy by hero and title. Any other id leaves the icon unchanged.
			if(DBStore.instance.RoleAvatarDic().ContainsKey(heroId))
			{
				iconSpr = DBStore.instance.getRoleAvatar(heroId).Icon;
				// As in SetIcon, the sprite changes only when an atlas exists for the resolved
				// name.
				if (Game.GetResourceManager().GetIconAtlasByKey(iconSpr) != null) {
					icon.atlas = Game.GetResourceManager().GetIconAtlasByKey (iconSpr);
					icon.spriteName = iconSpr;
				}
			}
			else if (DBStore.instance.getHero(heroId) != null && DBStore.instance.getHero(heroId).HeroType == 1)
			{
				iconSpr = MountProxy.GetRoleIconByTitleID(heroId, title);
				if (Game.GetResourceManager().GetIconAtlasByKey (iconSpr) != null) {
					icon.atlas = Game.GetResourceManager().GetIconAtlasByKey (iconSpr);
					icon.spriteName = iconSpr;
				}
			}

		}
	}
	#endregion

	#region 变色 星级100%
	/// <summary>
	/// Icons the max flash.
	/// </summary>
	/// <param name="bl">If set to <c>true</c> bl.</param>
	public void ShowIconMaxEff(bool bl, float time=0.5f)
	{
		if (icon != null)
		{
			// An existing tween is only enabled or disabled, so the time argument takes effect
			// only when the tween is first created.
			if(icon.GetComponent<TweenColor>() != null)
			{
				icon.GetComponent<TweenColor>().enabled=bl;
			} 
			else if(bl)
			{
				// Created only when turning the effect on: a ping-pong pulse between white and
				// (105,105,105) lasting time seconds per leg.
				icon.gameObject.AddComponent<TweenColor>();
				icon.GetComponent<TweenColor>().from=Color.white;
				icon.GetComponent<TweenColor>().to=new Color32(105,105,105,255);
				icon.GetComponent<TweenColor>().duration=time;
				icon.GetComponent<TweenColor>().style=UITweener.Style.PingPong;
				icon.GetComponent<TweenColor>().enabled=true;
			}
		}
	}
	#endregion 
	#region 武器
	/// <summary>
	/// Sets the arms icon.
	/// </summary>
	/// <param name="heroid">Heroid.</param>
	/// <param name="armsLv">Arms lv.</param>
	public void SetArmsIcon(int heroid, int armsLv)
	{
		// Returns early when the player's level has not unlocked the hero arms feature, leaving
		// armsIcon in its previous state.
		if(!(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS)))
			return;
		Hero hero = DBStore.instance.getHero(heroid);
		if(hero != null)
		{
			// Heroes use their ArmType and monsters their ArmId as the arms type; both combine
			// with armsLv in the same table lookup.
			Arms arms = DBStore.instance.getArmsbyTypeAndLevel(hero.ArmType,armsLv);
			if(arms != null && armsIcon != null)
			{
				armsIcon.spriteName = arms.ArmIcon;
				armsIcon.gameObject.SetActive(true);
			}
		}
		else
		{
			// Reached only when the id is not a hero; an id found in neither table changes
			// nothing.
			MonsterBase monster = DBStore.instance.getMonsterBase(heroid);
			if(monster != null)
			{
				Arms arms = DBStore.instance.getArmsbyTypeAndLevel(monster.ArmId,armsLv);
				if(arms != null && armsIcon != null)
				{
					armsIcon.spriteName = arms.ArmIcon;
					armsIcon.gameObject.SetActive(true);
				}
			}
		}
	}
	#endregion
	#region 星级
	public void SetHeroAwake(int awakeLv)
    {
        // Awake levels 0 to 5 choose the matching star sprite; any other value leaves the stars as
        // they are.
        switch (awakeLv)
        {
            case 0:
                SetStarSprName("SG_UI_ACustomsPass_Star");
                break;
            case 1:
                SetStarSprName("SG_UI_ACustomsPass_Star1");
                break;
            case 2:
                SetStarSprName("SG_UI_ACustomsPass_Star2");
                break;
            case 3:
                SetStarSprName("SG_UI_ACustomsPass_Star3");
                break;
            case 4:
                SetStarSprName("SG_UI_ACustomsPass_Star4");
                break;
            case 5:
                SetStarSprName("SG_UI_ACustomsPass_Star5");
                break;
        }
    }

    void SetStarSprName(string spr)
    {
        // Expects the star object to hold children Grid/1 through Grid/7.
        GameObject star1 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/1").gameObject;
        GameObject star2 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/2").gameObject;
        GameObject star3 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/3").gameObject;
        GameObject star4 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/4").gameObject;
        GameObject star5 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/5").gameObject;
        GameObject star6 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/6").gameObject;
        GameObject star7 = PublicFunction.GetComponentByLocalPath<Transform>(star, "Grid/7").gameObject;

        List<UISprite> starObj = new List<UISprite>();
        starObj.Add(star1.GetComponent<UISprite>());
        starObj.Add(star2.GetComponent<UISprite>());
        starObj.Add(star3.GetComponent<UISprite>());
        starObj.Add(star4.GetComponent<UISprite>());
        starObj.Add(star5.GetComponent<UISprite>());
        starObj.Add(star6.GetComponent<UISprite>());
        starObj.Add(star7.GetComponent<UISprite>());
        // All seven stars get the sprite whether or not they are currently active; SetStar decides
        // visibility.
        for (int i = 0; i < starObj.Count; i++)
        {
            starObj[i].spriteName = spr;
        }
    }
	/// <summary>
	/// Sets the star.
	/// </summary>
	/// <param name="star">Star.</param>
	public void SetStar(int star, bool equipBL = false)
	{
		GameObject star1 = PublicFunction.GetComponentByLocalPath<Transform>(this.star,"Grid/1").gameObject;
		GameObject star2 = PublicFunction.GetComponentByLocalPath<Transform>(this.star,"Grid/2").gameObject;
		GameObject star3 = PublicFunction.GetComponentByLocalPath<Transform> (this.star, "Grid/3").gameObject;
		GameObject star4 = PublicFunction.GetComponentByLocalPath<Transform> (this.star, "Grid/4").gameObject;
		GameObject star5 = PublicFunction.GetComponentByLocalPath<Transform> (this.star, "Grid/5").gameObject;
		GameObject star6 = PublicFunction.GetComponentByLocalPath<Transform> (this.star, "Grid/6").gameObject;
		GameObject star7 = PublicFunction.GetComponentByLocalPath<Transform> (this.star, "Grid/7").gameObject;
		// The grid is fetched so its children can be re-laid out after their visibility changes.
		UIGrid grid=PublicFunction.GetComponentByLocalPath<UIGrid>(this.star,"Grid");


		List<UISprite> starObj = new List<UISprite>();
		starObj.Add(star1.GetComponent<UISprite>());
		starObj.Add(star2.GetComponent<UISprite>());
		starObj.Add(star3.GetComponent<UISprite>());
		starObj.Add(star4.GetComponent<UISprite>());
		starObj.Add(star5.GetComponent<UISprite>());
		starObj.Add(star6.GetComponent<UISprite>());
		starObj.Add(star7.GetComponent<UISprite>());
        // Equipment mode shows all seven stars once the count passes seven and marks the overflow
        // with a different sprite.
        if (equipBL)
        {
            int sum=0;
            // Stars beyond seven are counted as overflow: star 10 gives sum 3, while star 5 gives
            // 0.
            if (star > starObj.Count)
            {
                sum = star - starObj.Count;
            }
            if (sum != 0)
            {
                this.star.gameObject.SetActive(true);
                this.star.transform.Find("Grid").gameObject.SetActive(true);
                for (int i = 0; i < starObj.Count; i++)
                {
                    // Every star is reset to the base sprite first, so overflow sprites from an
                    // earlier call do not linger; then the first sum stars switch to Star5.
                    starObj[i].spriteName = "SG_UI_ACustomsPass_Star";
                    starObj[i].gameObject.SetActive(true);
                    // For star 10, indices 0 to 2 use Star5 and indices 3 to 6 keep the base
                    // sprite.
                    if (i < sum)
                    {
                        starObj[i].spriteName = "SG_UI_ACustomsPass_Star5";
                    }
                }
            }
            else
            {
                this.star.gameObject.SetActive(true);
                this.star.transform.Find("Grid").gameObject.SetActive(true);
                for (int i = 0; i < starObj.Count; i++)
                {
                    // Without overflow the first star stars are shown with the base sprite: star 5
                    // shows indices 0 to 4 and hides 5 and 6.
                    starObj[i].spriteName = "SG_UI_ACustomsPass_Star";
                    if (i < star)
                    {
                        starObj[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        starObj[i].gameObject.SetActive(false);
                    }
                }

            }
        }
        else
        {
            // The hero path leaves sprite names untouched, so a sprite chosen by SetHeroAwake
            // stays; star 3 shows indices 0 to 2, and any count over seven shows all seven.
            this.star.gameObject.SetActive(true);
            this.star.transform.Find("Grid").gameObject.SetActive(true);
            for (int i = 0; i < starObj.Count; i++)
            {
                if (i < star)
                {
                    starObj[i].gameObject.SetActive(true);
                }
                else
                {
                    starObj[i].gameObject.SetActive(false);
                }
            }
        }
		// Repositions the grid so the visible stars are packed and laid out again after the active
		// changes.
		grid.Reposition();
      
	}
	/// <summary>
	/// Sets the star.
	/// </summary>
	/// <param name="starObj">Star object.</param>
	/// <param name="starSum">Star sum.</param>
	/// <param name="w">The width.</param>
	private void SetStar(List<UISprite> starObj, int starSum, int w)
	{
		if (starSum > 0 && starSum <= starObj.Count) {
			if(starSum%2 !=0)//奇数
			{

				float x =0;
				if(starSum != 1)
				{
					// (starSum-1)/2 is integer division before multiplying; with width 40, scale 1
					// and w 10 the step is 25, so 3 stars start at -25 and sit at -25, 0, 25.
					x = -((starSum-1)/2*((starObj[0].width*starObj[0].transform.localScale.x+w)/2f));
				}
					for (int i = 0; i < starObj.Count; i++) {
						// Every sprite in the list is positioned, not only the first starSum, each
						// one step further right.
						starObj [i].transform.localPosition = new Vector3 (x + (starObj [0].width * starObj [0].transform.localScale.x + w) / 2f * i, 0, 0);
					}
			}else{
				//偶数
				float x = -(starObj[0].width * starObj[0].transform.localScale.x + w) / 2f * (starSum / 2f) + w / 2;
					
					// Even counts start at -step times half the count plus w/2 (integer division);
					// 2 stars with step 25 and w 10 start at -20, giving -20 and 5.
					for (int i = 0; i < starObj.Count; i++) {
						starObj [i].transform.localPosition = new Vector3 (x + (starObj [0].width * starObj [0].transform.localScale.x + w) / 2f * i, 0, 0);
					}
			}
		}
	}
	#endregion
	#endregion
}
