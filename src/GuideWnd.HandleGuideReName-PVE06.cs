/*
 * Runs the scripted tutorial steps for renaming, hero levelling, equipment and five puzzle-battle
 * rounds, with one handler per guide group. Each handler reads the current sub-step from
 * guideProxy.topForceGuideStep.curSubGuideID and stores it in lastSubGuideID. It then shows a
 * bottom tip, points a hand at a control through mGuideHandTips, or schedules a short delay. The
 * player's tap runs a callback that performs the demo action, such as opening a window, pressing
 * an upgrade button, or spawning bombs or a box on the BattleMap, and then calls
 * ToNextGuide(true). Many callbacks advance only when the needed window or scene is present, so a
 * tap in the wrong state leaves the step where it is.
 */
using UnityEngine;
using SanGuo.DB;

public partial class GuideWnd : BaseWnd
{
	/// <summary>
	/// Handles the rename group and does nothing when subGuideStep is null. Each recognised
	/// sub-step returns right after its work, so at most one branch runs per call.
	/// </summary>
	private void HandleGuideReName (GuideProxy guideProxy , GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			// The rename window is opened only while the main scene window is up. If that check
			// fails, the method returns without recording the step. This branch never calls
			// ToNextGuide itself, so the step does not advance here.
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_RENAME_SHOW_MAINWND) {
				if (Game.GetUIManager().IsWndOpen (MainSceneWnd.NAME))
				{
					// True when the rename window is not open yet, or is open but still in its
					// opening phase. The open request is skipped only once the window is fully
					// open.
					if (!Game.GetUIManager().IsWndOpen(ChangeNameWnd.NAME) || Game.GetUIManager().IsWndOpening(ChangeNameWnd.NAME))
					{
						lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
						// The boxed true is passed to the window as its open argument, and the
						// window is placed on the topmost UI layer.
						Game.GetUIManager().OpenWnd(ChangeNameWnd.NAME, true, true , (object)true , EUILayer.MaxLayer);
						GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
						if (gameServerProxy != null)
						{
							// Reports the name-confirmation milestone right after the window is
							// requested. If GameServerProxy cannot be retrieved, the report is
							// simply skipped.
							gameServerProxy.SendRecordGuidePoint((int)GuideProxy.ERecordStepPoint.ERSP_CONFIRM_NAME);
						}
					}
				}
				return;
			}
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_RENAME_SHOW_PANTHEON) //豪杰榜介绍
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The tip background is shown only when ShowBG is exactly 1; any other value hides
				// it. Tapping the tip advances to the next sub-step.
				ShowBottomTips(subGuideStep, () => {ToNextGuide(true);} , subGuideStep.ShowBG == 1 ? true : false);
				return ;
			}
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_RENAME_SHOW_PVE) 
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Order inside the callback: the guide advances first, then
                // guideProxy.ReadyForGuide() runs, then RESPONSE_GUIDE is posted. All three
                // happen only after the player dismisses this tip.
                ShowBottomTips(subGuideStep, () => {
                    ToNextGuide(true);
                    guideProxy.ReadyForGuide();
                    //推送
                    SendNotification(GuideRequest.RESPONSE_GUIDE);
                } , subGuideStep.ShowBG == 1 ? true : false);
                return;
            }
		}
	}

	
	
	/// <summary>
	/// Handles the hero levelling group: intro tip, hand on the hero list entry, hand on a hero
	/// slot, upgrade button, max-level button and a closing tip. GuideProxy.inHeroGuide is a static
	/// flag set at the first step and cleared at the last, so it stays true across every call in
	/// between. Each branch returns after its work.
	/// </summary>
	private void HandleGuideHeroLevel(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
            //关闭云游商人
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_HEROLEVEL_SHOW_COLLIDER)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                GuideProxy.inHeroGuide = true;
                // Closes open windows before the intro tip, so the later hand pointers are shown
                // over the bare main screen.
                ClearAllWnd();
				ShowBottomTips(subGuideStep , ()=> {ToNextGuide(true);} , subGuideStep.ShowBG == 1 ? true : false);
				return ;
			}
            //点开众将界面
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_HEROLEVEL_SHOW_HANDTIP)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				
				//显示右边箭头指向
				mGuideHandTips.SetActive(true);
				// The tap plays a UI sound, asks the server for the hero list and opens the hero
				// list window with the hero's slot index passed as a string. The guide advances
				// even when the main scene mediator is missing, in which case no window opens.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep , false, Vector3.zero , true, () => {
					MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
					if (mainSceneWnd != null)
					{
                        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy ;
                        // SetHeroIndex returns the slot index used for hero 10020004. The next
                        // step uses the same id to compute where the hand goes.
                        int heroIndex = heroProxy.SetHeroIndex(10020004) ;
                        Game.GetAudioManager().PlayUIAudio(1001);
                        if (heroProxy != null)
                        {
                            heroProxy.SendReqHeroList () ;
                        }
                        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true ,  ""+heroIndex , EUILayer.MaxLayer);
					}
					ToNextGuide(true);
				});				
				return ;
			}
            //点击关羽
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_HEROLEVEL_WAIT_ALLHOW)
			{
				//等AllHero打开
				if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
				{
					// Reached only once the hero list window is open. Until then the method
					// returns without recording the step or showing a hand.
					lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
					mGuideHandTips.SetActive(true);
					HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy ;
					int heroIndex = heroProxy.SetHeroIndex(10020004) ;
					// Places the hand over the hero's cell in a six-column grid: x starts at -300
					// and moves 120 per column, y starts at 170 and drops 170 per row, and the
					// size is 200 by 200. For index 8, column 8 % 6 = 2 gives x = -60 and row 8 /
					// 6 = 1 gives y = 0, so the string is "-60,0,200,200". This overwrites the
					// configured position on the GuideSubStep object itself.
					subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200" , -300 + heroIndex % 6 * 120 , 170 - heroIndex / 6 * 170) ;
					mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep , false, Vector3.zero , true, () => {
						AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
						// The tap selects the hero inside the list through GuideHero before
						// advancing.
						allHeroWnd.mAllHero.GuideHero () ;
						ToNextGuide(true);
					});	
				}
				// Returns in both cases, so a closed hero list only postpones this step and never
				// lets a later branch run.
				return ;
			}
            //点击升级
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_HEROLEVEL_CLICK_HERO_UPGRADE)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				// The hand callback does the real work. The tap is acted on only when the hero
				// scene is in the expected state.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep , false, Vector3.zero , true, () => {
					HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
					// The upgrade is triggered only while the hero scene window is open and its
					// main hero panel is active. Otherwise the tap neither presses anything nor
					// advances.
					if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
					{
						// Calls the hero info panel's upgrade handler directly with a null
						// argument.
						heroSceneWnd.mHeroSceneWndComp.currentHeroInfo.MSGHeroUpgrade(null) ;
						ToNextGuide(true);
					}
				});
				return ;
			}
            //点击满级
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_HEROLEVEL_CLICK_HERO_UPGRADETOMAX)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep , false, Vector3.zero ,true, () => {
					HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
					// Unlike the previous step, this one checks that the mediator is non-null
					// rather than that the main hero panel is active.
					if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd != null)
					{
						// Levels the hero to max and then advances. The max-level milestone is
						// reported after ToNextGuide has run.
						heroSceneWnd.mHeroSceneWndComp.currentHeroInfo.heroUpgradeLevelWnd.HeroLevelUpMax(null);
						ToNextGuide(true);
                        GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            gameServerProxy.SendRecordGuidePoint((int)GuideProxy.ERecordStepPoint.ERSP_MAXHERO_LEVEL);
                        }
					}
				});
				return ;
			}
            //点击确定
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_HEROLEVEL_UPGRADE_MESSAGE)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // This closing tip always shows its background, because it passes true instead of
                // reading ShowBG. Dismissing it advances and clears GuideProxy.inHeroGuide, which
                // ends the hero guide span.
                ShowBottomTips(subGuideStep, () => 
                {
                    ToNextGuide(true);
                    GuideProxy.inHeroGuide = false;
                },true);	
				return ;
			}
		}
	}

    //装备教学
    private void HandleGuideArms(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // Handles the equipment group. Its first three steps repeat the levelling flow (intro,
        // hero list, hero slot). The fourth step points at the equipment handler instead of
        // upgrade, and the closing tip reports the equipment milestone. It sets and clears the
        // same static GuideProxy.inHeroGuide flag and returns after each branch.
        if (subGuideStep != null)
        {
            //关闭云游商人
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_ARMS_SHOW_COLLIDER)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The same flag is also set by the levelling group. Both groups clear it only at
                // their closing tip.
                GuideProxy.inHeroGuide = true;
                // Clears open windows so the following hand pointers start from the main screen.
                ClearAllWnd();
                ShowBottomTips(subGuideStep, () => { ToNextGuide(true); }, subGuideStep.ShowBG == 1 ? true : false);
                return;
            }
            //点开众将界面
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_ARMS_SHOW_HANDTIP)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                //显示右边箭头指向
                mGuideHandTips.SetActive(true);
                // Same behaviour as the levelling hand step: play a sound, request the hero list,
                // open the hero list window at hero 10020004's slot, then advance.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        int heroIndex = heroProxy.SetHeroIndex(10020004);
                        Game.GetAudioManager().PlayUIAudio(1001);
                        if (heroProxy != null)
                        {
                            heroProxy.SendReqHeroList();
                        }
                        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, "" + heroIndex, EUILayer.MaxLayer);
                    }
                    ToNextGuide(true);
                });
                return;
            }
            //点击关羽
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_ARMS_WAIT_ALLHOW)
            {
                //等AllHero打开
                if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                {
                    // Recorded only after the hero list window is open. Before that, this branch
                    // returns without changing anything.
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int heroIndex = heroProxy.SetHeroIndex(10020004);
                    // Same grid placement as in the levelling group. Index 0 gives
                    // "-300,170,200,200" and index 7 gives "-180,0,200,200".
                    subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + heroIndex % 6 * 120, 170 - heroIndex / 6 * 170);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                    {
                        AllHeroWnd allHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        // Selects the hero in the list, then moves to the equipment step.
                        allHeroWnd.mAllHero.GuideHero();
                        ToNextGuide(true);
                    });
                }
                return;
            }
            //点击装备
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_ARMS_CLICK_HERO_UPGRADE)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    // The equipment action runs only with the hero scene window open and its main
                    // hero panel active. Otherwise the tap does nothing.
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                    {
                        // Calls the hero info panel's equipment handler with a null argument, then
                        // advances.
                        heroSceneWnd.mHeroSceneWndComp.currentHeroInfo.MSGArmsBtn(null);
                        ToNextGuide(true);
                    }
                });
                return;
            }
            //点击确定
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.GUIDE_ARMS_UPGRADE_MESSAGE)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Unlike the levelling group, the milestone is reported before ToNextGuide, and
                // the flag is cleared last. The background is always shown.
                ShowBottomTips(subGuideStep, () =>
                {
                    GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint((int)GuideProxy.ERecordStepPoint.ERSP_FINISH_ARMS_GUIDE);
                    }

                    ToNextGuide(true);
                    GuideProxy.inHeroGuide = false;
                }, true);
                return;
            }
        }
    }

    /// <summary>
    /// Handles the first puzzle-battle round. Most branches do not return, so after one branch
    /// runs, the remaining checks are still tested against the same curSubGuideID. Only the delay
    /// step returns. Battle demo actions go to the BattleMap entity taken from the model assembly.
    /// </summary>
    private void HandleGuidePVE02(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            //PVE_GUIDE_HIDE = 31
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_HIDE
                && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
            {
                // Reached only when MainScene is loaded and its window is open. Otherwise this
                // step is skipped for the call and lastSubGuideID keeps its previous value.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Closing windows first leaves only the battle scene under the tip.
                ClearAllWnd();
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);
                },subGuideStep.ShowBG == 1 ? true : false);
            }
            //PVE_GUIDE_BOXTIP = 32
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_BOXTIP)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // No tip or hand is shown here. The guide advances by itself 0.2 seconds later.
                Game.GetTimeManager().TimeDelay(0.2f,()=>
                {
                    ToNextGuide(true);
                },null);
                return;
            }
            //PVE_GUIDE_BOMB = 33
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_BOMB)
            {
                mGuideHandTips.SetActive(true);
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The tap spawns the demo bomb and advances, but only while the main scene
                // mediator exists and MainScene is loaded. Otherwise the tap is ignored and the
                // step stays.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
                    {
                        BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
                        battleMap.OnGuideBomb(100,200);
                        ToNextGuide(true);
                    }

                });
            }
            //PVE_GUIDE_OPTION_SELECT_PERSON = 34
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PERSON)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // mGuideScreenCollider is switched off before the hand appears in the selection
                // steps. The bomb and box steps leave it unchanged.
                mGuideScreenCollider.SetActive(false);
                mGuideHandTips.SetActive(true);
                // Plain tap-to-advance: the callback does nothing except move to the next
                // sub-step.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    ToNextGuide(true);
                });
            }
            //PVE_GUIDE_GIRL_MOVE_TO_BOX = 35
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_GIRL_MOVE_TO_BOX)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // The box demo and the advance happen only under the same mediator and scene
                // checks as the bomb step.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
                    {
                        BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
						//来个假的宝箱将路点给画出来
						battleMap.OnGuideBox();
						ToNextGuide(true);
                    }

                });
            }
            //PVE_GUIDE_OPTION_SELECT_TGIRL = 36
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_TGIRL)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideScreenCollider.SetActive(false);
                // Same tap-to-advance pattern with the screen collider off.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    ToNextGuide(true);
                });
            }
            //PVE_GUIDE_OPTION_GO = 37
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_GO)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideScreenCollider.SetActive(false);
                // The go step still waits for a tap on the hand before advancing.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    ToNextGuide(true);
                });
            }
            //PVE_GUIDE_OPTION_OK = 38
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_OK)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideScreenCollider.SetActive(false);
                // Final confirmation of the round, handled as a plain tap-to-advance.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
                {
                    ToNextGuide(true);
                });
            }
        }
    }
	/// <summary>
	/// Handles the second battle round with the *2 sub-step ids. The order is intro tip, 0.2-second
	/// delay, multi-bomb demo, person selection, box demo, selection, go and confirmation. Only the
	/// go step differs from the first round: it shows no hand and advances immediately.
	/// </summary>
	private void HandleGuidePVE03(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			//PVE_GUIDE_HIDE2 = 291
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_HIDE2
				&& Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
			{
				// Same gating as the first round's intro: MainScene must be loaded and its window
				// open.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Clears windows so the tip sits over the battle scene.
				ClearAllWnd();
				ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide(true);
					},subGuideStep.ShowBG == 1 ? true : false);
			}
			//PVE_GUIDE_3BOMB = 292
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_3BOMB)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Advances after 0.2 seconds with nothing shown, then returns.
				Game.GetTimeManager().TimeDelay(0.2f,()=>
					{
						ToNextGuide(true);
					},null);
				return;
			}
			//PVE_GUIDE_3BOMBAPPERS = 293
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_3BOMBAPPERS)
			{
				mGuideHandTips.SetActive(true);
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// The hand callback runs the multi-bomb demo under the usual checks.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							// OnGuideBombs takes the place of the first round's single-bomb call.
							// It runs only while the main scene mediator exists and MainScene is
							// loaded.
							battleMap.OnGuideBombs(200,200);
							ToNextGuide(true);
						}
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PERSON2 = 294
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PERSON2)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Screen collider off before pointing at the person to select.
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_GIRL_MOVE_TO_BOX2 = 295
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_GIRL_MOVE_TO_BOX2)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				// The box demo runs and the guide advances only under the same mediator and scene
				// checks.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							//来个假的宝箱将路点给画出来
							battleMap.OnGuideBox();
							ToNextGuide(true);
						}
						
					});
			}
			//PVE_GUIDE_OPTION_SELECT_TGIRL2 = 296
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_TGIRL2)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Tap-to-advance with the screen collider off.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_GO2 = 297
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_GO2)
			{
				// Advances immediately and returns, so the player sees no hand and makes no tap
				// for this step.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ToNextGuide(true);
				return;
			}
			//PVE_GUIDE_OPTION_OK2 = 298
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_OK2)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Last step of the round; the tap only advances.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
		}
	}
	/// <summary>
	/// Handles the third battle round with the *3 sub-step ids and the OnGuideBombs2 demo. Every
	/// selection and go step here shows a hand and waits for a tap. The second selection step runs
	/// the box demo before advancing.
	/// </summary>
	private void HandleGuidePVE04(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			//PVE_GUIDE_HIDE3 = 301
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_HIDE3
				&& Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
			{
				// Runs only with MainScene loaded and its window open.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ClearAllWnd();
				ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide(true);
					},subGuideStep.ShowBG == 1 ? true : false);
			}
			//PVE_GUIDE_5BOMB = 302
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_5BOMB)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Advances on its own after 0.2 seconds and returns.
				Game.GetTimeManager().TimeDelay(0.2f,()=>
					{
						ToNextGuide(true);
					},null);
				return;
			}
			//PVE_GUIDE_5BOMBAPPERS = 303
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_5BOMBAPPERS)
			{
				mGuideHandTips.SetActive(true);
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							// OnGuideBombs2 runs only when the main scene mediator exists and
							// MainScene is loaded. Otherwise the tap does not advance.
							battleMap.OnGuideBombs2(200,200);
							ToNextGuide(true);
						}
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PERSON3 = 304
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PERSON3)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Screen collider off, then tap-to-advance.
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PG3 = 305
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PG3)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				// This step keeps the screen collider as it is and runs the box demo under the
				// usual checks.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							//来个假的宝箱将路点给画出来
							battleMap.OnGuideBox();
							ToNextGuide(true);
						}
						
					});
			}
			//PVE_GUIDE_OPTION_SELECT_P3 = 306
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_P3)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Tap-to-advance with the screen collider off.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_G3 = 307
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_G3)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Unlike the second round, the go step here waits for a tap.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_OK3 = 308
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_OK3)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Final confirmation; the tap only advances.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
		}
	}
	
	/// <summary>
	/// Handles the fourth battle round with the *4 sub-step ids and the OnGuideBombs3 demo. Its PG4
	/// step only advances on tap and runs no box demo. Its G4 step advances immediately without a
	/// hand, like the second round's go step.
	/// </summary>
	private void HandleGuidePVE05(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			//PVE_GUIDE_HIDE4 = 311
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_HIDE4
				&& Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
			{
				// Shown only once MainScene is loaded and its window is open.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ClearAllWnd();
				ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide(true);
					},subGuideStep.ShowBG == 1 ? true : false);
			}
			//PVE_GUIDE_4BOMB = 312
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_4BOMB)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Advances after 0.2 seconds with nothing shown.
				Game.GetTimeManager().TimeDelay(0.2f,()=>
					{
						ToNextGuide(true);
					},null);
				return;
			}
			//PVE_GUIDE_4BOMBAPPERS = 313
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_4BOMBAPPERS)
			{
				mGuideHandTips.SetActive(true);
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							// OnGuideBombs3 runs only under the mediator and scene checks.
							// Otherwise the tap is ignored.
							battleMap.OnGuideBombs3(200,200);
							ToNextGuide(true);
						}
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PERSON4 = 314
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PERSON4)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Screen collider off before the person selection hand.
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PG4 = 315
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PG4)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				// The callback here only advances and does not call the BattleMap.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_SELECT_P4 = 316
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_P4)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_G4 = 317
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_G4)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Advances at once and returns, with no hand and no tap.
				ToNextGuide(true);
				return;
			}
			//PVE_GUIDE_OPTION_OK4 = 318
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_OK4)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Final confirmation; the tap only advances.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
		}
	}
	
	/// <summary>
	/// Handles the fifth battle round with the *5 sub-step ids and the OnGuideBombs4 demo. Its
	/// shape matches the third round: a hand and a tap at every selection and go step, and a box
	/// demo at the second selection.
	/// </summary>
	private void HandleGuidePVE06(GuideProxy guideProxy, GuideSubStep subGuideStep)
	{
		if (subGuideStep != null)
		{
			//PVE_GUIDE_HIDE5 = 321
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_HIDE5
				&& Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
			{
				// Gated on MainScene being loaded and its window open. Otherwise this call skips
				// the step.
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				ClearAllWnd();
				ShowBottomTips(subGuideStep, () =>
					{
						ToNextGuide(true);
					},subGuideStep.ShowBG == 1 ? true : false);
			}
			//PVE_GUIDE_6BOMB = 322
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_6BOMB)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Advances after 0.2 seconds and returns.
				Game.GetTimeManager().TimeDelay(0.2f,()=>
					{
						ToNextGuide(true);
					},null);
				return;
			}
			//PVE_GUIDE_6BOMBAPPERS = 323
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_6BOMBAPPERS)
			{
				mGuideHandTips.SetActive(true);
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							// OnGuideBombs4 runs only when the main scene mediator exists and
							// MainScene is loaded.
							battleMap.OnGuideBombs4(200,200);
							ToNextGuide(true);
						}
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PERSON5 = 324
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PERSON5)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				// Screen collider off, then tap-to-advance.
				mGuideScreenCollider.SetActive(false);
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_SELECT_PG5 = 325
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_PG5)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						// Runs the box demo and advances only under the same checks. A tap made
						// before then leaves the step in place.
						MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
						if (mainSceneWnd != null && Game.GetScenesManager().IsSceneLoaded(MainScene.NAME))
						{
							BattleMap battleMap = Game.GetModelAssembly().GetEntity(ELogicSystemType.Map, false) as BattleMap;
							//来个假的宝箱将路点给画出来
							battleMap.OnGuideBox();
							ToNextGuide(true);
						}
						
					});
			}
			//PVE_GUIDE_OPTION_SELECT_P5 = 326
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_SELECT_P5)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Tap-to-advance with the screen collider off.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_G5 = 327
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_G5)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// The go step waits for a tap, as in the third round.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
			//PVE_GUIDE_OPTION_OK5 = 328
			if (guideProxy.topForceGuideStep.curSubGuideID == (int)SubGuideStep.PVE_GUIDE_OPTION_OK5)
			{
				lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
				mGuideHandTips.SetActive(true);
				mGuideScreenCollider.SetActive(false);
				// Final confirmation of the last round; the tap only advances.
				mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, () =>
					{
						ToNextGuide(true);
					});
			}
		}
	}
}
