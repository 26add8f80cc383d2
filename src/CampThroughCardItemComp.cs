/*
 * Handles one card slot in the camp-through scene. Init looks up the slot's animation clips by
 * name prefix. SetCardType spawns one of two card prefabs, taken from the owning
 * CampThroughSceneComp, as a child lying face down or face up. The Play and rotation methods
 * return how long they run so the scene can time what follows. SetCampThroughSceneComp must run
 * before SetCardType, or no card is created.
 */
using System;
using System.Collections;
using UnityEngine;

public class CampThroughCardItemComp : MonoBehaviour
{
	/// <summary>
	/// The Animation on this same GameObject, found by Init. While it is null, every Play method
	/// returns 0 and plays nothing.
	/// </summary>
	private Animation mAnimObj;
	/// <summary>
	/// Each clip-name field keeps the last animation state whose name starts with the matching
	/// prefix, or stays empty if no state matches.
	/// </summary>
	private string cardStartIdleName = string.Empty;
	private string cardEndIdleName = string.Empty;
	private string cardMoveName = string.Empty;
	private string cardBackName = string.Empty;
	private GameObject card;
	/// <summary>
	/// Stays -1 until SetCampThroughSceneComp runs. It also names the spawned card object, so slot
	/// 3 gets a child called "3".
	/// </summary>
	public int cardIndex = -1;
	private CampThroughSceneComp mCampThroughSceneComp;
	/// <summary>
	/// Chosen by the last SetCardType call: it sets the spawned card's yaw to 180 (face up) or 0
	/// (face down).
	/// </summary>
	public bool isOpen;
	/// <summary>
	/// The four effect objects are created, parented and switched on or off only by
	/// CampThroughSceneComp.
	/// </summary>
	public GameObject cardFrontEffect;
	public GameObject cardBGEffect;
	public GameObject cardOpenEffect;
	public GameObject cardFlyEffect;

	private void Start()
	{
	}

	/// <summary>
	/// Walks every state of the Animation and sorts them into the four clip-name fields by prefix.
	/// The checks do not exclude each other, so one state could match more than one prefix.
	/// </summary>
	public void Init()
	{
		this.mAnimObj = base.gameObject.GetComponent<Animation>();
		if (this.mAnimObj != null)
		{
			foreach (AnimationState animationState in this.mAnimObj)
			{
				if (animationState.name.StartsWith("CardStartIdle"))
				{
					this.cardStartIdleName = animationState.name;
				}
				if (animationState.name.StartsWith("CardMove"))
				{
					this.cardMoveName = animationState.name;
				}
				if (animationState.name.StartsWith("CardEndIdle"))
				{
					this.cardEndIdleName = animationState.name;
				}
				if (animationState.name.StartsWith("CardBack"))
				{
					this.cardBackName = animationState.name;
				}
			}
		}
	}

	/// <summary>
	/// Binds the slot to its scene and its zero-based index, then runs Init so the clip names are
	/// ready before any Play call.
	/// </summary>
	public void SetCampThroughSceneComp(CampThroughSceneComp comp, int cardIndex)
	{
		this.cardIndex = cardIndex;
		this.mCampThroughSceneComp = comp;
		this.Init();
	}

	/// <summary>
	/// DestroyImmediate removes the old card at once, so the new card never shares the slot with
	/// it. With no scene bound, the slot is left with no card.
	/// </summary>
	public void SetCardType(CampThroughCardItemComp.CardType cardType, bool open = false)
	{
		this.isOpen = open;
		if (this.card != null)
		{
			UnityEngine.Object.DestroyImmediate(this.card);
			this.card = null;
		}
		if (cardType == CampThroughCardItemComp.CardType.GUOGONG)
		{
			if (this.mCampThroughSceneComp != null)
			{
				this.card = UnityEngine.Object.Instantiate<GameObject>(this.mCampThroughSceneComp.guoGongCard);
			}
		}
		else if (cardType == CampThroughCardItemComp.CardType.MARK && this.mCampThroughSceneComp != null)
		{
			this.card = UnityEngine.Object.Instantiate<GameObject>(this.mCampThroughSceneComp.markSrcCard);
		}
		if (this.card != null)
		{
			this.card.name = this.cardIndex.ToString();
			this.card.transform.parent = base.transform;
			this.card.transform.localPosition = Vector3.zero;
			// Every spawned card gets a fixed local scale of 0.8, whatever the prefab's own scale.
			this.card.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			if (!this.isOpen)
			{
				this.card.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
			}
			else
			{
				this.card.transform.localEulerAngles = new Vector3(-90f, 180f, 0f);
			}
		}
	}

	/// <summary>
	/// Plays a UI sound and snaps the card face down (yaw 0). iTween then turns it linearly to yaw
	/// -180 over 0.5 s. The method returns 0.5 even when there is no card, so callers can always
	/// add the value to their wait time.
	/// </summary>
	public float ShowRotationAnim()
	{
		Game.GetAudioManager().PlayUIAudio(700025, 0f);
		float rotateTime = 0.5f;
		if (this.card != null)
		{
			this.card.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("delay", 0);
			hashtable.Add("time", rotateTime);
			hashtable.Add("easetype", iTween.EaseType.linear);
			hashtable.Add("loopType", "none");
			hashtable.Add("rotation", new Vector3(-90f, -180f, 0f));
			hashtable.Add("islocal", true);
			iTween.RotateTo(this.card.gameObject, hashtable);
		}
		return rotateTime;
	}

	/// <summary>
	/// CrossFade blends in from the current clip. The returned clip length tells the caller how
	/// long to wait.
	/// </summary>
	public float PlayStartIdle()
	{
		if (this.mAnimObj != null)
		{
			this.mAnimObj.CrossFade(this.cardStartIdleName);
			return this.mAnimObj.GetClip(this.cardStartIdleName).length;
		}
		return 0f;
	}

	public float PlayMove()
	{
		if (this.mAnimObj != null)
		{
			this.mAnimObj.CrossFade(this.cardMoveName);
			return this.mAnimObj.GetClip(this.cardMoveName).length;
		}
		return 0f;
	}

	public float PlayEndIdle()
	{
		if (this.mAnimObj != null)
		{
			// Unlike the other Play methods, this one uses Play, which switches to the clip at
			// once with no blend.
			this.mAnimObj.Play(this.cardEndIdleName);
			return this.mAnimObj.GetClip(this.cardEndIdleName).length;
		}
		return 0f;
	}

	public float PlayBack()
	{
		if (this.mAnimObj != null)
		{
			this.mAnimObj.CrossFade(this.cardBackName);
			return this.mAnimObj.GetClip(this.cardBackName).length;
		}
		return 0f;
	}

	public enum CardType
	{
		GUOGONG,
		MARK
	}
}
