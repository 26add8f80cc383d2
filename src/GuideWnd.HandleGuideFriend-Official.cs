/*
 * Runs the forced-guide sub-steps for the friend, daily task, task, arena, camp, team battle and
 * official features inside the guide window. Each public handler takes the guide proxy and the
 * current sub-step and reads topForceGuideStep.curSubGuideID to pick at most one branch. That
 * branch stores the ID in lastSubGuideID and then shows bottom tips, shows a hand pointer, or
 * starts a timed delay. The callback of that UI does the in-game action, such as a menu click,
 * opening a window or sending a request, and then calls ToNextGuide(true). The guide therefore
 * moves on only after the tap or the delay. Some branches also report a numbered guide point
 * through GameServerProxy.
 */
using UnityEngine;
using SanGuo.DB;

public partial class GuideWnd : BaseWnd
{
    // 好友引导
    public void HandleGuideFriend(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // A null sub-step makes the whole method a no-op, and lastSubGuideID is left alone. A
        // curSubGuideID that matches none of the branches below is also ignored without effect.
        if (subGuideStep != null)
        {
            // Each branch compares the top force step's current sub ID with one enum value. The
            // branches are an if/else chain, so one call runs at most one of them.
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterFriend) // 进入好友界面引导
            {
                // The entry step acts only when the main scene is loaded and MainSceneWnd is open.
                // If either check fails, nothing is shown and lastSubGuideID keeps its earlier
                // value.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {                    
                    // The ID is stored as soon as the step starts, before the player has done
                    // anything.
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    // ClearAllWnd runs before ShowBottomTips, so the tips appear after the
                    // clearing step and are not removed by it.
                    ClearAllWnd();
                    // The guide advances only when the tips invoke this callback. The ternary
                    // passes true only when ShowBG is exactly 1. Any other value, for example 0 or
                    // 2, passes false.
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);                        
                    },subGuideStep.ShowBG==1?true:false);                    
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedFriend) // 打开好友界面引导
            {
                // This branch has no scene or window check. It records the ID at once, even though
                // the action waits for the delay.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // After a 0.2f TimeDelay the main menu button is clicked for the player, so this
                // step needs no tap.
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    // The mediator is looked up inside the callback. It is whatever instance is
                    // registered when the delay ends, not one captured when the step began.
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuBtn();
                    }

                    // This call sits outside the null check, so the guide advances even when no
                    // MainSceneWnd mediator exists and no click happened.
                    ToNextGuide(true);                    
                });               
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_ClickFriendAddBtn) // 点击好友添加按钮引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The hand pointer object is activated first, then its UI_GuideHandTips component
                // is given the sub-step and the tap callback.
                mGuideHandTips.SetActive(true);
                // When the tap callback fires, it opens the menu entry with this label, reports
                // guide point 28, and advances. These three things happen in that order.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("好友");
                    }
                    GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        // The point is sent only if the proxy is found. The guide advances below
                        // either way.
                        gameServerProxy.SendRecordGuidePoint(28);
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_SayHelloToFriend) // 点击打招呼引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // This callback does nothing beyond advancing the guide. The hand pointer set up
                // here is the only visible part of the step.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_FriendBar) // 显示好友栏引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // This is the same as the entry step, but without the scene/window check and
                // without ClearAllWnd.
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);                    
                },subGuideStep.ShowBG==1?true:false);
            }
        }
    }

    // 日常任务引导
    public void HandleGuideDayTask(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // This method has the same null guard and the same three-step pattern as the friend guide:
        // entry tips, hand tap that opens the task window, page tips.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterTask) // 进入日常任务界面引导
            {
                // Entry is gated on the main scene being loaded and MainSceneWnd being open. If
                // the check fails, the step stays unhandled.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);                        
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedTask) // 打开日常任务界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The hand pointer waits for a tap. The real work happens in the callback below.
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    // The tap acts only while MainSceneWnd or PVEUIWnd is open. Otherwise the
                    // callback returns without opening anything and without calling ToNextGuide.
                    if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        // The static tab type is assigned before OpenWnd, so it already holds
                        // DailyTask when TaskWnd is opened.
                        TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
                        TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
                        // The daily task list is requested before the window opens. The request
                        // and the window both follow the single tap.
                        taskProxy.SendReqDailyTaskList();
                        Game.GetUIManager().OpenWnd(TaskWnd.NAME);

                        // The guide advances only after the window has been opened, never when
                        // neither gating window was open.
                        ToNextGuide(true);
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_TaskPage) // 显示日常任务界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // The page tips only advance the guide when their callback fires.
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);                    
                },subGuideStep.ShowBG==1?true:false);

                // Point 17 is reported right away, when the tips are shown. It is not reported
                // when the player dismisses them.
                GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (gameServerProxy != null)
                {
                    gameServerProxy.SendRecordGuidePoint(17);
                }
            }
        }
    }

    // 副本日常任务引导
    public void HandleGuideDayTask1(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // This method mirrors HandleGuideDayTask, with the EnterTask1, OpenedTask1 and TaskPage1
        // IDs. It opens the same daily-task tab.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterTask1) // 进入日常任务界面引导
            {
                // The entry is gated the same way. Nothing runs unless the main scene is loaded
                // and MainSceneWnd is open.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedTask1) // 打开日常任务界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    // The same window gate applies. A tap with neither window open leaves the
                    // guide at this step.
                    if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
                        TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
                        taskProxy.SendReqDailyTaskList();
                        Game.GetUIManager().OpenWnd(TaskWnd.NAME);

                        ToNextGuide(true);
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_TaskPage1) // 显示日常任务界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // The tips callback only advances. The guide point below is sent as soon as the
                // tips are shown.
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);                    
                },subGuideStep.ShowBG==1?true:false);

                GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (gameServerProxy != null)
                {
                    // This variant reports point 21 instead of 17. The rest of the page step is
                    // identical.
                    gameServerProxy.SendRecordGuidePoint(21);
                }
            }
        }
    }

    // 封妖塔　日常任务引导
    public void HandleGuideDayTask2(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // This is another copy of the daily-task flow, keyed on the EnterTask2, OpenedTask2 and
        // TaskPage2 IDs.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterTask2)
            {
                // Entry waits for the main scene and MainSceneWnd before clearing windows and
                // showing tips.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);
                        
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedTask2)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    // The tap is gated on MainSceneWnd or PVEUIWnd being open, as in the other
                    // daily-task variants.
                    if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        TaskWnd.s_taskType = TaskProxy.TaskType.DailyTask;
                        TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
                        taskProxy.SendReqDailyTaskList();
                        Game.GetUIManager().OpenWnd(TaskWnd.NAME);

                        ToNextGuide(true);
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_TaskPage2)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);                    
                },subGuideStep.ShowBG==1?true:false);

                GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (gameServerProxy != null)
                {
                    // This variant reports point 23, at the moment the tips appear.
                    gameServerProxy.SendRecordGuidePoint(23);
                }
            }
        }
    }

    // 任务引导
    public void HandleGuideTask(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // This follows the same pattern as the daily-task guides, but opens the regular task tab
        // and requests the regular task list.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterTaskMaze) // 进入任务界面引导
            {
                // The entry gate is the same: main scene loaded and MainSceneWnd open, or else
                // nothing happens.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);                        
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedTaskMaze) // 打开任务界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    // The tap is gated on MainSceneWnd or PVEUIWnd being open. If neither is open,
                    // the guide does not advance.
                    if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME) || Game.GetUIManager().IsWndOpen(PVEUIWnd.NAME))
                    {
                        Game.GetAudioManager().PlayUIAudio(1001);
                        // The tab type is TaskProxy.TaskType.Task here, not DailyTask. It is set
                        // before TaskWnd is opened.
                        TaskWnd.s_taskType = TaskProxy.TaskType.Task;
                        TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
                        // If the proxy is missing, only the list request is skipped. The window
                        // still opens and the guide still advances.
                        if(taskProxy!=null)
                        taskProxy.SendReqTaskList();
                        Game.GetUIManager().OpenWnd(TaskWnd.NAME);
                        ToNextGuide(true);                        
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_TaskPageMaze) // 显示任务界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // The page tips only advance the guide.
                ShowBottomTips(subGuideStep, () =>
                {
                    ToNextGuide(true);                    
                },subGuideStep.ShowBG==1?true:false);

                GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                if (gameServerProxy != null)
                {
                    // Point 9 is sent as the tips are shown, independent of the player's tap.
                    gameServerProxy.SendRecordGuidePoint(9);
                }
            }
        }
    }

    // 竞技场引导
    public void HandleGuideArena(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // The arena guide chains five steps. Only the entry step and the hand step wait on the
        // player. The others run on short delays.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterArena) // 进入竞技场界面引导
            {
                // Entry needs the main scene loaded and MainSceneWnd open before windows are
                // cleared and tips shown.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {                        
                        ToNextGuide(true);                        
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenChallenge) // 显示竞技场按钮
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // After a 0.2f delay the arena menu entry is clicked by its label. The guide then
                // advances whether or not the mediator was found.
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("竞技场");
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_ChallengeHand) // 进入竞技场后显示点击换将引导
            {
                // This uses the same label click as the previous step, but here it happens only
                // when the player taps the hand pointer.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("竞技场");
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_BeginChallengeBtn) // 显示竞技场挑战按钮
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // No UI is shown here. The step just waits 0.3f and moves on.
                Game.GetTimeManager().TimeDelay(0.3f, () =>
                {
                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_ToChallengeBtn)
            {
                // This is also a pure wait, 0.2f, with no visible guide element.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    ToNextGuide(true);
                });
            }
        }
    }

    // 竞技场引导1
    public void HandleGuideArena1(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // The second arena guide opens the arena window directly and then shows tips on the arena
        // page.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedArena) // 进入竞技场界面引导
            {
                // This checks only that MainSceneWnd is open. It does not check the scene, and it
                // does not call ClearAllWnd.
                if (Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        // lastSubGuideID is set only when the mediator exists as well. If the
                        // mediator is missing, the step is skipped entirely.
                        lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                        // The arena formation is sent before ArenaWnd opens. The guide then
                        // advances at once, with no tap or delay.
                        EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                        Game.GetUIManager().OpenWnd(ArenaWnd.NAME);
                        ToNextGuide(true);
                    }
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_ArenaPage) // 进入竞技场界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // Here the guide point is sent in the tips callback, after the player dismisses
                // the tips. This differs from the task guides, which send it at display time.
                ShowBottomTips(subGuideStep, () =>
                {
                    GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        // Point 20 is sent before ToNextGuide, and only if the proxy is found.
                        gameServerProxy.SendRecordGuidePoint(20);
                    }

                    ToNextGuide(true);
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
    }

    // 阵营引导
    public void HandleGuideCamp(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // The camp guide runs four steps: entry tips, an auto-click after a delay, a hand tap, and
        // page tips that end with ReadyForGuide.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterCamp) // 进入阵营界面引导
            {
                // Entry requires the main scene loaded and MainSceneWnd open. Otherwise the step
                // does nothing.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);                        
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedCamp) // 打开阵营界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // After a 0.2f delay the camp menu entry is clicked and camp index 0 is selected.
                // The guide advances even if the mediator is null.
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("宿营");
                        // SeleCamp runs after the menu click, so the selection happens once that
                        // entry has been clicked.
                        mSceneWnd.SeleCamp(0);
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_Title) // 进入阵营界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // On tap, the same camp label is clicked again, then the guide advances.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("宿营");
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_CampPage) // 显示我的阵营界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The screen collider object is deactivated before the tips are shown on the camp
                // page.
                mGuideScreenCollider.SetActive(false);
                ShowBottomTips(subGuideStep, () =>
                {
                    // ToNextGuide runs before ReadyForGuide. The proxy is told it is ready only
                    // after the guide has been moved past this last camp step.
                    ToNextGuide(true);

                    guideProxy.ReadyForGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
    }

    // 组队战斗引导
    public void HandleGuideTeamBattle(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // The team battle guide follows the camp guide's shape. It clicks its menu label, selects
        // index 0, takes a hand tap, then makes a final timed advance.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterTeamBattle) // 进入组队战斗界面引导
            {
                // Entry is gated on the main scene and MainSceneWnd, as in the other guides.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);                        
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedTeamBattle) // 打开组队战斗界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // After 0.2f the menu label is clicked and SeleTeamBattle(0) picks the first
                // entry. ToNextGuide runs regardless of the mediator.
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("妙才");
                        mSceneWnd.SeleTeamBattle(0);
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_guide_14_BioWin) // 进入组队战斗界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // The tap clicks the same menu label again before advancing.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuSpr("妙才");
                    }

                    ToNextGuide(true);
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_guide_Page_14_BioWin) // 显示组队战斗界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The screen collider is turned off first. After a 0.5f delay the guide advances
                // without showing any tips.
                mGuideScreenCollider.SetActive(false);
                Game.GetTimeManager().TimeDelay(0.5f, () =>
                {
                    ToNextGuide(true);
                });
            }
        }
    }

    // 官衔引导
    public void HandleGuideOfficial(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        // The official guide runs four steps: entry tips, an interior menu click after a delay, a
        // hand tap that opens the appointment view, and delayed page tips ending with
        // ReadyForGuide.
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_EnterOfficial) // 进入官衔界面引导
            {
                // Entry needs the main scene loaded and MainSceneWnd open. Otherwise nothing is
                // shown.
                if (Game.GetScenesManager().IsSceneLoaded(MainScene.NAME) && Game.GetUIManager().IsWndOpen(MainSceneWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                    ClearAllWnd();
                    ShowBottomTips(subGuideStep, () =>
                    {
                        ToNextGuide(true);
                    },subGuideStep.ShowBG==1?true:false);
                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OpenedOfficial) // 打开官衔界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                // After 0.2f the interior menu is clicked for the player. ToNextGuide runs even if
                // the mediator is missing.
                Game.GetTimeManager().TimeDelay(0.2f, () =>
                {
                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mSceneWnd != null)
                    {
                        mSceneWnd.ClickMenuInterior();
                    }

                    ToNextGuide(true);                    
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_OfficialBtn) // 显示官衔列表引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                // The hand pointer's tap callback does all the work of this step, starting by
                // deactivating the screen collider.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true, () =>
                {
                    mGuideScreenCollider.SetActive(false);

                    MainSceneWnd mSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    // Everything after this check, including the guide point and ToNextGuide, runs
                    // only when the mediator exists. If it does not, the tap leaves the guide at
                    // this step.
                    if (mSceneWnd != null)
                    {
                        // OpenAppoint is called with null, and this happens before the guide point
                        // is sent.
                        mSceneWnd.OpenAppoint(null);

                        GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            // Point 34 is reported after the appointment view is opened and before
                            // advancing.
                            gameServerProxy.SendRecordGuidePoint(34);
                        }

                        ToNextGuide(true);
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == (int)EForceGuide.EForce_Official) // 显示我的官衔界面引导
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                // The collider is turned off immediately. The bottom tips themselves wait 0.3f
                // before they appear.
                mGuideScreenCollider.SetActive(false);
                Game.GetTimeManager().TimeDelay(0.3f, () =>
                {
                    ShowBottomTips(subGuideStep, () =>
                    {
                        // ToNextGuide runs first and ReadyForGuide second, the same order as the
                        // final camp step.
                        ToNextGuide(true);
                        guideProxy.ReadyForGuide();
                    },subGuideStep.ShowBG==1?true:false);                    
                });
            }
        }
    }
}
