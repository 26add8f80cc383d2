/*
 * Runs the forced-tutorial sub-steps for several features: home buildings, star fight, top battle,
 * army, trial, travel, ACPVE, recruit, active gift and relics. Each handler reads
 * guideProxy.topForceGuideStep.curSubGuideID and runs the branch for that id. A branch stores the
 * id in lastSubGuideID, then shows bottom tips or activates the hand-tip overlay. That branch's
 * callback performs the real UI action and calls ToNextGuide(true). Many branches wait with
 * TimeDelay so that windows opened by the previous step can be found through
 * Facade.RetrieveMediator. Some final steps also call guideProxy.ReadyForGuide, record a guide
 * point on the server and send BASE_WND_SHOW.
 */
using UnityEngine;
using SanGuo.DB;

public partial class GuideWnd : BaseWnd
{
	/// <summary>
	/// 处理大厅
	/// </summary>
	/// <param name="subGuideStep">Sub guide step.</param>
	public void HandleGuideHome(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// The home flow runs sub-steps 451 to 460. A null step, or an id without a branch, does
		// nothing and leaves lastSubGuideID unchanged.
		if (subGuideStep != null) 
		{
			if (guideProxy.topForceGuideStep.curSubGuideID == 451) 
			{
				// The opening step only acts when the main scene is loaded and MainSceneWnd is
				// open. Otherwise nothing is shown or recorded on this call.
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					// ShowBG of 1 gives true and any other value gives false. The guide only
					// advances when ShowBottomTips invokes the callback.
					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 452) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// After 0.2 s the interior menu is clicked if the main window exists. ToNextGuide
				// runs even when the main window is missing, so this step never stalls.
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator (MainSceneWnd.NAME) as MainSceneWnd;
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuInterior();
					}
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 453) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				// The screen collider is switched off only when the hand-tip callback runs. Unlike
				// step 452, the guide advances here only if MainSceneWnd is found, so a missing
				// window leaves the tutorial on step 453.
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					mGuideScreenCollider.SetActive (false);
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator (MainSceneWnd.NAME) as MainSceneWnd;
					if (mainSceneWnd != null){
						mainSceneWnd.OpenHome (null);
						ToNextGuide (true);
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 454) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Here the collider goes off at once, before the 0.3 s wait, instead of inside the
				// callback.
				mGuideScreenCollider.SetActive (false);
				Game.GetTimeManager().TimeDelay (0.3f, delegate() {
					PlayerHomeWnd playerHomeWnd = Facade.RetrieveMediator (PlayerHomeWnd.NAME) as PlayerHomeWnd;
					if (playerHomeWnd != null){
						// Building id 15 is used three times: the panel scrolls to it, the hand
						// tip is placed at GetBuildVector3FormId(15) with the position flag set to
						// true, and the callback clicks the same building. Steps that pass false
						// use a zero vector instead.
						playerHomeWnd.mHomeWndComp.SetPanelMoveVector3(15);
						mGuideHandTips.SetActive (true);
						mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, true, 
	                   	                                                                  playerHomeWnd.mHomeWndComp.GetBuildVector3FormId (15), true, 
	                   	delegate {
							playerHomeWnd.mHomeWndComp.OnClickBtnSprite(15);
							GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
							if (gameServerProxy != null)
							{
								// Guide point 45 is sent only when GameServerProxy is registered.
								// Advancing to the next step does not depend on it.
								gameServerProxy.SendRecordGuidePoint(45);
							} 
							ToNextGuide (true);
						});
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 455) {

				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// If PlayerHomeWnd is not found after 0.3 s, no hand tip is shown and the guide
				// does not advance.
				Game.GetTimeManager().TimeDelay (0.3f, delegate() {
					PlayerHomeWnd playerHomeWnd = Facade.RetrieveMediator (PlayerHomeWnd.NAME) as PlayerHomeWnd;
					if (playerHomeWnd != null){
						mGuideHandTips.SetActive (true);
						mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, 
	                   	                                                                  Vector3.zero, true, 
	                   	delegate {
							// The level-up request goes through the window's own home proxy for
							// building 15, the building selected in step 454.
							playerHomeWnd.mHomeWndComp.mHomeProxy.ReqFamilyLevelup(15);
							ToNextGuide (true);
						});
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 456) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.3f, delegate() {
					PlayerHomeWnd playerHomeWnd = Facade.RetrieveMediator (PlayerHomeWnd.NAME) as PlayerHomeWnd;
					if (playerHomeWnd != null){
						// Same as step 454 but for building 13, and without a server record.
						playerHomeWnd.mHomeWndComp.SetPanelMoveVector3(13);
						mGuideHandTips.SetActive (true);
						mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, true, playerHomeWnd.mHomeWndComp.GetBuildVector3FormId (13), true, 
	                   	delegate {
							playerHomeWnd.mHomeWndComp.OnClickBtnSprite(13);
							ToNextGuide (true);
						});
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 457) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.3f, delegate() {
					PlayerHomeWnd playerHomeWnd = Facade.RetrieveMediator (PlayerHomeWnd.NAME) as PlayerHomeWnd;
					if (playerHomeWnd != null){
						mGuideHandTips.SetActive (true);
						mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector3.zero, true, 
	                   	delegate {
							// Level-up request for building 13, the building selected in step 456.
							playerHomeWnd.mHomeWndComp.mHomeProxy.ReqFamilyLevelup(13);
							ToNextGuide (true);
						});
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 458) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.3f, delegate() {
					PlayerHomeWnd playerHomeWnd = Facade.RetrieveMediator (PlayerHomeWnd.NAME) as PlayerHomeWnd;
					if (playerHomeWnd != null){
						mGuideHandTips.SetActive (true);
						mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector3.zero, true, 
	                   	delegate {
							// The hand-tip click opens HomeChallengeWnd on the top UI layer. Step
							// 459 then looks for this window.
							Game.GetUIManager().OpenWnd(HomeChallengeWnd.NAME, true, true, false, EUILayer.MaxLayer);
							ToNextGuide (true);
						});
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 459) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The 1.0 s wait gives HomeChallengeWnd time to register. If it is still missing,
				// step 459 shows nothing and does not advance.
				Game.GetTimeManager().TimeDelay (1.0f, delegate() {
					HomeChallengeWnd homeChallengeWnd = Facade.RetrieveMediator (HomeChallengeWnd.NAME) as HomeChallengeWnd;
					if (homeChallengeWnd != null){
						mGuideHandTips.SetActive (true);
						mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector3.zero, true, 
	                   	delegate {
							// The battle id comes from HomeProxy.curBattleID. The embattle window
							// is opened with the HomeBattleForm type and that id in value1.
							HomeProxy homeProxy = Facade.RetrieveProxy (HomeProxy.NAME) as HomeProxy;
							EmbattleSceneWnd.OpenEmbattleData openData = new EmbattleSceneWnd.OpenEmbattleData();
							openData.embattleType = EmbattleProxy.EmbattleType.HomeBattleForm;
							openData.value1 = homeProxy.curBattleID;
							Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, false, false, openData, EUILayer.MaxLayer);
							ToNextGuide (true);
						});
					}
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 460) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The closing tips of the home flow appear after a 1.0 s delay. Their callback is
				// the only place this flow advances past 460.
				Game.GetTimeManager().TimeDelay (1.0f, delegate() {
					ShowBottomTips(subGuideStep, () => {
						ToNextGuide (true);
					},subGuideStep.ShowBG == 1 ? true : false);
				});
			}
		}
	}

	public void HandleGuideStarFight(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// Star fight flow, sub-steps 201 to 204, following the same pattern: gated tips, menu
		// click, hand tip, then closing tips.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 201) 
			{
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 202) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					// A direct cast is used here instead of as. A missing mediator still gives
					// null, but a mediator of another type would throw instead of being skipped.
					MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator (MainSceneWnd.NAME);
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuActivity();
					}
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 203) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					mGuideScreenCollider.SetActive (false);
					// starFightWnd is a field of this class, not looked up from the Facade. Its
					// challenge action runs before the guide advances.
					starFightWnd.OnClickStarChallange();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 204) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive (false);
				// The collider is turned off at once, and the closing tips follow after 1.0 s.
				Game.GetTimeManager().TimeDelay (1.0f, delegate() {
					ShowBottomTips(subGuideStep, () => {
						ToNextGuide (true);
					},subGuideStep.ShowBG == 1 ? true : false);
				});
			}
		}
	}

	public void HandleTopBattle(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// Top battle flow, sub-steps 231 to 237. Steps 233 to 236 each click one challenge on
		// starFightWnd in turn (top, second, third, fourth), each as its own hand-tip step.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 231) 
			{
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 232) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					// Same activity-menu step as the other flows: ToNextGuide runs whether or not
					// the main window was found.
					MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator (MainSceneWnd.NAME);
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuActivity();
					}
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 233) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					mGuideScreenCollider.SetActive (false);
					starFightWnd.OnClickTopChallange();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 234) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The collider goes off before the second-challenge hand tip is shown. It stays
				// off for steps 235 and 236, since they do not touch it.
				mGuideScreenCollider.SetActive (false);
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnClickSecondChallange();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 235) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnClickThirdChallange();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 236) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnClickFourthChallange();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 237) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive (false);
				// The closing tips show at once here, with no delay, unlike the star fight and
				// trial flows.
				ShowBottomTips (subGuideStep, () => {
					ToNextGuide (true);
				}, subGuideStep.ShowBG == 1 ? true : false);
			}
		}
	}

	public void HandleGuideArmy(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// Army flow, sub-steps 151 to 154: gated tips, activity menu, army button hand tip, then
		// closing tips.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 151) 
			{
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 152) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator (MainSceneWnd.NAME);
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuActivity();
					}
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 153) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					// The army action runs inside the hand-tip callback, so the button is only
					// pressed after the player taps the highlighted spot.
					starFightWnd.OnClickArmy();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 154) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive (false);
				// The collider goes off just before the final tips, which show with no delay.
				ShowBottomTips (subGuideStep, () => {
					ToNextGuide (true);
				}, subGuideStep.ShowBG == 1 ? true : false);
			}
		}
	}

	public void HandleGuideTrial(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// Trial flow, sub-steps 221 to 224, laid out like the star fight flow with the trial
		// button in step 223.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 221) 
			{
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 222) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator (MainSceneWnd.NAME);
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuActivity();
					}
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 223) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnClickTrial();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 224) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The collider goes off at once, and the closing tips wait 1.0 s.
				mGuideScreenCollider.SetActive (false);
				Game.GetTimeManager().TimeDelay (1.0f, delegate() {
					ShowBottomTips(subGuideStep, () => {
						ToNextGuide (true);
					},subGuideStep.ShowBG == 1 ? true : false);
				});
			}
		}
	}

	public void HandleTravel(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// Travel flow, sub-steps 431 to 434, laid out like the trial flow but clicking
		// OnClickTravel in step 433.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 431) 
			{
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 432) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator (MainSceneWnd.NAME);
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuActivity();
					}
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 433) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnClickTravel();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 434) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideScreenCollider.SetActive (false);
				// The closing tips appear 1.0 s after the collider is turned off.
				Game.GetTimeManager().TimeDelay (1.0f, delegate() {
					ShowBottomTips(subGuideStep, () => {
						ToNextGuide (true);
					},subGuideStep.ShowBG == 1 ? true : false);
				});
			}
		}
	}

	public void HandleGuideACPVE(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// ACPVE flow, sub-steps 141 to 146. After the ACPVE button, steps 144 and 145 open the
		// horse place and add to its embattle, each behind a hand tip.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 141) 
			{
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();

					ShowBottomTips (subGuideStep, () => {
						ToNextGuide (true);
					}, subGuideStep.ShowBG == 1 ? true : false);
				}
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 142) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.2f, delegate() {
					MainSceneWnd mainSceneWnd = (MainSceneWnd)Facade.RetrieveMediator (MainSceneWnd.NAME);
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuActivity();
					}
					ToNextGuide (true);
				});
			}
			else if (guideProxy.topForceGuideStep.curSubGuideID == 143) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnClickACPVE();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 144) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The collider is turned off here and is not touched again in steps 145 and 146.
				mGuideScreenCollider.SetActive (false);
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnHorsePlaceOpen();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 145) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					starFightWnd.OnHorsePlaceAddEmbattle();
					ToNextGuide (true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 146) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The last ACPVE step only shows tips; it does not change the collider or call
				// ReadyForGuide.
				ShowBottomTips (subGuideStep, () => {
					ToNextGuide (true);
				}, subGuideStep.ShowBG == 1 ? true : false);
			}
		}
	}

	private void HandleGuideRecruit(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		// Recruit flow, sub-steps 21 to 24. Step 21 has the same scene and window gate as the
		// other opening steps.
		if (subGuideStep != null) {
			if (guideProxy.topForceGuideStep.curSubGuideID == 21) {
				if (Game.GetScenesManager().IsSceneLoaded (MainScene.NAME) 
					&& Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME)) {
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					ClearAllWnd ();
					ShowBottomTips (subGuideStep, delegate() {
						ToNextGuide(true);
					},subGuideStep.ShowBG == 1 ? true : false);
				}
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 22) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				// The recruit button on starFightWnd is pressed only in the callback, when the
				// player taps the hand tip.
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false,Vector2.zero, true, delegate {
					starFightWnd.OnClickRecruit();
					ToNextGuide(true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 23) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				Game.GetTimeManager().TimeDelay (0.3f, delegate() {
					// After 0.3 s the random recruit view's action is triggered with a callback.
					// The guide advances only when that callback fires, not right after the call.
					recuritWnd.mRandomHeroRecruitView.OnClickAction(delegate(){
						ToNextGuide(true);
					});
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 24) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Step 24 has no UI of its own: it advances at once, then calls ReadyForGuide,
				// then records guide point 5 if the server proxy exists.
				ToNextGuide(true);
				guideProxy.ReadyForGuide();
				GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
				if (gameServerProxy != null)
				{
					gameServerProxy.SendRecordGuidePoint(5);
				}
			}
		}
	}

	private void HandleGuideActiveGift(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		if (subGuideStep != null) {
			// Active gift flow, sub-steps 251 to 254. Unlike the other opening steps, 251 has no
			// scene check and no ClearAllWnd.
			if (guideProxy.topForceGuideStep.curSubGuideID == 251) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ShowBottomTips (subGuideStep, delegate() {
					ToNextGuide(true);
				},subGuideStep.ShowBG == 1 ? true : false);
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 252) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false,Vector2.zero, true, delegate {
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator (MainSceneWnd.NAME) as MainSceneWnd;
					if(mainSceneWnd != null)
					{
						// The gift window opens only when MainSceneWnd is found, but ToNextGuide
						// runs either way. So a missing main window moves to step 253 with no gift
						// window open.
						Game.GetUIManager().OpenWnd (PlayerActiveGiftWnd.NAME, true, true,true, EUILayer.MaxLayer);
					}
					ToNextGuide(true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 253) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					PlayerActiveGiftWnd activeGiftWnd = Facade.RetrieveMediator (PlayerActiveGiftWnd.NAME) as PlayerActiveGiftWnd;
					if(activeGiftWnd != null)
					{
						// The reward click and guide point 18 both need the gift window. Advancing
						// does not, because ToNextGuide is outside that check.
						activeGiftWnd.OnClickgetReward();
						GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
						if (gameServerProxy != null)
						{
							gameServerProxy.SendRecordGuidePoint(18);
						}
					}
					ToNextGuide(true);
				});
			}else if (guideProxy.topForceGuideStep.curSubGuideID == 254) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ShowBottomTips (subGuideStep, delegate() {
					// The closing callback advances, calls ReadyForGuide, then sends
					// BASE_WND_SHOW, in that order.
					ToNextGuide (true);
					guideProxy.ReadyForGuide();
					SendNotification((int)BaseWnd.WndCommands.BASE_WND_SHOW);
				},subGuideStep.ShowBG == 1 ? true : false);
			}
		}
	}

	private void HandleGuideShenQi(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
	{
		if (subGuideStep != null) {
			// Relics flow, sub-steps 281 to 284. The interior menu click happens in the tips
			// callback, when the tips close, rather than after a timed delay as in step 452.
			if (guideProxy.topForceGuideStep.curSubGuideID == 281) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ShowBottomTips (subGuideStep, delegate() {
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator (MainSceneWnd.NAME) as MainSceneWnd;
					if (mainSceneWnd != null){
						mainSceneWnd.ClickMenuInterior();
					}
					ToNextGuide(true);
				},subGuideStep.ShowBG == 1 ? true : false);
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 282) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator (MainSceneWnd.NAME) as MainSceneWnd;
					if(mainSceneWnd != null)
					{
						// The relic info request is sent before RelicsWnd opens. The sound,
						// request and window all depend on MainSceneWnd being found, while
						// advancing does not.
						Game.GetAudioManager().PlayUIAudio(1001);
						RelicsProxy.SendReqRelicsInfo();
						Game.GetUIManager().OpenWnd (RelicsWnd.NAME, true, true, true, EUILayer.MaxLayer);
					}
					ToNextGuide(true);
				});
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 283) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Plain tips step between opening the relics window and unlocking a relic.
				ShowBottomTips (subGuideStep, delegate() {
					ToNextGuide(true);
				},subGuideStep.ShowBG == 1 ? true : false);
			} else if (guideProxy.topForceGuideStep.curSubGuideID == 284) {
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive (true);
				mGuideHandTips.GetComponent<UI_GuideHandTips> ().SetSubGuideStep (subGuideStep, false, Vector2.zero, true, delegate {
					// Every closing action sits inside the RelicsWnd check: unlock, guide point
					// 40, ToNextGuide, ReadyForGuide and BASE_WND_SHOW. If the window is missing,
					// the tap does nothing and the guide stays on step 284.
					RelicsWnd relicsWnd = Facade.RetrieveMediator (RelicsWnd.NAME) as RelicsWnd;
					if(relicsWnd != null)
					{
						relicsWnd.mRelicsCpm.MSGUnLock(null);
						GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
						if (gameServerProxy != null)
						{
							gameServerProxy.SendRecordGuidePoint(40);
						}
						ToNextGuide(true);
						guideProxy.ReadyForGuide();
						SendNotification((int)BaseWnd.WndCommands.BASE_WND_SHOW);
					}
				});
			}
		}
	}
}
