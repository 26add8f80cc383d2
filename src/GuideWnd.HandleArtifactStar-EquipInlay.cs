/*
 * Runs the forced guides for artifact star-up, talent, mine, god mine, farm land and gem inlay as
 * parts of GuideWnd, each handler branching on guideProxy.topForceGuideStep.curSubGuideID. A step
 * either shows a bottom tip whose callback calls ToNextGuide, with the background shown when
 * ShowBG is 1, or shows mGuideHandTips on the step's target; the player's click runs the callback,
 * which drives the target window as a real click would and then advances. Steps that open a window
 * wait on TimeManager.TimeDelay before looking the next window up, because a mediator that is not
 * registered yet leaves the step showing nothing. The hero guides set GuideProxy.inHeroGuide while
 * they run. Some steps report a GuidePointFlag milestone through GameServerProxy. A closing step
 * calls guideProxy.ReadyForGuide before sending GuideRequest.RESPONSE_GUIDE.
 */
using SanGuo.DB;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GuideWnd : BaseWnd
{
    #region 引导工匠
    /// <summary>
    /// Artifact star guide, steps 411 to 417; a null step or any other sub id does nothing, and
    /// each branch first records the current id in lastSubGuideID.
    /// </summary>
    private void HandleArtifactStar(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
        {
            return;
        }
        // 411 opens the guide: it marks the hero guide as running, closes the open windows through
        // ClearAllWnd and shows the intro tip.
        if (guideProxy.topForceGuideStep.curSubGuideID == 411)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // Stays true until the tip callback of step 417 sets it back to false.
            GuideProxy.inHeroGuide = true;
            ClearAllWnd();
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //按下英雄大将军
        else if (guideProxy.topForceGuideStep.curSubGuideID == 412)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            // The callback runs on the player's click; it opens AllHeroWnd only when MainSceneWnd
            // is registered, but ToNextGuide runs in both cases.
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mSceneWnd != null)
                {
                    HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    // The index HeroProxy gives for hero 10020004 becomes AllHeroWnd's open data
                    // as a string, so the list is opened on that hero's entry.
                    int _index = proxy.SetHeroIndex(10020004);
                    Game.GetAudioManager().PlayUIAudio(1001);
                    //请求英雄数据
                    if (proxy != null)
                    {
                        // Asks the server for the hero list while the hero window opens.
                        proxy.SendReqHeroList();
                    }
                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, _index.ToString());
                }
                ToNextGuide();
            });
        }
        //按下白起头像
        else if (guideProxy.topForceGuideStep.curSubGuideID == 413)
        {
            // Until AllHeroWnd is open this step shows nothing and does not update lastSubGuideID,
            // so the guide waits here.
            if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);

                HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                int index = mHeroProxy.SetHeroIndex(10020004);
                // Places the hand on the hero's cell in a grid of six per row, 120 apart across
                // and 170 down, in a 200 by 200 box; index 8 is column 2, row 1, giving
                // "-60,0,200,200", and index 0 gives "-300,170,200,200".
                subGuideStep.HandPosAndSize = string.Format("{0},{1},{2},{3}", -300 + (index % 6) * 120, 170 - (index / 6) * 170, 200, 200);

                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    AllHeroWnd mAllHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                    // Acts on the hero's cell as a click on it would, which leads to the hero
                    // screen used by the next steps.
                    mAllHeroWnd.mAllHero.GuideHero();
                    ToNextGuide();
                });
            }
        }
        //点击强化图标
        else if (guideProxy.topForceGuideStep.curSubGuideID == 414)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                // A click advances only while HeroSceneWnd is open with its main hero page active;
                // any other click leaves the guide on this step.
                if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                {
                    heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Artifact);
                    ToNextGuide();
                }
            });
        }
        //点击武器
        else if (guideProxy.topForceGuideStep.curSubGuideID == 415)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
            if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
            {
                // The hand is shown only when the artifact page holds an entry under key 1;
                // without one the step is skipped through ToNextGuide, and with HeroSceneWnd
                // closed nothing happens at all.
                if (heroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.equipDic.ContainsKey(1))
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        // MSGOpenArtifactMainWnd takes a clicked object, so a temporary object
                        // named "1", the same key checked in equipDic, is passed and then
                        // destroyed.
                        GameObject artifactGo = new GameObject("1");
                        heroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.MSGOpenArtifactMainWnd(artifactGo);
                        // Unity destroys the object after the current frame, so the call above
                        // still had it.
                        GameObject.Destroy(artifactGo);
                        ToNextGuide();
                    });
                }
                else
                {
                    ToNextGuide();
                }
            }
        }
        //下一部
        else if (guideProxy.topForceGuideStep.curSubGuideID == 416)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
            if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
            {
                if (heroSceneWnd.mHeroSceneWndComp.heroArtifactWnd.equipDic.ContainsKey(1))
                {
                    // The half-second delay lets the artifact window open and register; if
                    // HeroArtifactWnd is still not found then, no hand is shown and the guide does
                    // not advance.
                    Game.GetTimeManager().TimeDelay(0.5f, delegate()
                    {
                        HeroArtifactWnd mHeroArtifactWnd = Facade.RetrieveMediator(HeroArtifactWnd.NAME) as HeroArtifactWnd;
                        if (mHeroArtifactWnd != null)
                        {
                            mGuideHandTips.SetActive(true);
                            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
                                                                                            () =>
                                                                                            {
                                                                                                // Calls the artifact main page's MSGStarWnd with no
                                                                                                // clicked object, as its button would.
                                                                                                mHeroArtifactWnd.mAtrifacrWnd.mainWnd.MSGStarWnd(null);
                                                                                                ToNextGuide();
                                                                                            });
                        }
                    });
                }
                else
                {
                    ToNextGuide();
                }
            }
            // The milestone is sent on each entry into step 416, whether or not HeroSceneWnd was
            // open, and before the delayed hand appears.
            GameServerProxy mGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
            if (mGameServerProxy != null)
            {
                mGameServerProxy.SendRecordGuidePoint(GuidePointFlag.GPF_ARTIFACT_START);
            }
        }
        //重锤武器
        else if (guideProxy.topForceGuideStep.curSubGuideID == 417)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // 417 closes the guide: its callback advances, marks the guide ready, sends
            // RESPONSE_GUIDE and then ends the hero guide; ReadyForGuide has to run before the
            // notification so GuideWnd can take the next step on it.
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
                guideProxy.ReadyForGuide();
                this.SendNotification(GuideRequest.RESPONSE_GUIDE);
                GuideProxy.inHeroGuide = false;
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
      
    }
    #endregion

    #region 引导天赋
    /// <summary>
    /// Talent guide, steps 271 to 277; 271 to 273 open the same hero as the artifact guide, and a
    /// null step or another sub id does nothing.
    /// </summary>
    private void HandleGuideTalent(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
        {
            return;
        }
        // 271 marks the hero guide as running, closes the open windows and shows the intro tip.
        if (guideProxy.topForceGuideStep.curSubGuideID == 271)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            GuideProxy.inHeroGuide = true;
            ClearAllWnd();
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //按下英雄大将军
        else if (guideProxy.topForceGuideStep.curSubGuideID == 272)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            // Opens AllHeroWnd on hero 10020004's entry and asks for the hero list, as in step
            // 412.
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mSceneWnd != null)
                {
                    HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int _index = proxy.SetHeroIndex(10020004);
                    Game.GetAudioManager().PlayUIAudio(1001);
                    //请求英雄数据
                    if (proxy != null)
                    {
                        proxy.SendReqHeroList();
                    }
                    Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, _index.ToString());
                }
                ToNextGuide();
            });
        }
        //按下白起头像
        else if (guideProxy.topForceGuideStep.curSubGuideID == 273)
        {
            // Waits, showing nothing, until AllHeroWnd is open, then places the hand with the same
            // six-per-row grid as step 413.
            if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);

                HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                int index = mHeroProxy.SetHeroIndex(10020004);
                subGuideStep.HandPosAndSize = string.Format("{0},{1},{2},{3}", -300 + (index % 6) * 120, 170 - (index / 6) * 170, 200, 200);

                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    AllHeroWnd mAllHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                    mAllHeroWnd.mAllHero.GuideHero();
                    ToNextGuide();
                });
            }
        }
        //按下英雄信息
        else if (guideProxy.topForceGuideStep.curSubGuideID == 274)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                // Advances only while HeroSceneWnd is open with its main hero page active, then
                // switches it to the Talent page.
                if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && heroSceneWnd.mHeroSceneWndComp.mainHeroWnd.activeSelf)
                {
                    heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Talent);
                    ToNextGuide();
                }
            });
        }
        //天赋介绍
        else if (guideProxy.topForceGuideStep.curSubGuideID == 275)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //点击树
        else if (guideProxy.topForceGuideStep.curSubGuideID == 276)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                // Calls the talent page's MSGTalent with no clicked object, as a click on the tree
                // would.
                heroSceneWnd.mHeroSceneWndComp.heroTalentWnd.MSGTalent(null);
                GameServerProxy mGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (mGameServerProxy != null)
                {
                    // The talent milestone is recorded on the click, before the guide moves on.
                    mGameServerProxy.SendRecordGuidePoint(GuidePointFlag.GPF_TALENT_CLICKED);
                }
                ToNextGuide();
                // Unlike the artifact guide, the hero guide ends here, before the closing tip of
                // step 277 is shown.
                GuideProxy.inHeroGuide = false;
            });
        }
        //重锤修炼
        else if (guideProxy.topForceGuideStep.curSubGuideID == 277)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // 277 closes the talent guide: advance, mark the guide ready, then send RESPONSE_GUIDE
            // in that order.
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
                guideProxy.ReadyForGuide();
                this.SendNotification(GuideRequest.RESPONSE_GUIDE);
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
      
    }
    #endregion

    #region 引导矿场
    /// <summary>
    /// Mine guide, steps 181 to 185, driving the MINE resource of the camp resource screen; it
    /// neither sets inHeroGuide nor sends RESPONSE_GUIDE.
    /// </summary>
    private void HandleGuideMine(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
        {
            return;
        }
        //建筑坊介绍
        if (guideProxy.topForceGuideStep.curSubGuideID == 181)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //手按建筑坊
        else if (guideProxy.topForceGuideStep.curSubGuideID == 182)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The interior menu is clicked as soon as the step starts, before the hand is shown.
            MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (mainSceneWnd != null)
            {
                mainSceneWnd.ClickMenuInterior();
            }
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                // ToNextGuide runs inside the delay, so the next step starts only after OpenMine
                // has been called.
                Game.GetTimeManager().TimeDelay(0.2f, delegate() //界面打开延迟
                {
                    mainSceneWnd.OpenMine(null);
                    ToNextGuide();
                });
            });
        }
        //默认选中第一个，解锁下一个
        else if (guideProxy.topForceGuideStep.curSubGuideID == 183)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The hand is shown only after one second; a click then advances only when CampResWnd
            // is registered.
            Game.GetTimeManager().TimeDelay(1f, delegate() //界面打开延迟
            {
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    CampResWnd mCampResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                    if (mCampResWnd != null)
                    {
                        // Runs the new-player unlock on the MINE resource.
                        mCampResWnd.mCampResWndCmp.NewHandUnlock(LivingResType.MINE);
                        ToNextGuide();
                    }
                });
            });
        }
        //收获
        else if (guideProxy.topForceGuideStep.curSubGuideID == 184)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                CampResWnd mCampResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                if (mCampResWnd != null)
                {
                    // Runs the new-player harvest on the MINE resource; a click with CampResWnd
                    // missing does not advance.
                    mCampResWnd.mCampResWndCmp.NewHandHarvest(LivingResType.MINE);
                    ToNextGuide();
                }
            });
        }
        //点击经验
        else if (guideProxy.topForceGuideStep.curSubGuideID == 185)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                CampResWnd mCampResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                if (mCampResWnd != null)
                {
                    // Runs the new-player click on the MINE resource, then records the mine
                    // milestone before advancing.
                    mCampResWnd.mCampResWndCmp.NewHandClick(LivingResType.MINE);
                    GameServerProxy mGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mGameServerProxy != null)
                    {
                        mGameServerProxy.SendRecordGuidePoint(GuidePointFlag.GPF_MINE_START);
                    }
                    ToNextGuide();
                }
            });
        }
      
    }
    /// <summary>
    /// God mine guide, steps 401 to 405: the same flow as steps 181 to 185 but on
    /// LivingResType.MINEAIR, with its milestone sent on the harvest step and a closing tip that
    /// only advances.
    /// </summary>
    private void HandleGuideMineGem(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep == null)
        {
            return;
        }
        //建筑坊介绍
        if (guideProxy.topForceGuideStep.curSubGuideID == 401)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
        //手按建筑坊
        else if (guideProxy.topForceGuideStep.curSubGuideID == 402)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
            if (mainSceneWnd != null)
            {
                // As in step 182, the interior menu is clicked before the hand is shown, and the
                // mine screen opens 0.2 seconds after the click.
                mainSceneWnd.ClickMenuInterior();
            }
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                Game.GetTimeManager().TimeDelay(0.2f, delegate() //界面打开延迟
                {
                    mainSceneWnd.OpenMine(null);
                    ToNextGuide();
                });
            });
        }
        //默认选中第一个，解锁下一个
        else if (guideProxy.topForceGuideStep.curSubGuideID == 403)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            Game.GetTimeManager().TimeDelay(1f, delegate() //界面打开延迟
            {
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    CampResWnd mCampResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                    if (mCampResWnd != null)
                    {
                        // Unlocks on MINEAIR, where step 183 used MINE.
                        mCampResWnd.mCampResWndCmp.NewHandUnlock(LivingResType.MINEAIR);
                        ToNextGuide();
                    }
                });
            });
        }
        //收获
        else if (guideProxy.topForceGuideStep.curSubGuideID == 404)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            mGuideHandTips.SetActive(true);
            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
            {
                CampResWnd mCampResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                if (mCampResWnd != null)
                {
                    // Harvest on MINEAIR, followed by the GPF_ROCK_CLICKED milestone.
                    mCampResWnd.mCampResWndCmp.NewHandHarvest(LivingResType.MINEAIR);
                    GameServerProxy mGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (mGameServerProxy != null)
                    {
                        mGameServerProxy.SendRecordGuidePoint(GuidePointFlag.GPF_ROCK_CLICKED);
                    }
                    ToNextGuide();
                }
            });
        }
        else if (guideProxy.topForceGuideStep.curSubGuideID == 405)
        {
            lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
            // The last step of this guide only advances; it calls neither ReadyForGuide nor
            // RESPONSE_GUIDE.
            ShowBottomTips(subGuideStep, () =>
            {
                ToNextGuide();
            }, subGuideStep.ShowBG == 1 ? true : false);
        }
    }
    #endregion

    #region 引导金矿
    /// <summary>
    /// Farm land guide, steps 191 to 195; a null step does nothing.
    /// </summary>
    private void HandleGuideCampGrain(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            //介绍
            if (guideProxy.topForceGuideStep.curSubGuideID == 191)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
            //点击资源图标
            else if (guideProxy.topForceGuideStep.curSubGuideID == 192)
            {
                // 192 only clicks the interior menu after 0.2 seconds; it shows no hand and calls
                // no ToNextGuide, so the guide does not move on from this method.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(0.2f, delegate() //界面打开延迟
                {
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.ClickMenuInterior();
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 193)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // 193 shows the hand, and the click only advances.
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    ToNextGuide();
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 194)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // 194 turns mGuideScreenCollider off, then after 0.3 seconds calls FarmWnd.Open,
                // which asks CampResProxy for the mine list; this step does not advance either.
                mGuideScreenCollider.SetActive(false);
                Game.GetTimeManager().TimeDelay(0.3f, delegate () //界面打开延迟
                {
                    FarmWnd farmWnd = Facade.RetrieveMediator(FarmWnd.NAME) as FarmWnd;
                    if (farmWnd != null)
                    {
                        farmWnd.Open();
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 195)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // After one second, 195 starts the unlock animation on the first land that can be
                // bought, then shows the hand.
                Game.GetTimeManager().TimeDelay(1f, delegate () //界面打开延迟
                {
                    //此处开启第一个可购买土地的动画
                    CampResWnd mCampResWnd = Facade.RetrieveMediator(CampResWnd.NAME) as CampResWnd;
                    if (mCampResWnd != null)
                    {
                        mCampResWnd.mCampResWndCmp.NewHandUnlock(LivingResType.CROP);
                    }
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        FarmWnd farmWnd = Facade.RetrieveMediator(FarmWnd.NAME) as FarmWnd;
                        if (farmWnd != null )
                        {
                            // A temporary object named "1" selects the first land:
                            // FarmWnd.OpenLandWnd maps it to the lowest CROP id in MineUnlock and
                            // asks for the unlock only when that mine is not already held.
                            GameObject go = new GameObject();
                            go.name = "1";
                            farmWnd.OpenLandWnd(go);
                            GameObject.Destroy(go);
                            // The guide is marked ready and the windows are closed, but this step
                            // sends no RESPONSE_GUIDE and calls no ToNextGuide.
                            guideProxy.ReadyForGuide();
                            ClearAllWnd();
                        }
                    
                    });
                });
            }
        }
    }
    #endregion

    #region 引导装备相关
    /// <summary>
    /// Equipment gem inlay guide, steps 211 to 218; a null step does nothing, and unlike the hero
    /// guides it leaves inHeroGuide untouched.
    /// </summary>
    private void HandleGuideEquipInlay(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            //Step1换装镶嵌介绍
            if (guideProxy.topForceGuideStep.curSubGuideID == 211)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // 211 closes all open windows before showing the intro tip.
                ClearAllWnd();
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
            //Step2按下白起头像
            else if (guideProxy.topForceGuideStep.curSubGuideID == 212)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // Opens AllHeroWnd on hero 10020004's entry and asks for the hero list, advancing
                // even when MainSceneWnd is missing.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        HeroProxy proxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        int _index = proxy.SetHeroIndex(10020004);
                        Game.GetAudioManager().PlayUIAudio(1001);
                        //请求英雄数据
                        if (proxy != null)
                        {
                            proxy.SendReqHeroList();
                        }
                        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME, true, true, _index.ToString());
                    }
                    ToNextGuide();
                });
            }
            //Step3按下解锁图标
            else if (guideProxy.topForceGuideStep.curSubGuideID == 213)
            {
                // Waits until AllHeroWnd is open, then places the hand with the six-per-row grid
                // used in step 413.
                if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    mGuideHandTips.SetActive(true);

                    HeroProxy mHeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int index = mHeroProxy.SetHeroIndex(10020004);
                    subGuideStep.HandPosAndSize = string.Format("{0},{1},{2},{3}", -300 + (index % 6) * 120, 170 - (index / 6) * 170, 200, 200);

                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                    {
                        AllHeroWnd mAllHeroWnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        mAllHeroWnd.mAllHero.GuideHero();
                        ToNextGuide();
                    });
                }
            }
            //Step4按下装备图标
            else if (guideProxy.topForceGuideStep.curSubGuideID == 214)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // Switches to the Equip page when HeroSceneWnd is registered; unlike step 274, the
                // click advances even without it.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (heroSceneWnd != null)
                    {
                        heroSceneWnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Equip);
                    }
                    ToNextGuide();
                });
            }
            //Step5点击武器槽
            else if (guideProxy.topForceGuideStep.curSubGuideID == 215)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    HeroSceneWnd heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (heroSceneWnd != null)
                    {
                        // Acts on the QL equipment slot, as a click on that slot would.
                        heroSceneWnd.mHeroSceneWndComp.heroEquip.GuideEquip((int)HeroEquip.EquipPos.QL);
                    }
                    ToNextGuide();

                });
            }
            //Step6按下镶嵌
            else if (guideProxy.topForceGuideStep.curSubGuideID == 216)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // After 0.2 seconds the hand is shown only when the current equipment's first gem
                // socket is open; otherwise the step is skipped.
                Game.GetTimeManager().TimeDelay(0.2f, delegate() //界面打开延迟
                {
                    EquipmentWnd equipmentWnd = Facade.RetrieveMediator(EquipmentWnd.NAME) as EquipmentWnd;
                    if (equipmentWnd != null && equipmentWnd.mEquipWndComp.currentEquip.GemList[0].OpenGem)
                    {
                        mGuideHandTips.SetActive(true);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                                                                                        {
                                                                                            // Equipment window's Guide call runs on the click,
                                                                                            // before advancing.
                                                                                            equipmentWnd.mEquipWndComp.Guide();
                                                                                            ToNextGuide();
                                                                                        });
                    }
                    else
                    {
                        ToNextGuide();
                    }
                });
            }
            //Step7点击宝石
            else if (guideProxy.topForceGuideStep.curSubGuideID == 217)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // Unlike step 216, the window is looked up before the delay, so an EquipmentWnd
                // registered during the 0.2 seconds is not seen here.
                EquipmentWnd equipmentWnd = Facade.RetrieveMediator(EquipmentWnd.NAME) as EquipmentWnd;
                Game.GetTimeManager().TimeDelay(0.2f, delegate()//界面打开延迟
                {
                    // Needs an open first socket and a non-zero guideGemID; failing either, the
                    // step is skipped.
                    if (equipmentWnd != null && equipmentWnd.mEquipWndComp.currentEquip.GemList[0].OpenGem && equipmentWnd.mEquipWndComp.guideGemID != 0)
                    {
                        mGuideHandTips.SetActive(true);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
                                                                                        () =>
                                                                                        {
                                                                                            // MSGGemPut takes a clicked object; this one is
                                                                                            // named after guideGemID, so a guideGemID of 5 gives
                                                                                            // the name "5".
                                                                                            GameObject gemGo = new GameObject(equipmentWnd.mEquipWndComp.guideGemID.ToString());
                                                                                            equipmentWnd.mEquipWndComp.MSGGemPut(gemGo);
                                                                                            GameObject.Destroy(gemGo);
                                                                                            ToNextGuide();
                                                                                        });
                    }
                    else
                    {
                        ToNextGuide();
                    }
                });
            }
            //介绍战斗内容
            else if (guideProxy.topForceGuideStep.curSubGuideID == 218)
            {
                // The skill milestone is sent as soon as step 218 starts, before the closing tip
                // shows.
                GameServerProxy mGameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (mGameServerProxy != null)
                {
                    mGameServerProxy.SendRecordGuidePoint(GuidePointFlag.GPF_SKILL_OPEN);
                }
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
    }
    #endregion

}
