/*
 * Fills a campaign stage panel from a PVEProxy.ChapterScene and sends its buttons to battle,
 * formation, sweep and attempt-reset requests. ShowSceneWnd is the entry point. It sets the static
 * stamina cost, works out chapterID, stores the scene in mSceneInfo, then calls ShowSceneInfo for
 * experience and rewards and InitSweepCount for sweep counts and the reset panel. Later handlers
 * read that state. Stages that list reset prices cap battles and sweeps at FightMaxTimes. Once a
 * sweep request is sent, sweepHasShow stays false, so further sweep clicks return at once until it
 * is set true again.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class ChapterSceneWndComponent : MonoBehaviour {
	public UILabel sceneName;
	public UILabel powerUse;
	public UILabel sweepSignNum;
	public UILabel sweepBtnNumLabel;
	public UILabel sceneDescLabel;
	public UILabel coinLabel;
	public UILabel roleExpLabel;
	public UILabel heroExpLabel;
	public UIButton closeBtn;
	public UIButton sweepBtn;
	public UIButton battleBtn;
	public UIButton embattleBtn;
	public List<UISprite> stars;
	public GameObject sweepInfoObj;
	public UIGrid rewardGrid;
	public UISprite monsterIcon;
	public UILabel fightPower;
	public UILabel willGetRewardLabel;
	public GameObject talkObj;
	public UISprite talkSprite;
	public UILabel talkLabel;
	public GameObject resetInfoObj;
	public UILabel resetCountLabel;
	public UIButton resetBtn;
	public UILabel resetBtnLabel;
	public UIButton oneSweepBtn;
	public UISprite hardLevelSceneNameBG;
	/// <summary>
	/// Stamina for one attempt. It is static, so every ShowSceneWnd call overwrites it for all
	/// instances with the scene's SpiritNeed. Sweep checks multiply it by the number of runs.
	/// </summary>
	private static int ONE_FIGHT_POWER_COST = 1;

	private List<PVEProxy.ChapterScene> listScenes;
	private int sweepCount;
	private int curStar;
	private int currentSweepNum;
	private int chapterID;


	/// <summary>
	/// Public so the owning window can replace it with fresh scene data on refresh; every handler
	/// reads counts from it.
	/// </summary>
	public PVEProxy.ChapterScene mSceneInfo;
	/// <summary>
	/// Runs asked for by the multi-sweep button: 10 for stages without reset prices, otherwise the
	/// attempts left.
	/// </summary>
	private int mShowSweepCount;

	/// <summary>
	/// Gate for sweep requests: _clickSweep returns at once while it is false and clears it just
	/// before sending.
	/// </summary>
	public bool sweepHasShow = true;

	/// <summary>
	/// Only the fixed buttons are wired here; the sweep, monster and reset handlers are attached
	/// later, once scene data is known.
	/// </summary>
	void Start()
	{

		UIEventListener.Get(closeBtn.gameObject).onClick = this.OnClickCloseBtn;
		UIEventListener.Get(battleBtn.gameObject).onClick = this.OnClickBattleBtn;
		UIEventListener.Get(embattleBtn.gameObject).onClick = this.OnClickEmBattleBtn;

	}

	public void OnClickSweepBtn(GameObject obj)
	{
		_clickSweep(mShowSweepCount);
	}

	/// <summary>
	/// Runs the same checks as OnClickBattleBtn but passes index into the formation window's open
	/// data. A failed stamina or level check, or a missing chapter row, ends the call without
	/// opening anything.
	/// </summary>
	public void OnClickBattleBtnGuide(int index)
	{
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP, ONE_FIGHT_POWER_COST, false))
		{
			Chapter chapter = DBStore.instance.getChapter(chapterID);
			if(chapter != null)
			{
				if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter.OpenLv, false))
				{
					// Only stages with reset prices are capped; for example FightMaxTimes 3 with
					// curFightCount 3 posts the cap message instead of opening the window.
					if(mSceneInfo.scene.FightResetDiamond.Count > 0)
					{
						if(mSceneInfo.curFightCount < mSceneInfo.scene.FightMaxTimes)
						{
							OpenEmbattleWnd(index);
						}
						else
						{
							Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("CustomsPointUI00000021"));

						}
					}
					else
					{
						OpenEmbattleWnd(index);
					}
				}
			}
		}
	}

	public void OnClickBattleBtn(GameObject obj)
	{
		if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP, ONE_FIGHT_POWER_COST, false))
		{
			Chapter chapter = DBStore.instance.getChapter(chapterID);
			if(chapter != null)
			{
				if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_LEVEL, chapter.OpenLv, false))
				{
					if(mSceneInfo.scene.FightResetDiamond.Count > 0)
					{
						if(mSceneInfo.curFightCount < mSceneInfo.scene.FightMaxTimes)
						{
							OpenEmbattleWnd();
						}
						else
						{
							Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("CustomsPointUI00000021"));
						}
					}
					else
					{
						OpenEmbattleWnd();
					}
				}
			}
		}
	}

	/// <summary>
	/// Builds PVE open data carrying the chapter and scene IDs; index stays 0 for normal clicks.
	/// </summary>
	private void OpenEmbattleWnd(int index = 0)
	{
		Game.GetAudioManager().PlayUIAudio(700005, 0);
		EmbattleSceneWnd.OpenEmbattleData d = new EmbattleSceneWnd.OpenEmbattleData();
		d.embattleType = EmbattleProxy.EmbattleType.PVE;
		d.value1 = chapterID;
		d.value2 = mSceneInfo.scene.ID;
		d.index = index;

		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, d, EUILayer.MaxLayer);
	}

	public void OnClickEmBattleBtn(GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0);
		// Sets both the static EmbattleProxy type and the open data to the main formation, with no
		// chapter or scene attached.
		EmbattleProxy.mEmbattleType = EmbattleProxy.EmbattleType.kMainFormId;
		EmbattleSceneWnd.OpenEmbattleData d = new EmbattleSceneWnd.OpenEmbattleData();
		d.embattleType = EmbattleProxy.EmbattleType.kMainFormId;

		Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, d, EUILayer.MaxLayer);
	}

	public void OnClickCloseBtn(GameObject obj)
	{
		// Hides this panel, closes the PVE scene window and clears the proxy's guide flag.
		gameObject.SetActive(false);
		Game.GetUIManager().CloseWnd(PVESceneWnd.NAME, false);
		PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		proxy.pveSceneFromGuide = false; 
		Game.GetAudioManager().PlayUIAudio(700007, 0);
	}

	public void ShowSceneWnd(PVEProxy.ChapterScene sceneInfo)
	{
		// Set first because UpdateExp and InitSweepCount, called below, use this cost.
		ONE_FIGHT_POWER_COST = sceneInfo.scene.SpiritNeed;
		sceneName.text = Game.GetLanguageByKey(sceneInfo.scene.NameID);

		// Stars below curStar get the lit sprite, and the next loop gives indices 4 down to
		// curStar the empty one, so curStar 2 lights 0–1 and empties 2–4. Both loops check
		// stars.Count, so fewer than five sprites are tolerated.
		for(int i = 0; i < sceneInfo.curStar; ++i)
		{
			if(i < stars.Count)
			{
				stars[i].spriteName = "Sanguo_UI_BFuben_Star";
			}
		}

        for(int i = 4; i >= sceneInfo.curStar; --i)
        {
            if(i < stars.Count)
            {
                stars[i].spriteName = "SG_UI_ACustomsPass_StarK";
            }
        }

		foreach(UISprite star in stars)
		{
			star.gameObject.SetActive(true);
		}

		// The sweep info shows only for stages whose totalStar equals the three-star value.
		if(sceneInfo.totalStar == (int)PVESceneStarType.STAR_3 && sweepInfoObj != null)
		{
			sweepInfoObj.SetActive(true);
		}
		else if(sweepInfoObj != null)
		{
			sweepInfoObj.SetActive(false);
		}

		PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
		// chapterID falls back to 0 when the scene has no chapter mapping; the battle handlers
		// then look up chapter 0.
		if(pveProxy.sceneToChapterDic.ContainsKey(sceneInfo.scene.ID))
		{
			chapterID = pveProxy.sceneToChapterDic[sceneInfo.scene.ID];
		}
		else
		{
			chapterID = 0;
		}

		// Stored before ShowSceneInfo and InitSweepCount because InitSweepCount reads mSceneInfo
		// rather than a parameter.
		mSceneInfo = sceneInfo;

		MonsterBase monster = DBStore.instance.getMonsterBase(mSceneInfo.scene.MonsterID);
		if(monster != null)
		{
			// If no atlas is found, the sprite name is applied to the atlas the icon already has.
			UIAtlas monsterIconAtlas = Game.GetResourceManager().GetIconAtlasByKey(monster.HeroIcon);
			if(monsterIconAtlas != null )
			{
				monsterIcon.atlas = monsterIconAtlas;
			}
			monsterIcon.spriteName = monster.HeroIcon;
			UIEventListener.Get(monsterIcon.gameObject).onClick = this.OnClickMonsterIcon;
		}

		fightPower.text = "[b]"+ mSceneInfo.scene.SuggestFighting.ToString();
		ShowSceneInfo(mSceneInfo);

		// 扫荡
		InitSweepCount();
	}

	public void OnClickMonsterIcon(GameObject go)
	{
		Game.GetAudioManager().PlayUIAudio(1001, 0);
		// Any pending auto-hide timer is removed first so an old timer can't hide a newly opened
		// bubble.
		if(talkObj.GetComponent<TimeDelay>() != null)
		{
			TimeDelay delay = talkObj.GetComponent<TimeDelay>();
			Destroy(delay);
			delay = null;
		}

		// Each click toggles the bubble: it opens with an 8-second auto-hide, or it hides at once.
		if(!talkObj.activeSelf)
		{
			MonsterBase monster = DBStore.instance.getMonsterBase(mSceneInfo.scene.MonsterID);
			if(monster!= null)
			{
				// Starts at least 40 wide; Update then widens it to the label width plus 40 as the
				// text lays out.
				if(talkSprite.width < 40)
				{
					talkSprite.width = 40;
				}
				talkSprite.height = talkSprite.GetAtlasSprite().height;
				talkObj.SetActive(true);
				talkLabel.gameObject.SetActive(true);
				talkLabel.text = Game.GetLanguageByKey(monster.MonsterSpeaking);
				talkObj.AddComponent<TimeDelay>().Init(8f, this.HideTalkObj);
			}
		}
		else
		{
			talkObj.SetActive(false);
			talkLabel.gameObject.SetActive(false);
		}
	}

	void Update()
	{
		// Width only grows here, which is why HideTalkObj resets it to 40 for the next showing.
		if(talkObj.activeSelf)
		{
			if(talkSprite.width < talkLabel.width + 40)
			{
				talkSprite.width = talkLabel.width + 40;
			}
		}
	}

	/// <summary>
	/// Callback of the TimeDelay timer: resets width and text, hides the bubble and removes the
	/// timer so a later click starts fresh.
	/// </summary>
	private void HideTalkObj()
	{
		talkSprite.width = 40;
		talkLabel.text = string.Empty;
		talkObj.SetActive(false);
		if(talkObj.GetComponent<TimeDelay>() != null)
		{
			TimeDelay delay = talkObj.GetComponent<TimeDelay>();
			Destroy(delay);
			delay = null;
		}
		talkLabel.gameObject.SetActive(false);
	}

	public void UpdateExp()
	{
		PlayerProxy proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		int level = proxy.level;
		RoleExp exp = DBStore.instance.getRoleExp(level);

		if(exp != null && roleExpLabel != null)
		{
			// Experience is the per-stamina rate for the player's level times the cost; a rate of
			// 5 with cost 6 shows 30.
			roleExpLabel.text = "[b]"+ (exp.ExpGetPerSpirit * ONE_FIGHT_POWER_COST).ToString();
			heroExpLabel.text = "[b]" + (exp.ExpSpiritHero * ONE_FIGHT_POWER_COST).ToString();
		}

		if(coinLabel != null)
		{
			// Coins come from the first NumGet entry, so every scene needs at least one.
			coinLabel.text = "[b]"+ mSceneInfo.scene.NumGet[0].count.ToString();
		}
	}

	public void ShowSceneInfo(PVEProxy.ChapterScene scene)
	{
		UpdateExp();
		// destroy all the rewards icon
		List<Transform> childList = rewardGrid.GetChildList();
		foreach(Transform child in childList)
		{
			child.parent = null;
			Destroy(child.gameObject);
		}
		rewardGrid.Reposition();

		Vector3 localScale = new Vector3(0.9f, 0.9f, 0.9f);
		Dropbox dropbox = DBStore.instance.getDropbox(scene.scene.DropBoxID);
		if(dropbox != null)
		{
			for(int i = 0; i < dropbox.Items.Count; ++i)
			{
				// At most four reward icons are shown.
				if(i >= 4)
				{
					break;
				}
				GameObject icon = IconManager.GetInstance().GetIconByKey(null, dropbox.Items[i].id, IconType.ItemIcon, 10, IconSize.Fine);
				icon.transform.parent = rewardGrid.transform;
				icon.transform.localScale = localScale;
				icon.transform.localPosition = Vector3.one;
				// The item ID is stored in the object name, and OnClickRewardIcon parses it back.
				icon.name = dropbox.Items[i].id.ToString();
				UIEventListener.Get(icon).onClick = this.OnClickRewardIcon;
			}

			// The "will get" label is hidden when the drop box is missing or has no items.
			if(dropbox.Items.Count == 0)
			{
				if(willGetRewardLabel != null)
				{
					willGetRewardLabel.gameObject.SetActive(false);
				}
			}
			else if(willGetRewardLabel != null)
			{
				willGetRewardLabel.gameObject.SetActive(true);
			}
		}
		else
		{
			if(willGetRewardLabel != null)
			{
				willGetRewardLabel.gameObject.SetActive(false);
			}
		}
		rewardGrid.Reposition();
		sceneDescLabel.text = "[b]" + Game.GetLanguageByKey(scene.scene.CarbonDec);
	}

	public void OnClickRewardIcon(GameObject go)
	{
		int itemID = 0;
		// A name that doesn't parse leaves itemID at 0, so no tip opens.
		int.TryParse(go.name, out itemID);
		if(itemID > 0)
		{
			VIPProxy proxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			if(proxy != null)
			{
				Game.GetAudioManager().PlayUIAudio(1001, 0);
				proxy.OpenTipById(itemID);
			}
		}
	}

	public void OnClickOneSweepBtn(GameObject go)
	{
		_clickSweep (Mathf.Min(1, mShowSweepCount));
	}

	/// <summary>
	/// Checks run in order: the gate, the player level against the RoleBase sweep level, full
	/// stars, a nonzero run count, then stamina for all runs.
	/// </summary>
	private void _clickSweep(int sweepCount)
	{
		if (sweepHasShow == false)
			return;
		PlayerProxy difficultProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

		int levelLimit = 12;
		RoleBase roleBase = DBStore.instance.getRoleBase((int)RoleBaseID.ROLE_ID_SWEEP_LEVEL);
		// TryParse writes 0 on failure, replacing the 12 set above.
		int.TryParse (roleBase.Value, out levelLimit);
		if (difficultProxy.level >= levelLimit) 
		{
			if(mSceneInfo.curStar >= mSceneInfo.totalStar)
			{
				// Zero runs happen when a capped stage has no attempts left; this posts the cap
				// message and stops.
				if (sweepCount == 0)
				{
					Game.GetAudioManager().PlayUIAudio(1002, 0);
					Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("CustomsPointUI00000021"));
					return;
				}
				// Stamina for every run is checked up front, so cost 6 and 10 runs needs 60.
				if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_AP, ONE_FIGHT_POWER_COST * sweepCount, false))
				{
					Game.GetAudioManager().PlayUIAudio(1001, 0);
					PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
					proxy.curSweepSceneID = ( uint)mSceneInfo.scene.ID;
					difficultProxy.hasPVESweep = true;
					
					// Refreshes the cached sweep item's count from the bag, or sets it to 0 if the
					// bag doesn't hold it.
					if(proxy.cacheSweepItemInfo != null)
					{
						PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME)as PlayerBagProxy;
						if(bagProxy.packItems.ContainsKey((uint)proxy.cacheSweepItemInfo.itemID))
						{
							proxy.cacheSweepItemInfo.curCount = (int)bagProxy.packItems[(uint)proxy.cacheSweepItemInfo.itemID].serverInfo.count;
						}
						else
						{
							proxy.cacheSweepItemInfo.curCount = 0;
						}
					}
					
					
					if(proxy != null)
					{
						// The gate closes and the method returns before the final line, so it
						// stays closed. Every failing path falls through and reopens it.
						sweepHasShow = false;
						proxy.SendReqPVESweep(chapterID, mSceneInfo.scene.ID, (ushort)sweepCount);
						return;
					}
				}
			}
			else 
			{
				Game.GetAudioManager().PlayUIAudio(1002, 0);
				Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("CustomsPointUI00000025"));
			}
		} 
		else 
		{
			Game.GetAudioManager().PlayUIAudio(1002, 0);
			Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKeyValue("CustomsPointUI00000024", levelLimit));
		}

		sweepHasShow = true;
	}

	public void InitSweepCount()
	{
		
		PlayerProxy difficultProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		sweepBtn.gameObject.SetActive(true);
		UIEventListener.Get(sweepBtn.gameObject).onClick = this.OnClickSweepBtn;
		UIEventListener.Get(oneSweepBtn.gameObject).onClick = this.OnClickOneSweepBtn;
		
		// Uses integer division, so 25 stamina at cost 6 gives 4.
		int value = difficultProxy.power / ONE_FIGHT_POWER_COST;
		
		PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;



		if(powerUse != null)
		{
			powerUse.text = "[b]" + ONE_FIGHT_POWER_COST.ToString();
			// The cost turns red when stamina is below one attempt.
			if(difficultProxy.power < ONE_FIGHT_POWER_COST)
			{
				powerUse.color = new Color(1, 0, 0);
			}
			else
			{
				powerUse.color = new Color(1, 1, 1);
			}
		}

		if(mSceneInfo.scene.FightResetDiamond.Count == 0)
		{
			mShowSweepCount = 10;
			resetInfoObj.SetActive(false);
		}
		else
		{
			resetInfoObj.SetActive(true);
			// Attempts left, floored at 0; for example max 3 with 5 used gives 0.
			int rCount = mSceneInfo.scene.FightMaxTimes - mSceneInfo.curFightCount;
			if(rCount < 0)
			{
				rCount = 0;
			}

			mShowSweepCount = (short)rCount;

			ShowSceneResetInfo();
		}

		string numStr = string.Empty;
		// The count is red when zero and green otherwise, then inserted into the localized label.
		if(mShowSweepCount == 0)
		{
			numStr = "[ff0000]" + mShowSweepCount.ToString() + "[-]";
		}
		else
		{
			numStr = "[00ff00]" + mShowSweepCount.ToString() + "[-]";
		}
		
		sweepBtnNumLabel.text = Game.GetLanguageByKeyValue("CustomsPointUI00000007", numStr);
	}

	public void ShowSceneResetInfo()
	{
		int rCount = mSceneInfo.scene.FightMaxTimes - mSceneInfo.curFightCount;
		if(rCount < 0)
		{
			rCount = 0;
		}
		// The reset button appears only after all attempts are used.
		if(rCount == 0)
		{
			resetBtn.gameObject.SetActive(true);
			// The price is picked by reset count and clamped to the last entry: with three prices
			// and curResetCount 5 it uses index 2.
			int index = mSceneInfo.curResetCount;
			if(mSceneInfo.curResetCount >= mSceneInfo.scene.FightResetDiamond.Count)
			{
				index = mSceneInfo.scene.FightResetDiamond.Count - 1;
			}
			int resetCost = mSceneInfo.scene.FightResetDiamond[index].count;
			resetBtnLabel.text = "[b]" + Game.GetLanguageByKey("CustomsPointUI00000020") + resetCost.ToString();

			// The handler captures resetCost and index when shown. It re-checks the reset count so
			// that once every priced reset is used, a click reports the limit instead of spending.
			UIEventListener.Get(resetBtn.gameObject).onClick = delegate (GameObject go)
			{
				if(mSceneInfo.curResetCount < mSceneInfo.scene.FightResetDiamond.Count)
				{
					if(ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, resetCost, false))
					{
						PlayerProxy pproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						// Records the diamond use with count 1, the cost and index + 1 as the
						// reset number before the request goes out.
						pproxy.SetDiamondUse(PlayerProxy.DiamondUse.RESET_PVE_FIGHTCOUNT, 1, resetCost, index + 1);

						PVEProxy proxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
						proxy.SendReqSceneReset((uint)mSceneInfo.scene.ID);
					}
				}
				else
				{
					Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("CustomsPointUI00000022"));
				}
			};
		}
		else
		{
			resetBtn.gameObject.SetActive(false);
		}

		resetCountLabel.text = "[b]" + rCount.ToString() + "/" + mSceneInfo.scene.FightMaxTimes.ToString();
	}
}
