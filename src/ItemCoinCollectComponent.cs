/*
 * Plays a reward collection animation. ShowAnim lays out item and coin icons and scales each one
 * in. iTween completion messages then chain OnScaleEnd (fly to the bag), OnFlyEnd (shrink the icon
 * and bounce the bag) and OnScaleEnd2 (destroy the icon). mFlyItems holds the icons still in
 * flight; when it empties, ShowBagSpriteOut shrinks and fades the bag, and its completion runs the
 * stored playEndCallBack and destroys this object. bagAnchor picks the left or right bag at every
 * step, and pending hero ids in HeroItem are handled first, one recruit window per ShowAnim call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemCoinCollectComponent : MonoBehaviour
{
	/// <summary>
	/// Icons per grid row. Because of integer division, the first column sits ONE_LINE_COUNT / 2
	/// cells left of centre.
	/// </summary>
	public static int ONE_LINE_COUNT = 5;
	/// <summary>
	/// Cell spacing in local units, used for both columns and rows.
	/// </summary>
	public static int ITEM_WITH = 140;
    /// <summary>
    /// Hero ids shared by every instance. ShowAnim removes one id from the front per call and only
    /// animates once the list is empty.
    /// </summary>
    public static List<int> HeroItem = new List<int>();
	public UISprite bgSprite;
	
	public UISprite leftBagSprite;
	
	public UISprite rightBagSprite;
	
	/// <summary>
	/// Request stored by the last animating ShowAnim call. Every later callback reads bagAnchor and
	/// playEndCallBack from it, so none of them may run before it is set.
	/// </summary>
	private ErrorCodeWnd.ItemCoinCollect mItemCoinCollect;
	
	private bool hasClose;
	
	/// <summary>
	/// Units per second; a flight's duration is its distance divided by this.
	/// </summary>
	public float itemFlySpeed = 960f;
	
	public float itemGapTime = 0.1f;
	
	/// <summary>
	/// Wait in seconds between an icon finishing its scale-in and starting to fly.
	/// </summary>
	public float preFlayDelay = 1f;
	
	public float itemScaleTime = 0.5f;
	
	/// <summary>
	/// Offset from the bag's position to the aim point; x is negated for the right bag.
	/// </summary>
	public Vector3 bagHolePos = new Vector3(100f, 100f, 0f);
	
	/// <summary>
	/// Full width of the random spread around the aim point, so 90 gives plus or minus 45.
	/// </summary>
	public float bagHoleRandX = 90f;
	
	public float bagHoleRandY = 30f;
	
	public iTween.EaseType flyEaseType = iTween.EaseType.easeInBack;
	
	/// <summary>
	/// Icons still animating; the bag leaves when the last one is removed.
	/// </summary>
	private List<GameObject> mFlyItems = new List<GameObject>();
	
	public Vector3 itemScale = new Vector3(0.5f, 0.5f, 0.5f);
	
	public Vector3 bagScale = new Vector3(0.95f, 0.95f, 0.95f);
	
	/// <summary>
	/// Alpha an icon fades to while shrinking into the bag.
	/// </summary>
	public float itemFadeTo = 0.2f;
	
	/// <summary>
	/// Scale the bag shrinks to while fading out.
	/// </summary>
	public Vector3 bagScale1 = new Vector3(0.6f, 0.6f, 0.6f);
	
	private void Start()
	{
	}
	
	private void Update()
	{
	}
	
	/// <summary>
	/// Skip path: fires the callback at once, then destroys any icons still alive and this object,
	/// cutting every pending tween chain.
	/// </summary>
	public void OnClickBGSprite(GameObject go)
	{
		if (this.mItemCoinCollect.playEndCallBack != null)
		{
			this.mItemCoinCollect.playEndCallBack();
		}
		foreach (GameObject current in this.mFlyItems)
		{
			if (current != null)
			{
				UnityEngine.Object.Destroy(current);
			}
		}
		this.mFlyItems.Clear();
		UnityEngine.Object.Destroy(base.gameObject);
	}
	
	public void ShowAnim(ErrorCodeWnd.ItemCoinCollect itemCoinCollect)
	{
		// Cleared on every call so that a listener left from an earlier round cannot fire.
		ErrorCodeWnd.OnClickPurpleHeroListener = null;
		ErrorCodeWnd.OnClickPurpleHeroListenerData = null;
		if (ItemCoinCollectComponent.HeroItem.Count > 0)
		{
			base.gameObject.SetActive(false);
            // Stores this method and its argument so the same request can be replayed. Each call
            // removes one id, so repeated replays work through the list and then reach the
            // animation branch.
            ErrorCodeWnd.OnClickPurpleHeroListener = new ErrorCodeWnd.ItemCoinCollectdelegate(this.ShowAnim);
			ErrorCodeWnd.OnClickPurpleHeroListenerData = itemCoinCollect;
			Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, ItemCoinCollectComponent.HeroItem[0], EUILayer.MaxLayer);
            ItemCoinCollectComponent.HeroItem.RemoveAt(0);
			this.hasClose = true;
		}
		else
		{
			base.gameObject.SetActive(true);
			UIEventListener.Get(this.bgSprite.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBGSprite);
			this.mFlyItems.Clear();
			this.mItemCoinCollect = itemCoinCollect;
			// Both bags start at zero scale; ShowBagSpriteIn grows only the anchored one.
			this.leftBagSprite.transform.localScale = Vector3.zero;
			this.rightBagSprite.transform.localScale = Vector3.zero;
			// Row count, e.g. 7 collects give ceil(7 / 5) = 2 rows.
			int rowCount = (int)Math.Ceiling((double)itemCoinCollect.collects.Count * 1.0 / (double)ItemCoinCollectComponent.ONE_LINE_COUNT);
			// 5 / 2 is 2 in integer math, so the columns sit at -280, -140, 0, 140 and 280.
			float firstColumnX = (float)(-ItemCoinCollectComponent.ONE_LINE_COUNT / 2 * ItemCoinCollectComponent.ITEM_WITH);
			float firstRowY = 0f;
			// Top row y: a single row stays at 0, two rows give 2 / 2 * 140 = 140 so the rows sit
			// at 140 and 0, and three rows start at 210.
			if (rowCount > 1)
			{
				firstRowY = (float)rowCount / 2f * (float)ItemCoinCollectComponent.ITEM_WITH;
			}
			for (int i = 0; i < itemCoinCollect.collects.Count; i++)
			{
				ErrorCodeWnd.ItemCoinCollectInfo itemCoinCollectInfo = itemCoinCollect.collects[i];
				GameObject icon = null;
				if (itemCoinCollectInfo.type == 0)
				{
					// Type 0 is an item icon and type 1 a coin icon; any other type yields null
					// and the entry is skipped. The fifth argument falls by 5 per index, e.g. 15,
					// 10, 5 for three entries.
					icon = IconManager.GetInstance().GetIconByKey(null, (int)itemCoinCollectInfo.tid, IconType.ItemIcon, 5 * (itemCoinCollect.collects.Count - i), IconSize.Fine);
				}
				else if (itemCoinCollectInfo.type == 1)
				{
					icon = IconManager.GetInstance().GetIconByKey(null, (int)itemCoinCollectInfo.tid, IconType.CoinIcon, 5 * (itemCoinCollect.collects.Count - i), IconSize.Fine);
				}
				if (icon != null)
				{
					if (itemCoinCollectInfo.count > 0)
					{
						icon.GetComponent<UIIconManager>().SetIconCount(itemCoinCollectInfo.count);
					}
					icon.transform.parent = base.gameObject.transform;
					icon.layer = base.gameObject.layer;
					icon.name = itemCoinCollectInfo.tid.ToString();
					Hashtable hashtable = new Hashtable();
					// Without playItemScale the tween takes zero time and only serves to trigger
					// OnScaleEnd.
					if (itemCoinCollect.playItemScale)
					{
						icon.transform.localScale = Vector3.zero;
						hashtable.Add("time", this.itemScaleTime);
					}
					else
					{
						icon.transform.localScale = Vector3.one;
						hashtable.Add("time", 0);
					}
					// Explicit world position. localScale overwrites the zero scale set above and
					// the tween targets that same scale, so here the tween only staggers the icons
					// by itemGapTime per index.
					if (this.mItemCoinCollect.useItemPos)
					{
						icon.transform.position = itemCoinCollectInfo.pos;
						hashtable.Add("delay", this.itemGapTime * (float)i);
						icon.transform.localScale = itemCoinCollectInfo.localScale;
						hashtable.Add("scale", itemCoinCollectInfo.localScale);
					}
					else
					{
						icon.transform.localPosition = new Vector3(firstColumnX + (float)(i % ItemCoinCollectComponent.ONE_LINE_COUNT * ItemCoinCollectComponent.ITEM_WITH), firstRowY - (float)(i / ItemCoinCollectComponent.ONE_LINE_COUNT * ItemCoinCollectComponent.ITEM_WITH), 0f);
						if (this.mItemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.LEFT)
						{
							// Delay by column so the column nearest the bag starts first. Left
							// gives 0, 0.1 ... 0.4 s from column 0; right gives 0.5 down to 0.1 s,
							// with column 4 first.
							hashtable.Add("delay", this.itemGapTime * (float)(i % ItemCoinCollectComponent.ONE_LINE_COUNT));
						}
						else
						{
							hashtable.Add("delay", this.itemGapTime * (float)(ItemCoinCollectComponent.ONE_LINE_COUNT - i % ItemCoinCollectComponent.ONE_LINE_COUNT));
						}
						hashtable.Add("scale", Vector3.one);
					}
					hashtable.Add("easetype", iTween.EaseType.easeOutBack);
					hashtable.Add("islocal", true);
					hashtable.Add("loopType", "none");
					// iTween sends OnScaleEnd to this object with the icon as its parameter, which
					// starts the icon's flight.
					hashtable.Add("oncomplete", "OnScaleEnd");
					hashtable.Add("oncompletetarget", base.gameObject);
					hashtable.Add("oncompleteparams", icon);
					iTween.ScaleTo(icon, hashtable);
					// Only icons actually created are tracked, so skipped types never hold back
					// the bag's exit.
					this.mFlyItems.Add(icon);
				}
			}
			if (this.mFlyItems.Count == 0)
			{
				this.ShowBagSpriteOutEnd(null);
				return;
			}
			this.ShowBagSpriteIn();
		}
	}
	
	/// <summary>
	/// Exit: shrinks the anchored bag to bagScale1 and fades its alpha to 0 over the same 0.25 s;
	/// only the scale tween reports completion.
	/// </summary>
	public void ShowBagSpriteOut()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("scale", this.bagScale1);
		hashtable.Add("time", 0.25f);
		hashtable.Add("easetype", iTween.EaseType.linear);
		hashtable.Add("islocal", true);
		hashtable.Add("loopType", "none");
		hashtable.Add("oncomplete", "ShowBagSpriteOutEnd");
		hashtable.Add("oncompletetarget", base.gameObject);
		Hashtable hashtable2 = new Hashtable();
		hashtable2.Add("alpha", 0f);
		hashtable2.Add("time", 0.25f);
		hashtable2.Add("easetype", iTween.EaseType.linear);
		hashtable2.Add("islocal", true);
		hashtable2.Add("loopType", "none");
		if (this.mItemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.LEFT)
		{
			hashtable.Add("oncompleteparams", this.leftBagSprite.gameObject);
			iTween.ScaleTo(this.leftBagSprite.gameObject, hashtable);
			iTween.FadeTo(this.leftBagSprite.gameObject, hashtable2);
		}
		else
		{
			hashtable.Add("oncompleteparams", this.rightBagSprite.gameObject);
			iTween.ScaleTo(this.rightBagSprite.gameObject, hashtable);
			iTween.FadeTo(this.rightBagSprite.gameObject, hashtable2);
		}
	}
	
	/// <summary>
	/// Final step of the normal path; the callback runs before this object is destroyed.
	/// </summary>
	public void ShowBagSpriteOutEnd(GameObject go)
	{
		if (this.mItemCoinCollect.playEndCallBack != null)
		{
			this.mItemCoinCollect.playEndCallBack();
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
	
	/// <summary>
	/// Grows the anchored bag from zero to full size over 0.5 s, running alongside the icons'
	/// scale-in.
	/// </summary>
	public void ShowBagSpriteIn()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("scale", Vector3.one);
		hashtable.Add("time", 0.5f);
		hashtable.Add("easetype", iTween.EaseType.easeOutBack);
		hashtable.Add("islocal", true);
		hashtable.Add("loopType", "none");
		if (this.mItemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.LEFT)
		{
			iTween.ScaleTo(this.leftBagSprite.gameObject, hashtable);
		}
		else
		{
			iTween.ScaleTo(this.rightBagSprite.gameObject, hashtable);
		}
	}
	
	public void OnScaleEnd(GameObject go)
	{
		Hashtable hashtable = new Hashtable();
		Vector3 target = Vector3.zero;
		Vector3 aimPoint = Vector3.zero;
		// The aim point is in this object's local space, matching the icon's localPosition because
		// icons are children of this object.
		if (this.mItemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.LEFT)
		{
			aimPoint = base.transform.InverseTransformPoint(this.leftBagSprite.transform.position) + new Vector3(this.bagHolePos.x, this.bagHolePos.y, 0f);
		}
		else
		{
			aimPoint = base.transform.InverseTransformPoint(this.rightBagSprite.transform.position) + new Vector3(-this.bagHolePos.x, this.bagHolePos.y, 0f);
		}
		// Random jitter around the aim point, e.g. plus or minus 45 by plus or minus 15 with the
		// defaults.
		target = new Vector3(aimPoint.x + UnityEngine.Random.Range(-this.bagHoleRandX / 2f, this.bagHoleRandX / 2f), aimPoint.y + UnityEngine.Random.Range(-this.bagHoleRandY / 2f, this.bagHoleRandY / 2f), 0f);
		float distance = Vector3.Distance(target, go.transform.localPosition);
		// Constant speed: an icon 480 units away at 960 per second takes 0.5 s.
		float flyTime = distance / this.itemFlySpeed;
		hashtable.Add("delay", this.preFlayDelay);
		hashtable.Add("position", target);
		hashtable.Add("time", flyTime);
		hashtable.Add("easetype", this.flyEaseType);
		hashtable.Add("islocal", true);
		hashtable.Add("loopType", "none");
		hashtable.Add("oncomplete", "OnFlyEnd");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", go);
		iTween.MoveTo(go, hashtable);
		// The move and the shrink to itemScale share delay and duration, so the icon reaches
		// itemScale as it arrives; only the move reports arrival to OnFlyEnd.
		Hashtable hashtable2 = new Hashtable();
		hashtable2.Add("delay", this.preFlayDelay);
		hashtable2.Add("scale", this.itemScale);
		hashtable2.Add("time", flyTime);
		hashtable2.Add("easetype", iTween.EaseType.linear);
		hashtable2.Add("islocal", true);
		hashtable2.Add("loopType", "none");
		iTween.ScaleTo(go, hashtable2);
	}
	
	/// <summary>
	/// Called per icon after it shrinks to zero; the last icon to arrive starts the bag's exit.
	/// </summary>
	public void OnScaleEnd2(GameObject go)
	{
		if (this.mFlyItems.Contains(go))
		{
			this.mFlyItems.Remove(go);
		}
		UnityEngine.Object.Destroy(go);
		UISprite uISprite = null;
		if (this.mFlyItems.Count == 0)
		{
			if (this.mItemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.LEFT)
			{
				uISprite = this.leftBagSprite;
				// Pivot moved to the bottom corner so the exit shrink closes toward that corner
				// instead of the centre.
				uISprite.pivot = UIWidget.Pivot.BottomLeft;
			}
			else
			{
				uISprite = this.rightBagSprite;
				uISprite.pivot = UIWidget.Pivot.BottomRight;
			}
			// Removes the endless bounce tween started by OnFlyEnd and restores full scale before
			// the exit tweens begin.
			iTween bounceTween = uISprite.gameObject.GetComponent<iTween>();
			if (bounceTween != null)
			{
				UnityEngine.Object.Destroy(bounceTween);
				bounceTween = null;
			}
			uISprite.transform.localScale = Vector3.one;
			this.ShowBagSpriteOut();
		}
	}
	
	/// <summary>
	/// Called as an icon reaches the bag: the icon shrinks to zero and fades over 0.2 s while the
	/// bag bounces.
	/// </summary>
	public void OnFlyEnd(GameObject go)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("scale", Vector3.zero);
		hashtable.Add("time", 0.2f);
		hashtable.Add("easetype", iTween.EaseType.linear);
		hashtable.Add("islocal", true);
		hashtable.Add("loopType", "none");
		hashtable.Add("oncomplete", "OnScaleEnd2");
		hashtable.Add("oncompletetarget", base.gameObject);
		hashtable.Add("oncompleteparams", go);
		iTween.ScaleTo(go, hashtable);
		Hashtable hashtable2 = new Hashtable();
		hashtable2.Add("alpha", this.itemFadeTo);
		hashtable2.Add("time", 0.2f);
		hashtable2.Add("easetype", iTween.EaseType.linear);
		hashtable2.Add("islocal", true);
		hashtable2.Add("loopType", "none");
		iTween.FadeTo(go, hashtable2);
		UISprite uISprite = null;
		if (this.mItemCoinCollect.bagAnchor == ErrorCodeWnd.POSANCHOR.LEFT)
		{
			uISprite = this.leftBagSprite;
		}
		else
		{
			uISprite = this.rightBagSprite;
		}
		// The bounce loops forever, so its iTween component stays and later arrivals skip this
		// block. No bounce starts while any other iTween, such as the entry scale, is still on the
		// bag.
		if (uISprite.gameObject.GetComponent<iTween>() == null)
		{
			// A centre pivot makes the bounce pulse around the middle of the bag.
			uISprite.pivot = UIWidget.Pivot.Center;
			Hashtable hashtable3 = new Hashtable();
			hashtable3.Add("scale", this.bagScale);
			hashtable3.Add("time", 0.05f);
			hashtable3.Add("easetype", iTween.EaseType.linear);
			hashtable3.Add("islocal", true);
			// Ping-pongs between the current scale and bagScale every 0.05 s.
			hashtable3.Add("loopType", iTween.LoopType.pingPong);
			iTween.ScaleTo(uISprite.gameObject, hashtable3);
		}
	}
}
