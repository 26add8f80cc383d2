/*
 * Fills the hero detail panel and reacts to its buttons, for either an owned hero (SetHeroData /
 * RefreshHeroData) or a not-yet-recruited one (ShowDHero / RefreshDHero). The setup methods store
 * the hero id in tid and set herotype, and later click handlers read both to pick the proxy lookup
 * and the window to open. Model display is asynchronous: ShowModel requests assets, and the
 * resource callbacks instantiate the hero, mount and shadow under moderPlace. Pressing and
 * dragging on moveBox sets flags that Update turns into rotation. Clicking replays a special idle
 * animation with timed sounds. The star-upgrade path runs ShowUpgrade, then the Eff3 tween, then
 * MoveOver, which opens the upgrade window.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

/// <summary>
/// Panel component; Start wires input and InitObj resolves child transforms, but SetHeroData also
/// calls InitObj itself, so it works even if data arrives before Start.
/// </summary>
public class UI_CurrentHeroInfo : MonoBehaviour
{
	/// <summary>
	/// Picks which HeroProxy lookup the arms code uses: hero goes through GetRecruitHero with a
	/// ulong id, dhero goes through GetDRectuitHeroID with an int id.
	/// </summary>
	private enum HeroType
	{
		dhero = 1,
		hero
	}

	/// <summary>
	/// Star sprites in display order; SetHeroStar shows the first star-count entries, and ShowEff3
	/// indexes this array to find where the flying effect lands.
	/// </summary>
	public UISprite[] starS;

	public UILabel name;

	public UILabel lv;

	public UILabel grade;

	public UILabel quality;

	public UISprite profession;

	public UISprite professionBg;

	public UISlider expSpr;

	public UILabel expLab;

	public UILabel fighting;

	public Transform moderPlace;

	public UISprite country;

	public UILabel professionLb;

	public GameObject upgradeBtn;

	public UISlider starSpr;

	public UILabel starLab;

	public GameObject starBtn;

	private Transform rebirthBtn;

	private Transform treasureBtn;

	private Transform armsBtn;

	private Transform armsBG;

	private UI_HeroArmsWnd armsWnd;

	public GameObject heroSoulBtn;

	public GameObject fragConvert;

	public GameObject uiEff;

	public GameObject addStar;

	private GameObject heroModel;

	private GameObject mountModel;

	private GameObject shadeModel;

	private int tid;

	private int mountTid;

	public GameObject moveBox;

	/// <summary>
	/// Drag direction from OnDrag: true after a rightward drag, which Update turns into a negative
	/// Y rotation.
	/// </summary>
	private bool spinROL;

	/// <summary>
	/// Set by a drag that moves more than one unit horizontally; cleared on release or on a small
	/// drag, which stops Update rotating.
	/// </summary>
	private bool moveBl;

	/// <summary>
	/// Mirrors whether moveBox is currently pressed, so rotation happens only while the pointer is
	/// held down.
	/// </summary>
	private bool isSpin;

	/// <summary>
	/// Degrees per frame that Update rotates by, equal to half the last horizontal drag delta; for
	/// example a delta of 8 gives 4.
	/// </summary>
	private float moveSum;

	/// <summary>
	/// Set by MSGHeroRecruit so that the next SetHeroModel skips its automatic special-idle replay;
	/// SetHeroModel clears it again.
	/// </summary>
	private bool IsComeHeroRecruit;

	public GameObject Eff1;

	public GameObject Eff2;

	public GameObject Eff3;

	/// <summary>
	/// Last fighting value shown; 0 means nothing shown yet, so ShowFight writes the value directly
	/// instead of animating the change.
	/// </summary>
	[HideInInspector]
	public int fight;

	/// <summary>
	/// Update suppresses rotation until this many seconds of real time have passed since
	/// lastInterval, which only Start sets.
	/// </summary>
	private float updateInterval = 0.5f;

	private double lastInterval;

	public UI_UpgradeLevelWnd heroUpgradeLevelWnd;

	private UILabel gradeTips;

	/// <summary>
	/// Local positions for the six arms background sprites "1" to "6", keyed by arms type 1 to 3;
	/// ShowArmsSprList indexes by type and slot, so any other type has no entry.
	/// </summary>
	private Dictionary<int, List<Vector3>> armsBGpos = new Dictionary<int, List<Vector3>>
	{
		{
			3,
			new List<Vector3>
			{
				new Vector3(-251f, 0f),
				new Vector3(-185f, -4f),
				new Vector3(-125f, -5f),
				new Vector3(-41f, -5f),
				new Vector3(27f, -4f),
				new Vector3(105f, 0f)
			}
		},
		{
			2,
			new List<Vector3>
			{
				new Vector3(-251f, 19f),
				new Vector3(-180f, 2f),
				new Vector3(-117f, -12f),
				new Vector3(-51f, -12f),
				new Vector3(6f, 2f),
				new Vector3(81f, 19f)
			}
		},
		{
			1,
			new List<Vector3>
			{
				new Vector3(-273f, 28f),
				new Vector3(-204f, 23f),
				new Vector3(-147f, -16f),
				new Vector3(-57f, 16f),
				new Vector3(9f, 23f),
				new Vector3(78f, 28f)
			}
		}
	};

	/// <summary>
	/// Per-slot scale for the same six sprites, keyed like armsBGpos; each list is symmetric,
	/// shrinking toward the two middle slots, for example 1, 0.86, 0.68, 0.68, 0.86, 1 for type 3.
	/// </summary>
	private Dictionary<int, List<float>> armsBGSize = new Dictionary<int, List<float>>
	{
		{
			3,
			new List<float>
			{
				1f,
				0.86f,
				0.68f,
				0.68f,
				0.86f,
				1f
			}
		},
		{
			2,
			new List<float>
			{
				1f,
				0.75f,
				0.56f,
				0.56f,
				0.75f,
				1f
			}
		},
		{
			1,
			new List<float>
			{
				1f,
				0.84f,
				0.69f,
				0.69f,
				0.84f,
				1f
			}
		}
	};

	private HeroType herotype = HeroType.hero;

	/// <summary>
	/// Fetched once when the component is constructed; ShowBagTreasure uses its own local lookup
	/// instead of this field.
	/// </summary>
	private TreasureProxy treasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;

	/// <summary>
	/// UIEventListener delegates are assigned with "=", so repeating this wiring replaces the
	/// handlers rather than adding to them.
	/// </summary>
	private void Start()
	{
		UIEventListener.Get(moveBox).onPress = OnPress;
		UIEventListener.Get(moveBox).onDrag = OnDrag;
		UIEventListener.Get(moveBox).onClick = OnClick;
		// Starts the half-second window before drag rotation can take effect in Update.
		lastInterval = Time.realtimeSinceStartup;
		UIEventListener.Get(upgradeBtn).onClick = MSGHeroUpgrade;
		UIEventListener.Get(addStar).onClick = MSGAddHeroFragment;
		InitObj();
	}

	/// <summary>
	/// Resolves children by fixed local paths; armsWnd is found under the parent rather than under
	/// this object. Called again by SetHeroData and the dhero star setup, which re-resolves the
	/// references and reassigns the rebirth and arms click handlers.
	/// </summary>
	private void InitObj()
	{
		rebirthBtn = base.gameObject.GetComponentByLocalPath<Transform>("HeroWnd/CurrentHero/Anchor/RebirthBtn");
		armsBtn = base.gameObject.GetComponentByLocalPath<Transform>("HeroWnd/Anchor/ArmsBtn");
		armsWnd = base.transform.parent.gameObject.GetComponentByLocalPath<UI_HeroArmsWnd>("HeroArmsAnchor/HeroArmsWnd");
		armsBG = base.gameObject.GetComponentByLocalPath<Transform>("BG/ArmsBG");
		treasureBtn = base.gameObject.GetComponentByLocalPath<Transform>("HeroWnd/CurrentHero/Anchor/TreasureBtn");
		gradeTips = base.gameObject.GetComponentByLocalPath<UILabel>("HeroWnd/CurrentHero/Anchor/Grade");
		UIEventListener.Get(rebirthBtn.gameObject).onClick = MSGRebirth;
		UIEventListener.Get(armsBtn.gameObject).onClick = MSGArmsBtn;
	}

	/// <summary>
	/// Opens the rebirth window for the current tid.
	/// </summary>
	private void MSGRebirth(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(HeroRebirthWnd.NAME, false, false, tid);
	}

	/// <summary>
	/// Activates the arms window and fills it from whichever proxy matches herotype, so herotype
	/// and tid must already have been set by one of the hero setup methods.
	/// </summary>
	public void MSGArmsBtn(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		armsWnd.gameObject.SetActive(true);
		if (herotype == HeroType.hero)
		{
			armsWnd.InitHeroArms(tid, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsPropDB, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsSkillID);
		}
		else
		{
			armsWnd.InitDHeroArms(tid, heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB, heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsPropDB, heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsSkillID);
		}
	}

	/// <summary>
	/// Releasing the press clears moveBl, so a release always stops rotation even if no small drag
	/// follows.
	/// </summary>
	private void OnPress(GameObject go, bool isPressed)
	{
		isSpin = isPressed;
		if (!isPressed)
		{
			moveBl = false;
		}
	}

	private void OnScroll(GameObject go, float delta)
	{
	}

	/// <summary>
	/// Replays the "SpeIdle" clip when the hero model has it and is not already playing it. Pending
	/// "CutAnimation" calls are cancelled and UI audio is stopped first, so rapid clicks do not cut
	/// the new playback short. Each ModelSoundID entry is played with the Delay at the same index,
	/// so both lists must be at least as long as Delay. CutAnimation is scheduled for the clip
	/// length to crossfade back to "Idle". The mount follows if it has the clip.
	/// </summary>
	public void OnClick(GameObject go)
	{
		// Model prefabs are expected to have a "Mesh" child carrying an Animation component.
		if (heroModel != null && !heroModel.transform.Find("Mesh").GetComponent<Animation>().IsPlaying("SpeIdle"))
		{
			if (heroModel != null && heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
			{
				CancelInvoke("CutAnimation");
				Game.GetAudioManager().SetUIAudioStop();
				heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
				float length = heroModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle").length;
				Hero hero = DBStore.instance.getHero(tid);
				if (hero.Delay.Count > 0)
				{
					// Sounds are queued all at once with their own delays rather than waiting
					// between them.
					for (int i = 0; i < hero.Delay.Count; i++)
					{
						Game.GetAudioManager().PlayUIAudio(hero.ModelSoundID[i], hero.Delay[i]);
					}
				}
				// Scheduled after the clip length so that the models return to Idle exactly when
				// SpeIdle ends.
				Invoke("CutAnimation", length);
			}
			if (mountModel != null && mountModel.transform.Find("Mesh").GetComponent<Animation>().GetClip("SpeIdle") != null)
			{
				mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("SpeIdle");
			}
		}
	}

	private void PlayHeroAudio()
	{
		DBStore.instance.getHero(tid);
	}

	/// <summary>
	/// Clones the artifact proxy's added-property map so the coroutine iterates its own copy.
	/// </summary>
	public void UIEff()
	{
		ArtifactProxy artifactProxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
		Dictionary<CommonDefine.HeroProperty, int> property = PublicFunction.Clone(artifactProxy.AddProperty);
		if (property != null)
		{
			StartCoroutine(ShowUIEff(property));
		}
	}

	/// <summary>
	/// Spawns one floating label per non-zero property other than Fight, 0.2 seconds apart. Each
	/// label is the localized property name followed by the value, cloned from the template "Eff"
	/// under uiEff, activated, and put on DestroyUIEff's timer. A map with only Fight or zero
	/// values spawns nothing.
	/// </summary>
	private IEnumerator ShowUIEff(Dictionary<CommonDefine.HeroProperty, int> property)
	{
		if (property != null)
		{
			foreach (KeyValuePair<CommonDefine.HeroProperty, int> info in property)
			{
				if (info.Key != CommonDefine.HeroProperty.Fight && info.Value != 0)
				{
					yield return new WaitForSeconds(0.2f);
					UILabel temp = PublicFunction.GetComponentByLocalPath<UILabel>(uiEff, "Eff");
					temp.text = string.Format("[b][2aff00]{0}{1}", Game.GetLanguageByKey(CommonDefine.PropertyType((int)info.Key).name), info.Value);
					// The template itself stays as it is; only the clone is shown, so the
					// template's text just carries the latest string.
					GameObject go = Object.Instantiate(temp.gameObject);
					go.gameObject.SetActive(true);
					go.GetComponent<DestroyUIEff>().DestroyEff();
					go.transform.parent = uiEff.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
				}
			}
		}
	}

	/// <summary>
	/// Target of the Invoke in OnClick; crossfades whichever models still exist back to "Idle".
	/// </summary>
	private void CutAnimation()
	{
		if (heroModel != null)
		{
			heroModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
		}
		if (mountModel != null)
		{
			mountModel.transform.Find("Mesh").GetComponent<Animation>().CrossFade("Idle");
		}
	}

	/// <summary>
	/// Drags of one unit or less in either direction clear moveBl, so only clear horizontal
	/// movement spins the model. For example, a delta.x of 6 gives spinROL true and moveSum 3,
	/// while a delta.x of -0.5 stops the spin.
	/// </summary>
	private void OnDrag(GameObject go, Vector2 delta)
	{
		if (delta.x > 1f)
		{
			spinROL = true;
			moveBl = true;
			moveSum = Mathf.Abs(delta.x * 0.5f);
		}
		else if (delta.x < -1f)
		{
			spinROL = false;
			moveBl = true;
			moveSum = Mathf.Abs(delta.x * 0.5f);
		}
		else
		{
			moveBl = false;
		}
	}

	private void OnDrop(GameObject go, bool isOver)
	{
		Debug.Log(isOver);
	}

	/// <summary>
	/// Each frame past the start-up interval, while pressed and dragging, rotates moderPlace about
	/// Y by moveSum. Because OnDrag overwrites moveSum on every event, speed follows the latest
	/// drag delta rather than a total.
	/// </summary>
	private void Update()
	{
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (!(realtimeSinceStartup > lastInterval + updateInterval) || !isSpin || !moveBl)
		{
			return;
		}
		if (moderPlace != null)
		{
			if (spinROL)
			{
				moderPlace.transform.Rotate(0f, 0f - moveSum, 0f);
			}
			else
			{
				moderPlace.transform.Rotate(0f, moveSum, 0f);
			}
		}
	}

	/// <summary>
	/// Updates the arms button for an owned hero: upgrade prompt visibility, the arms icon, and the
	/// localized type label from ArmsType.
	/// </summary>
	private void SetArmsBtn()
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		UILabel armsLabel = armsBtn.gameObject.GetComponentByLocalPath<UILabel>("Label");
		UISprite armsSprite = armsBtn.gameObject.GetComponentByLocalPath<UISprite>("Sprite");
		UISprite armsPrompt = armsBtn.gameObject.GetComponentByLocalPath<UISprite>("Prompt");
		armsPrompt.gameObject.SetActive(heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetIsArmsUpgrade);
		armsSprite.spriteName = heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB.ArmIcon;
		armsLabel.text = ArmsType(heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB);
	}

	/// <summary>
	/// Dhero version of SetArmsBtn, reading from GetDRectuitHeroID; it also lays out the arms
	/// background sprites, which the owned-hero path does separately in SetArmsSpr.
	/// </summary>
	private void SetDArmsBtn()
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		UILabel armsLabel = armsBtn.gameObject.GetComponentByLocalPath<UILabel>("Label");
		UISprite armsSprite = armsBtn.gameObject.GetComponentByLocalPath<UISprite>("Sprite");
		UISprite armsPrompt = armsBtn.gameObject.GetComponentByLocalPath<UISprite>("Prompt");
		armsPrompt.gameObject.SetActive(heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetIsArmsUpgrade);
		armsSprite.spriteName = heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB.ArmIcon;
		armsLabel.text = ArmsType(heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB);
		ShowArmsSprList(heroProxy.GetDRectuitHeroID(tid).GetHeroArms.GetArmsDB);
	}

	/// <summary>
	/// Shows the grade tip text and sprite only when the hero record has a non-zero Limit; a null
	/// record or a Limit of 0 clears both.
	/// </summary>
	private void ShowGradeTips(Hero hero)
	{
		UISprite tipsSprite = gradeTips.gameObject.GetComponentByLocalPath<UISprite>("Sprite");
		if (hero != null && hero.Limit != 0)
		{
			gradeTips.text = Game.GetLanguageByKey("HeroUI000128");
			tipsSprite.gameObject.SetActive(true);
		}
		else
		{
			gradeTips.text = null;
			tipsSprite.gameObject.SetActive(false);
		}
	}

	private void SetArmsSpr()
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		ShowArmsSprList(heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB);
	}

	/// <summary>
	/// Lays out the six background sprites named "1" to "6" under armsBG. Each gets the sprite name
	/// for the arms type, its native size, then the position and scale for its slot from armsBGpos
	/// and armsBGSize, and restarts its alpha tween. arms must be non-null with Type 1 to 3, or the
	/// dictionary lookups throw.
	/// </summary>
	private void ShowArmsSprList(Arms arms)
	{
		List<UISprite> armsSprites = new List<UISprite>
		{
			armsBG.gameObject.GetComponentByLocalPath<UISprite>("1"),
			armsBG.gameObject.GetComponentByLocalPath<UISprite>("2"),
			armsBG.gameObject.GetComponentByLocalPath<UISprite>("3"),
			armsBG.gameObject.GetComponentByLocalPath<UISprite>("4"),
			armsBG.gameObject.GetComponentByLocalPath<UISprite>("5"),
			armsBG.gameObject.GetComponentByLocalPath<UISprite>("6")
		};
		if (armsSprites.Count <= 0)
		{
			return;
		}
		for (int i = 0; i < armsSprites.Count; i++)
		{
			armsSprites[i].spriteName = ArmsSpr(arms);
			// MakePixelPerfect runs before the scale is set, so the table scale applies on top of
			// the sprite's native size.
			armsSprites[i].MakePixelPerfect();
			armsSprites[i].transform.localPosition = armsBGpos[arms.Type][i];
			armsSprites[i].transform.localScale = Vector3.one * armsBGSize[arms.Type][i];
			armsSprites[i].GetComponent<TweenAlpha>().ResetToBeginning();
			armsSprites[i].GetComponent<TweenAlpha>().PlayForward();
		}
	}

	/// <summary>
	/// Maps arms type 1 to 3 to a localized label; null arms or any other type gives an empty
	/// string.
	/// </summary>
	private string ArmsType(Arms arms)
	{
		if (arms != null)
		{
			switch (arms.Type)
			{
			case 1:
				return Game.GetLanguageByKey("Arms0002");
			case 2:
				return Game.GetLanguageByKey("Arms0003");
			case 3:
				return Game.GetLanguageByKey("Arms0004");
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Maps arms type 1 to 3 to a background sprite name; null arms or any other type gives an
	/// empty string.
	/// </summary>
	private string ArmsSpr(Arms arms)
	{
		if (arms != null)
		{
			switch (arms.Type)
			{
			case 1:
				return "SG2_UI_ARM_Back31";
			case 2:
				return "SG2_UI_ARM_Back21";
			case 3:
				return "SG2_UI_ARM_Back11";
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Refreshes an owned hero's panel without reloading the model. It relies on tid already set by
	/// SetHeroData, since tid is not read from heroData here, and it refreshes an open arms window
	/// instead of re-initialising it.
	/// </summary>
	public void RefreshHeroData(CurrentHeroData heroData)
	{
		herotype = HeroType.hero;
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		ShowFight(heroData);
		SetHeroStar(heroData.star, heroData.id);
		ShowName(heroData);
		ShowExp(heroData);
		profession.spriteName = heroData.profession;
		Hero hero = DBStore.instance.getHero(tid);
		SetHeroStarUpgrade(heroProxy.GetRecruitHero((ulong)tid));
		ShowHeroUpgrade(heroProxy.GetRecruitHero((ulong)tid).HeroUpgrade);
		InitTreasureData(heroProxy.GetRecruitHero((ulong)tid));
		// ShowEff runs one second later, after the star setup above has toggled the effects.
		Invoke("ShowEff", 1f);
		heroUpgradeLevelWnd.InitHero(heroProxy.GetRecruitHero((ulong)tid));
		// The arms button needs both the player level gate and the module open check, while the
		// arms background needs only the level gate.
		armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
		armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0));
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0))
		{
			SetArmsBtn();
		}
		if (armsWnd.gameObject.activeSelf)
		{
			armsWnd.RefreshHeroArms(heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsPropDB, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsSkillID);
		}
		rebirthBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_RECRUIT, 0));
	}

	/// <summary>
	/// Full setup when an owned hero is selected: stores tid, reloads the model, and fills stats,
	/// stars, treasure, upgrade and arms widgets. tid is assigned before ShowModel and before the
	/// proxy lookups, all of which depend on it.
	/// </summary>
	public void SetHeroData(CurrentHeroData heroData)
	{
		herotype = HeroType.hero;
		InitObj();
		tid = heroData.id;
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		ShowModel(heroData);
		upgradeBtn.SetActive(true);
		ShowFight(heroData);
		SetHeroStar(heroData.star, heroData.id);
		ShowName(heroData);
		ShowExp(heroData);
		profession.spriteName = heroData.profession;
		Hero hero = DBStore.instance.getHero(tid);
		SetHeroStarUpgrade(heroProxy.GetRecruitHero((ulong)tid));
		InitTreasureData(heroProxy.GetRecruitHero((ulong)tid));
		ShowHeroUpgrade(heroProxy.GetRecruitHero((ulong)tid).HeroUpgrade);
		Invoke("ShowEff", 1f);
		heroUpgradeLevelWnd.InitHero(heroProxy.GetRecruitHero((ulong)tid));
		ShowGradeTips(heroProxy.GetRecruitHero((ulong)tid).HeroDB);
		armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
		armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0));
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0))
		{
			SetArmsBtn();
			SetArmsSpr();
		}
		if (armsWnd.gameObject.activeSelf)
		{
			armsWnd.InitHeroArms(tid, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsDB, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsPropDB, heroProxy.GetRecruitHero((ulong)tid).GetHeroArms.GetArmsSkillID);
		}
		rebirthBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_RECRUIT, 0));
	}

	/// <summary>
	/// Resets mInitFlag on the PFixParticle that parents Eff1; each ShowEff1/2/3 call does this
	/// before toggling its effect.
	/// </summary>
	private void ShowEff()
	{
		Eff1.transform.parent.GetComponent<PFixParticle>().mInitFlag = false;
	}

	/// <summary>
	/// Shows the small sprite on the upgrade button when the hero's HeroUpgrade flag is set.
	/// </summary>
	private void ShowHeroUpgrade(bool bl)
	{
		UISprite upgradeSprite = upgradeBtn.GetComponentByLocalPath<UISprite>("Sprite");
		upgradeSprite.gameObject.SetActive(bl);
	}

	/// <summary>
	/// Toggles Eff1 together with the "Max" sprite under the star progress bar.
	/// </summary>
	private void ShowEff1(bool bl)
	{
		ShowEff();
		Eff1.gameObject.SetActive(bl);
		UISprite maxSprite = starSpr.gameObject.GetComponentByLocalPath<UISprite>("Max");
		maxSprite.gameObject.SetActive(bl);
	}

	/// <summary>
	/// Deactivating before activating restarts Eff2 even if it was already active.
	/// </summary>
	private void ShowEff2(bool bl)
	{
		ShowEff();
		Eff2.gameObject.SetActive(false);
		Eff2.gameObject.SetActive(bl);
	}

	/// <summary>
	/// With bl true, sends Eff3 from a fixed start point to the star at index star and calls
	/// MoveOver once when the tween finishes. The target converts the star's position into Eff3's
	/// parent space by adding local positions up three levels and subtracting two of Eff3's
	/// ancestors, so any scale or rotation on those parents is ignored. With bl false, it hides
	/// Eff3 and rewinds the tween.
	/// </summary>
	private void ShowEff3(bool bl, int star = 0)
	{
		ShowEff();
		if (bl)
		{
			Eff3.gameObject.SetActive(true);
			EventDelegate eventDelegate = new EventDelegate();
			eventDelegate.target = this;
			eventDelegate.methodName = "MoveOver";
			// oneShot removes the delegate after it fires, so adding it again on the next upgrade
			// does not pile up MoveOver calls.
			eventDelegate.oneShot = true;
			TweenPosition tween = Eff3.GetComponent<TweenPosition>();
			tween.from = new Vector3(130f, -513f);
			tween.to = starS[star].transform.localPosition + starS[star].transform.parent.localPosition + starS[star].transform.parent.parent.localPosition - Eff3.transform.parent.transform.localPosition - Eff3.transform.parent.parent.transform.localPosition;
			tween.PlayForward();
			tween.onFinished.Add(eventDelegate);
		}
		else
		{
			Eff3.gameObject.SetActive(false);
			TweenPosition tween = Eff3.GetComponent<TweenPosition>();
			tween.ResetToBeginning();
		}
	}

	/// <summary>
	/// Runs once at the end of the Eff3 flight: sets Eff1 from whether the hero can still raise its
	/// star, hides the other two effects, and opens the upgrade window with the HeroStar type and
	/// the hero id.
	/// </summary>
	private void MoveOver()
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		ShowEff1(heroProxy.GetRecruitHero((ulong)tid).HeroUpStarBl);
		ShowEff2(false);
		ShowEff3(false);
		PlayerLvUpProxy.UpgradeData value = new PlayerLvUpProxy.UpgradeData
		{
			typeWnd = UI_UpgradeWnd.TypeWnd.HeroStar,
			Value1 = (uint)tid
		};
		Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, true, value);
	}

	/// <summary>
	/// Starts the star-upgrade effect; the target index is the star count minus one, so a hero now
	/// at 3 stars aims at starS[2].
	/// </summary>
	public void ShowUpgrade()
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		ShowEff2(true);
		ShowEff3(true, heroProxy.GetRecruitHero((ulong)tid).Star - 1);
	}

	/// <summary>
	/// Setup for a not-yet-recruited hero: hides the level, fight, experience, rebirth and treasure
	/// widgets. SetDHeroStarUpgrade replaces tid with the proxy record's Uid and switches herotype
	/// to dhero.
	/// </summary>
	public void ShowDHero(CurrentHeroData heroData)
	{
		tid = heroData.id;
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		ShowModel(heroData);
		upgradeBtn.SetActive(false);
		fighting.gameObject.SetActive(false);
		SetHeroStar(heroData.star, heroData.id);
		ShowName(heroData);
		expLab.gameObject.SetActive(false);
		expSpr.gameObject.SetActive(false);
		profession.spriteName = heroData.profession;
		SetDHeroStarUpgrade(heroProxy.GetDRectuitHeroID(tid));
		ShowGradeTips(heroProxy.GetDRectuitHeroID(tid).HeroDB);
		// rebirthBtn is looked up again here before use.
		rebirthBtn = base.gameObject.GetComponentByLocalPath<Transform>("HeroWnd/CurrentHero/Anchor/RebirthBtn");
		rebirthBtn.gameObject.SetActive(false);
		treasureBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// Refresh version of ShowDHero that skips the model reload; the star, grade and rebirth
	/// updates run only when the proxy still has a record for tid.
	/// </summary>
	public void RefreshDHero(CurrentHeroData heroData)
	{
		tid = heroData.id;
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		upgradeBtn.SetActive(false);
		fighting.gameObject.SetActive(false);
		SetHeroStar(heroData.star, heroData.id);
		ShowName(heroData);
		expLab.gameObject.SetActive(false);
		expSpr.gameObject.SetActive(false);
		profession.spriteName = heroData.profession;
		if (heroProxy.GetDRectuitHeroID(tid) != null)
		{
			ShowGradeTips(heroProxy.GetDRectuitHeroID(tid).HeroDB);
			RefreshDHeroStarUpgrade(heroProxy.GetDRectuitHeroID(tid));
			rebirthBtn = base.gameObject.GetComponentByLocalPath<Transform>("HeroWnd/CurrentHero/Anchor/RebirthBtn");
			rebirthBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The level cap is read from role-base entry 11 and parsed as an int. At or above the cap the
	/// bar is forced full and the numbers are hidden; otherwise the label shows "current/max". For
	/// example, 150/400 with expSpr 0.375 fills three eighths of the bar.
	/// </summary>
	private void ShowExp(CurrentHeroData heroData)
	{
		expSpr.gameObject.SetActive(true);
		lv.text = string.Format("[b]{0}[b]", heroData.lv);
		if (heroData.lv >= int.Parse(DBStore.instance.getRoleBase(11).Value))
		{
			expLab.gameObject.SetActive(false);
			expSpr.value = 1f;
		}
		else
		{
			expLab.text = string.Format("[b]{0}/{1}", heroData.curExp, heroData.curExpMax);
			expLab.gameObject.SetActive(true);
			expSpr.value = heroData.expSpr;
		}
	}

	private void ShowName(CurrentHeroData heroData)
	{
		HeroEvolutionColor heroEvolutionColor = DBStore.instance.getHeroEvolutionColor(heroData.grade);
		name.text = string.Format("[b]{0}[-]", heroData.name);
	}

	/// <summary>
	/// On the first display, when fight is 0, the value is written directly. Later changes tween
	/// the difference from 0 over 0.5 seconds. FightMove shows the old value plus the tweened
	/// amount, and ModifyFight stores the new total at the end. For example, going from 1000 to
	/// 1200 tweens 0 to 200, so the label counts up from 1000 to 1200.
	/// </summary>
	private void ShowFight(CurrentHeroData heroData)
	{
		fighting.gameObject.SetActive(true);
		if (fight != 0)
		{
			int value = heroData.fighting - fight;
			iTween.ValueTo(base.gameObject, iTween.Hash("from", 0, "to", value, "time", 0.5f, "onupdate", "FightMove", "oncomplete", "ModifyFight", "oncompleteparams", heroData.fighting));
		}
		else
		{
			fighting.text = string.Format("[b]{0}[-]", heroData.fighting);
			fight = heroData.fighting;
		}
	}

	/// <summary>
	/// Requests the shadow and the hero model asynchronously, so the models appear only when the
	/// callbacks run. The scale set here applies to the previous shadow, if any, because
	/// SetShadeModel replaces it later. heroData.moder is passed as userData so
	/// OnAssetListLoadFinish can tell the hero asset apart from the others.
	/// </summary>
	private void ShowModel(CurrentHeroData heroData)
	{
		List<string> modelKeys = new List<string>();
		modelKeys.Add(heroData.moder);
		Game.GetResourceManager().LoadResByKey("UIModel10001", SetShadeModel);
		quality.gameObject.SetActive(true);
		profession.gameObject.SetActive(true);
		professionBg.gameObject.SetActive(true);
		if (shadeModel != null)
		{
			shadeModel.transform.localScale = new Vector3(300f, 300f, 300f);
		}
		// Resets the turntable to its default -23 degree yaw, dropping any rotation left from
		// dragging.
		moderPlace.transform.localEulerAngles = new Vector3(0f, -23f, 0f);
		Game.GetResourceManager().LoadResListByKeys(modelKeys, OnAssetListLoadFinish, heroData.moder);
	}

	/// <summary>
	/// Shows a skin's model. tid becomes the skin id, so SetHeroModel and later getHero(tid) calls
	/// read the skin's hero record.
	/// </summary>
	public void ShowSkinModel(int skinID)
	{
		tid = skinID;
		if (shadeModel != null)
		{
			shadeModel.transform.localScale = new Vector3(300f, 300f, 300f);
		}
		moderPlace.transform.localEulerAngles = new Vector3(0f, -23f, 0f);
		List<string> modelKeys = new List<string>();
		modelKeys.Add(DBStore.instance.getHero(skinID).Model);
		Game.GetResourceManager().LoadResListByKeys(modelKeys, OnAssetListLoadFinish, DBStore.instance.getHero(skinID).Model);
	}

	/// <summary>
	/// Maps a job value to its localized label; Protagonist and unlisted values return an empty
	/// string.
	/// </summary>
	private string SetJobTips(int value)
	{
		string result = string.Empty;
		switch ((CommonDefine.HeroJob)value)
		{
		case CommonDefine.HeroJob.Protagonist:
			break;
		case CommonDefine.HeroJob.Assist:
			result = Game.GetLanguageByKey("HeroUI000041");
			break;
		case CommonDefine.HeroJob.Atk:
			result = Game.GetLanguageByKey("HeroUI000035");
			break;
		case CommonDefine.HeroJob.Defense:
			result = Game.GetLanguageByKey("HeroUI000037");
			break;
		case CommonDefine.HeroJob.MAtk:
			result = Game.GetLanguageByKey("HeroUI000043");
			break;
		case CommonDefine.HeroJob.Snipe:
			result = Game.GetLanguageByKey("HeroUI000039");
			break;
		}
		return result;
	}

	/// <summary>
	/// iTween onupdate target: shows the stored fight plus the tweened difference, truncated to an
	/// int.
	/// </summary>
	private void FightMove(float value)
	{
		fighting.text = string.Format("[b]{0}[-]", fight + (int)value);
	}

	/// <summary>
	/// iTween oncomplete target; the boxed final fighting value comes from oncompleteparams and
	/// becomes the new baseline.
	/// </summary>
	private void ModifyFight(object value)
	{
		fight = System.Convert.ToInt32(value);
		fighting.text = string.Format("[b]{0}", fight);
	}

	private void SetHeroCountry(int sum)
	{
		switch (sum)
		{
		case 0:
			country.gameObject.SetActive(false);
			break;
		case 1:
			country.gameObject.SetActive(false);
			country.spriteName = "SG_UI_BGeneral_CampWEI";
			break;
		case 2:
			country.gameObject.SetActive(false);
			country.spriteName = "SG_UI_BGeneral_CampSHU";
			break;
		case 3:
			country.gameObject.SetActive(false);
			country.spriteName = "SG_UI_BGeneral_CampWU";
			break;
		case 4:
			country.gameObject.SetActive(false);
			country.spriteName = "SG_UI_BGeneral_CampQUN";
			break;
		}
	}

	/// <summary>
	/// Stars with an index below sum are shown at full alpha and the rest are hidden at alpha 0.2.
	/// SetStar then positions them with a 20-unit gap.
	/// </summary>
	private void SetHeroStar(int sum, int tid)
	{
		int maxStar = DBStore.instance.getHero(tid).MaxStar;
		for (int i = 0; i < starS.Length; i++)
		{
			if (sum > i)
			{
				starS[i].alpha = 1f;
				starS[i].gameObject.SetActive(true);
			}
			else
			{
				starS[i].gameObject.SetActive(false);
				starS[i].alpha = 0.2f;
			}
		}
		SetStar(new List<UISprite>(starS), sum, 20);
	}

	/// <summary>
	/// Awake levels 0 to 5 each select a star sprite; any other level leaves the current sprite
	/// names unchanged.
	/// </summary>
	public void SetHeroAwake(int awakeLv)
	{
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

	private void SetStarSprName(string spr)
	{
		List<UISprite> stars = new List<UISprite>(starS);
		for (int i = 0; i < stars.Count; i++)
		{
			stars[i].spriteName = spr;
		}
	}

	/// <summary>
	/// Lays out all sprites on one row with step (width × scale.x + w) / 2, starting from an offset
	/// that depends on whether starSum is odd or even. Nothing moves if starSum is 0 or below, or
	/// more than the sprite count. For example, width 40, scale 1 and w 20 give step 30: 3 stars
	/// start at -30, giving -30, 0, 30, and 2 stars start at -30 + 10 = -20.
	/// </summary>
	private void SetStar(List<UISprite> starObj, int starSum, int w)
	{
		if (starSum <= 0 || starSum > starObj.Count)
		{
			return;
		}
		if (starSum % 2 != 0)
		{
			float startX = 0f;
			if (starSum != 1)
			{
				startX = (float)(-((starSum - 1) / 2)) * (((float)starObj[0].width * starObj[0].transform.localScale.x + (float)w) / 2f);
			}
			for (int i = 0; i < starObj.Count; i++)
			{
				starObj[i].transform.localPosition = new Vector3(startX + ((float)starObj[0].width * starObj[0].transform.localScale.x + (float)w) / 2f * (float)i, 0f);
			}
		}
		else
		{
			// w / 2 is integer division, so an odd gap loses its half unit.
			float startX = (0f - ((float)starObj[0].width * starObj[0].transform.localScale.x + (float)w)) / 2f * (float)starSum / 2f + (float)(w / 2);
			for (int j = 0; j < starObj.Count; j++)
			{
				starObj[j].transform.localPosition = new Vector3(startX + ((float)starObj[0].width * starObj[0].transform.localScale.x + (float)w) / 2f * (float)j, 0f);
			}
		}
	}

	/// <summary>
	/// Fills the star progress from the hero's debris count over the first GiftItemClient count for
	/// its current star; for example, 15 of 30 sets the bar to 0.5. Then one of three states: ready
	/// to raise the star, below max star and needing more fragments, or at max star, where the
	/// hero-soul button replaces the star controls. The awake sprite is applied even if no star row
	/// exists.
	/// </summary>
	private void SetHeroStarUpgrade(RecruitHero hero)
	{
		HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, (int)hero.Star);
		if (heroStar != null)
		{
			starLab.text = string.Format("[b]{0}/{1}", hero.HeroDebris.count, heroStar.GiftItemClient[0].count);
			starSpr.value = (float)hero.HeroDebris.count / (float)heroStar.GiftItemClient[0].count;
			UILabel starBtnLabel = starBtn.GetComponentByLocalPath<UILabel>("Label");
			starBtnLabel.text = Game.GetLanguageByKey("HeroUI000084");
			ShowEff1(hero.HeroUpStarBl);
			starBtn.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_STAR, 0));
			UIEventListener.Get(fragConvert).onClick = MSGFragConvert;
			// The star button's click handler depends on state: the upgrade confirmation when the
			// star can be raised, otherwise the fragment source.
			if (hero.HeroUpStarBl)
			{
				heroSoulBtn.SetActive(false);
				UIEventListener.Get(starBtn).onClick = MSGHeroStarUpgrade;
			}
			else if (hero.Star < hero.HeroDB.MaxStar)
			{
				UIEventListener.Get(starBtn).onClick = MSGAddHeroFragment;
				heroSoulBtn.SetActive(false);
			}
			else
			{
				starBtn.SetActive(false);
				fragConvert.SetActive(false);
				heroSoulBtn.SetActive(true);
				UILabel soulLabel = heroSoulBtn.GetComponentByLocalPath<UILabel>("Label");
				int soulCount = 0;
				// The soul button shows the sum of every soul entry's count.
				for (int i = 0; i < hero.GetSoulList.Count; i++)
				{
					soulCount += (int)hero.GetSoulList[i].count;
				}
				soulLabel.text = string.Format("{0} {1}", Game.GetLanguageByKey("HeroSoulShow001"), soulCount);
				UIEventListener.Get(heroSoulBtn).onClick = OpenHeroSoulWnd;
				if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HEROSOUL, 0))
				{
					heroSoulBtn.GetComponentByLocalPath<TweenRotation>("Sprite").enabled = true;
				}
				else
				{
					heroSoulBtn.GetComponentByLocalPath<TweenRotation>("Sprite").enabled = false;
				}
			}
		}
		SetHeroAwake(hero.HeroTalentData.AwakeLevel);
	}

	/// <summary>
	/// If the hero-soul module is unlocked, opens it for tid. Otherwise it posts notification
	/// 1114117 with the unlock level from role-base entry 232 formatted into the lock message.
	/// </summary>
	private void OpenHeroSoulWnd(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HEROSOUL, 0))
		{
			Game.GetUIManager().OpenWnd(HeroSoulWnd.NAME, true, true, tid);
		}
		else
		{
			int playerLevel = int.Parse(DBStore.instance.getRoleBase(232).Value);
			Facade.Instance.SendNotification(1114117, string.Format(Game.GetLanguageByKey("SystemLockCode1000001"), playerLevel, Game.GetLanguageByKey("HeroSoulShow001")));
		}
	}

	/// <summary>
	/// Star progress for a not-yet-recruited hero, measured against the fragment item's
	/// CombineCount rather than a star table. It also sets tid from the record's Uid and herotype
	/// to dhero, which MSGArmsBtn and MSGHeroRecruit later rely on. Nothing in the star area
	/// changes when the fragment item is missing.
	/// </summary>
	private void SetDHeroStarUpgrade(DRecruitHero hero)
	{
		InitObj();
		tid = (int)hero.Uid;
		herotype = HeroType.dhero;
		SanGuo.DB.Item item = DBStore.instance.getItem(hero.HeroDebris.id);
		HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, (int)hero.Star);
		fragConvert.SetActive(false);
		heroSoulBtn.SetActive(false);
		if (item != null)
		{
			starLab.text = string.Format("[b]{0}/{1}", hero.HeroDebris.count, item.CombineCount);
			starSpr.value = (float)hero.HeroDebris.count / (float)item.CombineCount;
			UILabel starBtnLabel = starBtn.GetComponentByLocalPath<UILabel>("Label");
			starBtnLabel.text = Game.GetLanguageByKey("RankingID1000021");
			armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
			armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0));
			// Integer division: the value is above 0 once the count reaches CombineCount, for a
			// positive CombineCount. For example, 25/30 gives 0 and hides the button, while 30/30
			// gives 1 and enables recruiting.
			if (hero.HeroDebris.count / item.CombineCount > 0)
			{
				ShowEff1(true);
				starBtn.SetActive(true);
				UIEventListener.Get(starBtn).onClick = MSGHeroRecruit;
			}
			else
			{
				ShowEff1(false);
				starBtn.SetActive(false);
			}
			SetDArmsBtn();
		}
	}

	/// <summary>
	/// Same as SetDHeroStarUpgrade except that the arms button contents and background sprites are
	/// not rebuilt.
	/// </summary>
	private void RefreshDHeroStarUpgrade(DRecruitHero hero)
	{
		InitObj();
		tid = (int)hero.Uid;
		herotype = HeroType.dhero;
		SanGuo.DB.Item item = DBStore.instance.getItem(hero.HeroDebris.id);
		HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, (int)hero.Star);
		fragConvert.SetActive(false);
		heroSoulBtn.SetActive(false);
		if (item != null)
		{
			starLab.text = string.Format("[b]{0}/{1}", hero.HeroDebris.count, item.CombineCount);
			starSpr.value = (float)hero.HeroDebris.count / (float)item.CombineCount;
			UILabel starBtnLabel = starBtn.GetComponentByLocalPath<UILabel>("Label");
			starBtnLabel.text = Game.GetLanguageByKey("RankingID1000021");
			armsBtn.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, 0));
			armsBG.gameObject.SetActive(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS, 0));
			if (hero.HeroDebris.count / item.CombineCount > 0)
			{
				ShowEff1(true);
				starBtn.SetActive(true);
				UIEventListener.Get(starBtn).onClick = MSGHeroRecruit;
			}
			else
			{
				ShowEff1(false);
				starBtn.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Resource callback for the shadow: destroys the previous instance, then parents the new one
	/// under moderPlace at scale 300. The layer is set on moderPlace itself, not on the instance.
	/// </summary>
	private void SetShadeModel(string id, Object obj, object userData = null)
	{
		NGUITools.DestroyImmediate(shadeModel);
		if (moderPlace != null)
		{
			GameObject model = (Object.Instantiate(obj) as GameObject).gameObject;
			shadeModel = model;
			model.transform.parent = moderPlace;
			moderPlace.gameObject.layer = 9;
			model.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			model.transform.localScale = new Vector3(300f, 300f, 300f);
			model.transform.localPosition = Vector3.zero;
		}
	}

	/// <summary>
	/// Parents a loaded object under moderPlace at unit scale.
	/// </summary>
	private void OnAssetHeroMountLoadFinish(List<string> Keys, GameObject obj, object userData)
	{
		obj.transform.parent = moderPlace;
		obj.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// Sorts the loaded assets into slot 0, for keys containing the hero model key passed as
	/// userData, and slot 1 for the rest. Dictionary.Add throws if two assets land in the same
	/// slot, and dictionary[0] throws if none matches. The hero model is built before the mount
	/// because SetMountModel reparents heroModel.
	/// </summary>
	private void OnAssetListLoadFinish(Dictionary<string, Object> objDic, object userData)
	{
		Dictionary<int, Object> dictionary = new Dictionary<int, Object>();
		foreach (KeyValuePair<string, Object> objD in objDic)
		{
			if (objD.Key.Contains(userData.ToString()))
			{
				dictionary.Add(0, objD.Value);
			}
			else
			{
				dictionary.Add(1, objD.Value);
			}
		}
		SetHeroModel(userData.ToString(), dictionary[0], null);
		// The old mount is destroyed whether or not a new one arrived, so a hero without a mount
		// does not keep the previous one.
		NGUITools.DestroyImmediate(mountModel);
		if (dictionary.Count > 1)
		{
			SetMountModel(userData.ToString(), dictionary[1], null);
		}
	}

	/// <summary>
	/// Instantiates the mount at scale 256 and moves the existing heroModel onto the mount's actor
	/// mesh point, with its position and rotation reset. The turntable position then comes from the
	/// skin record for mountTid instead of the hero record. It finishes by replaying the special
	/// idle.
	/// </summary>
	private void SetMountModel(string id, Object obj, object userData = null)
	{
		if (moderPlace != null && !(obj == null))
		{
			GameObject model = (Object.Instantiate(obj) as GameObject).gameObject;
			float modelScale = 256f;
			mountModel = model;
			model.transform.parent = moderPlace;
			Skin skin = DBStore.instance.getSkin(mountTid);
			moderPlace.gameObject.layer = 9;
			heroModel.transform.parent = mountModel.GetComponent<Battle.MountCfg>().actorMeshPosPoint;
			heroModel.transform.localPosition = Util.zeroVec3;
			heroModel.transform.localRotation = Util.indentityQuaternion;
			model.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			model.transform.localScale = new Vector3(modelScale, modelScale, modelScale);
			model.transform.localPosition = Vector3.zero;
			moderPlace.transform.localPosition = new Vector3(skin.NewScale[0], skin.NewScale[1], skin.NewScale[2]);
			OnClick(null);
		}
	}

	/// <summary>
	/// Replaces the hero model at scale 320 and places moderPlace at the hero record's NewScale
	/// offset. For heroes with a non-zero Job, it replays the special idle unless the load followed
	/// a recruit, in which case it only consumes the IsComeHeroRecruit flag.
	/// </summary>
	private void SetHeroModel(string id, Object obj, object userData = null)
	{
		if (!(moderPlace != null))
		{
			return;
		}
		NGUITools.DestroyImmediate(heroModel);
		if (obj != null)
		{
			GameObject model = (Object.Instantiate(obj) as GameObject).gameObject;
			float modelScale = 320f;
			heroModel = model;
			model.transform.parent = moderPlace;
			moderPlace.gameObject.layer = 9;
			model.transform.localRotation = new Quaternion(0f, 180f, 0f, 0f);
			model.transform.localScale = new Vector3(modelScale, modelScale, modelScale);
			model.transform.localPosition = Vector3.zero;
			moderPlace.transform.localPosition = new Vector3(DBStore.instance.getHero(tid).NewScale[0], DBStore.instance.getHero(tid).NewScale[1], DBStore.instance.getHero(tid).NewScale[2]);
			if (DBStore.instance.getHero(tid).Job != 0)
			{
				if (IsComeHeroRecruit)
				{
					IsComeHeroRecruit = false;
				}
				else
				{
					OnClick(null);
				}
			}
		}
	}

	/// <summary>
	/// Builds a confirmation listing the star table's Cost entries followed by its GiftItemClient
	/// entries for the current star. Confirming calls SendHeroStarUP.
	/// </summary>
	public void MSGHeroStarUpgrade(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, (int)heroProxy.GetRecruitHero((ulong)tid).Star);
		TipsConsumWnd.TipsConsumData tipsConsumData = new TipsConsumWnd.TipsConsumData();
		tipsConsumData.name = Game.GetLanguageByKey("HeroUI000083");
		tipsConsumData.test = Game.GetLanguageByKey("HeroStar00001");
		tipsConsumData.value1 = tid;
		tipsConsumData.type = TipsConsumWnd.TipsConsumType.HeroStar;
		tipsConsumData.isShowConsum = true;
		tipsConsumData.consum = new List<IDCount>();
		for (int i = 0; i < heroStar.Cost.Count; i++)
		{
			tipsConsumData.consum.Add(heroStar.Cost[i]);
		}
		for (int j = 0; j < heroStar.GiftItemClient.Count; j++)
		{
			tipsConsumData.consum.Add(heroStar.GiftItemClient[j]);
		}
		ErrorCodeWnd.OpenConsumConfirmation(tipsConsumData, SendHeroStarUP);
	}

	public void MSGFragConvert(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(700039);
		Game.GetUIManager().OpenWnd(HeroFragConvertWnd.NAME, true, true, tid);
	}

	/// <summary>
	/// Checks each cost with PlayerInfoCoin, with show set to false, and stops at the first one
	/// that fails. Only when all pass does it activate the shade on the HeroSceneWndComponent three
	/// parents up and send the star-up request.
	/// </summary>
	public void SendHeroStarUP()
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, (int)heroProxy.GetRecruitHero((ulong)tid).Star);
		if (heroStar.Cost.Count > 0)
		{
			for (int i = 0; i < heroStar.Cost.Count; i++)
			{
				if (!ErrorCodeWnd.PlayerInfoCoin(heroStar.Cost[i].id, heroStar.Cost[i].count, show: false))
				{
					return;
				}
			}
		}
		base.transform.parent.parent.parent.GetComponent<HeroSceneWndComponent>().shade.gameObject.SetActive(true);
		HeroProxy.SendReqHeroStarUp((ulong)tid);
	}

	/// <summary>
	/// Combines the hero's fragment item using that item's CombineCount with grid index 1. It sets
	/// IsComeHeroRecruit first so the model reload that follows does not auto-play the special
	/// idle.
	/// </summary>
	public void MSGHeroRecruit(GameObject go)
	{
		IsComeHeroRecruit = true;
		Game.GetAudioManager().PlayUIAudio(700015);
		int gridIndex = 1;
		SanGuo.DB.Hero hero = DBStore.instance.getHero(tid);
		SanGuo.DB.Item item = DBStore.instance.getItem(hero.Frag);
		HeroRecruitWnd.IsShowTips = false;
		PlayerBagProxy.SendCombineHeroFrag((uint)item.ItemID, (uint)gridIndex, item.CombineCount, (uint)hero.HeroID);
	}

	public void MSGHeroUpgrade(GameObject go)
	{
		heroUpgradeLevelWnd.gameObject.SetActive(true);
	}

	/// <summary>
	/// Opens the acquisition source for the hero's fragment item, passing the item id and its
	/// CombineCount; nothing happens if the hero record is missing.
	/// </summary>
	private void MSGAddHeroFragment(GameObject go)
	{
		SanGuo.DB.Hero hero = DBStore.instance.getHero(tid);
		if (hero != null)
		{
			SanGuo.DB.Item item = DBStore.instance.getItem(hero.Frag);
			ErrorCodeWnd.ItemAndHeroFragGet(item.ItemID, item.CombineCount);
		}
	}

	/// <summary>
	/// Without an equipped treasure, shows the bag state and hides the treasure effect. Otherwise
	/// it draws the equipped treasure's icon, points the BG click at the treasure window and shows
	/// the effect.
	/// </summary>
	private void InitTreasureData(RecruitHero hero)
	{
		Transform treasureEffect = treasureBtn.gameObject.GetComponentByLocalPath<Transform>("SG_Eft_UI_BaoWu02");
		treasureBtn.gameObject.SetActive(true);
		if (hero.GetHeroTreasure == null)
		{
			ShowBagTreasure();
			treasureEffect.gameObject.SetActive(false);
			return;
		}
		ShowHeroTreasure(hero.GetHeroTreasure);
		UIEventListener.Get(treasureBtn.gameObject.GetComponentByLocalPath<Transform>("BG").gameObject).onClick = MSGTreasureMainWnd;
		treasureEffect.gameObject.SetActive(true);
	}

	private void MSGDTreasure(GameObject go)
	{
		HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		treasureProxy.SendReqCimeliaFusion(new SanGuo.Protocol.NGReqCimeliaFusion());
	}

	/// <summary>
	/// Sends an open-box request with type 1.
	/// </summary>
	private void MSGOpenTestureBox(GameObject go)
	{
		SanGuo.Protocol.NGReqCimeliaOpenBox request = new SanGuo.Protocol.NGReqCimeliaOpenBox();
		request.type = 1u;
		treasureProxy.SendReqCimeliaOpenBox(request);
	}

	public void MSGTreasureMainWnd(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		Game.GetUIManager().OpenWnd(HeroTreasureWnd.NAME, false, false, tid);
	}

	/// <summary>
	/// Passes a comma-separated string to the select window; for tid 105 it is "0,2,105".
	/// </summary>
	public void MSGAttireTreasure(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001);
		string value = $"{0},{2},{tid}";
		Game.GetUIManager().OpenWnd(SelectTreasureWnd.NAME, false, false, value);
	}

	/// <summary>
	/// Sends a wear request with type 2 for this hero, using the first key in the proxy's treasure
	/// data keys.
	/// </summary>
	private void MSGUnfixTreasure(GameObject go)
	{
		SanGuo.Protocol.NGReqWearCimelia request = new SanGuo.Protocol.NGReqWearCimelia();
		request.type = 2u;
		request.heroid = (uint)tid;
		request.commuuid = treasureProxy.GetAllTreasureDataKeys[0];
		treasureProxy.SendReqWearCimelia(request);
	}

	/// <summary>
	/// Hides the lock and add markers, then builds or reuses the "Icon" child. An existing Icon is
	/// passed to GetIconByKey to be refilled; otherwise a new one is created. Renaming it "Icon"
	/// lets the next call find and reuse it. Nothing is drawn if the item id has no item record.
	/// </summary>
	private void ShowHeroTreasure(TreasureProxy.TreasureData data)
	{
		UISprite lockSprite = treasureBtn.gameObject.GetComponentByLocalPath<UISprite>("BG/Lock");
		UISprite addSprite = treasureBtn.gameObject.GetComponentByLocalPath<UISprite>("BG/Add");
		lockSprite.gameObject.SetActive(false);
		addSprite.gameObject.SetActive(false);
		SanGuo.DB.Item item = DBStore.instance.getItem(data.GetTreasureItemID);
		Transform icon = null;
		icon = treasureBtn.gameObject.GetComponentByLocalPath<Transform>("BG/Icon");
		Transform iconParent = treasureBtn.gameObject.GetComponentByLocalPath<Transform>("BG");
		if (!(item != null))
		{
			return;
		}
		icon = ((!(icon != null)) ? Game.GetResourceManager().GetIconByKey(null, item.ItemID, IconType.ItemIcon, 30, IconSize.Thick).transform : Game.GetResourceManager().GetIconByKey(icon.gameObject, item.ItemID, IconType.ItemIcon, 30, IconSize.Thick).transform);
		icon.GetComponent<UIIconManager>().SetBGSpriteActive(false);
		icon.GetComponent<UIIconManager>().ShowIconFrameColor((int)data.GetTreasureColor);
		icon.GetComponent<UIIconManager>().SetNewHeroLv(data.GetTreasureLevelDB.Level);
		// The icon's collider is turned off so the icon does not catch clicks meant for the BG
		// handler.
		icon.GetComponent<BoxCollider>().enabled = false;
		icon.transform.parent = iconParent.transform;
		icon.transform.localScale = Vector3.one;
		icon.transform.localPosition = Vector3.zero;
		icon.name = "Icon";
		icon.gameObject.SetActive(true);
	}

	/// <summary>
	/// Empty-slot state. While the treasure feature is locked by player level, the whole button is
	/// hidden. When unlocked, the add marker and the select window appear only if TreasureAddBl is
	/// set; otherwise clicking posts the Treasure0024 notice.
	/// </summary>
	private void ShowBagTreasure()
	{
		Transform icon = treasureBtn.gameObject.GetComponentByLocalPath<Transform>("BG/Icon");
		if (icon != null)
		{
			icon.gameObject.SetActive(false);
		}
		UISprite lockSprite = treasureBtn.gameObject.GetComponentByLocalPath<UISprite>("BG/Lock");
		UISprite addSprite = treasureBtn.gameObject.GetComponentByLocalPath<UISprite>("BG/Add");
		TreasureProxy treasureProxy = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
		if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TREASURE, 0))
		{
			lockSprite.gameObject.SetActive(false);
			if (treasureProxy.TreasureAddBl)
			{
				addSprite.gameObject.SetActive(true);
				UIEventListener.Get(treasureBtn.gameObject.GetComponentByLocalPath<Transform>("BG").gameObject).onClick = MSGAttireTreasure;
			}
			else
			{
				addSprite.gameObject.SetActive(false);
				UIEventListener.Get(treasureBtn.gameObject.GetComponentByLocalPath<Transform>("BG").gameObject).onClick = delegate
				{
					Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Treasure0024"));
				};
			}
		}
		else
		{
			lockSprite.gameObject.SetActive(true);
			addSprite.gameObject.SetActive(false);
			treasureBtn.gameObject.SetActive(false);
		}
	}
}
