/*
 * Runs the scripted battle-stage tutorial sub-steps for the guide window. HandleGUIDE_STEP looks
 * up a handler by the sub-step's GuideID, and each HandlePVE_* method then switches on
 * SubGuideStep and performs one action per call. That action can be opening a stage window,
 * pressing a battle button from code, showing a hand tip or reporting a numbered guide point to
 * the server. The overlays mGuideScreenCollider, mGuideHandTips and mGuidePVE are shared state
 * that the cases switch on and off. Most cases call ToNextGuide at once; others defer it to a
 * hand-tip or new-server callback, so the next sub-step only arrives when that callback runs.
 */
using System.Runtime;

using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public partial class GuideWnd : BaseWnd
{
    /// <summary>
    /// Signature every sub-step handler must match so it can be stored in SubStepHandlers and
    /// called by HandleGUIDE_STEP; it receives the guide proxy and the database row describing the
    /// current sub-step.
    /// </summary>
    public delegate void HandleSubGuideStep(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep);

    /// <summary>
    /// 引导步骤
    /// </summary>
    public enum GUIDE_STEP
    {
        /// <summary>
        /// Members are numbered implicitly from this explicit 1, each one more than the previous:
        /// NEW_ROLE is 2, GUIDESTEP_RENAME is 3, GUIDESTEP_PVE_1 is 4. Inserting, removing or
        /// reordering a member therefore shifts the numeric value of every member after it.
        /// </summary>
        NEW_USER = 1,   //从这里开始
        NEW_ROLE,        //创建角色
        GUIDESTEP_RENAME,   //输入姓名
        GUIDESTEP_PVE_1,    //关卡1
        GUIDESTEP_RECRUIT,  //酒馆招募
        GUIDESTEP_PVE_2,    //关卡2
        GUIDESTEP_TIANMING,  //点击天命系统
        GUIDESTEP_PVE_3,    //关卡3
        GUIDESTEP_TASK,     //领取任务
        GUIDESTEP_PVE_4,    //关卡4
        GUIDESTEP_HERO_LEVEL,     //武将升级
        GUIDESTEP_PVE_5,    //关卡5
        GUIDESTEP_HERO_STAR,     //武将升星
        GUIDESTEP_PVE_6,    //关卡6
        GUIDESTEP_SKILL_LEVEL,   //技能升级
        GUIDESTEP_PVE_7,    //关卡7
        GUIDESTEP_DAYTASK,   //每日任务
        GUIDESTEP_ACTIVE_GIFT,   //活跃有礼
        GUIDESTEP_ARENA,    //竞技场
        GUIDESTEP_ARENA1,   //竞技场
        GUIDESTEP_DAYTASK1,   //每日任务
        GUIDESTEP_PVE_8,    //关卡8
        GUIDESTEP_DAYTASK2,     //每日任务
        GUIDESTEP_ARTIFACT,     //宝物
        GUIDESTEP_ARTIFACT_WEAR, //宝物强化
        GUIDESTEP_AC_PVE,//活动副本
        GUIDESTEP_ARMY,//军团
        GUIDESTEP_FRIEND,//好友
        GUIDESTEP_CAMP,//阵营
        GUIDESTEP_MINE,//矿石
        GUIDESTEP_PVE_9,    //关卡9
        GUIDESTEP_CAMP_GRAIN,//阵营温饱度
        GUIDESTEP_STAR_FIGHT,//英雄占星
        GUIDESTEP_OFFICIAL,//官衔
        GUIDESTEP_TEAM_BATTLE,//小队系统
        GUIDESTEP_INLAY,//宝石镶嵌
        GUIDESTEP_HERO_TRIAL,//武将试炼
        GUIDESTEP_TALENT_GET,//天赋领取
        GUIDESTEP_TALENT,//天赋
        GUIDESTEP_SHENQI,//神器
        GUIDESTEP_ARMS,//兵种
        GUIDESTEP_TOPBATTLE,//巅峰天梯
        GUIDESTEP_MINE_GEM,//神矿
        GUIDESTEP_ARTIFACT_STAR,//武器升星
        GUIDESTEP_HOME,//庄园
        GUIDESTEP_TREASURE,//象征官印
        GUIDESTEP_TRAVEL,//游历
    }

    /// <summary>
    /// Dispatches one sub-step. The row's GuideID is cast to long and used as the key into
    /// SubStepHandlers. If no handler is registered for that id, the call does nothing, so the
    /// sub-step is neither shown nor advanced.
    /// </summary>
    private void HandleGUIDE_STEP(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        HandleSubGuideStep handleSubStep = null;
        // TryGetValue leaves handleSubStep null on a miss, which is why the call is made only
        // inside this branch.
        if (SubStepHandlers.TryGetValue((long)subGuideStep.GuideID, out handleSubStep))
        {
            handleSubStep(guideProxy, subGuideStep);
        }
    }

    #region PVE关卡引导
    /// <summary>
    /// Handles only the FIRST_BATTLE_TIPS sub-step; any other SubGuideStep value falls to default
    /// and does nothing. ToNextGuide is reached only through the delegate handed to the hand-tip
    /// component, so the guide stays on this step until UI_GuideHandTips invokes that delegate.
    /// </summary>
    private void HandlePVE_1_1(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_TIPS:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                mGuideHandTips.SetActive(true);
                // The hand-tip object is activated before SetSubGuideStep is called on its
                // UI_GuideHandTips component. The delegate holds everything that must happen after
                // the tip: start the battle, report guide point 10, advance.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, delegate()
                {
                    BattleScene battleLogic = Game.GetScenesManager().GetBattleScene();
                    PVEProxy guidepveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    // MSGBattle is sent only when the embattle window mediator is registered; the
                    // guide point and ToNextGuide still run when it is not.
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                    }
                    GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(10);
                    }
                    ToNextGuide();
                });
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Two tip steps inside the embattle window. FIRST_BATTLE_TIPS either shows a tip and stays
    /// put, or skips ahead; FIRST_BATTLE_WATER1_TIPS shows a tip whose callback starts the battle.
    /// </summary>
    private void HandlePVE_2_1(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_TIPS:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // If the embattle window is not open, or its mediator is missing, this case
                // neither shows anything nor calls ToNextGuide, so the guide stays on this step.
                if (Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME))
                {
                    EmbattleSceneWnd embattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (embattleSceneWnd != null)
                    {
                        // PosHasUp(1) decides the branch. When true, the tip is shown with an
                        // empty callback and mGuidePVE enabled, and this branch never calls
                        // ToNextGuide. When false, the tip is skipped and the guide advances
                        // immediately.
                        if (embattleSceneWnd.mEmbattleSceneWndCom.PosHasUp(1))
                        {
                            // The screen collider is turned off while the hand tip is displayed;
                            // the cases that drive windows from code turn it back on.
                            mGuideScreenCollider.SetActive(false);
                            mGuideHandTips.SetActive(true);
                            mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, false, delegate() { });
                            mGuidePVE.SetActive(true);
                        }
                        else
                        {
                            ToNextGuide();
                        }
                    }
                }
                break;
            // Same shape as HandlePVE_1_1's tip, but the screen collider is also disabled and the
            // callback reports guide point 4. Here the callback also checks mEmbattleSceneWndCom
            // for null before calling MSGBattle.
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_WATER1_TIPS:
                mGuideHandTips.SetActive(true);
                mGuideScreenCollider.SetActive(false);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
                    delegate()
                    {
                        BattleScene battleLogic = Game.GetScenesManager().GetBattleScene();
                        PVEProxy guidepveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                        EmbattleSceneWnd mEmbattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                        if (mEmbattleSceneWnd != null && mEmbattleSceneWnd.mEmbattleSceneWndCom != null)
                        {
                            mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                        }
                        GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            gameServerProxy.SendRecordGuidePoint(4);
                        }
                        ToNextGuide();
                    });
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Walks the second stage from the main scene into battle: jump to the NPC, open the chapter,
    /// open scene 5, press battle button 0, then finish the battle. Each call runs exactly one of
    /// these cases.
    /// </summary>
    private void HandlePVE_2_2(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_JUMP:
                // ToNextGuide(false) runs before the mediator lookup. The guide therefore advances
                // even when MainSceneWnd is not registered, in which case the flag and click below
                // are skipped.
                ToNextGuide(false);
                MainSceneWnd mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    // guideProxy.guidePath is set to true immediately before the NPC1 menu click,
                    // which is passed the enum member's name as a string.
                    guideProxy.guidePath = true;
                    mMainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_COMMONLINK:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // Two paths. On a new-server turn, advancing is deferred into the
                // EnterNewServerEvent callback, which also re-enables the collider. The flag is
                // cleared right after scheduling, so a later pass takes the else branch. If
                // MainSceneWnd is missing, the flag stays set and the guide does not advance.
                if (Game.isNewServerTrun)
                {
                    MainSceneWnd mainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.EnterNewServerEvent(delegate()
                        {
                            mGuideScreenCollider.SetActive(true);
                            ToNextGuide();
                        });
                        Game.isNewServerTrun = false;
                    }
                }
                else
                {
                    // Without a new-server turn, chapter 20101 is opened on the PVE UI window
                    // mediator and the guide advances at once.
                    PVEUIWnd pveUIWnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                    pveUIWnd.OpenChapter(20101);
                    ToNextGuide();
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_OPEN_PVE_SCENE:
                // pveProxy was declared in the FIRST_COMMONLINK section. All sections of one
                // switch share a declaration space, so it is reassigned here rather than
                // redeclared. The same applies to mMainSceneWnd and mPVESceneWnd in later
                // handlers.
                pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(5);
                // Opens the stage window for scene id 5 on EUILayer.MaxLayer, passing the
                // ChapterScene returned by GetSceneBySceneID as the window argument. The other
                // handlers use scene ids 6, 1, 2 and 1001.
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene, EUILayer.MaxLayer);
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            // Presses battle button 0 on the stage window if it is registered. Then, whatever the
            // result, it re-enables the screen collider and advances.
            case (long)SD6001_GUIDE_STEP.FIRST_START_BATTLE:
                PVESceneWnd mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (mPVESceneWnd != null)
                {
                    mPVESceneWnd.ClickBattleBtn(0);
                }
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            // Runs the same finish sequence as the HandlePVE_1_1 callback, but immediately rather
            // than from a tip callback, and reports guide point 12. The braces give its locals
            // their own scope inside the shared switch scope.
            case (long)SD6001_GUIDE_STEP.FIRST_END_BATTLE:
                {
                    BattleScene battleLogic = Game.GetScenesManager().GetBattleScene();
                    pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                    }
                    GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(12);
                    }
                    ToNextGuide();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Third-stage tips: the FIRE1 tip stays put or skips ahead, the FIRE2 tip callback moves a
    /// unit up, then battle button 4 is pressed and the battle is finished with guide point 14.
    /// </summary>
    private void HandlePVE_2_3(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_FIRE1_TIPS:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                if (Game.GetUIManager().IsWndOpen(EmbattleSceneWnd.NAME))
                {
                    EmbattleSceneWnd embattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    // Same decision as HandlePVE_2_1, but on PosHasUp(2). The four-argument
                    // SetSubGuideStep overload is used here and passes no callback, so the tip
                    // branch does not advance the guide.
                    if (embattleSceneWnd.mEmbattleSceneWndCom.PosHasUp(2))
                    {
                        mGuideScreenCollider.SetActive(false);
                        mGuideHandTips.SetActive(true);
                        mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, false);
                        mGuidePVE.SetActive(true);
                    }
                    else
                    {
                        ToNextGuide();
                    }
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_FIRE2_TIPS:
                mGuideHandTips.SetActive(true);
                mGuideScreenCollider.SetActive(false);
                // The callback calls GuideUpBattle on the embattle component when the mediator
                // exists, then advances whether or not it did.
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector2.zero, true,
                    delegate()
                    {
                        EmbattleSceneWnd embattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                        if (embattleSceneWnd != null)
                        {
                            embattleSceneWnd.mEmbattleSceneWndCom.GuideUpBattle();
                        }
                        ToNextGuide();
                    });
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_START_BATTLE:
                PVESceneWnd mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (mPVESceneWnd != null)
                {
                    // Battle button index 4, where HandlePVE_2_2 passes 0.
                    mPVESceneWnd.ClickBattleBtn(4);
                }
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_END_BATTLE:
                {
                    BattleScene battleLogic = Game.GetScenesManager().GetBattleScene();
                    pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                    }
                    GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        // Guide point 14; each handler reports its own literal: 10, 4, 12, 14, 16,
                        // 31, 35 and 22 across this file.
                        gameServerProxy.SendRecordGuidePoint(14);
                    }
                    ToNextGuide();
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Same jump, chapter and new-server flow as HandlePVE_2_2, but it opens scene 6 and presses
    /// battle button 4. Its fire-tip step calls GuideUpBattle directly instead of showing a hand
    /// tip, and it finishes with guide point 16.
    /// </summary>
    private void HandlePVE_3_1(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_JUMP:
                ToNextGuide(false);
                MainSceneWnd mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mMainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_COMMONLINK:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                if (Game.isNewServerTrun)
                {
                    MainSceneWnd mainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.EnterNewServerEvent(delegate()
                        {
                            mGuideScreenCollider.SetActive(true);
                            ToNextGuide();
                        });
                        Game.isNewServerTrun = false;
                    }
                }
                else
                {
                    PVEUIWnd pveUIWnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                    pveUIWnd.OpenChapter(20101);
                    ToNextGuide();
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_OPEN_PVE_SCENE:
                pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(6);
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene, EUILayer.MaxLayer);
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_START_BATTLE:
                PVESceneWnd mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (mPVESceneWnd != null)
                {
                    mPVESceneWnd.ClickBattleBtn(4);
                }
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            // Unlike HandlePVE_2_3's FIRE2 step, no tip is shown here: GuideUpBattle runs at once
            // and the guide advances immediately. The break inside the braces ends the switch
            // section just as one after the block would.
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_FIRE_TIPS:
                {
                    EmbattleSceneWnd embattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (embattleSceneWnd != null)
                    {
                        embattleSceneWnd.mEmbattleSceneWndCom.GuideUpBattle();
                    }
                    ToNextGuide();
                    break;
                }
            case (long)SD6001_GUIDE_STEP.FIRST_END_BATTLE:
                {
                    BattleScene battleLogic = Game.GetScenesManager().GetBattleScene();
                    pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    EmbattleSceneWnd mEmbattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                    if (mEmbattleSceneWnd != null)
                    {
                        mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                    }
                    GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(16);
                    }
                    ToNextGuide();
                    break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// From here the jump is split into two steps. FIRST_JUMP presses the main scene's second menu
    /// button, and FIRST_CLICK_MAP does the NPC1 walk. The handler then opens scene 1, presses
    /// battle button 0, triggers a sweep and reports guide point 31.
    /// </summary>
    private void HandlePVE_4_1(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_JUMP:
                MainSceneWnd mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    // GuideClickMenu2Btn(false) is skipped when MainSceneWnd is absent, but
                    // ToNextGuide below runs either way.
                    mMainSceneWnd.GuideClickMenu2Btn(false);
                }
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_CLICK_MAP:
                // As in FIRST_JUMP of the earlier handlers, the guide advances before the NPC
                // click is attempted.
                ToNextGuide(false);
                mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mMainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_COMMONLINK:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                if (Game.isNewServerTrun)
                {
                    MainSceneWnd mainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.EnterNewServerEvent(delegate()
                        {
                            mGuideScreenCollider.SetActive(true);
                            ToNextGuide();
                        });
                        Game.isNewServerTrun = false;
                    }
                }
                else
                {
                    PVEUIWnd pveUIWnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                    pveUIWnd.OpenChapter(20101);
                    ToNextGuide();
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_OPEN_PVE_SCENE:
                pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(1);
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene, EUILayer.MaxLayer);
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_START_BATTLE:
                PVESceneWnd mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (mPVESceneWnd != null)
                {
                    mPVESceneWnd.ClickBattleBtn(0);
                }
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_BATTLE_SWEEP:
                {
                    // Reuses mPVESceneWnd declared in the FIRST_START_BATTLE section, looking the
                    // mediator up again. The sweep is clicked only if the window exists, and the
                    // guide advances regardless.
                    mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                    if (mPVESceneWnd != null)
                    {
                        mPVESceneWnd.ClickBattleSweep();
                    }
                    ToNextGuide();
                    break;
                }
           
            // Here the finish step only reports guide point 31 and advances; it sends no MSGBattle
            // to the embattle window.
            case (long)SD6001_GUIDE_STEP.FIRST_END_BATTLE:
                {
                    GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(31);
                    }
                    ToNextGuide();
					break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// Same sequence as HandlePVE_4_1 without the sweep step: it opens scene 2, presses battle
    /// button 0 and reports guide point 35 when the battle ends.
    /// </summary>
    private void HandlePVE_5_1(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_JUMP:
                MainSceneWnd mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    mMainSceneWnd.GuideClickMenu2Btn(false);
                }
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_CLICK_MAP:
                ToNextGuide(false);
                mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    mMainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_COMMONLINK:
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                if (Game.isNewServerTrun)
                {
                    MainSceneWnd mainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null)
                    {
                        mainSceneWnd.EnterNewServerEvent(delegate()
                        {
                            mGuideScreenCollider.SetActive(true);
                            ToNextGuide();
                        });
                        Game.isNewServerTrun = false;
                    }
                }
                else
                {
                    PVEUIWnd pveUIWnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                    pveUIWnd.OpenChapter(20101);
                    ToNextGuide();
                }
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_OPEN_PVE_SCENE:
                pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(2);
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene, EUILayer.MaxLayer);
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_START_BATTLE:
                PVESceneWnd mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (mPVESceneWnd != null)
                {
                    mPVESceneWnd.ClickBattleBtn(0);
                }
                mGuideScreenCollider.SetActive(true);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_END_BATTLE:
                {
                    GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                    if (gameServerProxy != null)
                    {
                        gameServerProxy.SendRecordGuidePoint(35);
                    }
                    ToNextGuide();
					break;
                }
            default:
                break;
        }
    }
    /// <summary>
    /// A path that ends in a guard-boss battle. It jumps via menu 2, walks to NPC1 after requesting
    /// the chapter list, opens map level 2 and chapter 20201, then opens scene 1001 and presses
    /// button 0. A final hand tip's callback finishes the battle.
    /// </summary>
    private void HandlePVE_1_2(GuideProxy guideProxy, SanGuo.DB.GuideSubStep subGuideStep)
    {
        switch (subGuideStep.SubGuideStep)
        {
            case (long)SD6001_GUIDE_STEP.FIRST_JUMP:
                MainSceneWnd mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                if (mMainSceneWnd != null)
                {
                    mMainSceneWnd.GuideClickMenu2Btn(false);
                }
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_CLICK_MAP:
                ToNextGuide(false);
                mMainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                // pveProxy is fetched here but used only inside the null-checked block, where
                // SendReqChapterList(true) is sent before the NPC1 click.
                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                if (mMainSceneWnd != null)
                {
                    mGuideScreenCollider.SetActive(true);
                    guideProxy.guidePath = true;
                    pveProxy.SendReqChapterList(true);
                    mMainSceneWnd.ClickMenuSpr(AgentLocomotion.EnumNPCChoose.NPC1.ToString());
                }
                break;
            // There is no new-server branch in this handler; map level 2 is opened and the guide
            // advances at once.
            case (long)SD6001_GUIDE_STEP.FIRST_COMMONLINK:
                PVEUIWnd pveUIWnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                pveUIWnd.OpenMapByLevel(2);
                ToNextGuide();
                break;
            // Chapter 20201 is opened only when the PVE UI window mediator exists, but ToNextGuide
            // runs in both cases.
            case (long)SD6001_GUIDE_STEP.FIRST_OPEN_PVE_GUARD_BOSS:
                PVEUIWnd mPVEUIWnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
                if (mPVEUIWnd != null)
                {
                    mPVEUIWnd.OpenChapter(20201);
                }
                ToNextGuide();
                break;
            // Unlike the earlier scene-opening steps, this one and the following
            // FIRST_START_BATTLE leave mGuideScreenCollider untouched.
            case (long)SD6001_GUIDE_STEP.FIRST_START_GUARD_BATTLE:
                pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                PVEProxy.ChapterScene chapterScene = pveProxy.GetSceneBySceneID(1001);
                Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, chapterScene, EUILayer.MaxLayer);
                ToNextGuide();
                break;
            case (long)SD6001_GUIDE_STEP.FIRST_START_BATTLE:
                PVESceneWnd mPVESceneWnd = Facade.Instance.RetrieveMediator(PVESceneWnd.NAME) as PVESceneWnd;
                if (mPVESceneWnd != null)
                {
                    mPVESceneWnd.ClickBattleBtn(0);
                }
                ToNextGuide();
                break;
            // Shows a hand tip whose callback starts the battle, reports guide point 22 and
            // advances, so the guide stays on this step until UI_GuideHandTips invokes the
            // callback.
            case (long)SD6001_GUIDE_STEP.HUICHENG_BATTLE:
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, Vector3.zero, true, delegate()
                    {
                        BattleScene battleLogic = Game.GetScenesManager().GetBattleScene();
                        // The anonymous method captures and assigns the enclosing method's
                        // pveProxy local rather than declaring its own, so the assignment is to
                        // that shared variable.
                        pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                        EmbattleSceneWnd mEmbattleSceneWnd = Facade.Instance.RetrieveMediator(EmbattleSceneWnd.NAME) as EmbattleSceneWnd;
                        if (mEmbattleSceneWnd != null && mEmbattleSceneWnd.mEmbattleSceneWndCom != null)
                        {
                            mEmbattleSceneWnd.mEmbattleSceneWndCom.MSGBattle();
                        }
                        GameServerProxy gameServerProxy = Facade.Instance.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            gameServerProxy.SendRecordGuidePoint(22);
                        }
                        ToNextGuide();
                    });
                    break;
                }
            default:
                break;
        }
    }
    
    #endregion
}
