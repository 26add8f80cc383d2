/*
 * Performs the in-game action that the current tutorial guide step asks the player to take, chosen
 * by the step's tag, then moves the guide along. Most cases follow one of a few patterns. Menu
 * cases advance first, then click a named menu sprite on the main scene. Hand-tip cases show
 * mGuideHandTips with a callback that does the action and advances. Bottom-tip cases advance only
 * from the ShowBottomTips callback. Windows and proxies are fetched from Facade by NAME with an
 * as-cast, so each lookup can yield null, and several cases report a numbered guide point through
 * GameServerProxy.
 */
using UnityEngine;
using SanGuo.DB;

public partial class GuideWnd : BaseWnd {

    /// <summary>
    /// Acts on subGuideBySceneID.Tag, while subGuideStep supplies the data given to hand tips and
    /// bottom tips, so both must describe the active step before this is called. The switch has no
    /// default, so a tag without a case only writes the log line and changes nothing.
    /// </summary>
    void ClickGuide ()
    {
        // The tag is logged before dispatch, so every call leaves a trace, including calls with
        // tags that no case handles.
        Debug.Log("点击引导~~~~~~~~~~~~~~~~~~~~~~~~ " + subGuideBySceneID.Tag);

        switch (subGuideBySceneID.Tag)
        {
            #region case  GuideTag.OpenTalentChooseCard
            // Menu pattern: advance, then open a main-scene menu entry picked by an NPC enum
            // member.
            case GuideTag.OpenTalentChooseCard:
                {
                    // ToNextGuide(false) runs before the menu click, so any step change it makes
                    // is already in place when ClickMenuSpr opens a window.
                    ToNextGuide(false);

                    // The as-cast yields null when no MainSceneWnd is registered under that NAME;
                    // then the collider, the flag and the click are all skipped, but the guide has
                    // already been advanced above.
                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        // The collider is enabled and guideProxy.guidePath is set before the
                        // click, so both are in place while ClickMenuSpr runs.
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        // ToString("G") gives the enum member's name, so NPC6 becomes the string
                        // "NPC6", which is what ClickMenuSpr receives.
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC6.ToString("G"));
                    }

                    break;
                }
            #endregion
            #region ShowHand TalentChooseCardWnd
            case GuideTag.ShowHand:
                {
                    // This case turns the screen collider off, where the menu cases turn it on,
                    // and shows the hand tip in its place.
                    mGuideScreenCollider.SetActive(false);
                    mGuideHandTips.SetActive(true);
                    // The hand tip receives the current subGuideStep, false, Vector2.zero, true
                    // and a callback; the callback does the work and advances the guide, so
                    // nothing moves on until the hand tip invokes it.
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                        if (msw != null)
                        {
                            // ToNextGuide(true) sits inside the null check, so without a main
                            // scene mediator the callback does nothing and the guide stays on this
                            // step.
                            msw.mMainSceneWndComp.OnOpenTalentChooseCard(null);
                            ToNextGuide(true);
                        }
                    }
                    );
                    break;
                }
            #endregion
            #region TalentChooseCardWnd GuideGainOneRandomCard GuideGainOneRandomCard2
            // Both tags share the one body below through stacked case labels.
            case GuideTag.GuideGainOneRandomCard:
            case GuideTag.GuideGainOneRandomCard2:
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // The callback acts only when the window is open and its scene is loaded;
                        // otherwise it returns without advancing, so the step waits.
                        if (Game.GetUIManager().IsWndOpen(TalentChooseCardWnd.NAME) && Game.GetScenesManager().IsSceneLoaded(TalentChooseCardScene.NAME))
                        {
                            TalentChooseCardWnd tccw = Facade.RetrieveMediator(TalentChooseCardWnd.NAME) as TalentChooseCardWnd;
                            // Calls the continuous shooting handler with null, the same entry a
                            // button click uses, then advances.
                            tccw.mTalentChooseCardWndComp.OnClickContinuousShootingBtn(null);
                            ToNextGuide(true);

                            GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (mServerProxy != null)
                            {
                                // Guide point 38 is sent after ToNextGuide, and only when the open
                                // and loaded check passed.
                                mServerProxy.SendRecordGuidePoint(38);
                            }

                        }
                    }
                    );
                    break;
                }
            #endregion
            #region case GuideTag.GoToChooseCamp
            // Same menu pattern as OpenTalentChooseCard, using NPC7, the same sprite that
            // OpenCampaign clicks below.
            case GuideTag.GoToChooseCamp:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC7.ToString("G"));
                    }
                    break;
                }
            #endregion
            #region ChooseCampStatus  MSGConfirmChoose
            case GuideTag.ChooseCampStatus:
                {

                    PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                    // With campID 0 the guide advances at once and no hand tip appears; any other
                    // campID shows a hand tip whose callback leads into the camp grain scene.
                    if (mPlayerProxy.playerBaseInfo.campID == 0)
                    {
                        ToNextGuide(true);
                    }
                    else
                    {

                        mGuideHandTips.SetActive(true);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                        {
                            // The scene is entered only when the fade-in end callback fires, while
                            // ToNextGuide(true) below runs as soon as SendNotification returns,
                            // which may be before the scene is entered.
                            Facade.SendNotification(NotificationName.MSG_SCENE_LOADING_FADE_IN,
                  new TopLoadingWnd.SceneLoadingFadeInEnd(
                    ()=> {
                         // The scene object is fetched inside the callback, at fade end, and
                         // entered by its NAME.
                         CampGrainScene cgs = Game.GetScenesManager().GetCampGrainScene();
                                cgs.EnterScene(CampGrainScene.NAME);
                   }      
                  ));

                            ToNextGuide(true);
                        }
                        );
                    }

                    // Guide point 32 is recorded in both branches, when this case runs rather than
                    // when the hand tip is clicked.
                    GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mServerProxy != null)
                    {
                        mServerProxy.SendRecordGuidePoint(32);
                    }

                    break;
                }
            // Bottom-tip pattern: ShowBottomTips shows subGuideStep and the guide advances only
            // from its callback.
            case GuideTag.MSGConfirmChoose:
                {

                    // The last argument is true only when ShowBG is exactly 1; ShowBG 0 or 2, for
                    // example, passes false.
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);

                    }, subGuideStep.ShowBG == 1 ? true : false);

                    break;
                }
            #endregion
            #region case GuideTag.OpenHero
            // Menu pattern on NPC2; no guide point is recorded for this step.
            case GuideTag.OpenHero:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC2.ToString("G"));
                    }

                    break;
                }
            #endregion
            #region case GuideTag.ClickArenaSpr
            case GuideTag.ClickArenaSpr:
                {
                    // The collider is switched off before the hand tip is shown, as in ShowHand.
                    mGuideScreenCollider.SetActive(false);
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // ClickFristPK runs only when ArenaWnd is found, but ToNextGuide(true)
                        // below is outside that check, so the guide advances even without the
                        // arena window.
                        ArenaWnd aw = Facade.RetrieveMediator(ArenaWnd.NAME) as ArenaWnd;
                        if (aw != null)
                        {
                            aw.ClickFristPK();
                        }
                        ToNextGuide(true);
                    }
                    );
                    break;
                }
            #endregion
            #region case GuideTag.ClickChallegeBtn
            // The collider state is left as the previous step set it; only the hand tip is shown.
            case GuideTag.ClickChallegeBtn:
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        AttackEmbattleWnd aew = Facade.RetrieveMediator(AttackEmbattleWnd.NAME) as AttackEmbattleWnd;
                        if (aew != null)
                        {
                            // MSGChallenge is called with null, and guide point 19 is sent only
                            // inside this check, after the challenge call.
                            aew.mAttackEmbattleWndCom.MSGChallenge(null);

                            GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                            if (mServerProxy != null)
                            {
                                mServerProxy.SendRecordGuidePoint(19);
                            }
                        }

                        // Advancing does not depend on the embattle mediator being found.
                        ToNextGuide(true);
                    }
                    );
                    break;
                }
            #endregion
            #region case GuideTag.OpenCampaign
            // Menu pattern on NPC7 with guide point 29, which is recorded only when the main scene
            // mediator exists.
            case GuideTag.OpenCampaign:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC7.ToString("G"));

                        GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (mServerProxy != null)
                        {
                            mServerProxy.SendRecordGuidePoint(29);
                        }
                    }

                    break;
                }
            #endregion
            #region case GuideTag.OpenTechnology
            // Menu pattern on NPC14; guide point 35 is sent only when the main scene mediator
            // exists.
            case GuideTag.OpenTechnology:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC14.ToString("G"));

                        GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (mServerProxy != null)
                        {
                            mServerProxy.SendRecordGuidePoint(35);
                        }
                    }

                    break;
                }
            #endregion
            #region case GuideTag.ExplainTech
            // Bottom-tip pattern with the same ShowBG rule; nothing is clicked for the player.
            case GuideTag.ExplainTech:
                {

                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);

                    }, subGuideStep.ShowBG == 1 ? true : false);

                    break;
                }
            #endregion
            #region case GuideTag.OpenChronicles
            // Menu pattern on NPC10; guide point 33 is sent only inside the main scene null check.
            case GuideTag.OpenChronicles:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC10.ToString("G"));

                        GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (mServerProxy != null)
                        {
                            mServerProxy.SendRecordGuidePoint(33);
                        }
                    }

                    break;
                }
            #endregion
            #region case GuideTag.GuideExplanationChronicles
            // Bottom-tip pattern; the guide waits for the tip's callback before moving on.
            case GuideTag.GuideExplanationChronicles:
                {
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);

                    }, subGuideStep.ShowBG == 1 ? true : false);

                    break;
                }
            #endregion
            #region case GuideTag.GuideOpenChronicles
            // Menu pattern on NPC3; guide point 42 is sent only inside the main scene null check.
            case GuideTag.GuideOpenChronicles:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC3.ToString("G"));

                        GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (mServerProxy != null)
                        {
                            mServerProxy.SendRecordGuidePoint(42);
                        }
                    }

                    break;
                }
            #endregion
            #region case GuideTag.GuideTopArenaFind
            // The three top arena cases act only when the mediator exists and IsOpen reports true;
            // otherwise the case does nothing and the step can move on only through a later call.
            case GuideTag.GuideTopArenaFind:
                {
                    TopArenaMainWnd mTopArenaMainWnd = Facade.RetrieveMediator(TopArenaMainWnd.NAME) as TopArenaMainWnd;
                    if (mTopArenaMainWnd != null && mTopArenaMainWnd.IsOpen())
                    {
                        // MSGArenaTarget is invoked with null on the mediator's member named
                        // mTopArenaMainWnd, then the guide advances.
                        mTopArenaMainWnd.mTopArenaMainWnd.MSGArenaTarget(null);
                        ToNextGuide(true);
                    }
                    break;
                }
            #endregion
            #region case GuideTag.GuideTopArenaFight
            case GuideTag.GuideTopArenaFight:
                {
                    TopPVPRivalWnd mTopPVPRivalWnd = Facade.RetrieveMediator(TopPVPRivalWnd.NAME) as TopPVPRivalWnd;
                    if (mTopPVPRivalWnd != null && mTopPVPRivalWnd.IsOpen())
                    {
                        // GuideFight runs on the rival window's component, and the guide advances
                        // only after it.
                        mTopPVPRivalWnd.topPVPRivalWndWndComp.GuideFight();
                        ToNextGuide(true);
                    }
                    break;
                }
            #endregion
            #region case GuideTag.GuideTopArenaEmbattle
            case GuideTag.GuideTopArenaEmbattle:
                {
                    TopArenaBattleEmbattleWnd mTopArenaBattleEmbattleWnd = Facade.RetrieveMediator(TopArenaBattleEmbattleWnd.NAME) as TopArenaBattleEmbattleWnd;
                    if (mTopArenaBattleEmbattleWnd != null && mTopArenaBattleEmbattleWnd.IsOpen())
                    {
                        // MSGEmbattle is called with null on this mediator's member named
                        // mTopArenaMainWnd, and the advance happens only inside the IsOpen check.
                        mTopArenaBattleEmbattleWnd.mTopArenaMainWnd.MSGEmbattle(null);
                        ToNextGuide(true);
                    }
                    break;
                }
            #endregion
            #region case GuideTag.GuideClickHandCommand
            // Only advances the guide; no window or proxy is touched.
            case GuideTag.GuideClickHandCommand:
                {
                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.OpenFriendsWnd
            // Menu pattern on NPC8; guide point 27 is sent outside the main scene null check.
            case GuideTag.OpenFriendsWnd:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC8.ToString("G"));
                    }

                    // Placed after the null-check block, so point 27 is sent even when
                    // MainSceneWnd was not found.
                    GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mServerProxy != null)
                    {
                        mServerProxy.SendRecordGuidePoint(27);
                    }


                    break;
                }
            #endregion
            #region case GuideTag.ClickActivitySpr
            // Menu pattern on NPC16; guide point 47 is sent only when the main scene mediator
            // exists.
            case GuideTag.ClickActivitySpr:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC16.ToString("G"));

                        GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (mServerProxy != null)
                        {
                            mServerProxy.SendRecordGuidePoint(47);
                        }
                    }

                    break;
                }
            #endregion
            #region case GuideTag.ShowNationalDayActivityTag
            // Bottom-tip pattern; ToNextGuide(true) runs from the tip's callback.
            case GuideTag.ShowNationalDayActivityTag:
                {
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);
                    }, subGuideStep.ShowBG == 1 ? true : false);

                    break;
                }
            #endregion
            #region case GuideTag.OpenNationalActivity
            // Menu pattern on NPC11; no guide point is recorded.
            case GuideTag.OpenNationalActivity:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC11.ToString("G"));
                    }

                    break;
                }
            #endregion
            #region case GuideTag.OpenNationalDayActivityWnd:
            // GuideActivity runs only when ActivityWnd is found, while the advance below happens
            // in either case.
            case GuideTag.OpenNationalDayActivityWnd:
                {
                    ActivityWnd mActivityWnd = Facade.RetrieveMediator(ActivityWnd.NAME) as ActivityWnd;
                    if (mActivityWnd != null)
                    {
                        mActivityWnd.GuideActivity();
                    }

                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.OpenNationalDayActivity
            // GuideActivityFight runs only when ActivityWnd is found; the advance and guide point
            // 26 follow either way.
            case GuideTag.OpenNationalDayActivity:
                {
                    ActivityWnd mActivityWnd = Facade.RetrieveMediator(ActivityWnd.NAME) as ActivityWnd;
                    if (mActivityWnd != null)
                    {
                        mActivityWnd.GuideActivityFight();
                    }
                    ToNextGuide(true);

                    GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mServerProxy != null)
                    {
                        // Point 26 is sent after ToNextGuide and does not depend on ActivityWnd
                        // being found.
                        mServerProxy.SendRecordGuidePoint(26);
                    }

                    break;
                }
            #endregion
            #region case GuideTag.ClickMapToPVE1
            // Only advances the guide; no window is touched here.
            case GuideTag.ClickMapToPVE1:
                {
                    ToNextGuide(true);
                    break;
                }
            #endregion
            #region case GuideTag.OpenRecruit
            // Menu pattern on NPC5; no guide point is recorded.
            case GuideTag.OpenRecruit:
                {

                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC5.ToString("G"));
                    }
                    break;
                }
            #endregion
            #region case GuideTag.RecruitGuide
            case GuideTag.RecruitGuide:
                {

                    // The collider is turned off before the hand tip is shown, as in ShowHand and
                    // ClickArenaSpr.
                    mGuideScreenCollider.SetActive(false);
                    mGuideHandTips.SetActive(true);
                    // Unlike the other hand-tip cases, this callback never calls ToNextGuide, so
                    // this method leaves the step where it is.
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // The mediator is fetched before the open check and used only when the UI
                        // manager reports HeroRecruitWnd open.
                        HeroRecruitWnd hrw = Facade.RetrieveMediator(HeroRecruitWnd.NAME) as HeroRecruitWnd;
                        if (Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME))
                        {
                            hrw.heroRecruitWndComp.RecruitGuide();
                        }
                    }
                    );
                    break;
                }
            #endregion
            #region case GuideTag.OpenMap
            // Menu pattern on NPC1; no guide point is recorded.
            case GuideTag.OpenMap:
                {
                    ToNextGuide(false);

                    MainSceneWnd msw = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (msw != null)
                    {
                        mGuideScreenCollider.SetActive(true);
                        guideProxy.guidePath = true;
                        msw.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString("G"));
                    }
                    break;
                }
            #endregion
            #region case GuideTag.CLickPVE1:
            case GuideTag.CLickPVE1:
                {
                    PVEUIWnd mPVEUIWnd = Facade.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;

                    // Opens the chapter with id 20101 on the PVE window, then advances.
                    mPVEUIWnd.OpenChapter(20101);

                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.ClickChooseChapterPanelSEIGE:
            case GuideTag.ClickChooseChapterPanelSEIGE:
                {
                    PVEProxy mPVEProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                    // Looks up the chapter scene with id 2 and passes it as the window's argument.
                    PVEProxy.ChapterScene chapterScene = mPVEProxy.GetSceneBySceneID(2);
                    // Opens PVESceneWnd with that scene on EUILayer.MaxLayer, with both boolean
                    // flags true.
                    Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene, EUILayer.MaxLayer);
                    // The collider is enabled after the window opens and before the advance.
                    mGuideScreenCollider.SetActive(true);
                    ToNextGuide(true);
                    break;
                }
            #endregion
            #region case GuideTag.GuideClickDifficultyBtn:
            // The three difficulty cases differ only in the index given to ClickBattleBtn: 2 here,
            // 0 for GuideClickDifficultyBtn4, 3 for GuideClickDifficultyBtn3.
            case GuideTag.GuideClickDifficultyBtn:
                {
                    PVESceneWnd mPVESceneWnd = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                    if (mPVESceneWnd != null)
                    {
                        mPVESceneWnd.ClickBattleBtn(2);
                    }
                    // The collider and advance run whether or not PVESceneWnd was found.
                    mGuideScreenCollider.SetActive(true);
                    ToNextGuide(true);
                    break;
                }
            #endregion
            #region case GuideTag.GuideUpBattle:
            // GuideUpBattle runs only when EmbattleSceneWnd is found; the advance happens either
            // way.
            case GuideTag.GuideUpBattle:
                {
                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.GuideUpBattle();

                    }
                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.GuideClickBattle:
            // The three battle-start cases share one body and differ only in guide point: 6 here,
            // 8 for GuideClickBattle4, 10 for GuideClickBattle3.
            case GuideTag.GuideClickBattle:
                {
                    BattleScene mBattleScene = Game.GetScenesManager().GetBattleScene();

                    PVEProxy mPVEProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        // MSGBattle runs only when the embattle mediator exists; the guide point
                        // and the advance below do not depend on it.
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                    }

                    GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mServerProxy != null)
                    {
                        // The point is sent before ToNextGuide, the reverse of the order in the
                        // GuideGainOneRandomCard cases.
                        mServerProxy.SendRecordGuidePoint(6);
                    }

                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.GuideClickDifficultyBtn4:
            // Same as GuideClickDifficultyBtn but with button index 0.
            case GuideTag.GuideClickDifficultyBtn4:
                {
                    PVESceneWnd mPVESceneWnd = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                    if (mPVESceneWnd != null)
                    {
                        mPVESceneWnd.ClickBattleBtn(0);
                    }
                    mGuideScreenCollider.SetActive(true);
                    ToNextGuide(true);
                    break;
                }
            #endregion
            #region case GuideTag.GuideClickBattle4:
            // Same body as GuideClickBattle, sending guide point 8.
            case GuideTag.GuideClickBattle4:
                {
                    BattleScene mBattleScene = Game.GetScenesManager().GetBattleScene();

                    PVEProxy mPVEProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                    }

                    GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mServerProxy != null)
                    {
                        // Sent before the advance, and only when GameServerProxy is found.
                        mServerProxy.SendRecordGuidePoint(8);
                    }

                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.GuideClickDifficultyBtn3:
            // Same as GuideClickDifficultyBtn but with button index 3.
            case GuideTag.GuideClickDifficultyBtn3:
                {
                    PVESceneWnd mPVESceneWnd = Facade.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                    if (mPVESceneWnd != null)
                    {
                        mPVESceneWnd.ClickBattleBtn(3);
                    }
                    mGuideScreenCollider.SetActive(true);
                    ToNextGuide(true);
                    break;
                }
            #endregion
            #region case GuideTag.GuideUpBattle3:
            // Same as GuideUpBattle: the embattle component's GuideUpBattle runs when the window
            // is found, then the guide advances.
            case GuideTag.GuideUpBattle3:
                {
                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.GuideUpBattle();

                    }
                    ToNextGuide(true);

                    break;
                }
            #endregion
            #region case GuideTag.GuideClickBattle3:
            // Same body as GuideClickBattle, sending guide point 10 as the last of the three.
            case GuideTag.GuideClickBattle3:
                {
                    BattleScene mBattleScene = Game.GetScenesManager().GetBattleScene();

                    PVEProxy mPVEProxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();

                    }

                    GameServerProxy mServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mServerProxy != null)
                    {
                        mServerProxy.SendRecordGuidePoint(10);
                    }
                    // The advance is the final step here as in the other battle cases, so it
                    // follows the battle call and the guide point.
                    ToNextGuide(true);

                    break;
                }
            #endregion
        }
    }

}
