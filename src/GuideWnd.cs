/*
 * Runs the forced tutorial on top of the game UI. When a RESPONSE_GUIDE notification arrives, the
 * guideID of GuideProxy's top forced guide picks a handler from a table built in the constructor,
 * and that handler branches on the current sub-step id. A branch that runs stores the sub-step in
 * lastSubGuideID, so a repeated notification for the same sub-step does nothing. It then shows a
 * bottom tip or a hand pointer; the pointer's callback does the taught action on another window
 * and calls ToNextGuide. Later branches look up windows that earlier ones opened, and the static
 * GuideProxy.inHeroGuide flag is set at the first hero-guide step and cleared at the last.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public partial class GuideWnd : BaseWnd
{
    /// <summary>
    /// 子引导处理函数词典
    /// </summary>
    Dictionary<Int32, HandleSubGuideStep> mHandleSubGuideStepDic;

    /// <summary>
    /// The only notification this mediator asks for; ListNotificationInterests returns this list,
    /// so HandleNotification never sees any other ID.
    /// </summary>
    List<Int32> mListNotification = new List<int> { GuideRequest.RESPONSE_GUIDE };

    /// <summary>
    /// Id of the last sub-step a handler acted on; it starts at 0. HandleNotification skips the
    /// handler while the current sub-step equals this value, so each sub-step is set up once even
    /// if RESPONSE_GUIDE is sent again.
    /// </summary>
    int lastSubGuideID;
    /// <summary>
    /// 底部引导子界面对象
    /// </summary>
    GameObject mGuideBottomTips = null;
    /// <summary>
    /// 手指引导子界面对象
    /// </summary>
    public GameObject mGuideHandTips = null;
    /// <summary>
    /// 屏幕拦截引导界面
    /// </summary>
    public GameObject mGuideScreenCollider = null;
    /// <summary>
    /// 场景特效引导界面对象
    /// </summary>
    public GameObject mGuidePVE = null;
    /// <summary>
    /// 当前场景的点击引导 (ClickGuide)
    /// </summary>
    SceneSubGuide subGuideBySceneID;
    GuideSubStep subGuideStep;
    GuideProxy guideProxy;
    /// <summary>
    /// 关卡引导处理函数词典, keyed by GuideSubStep.GuideID (HandleGUIDE_STEP)
    /// </summary>
    Dictionary<long, HandleSubGuideStep> SubStepHandlers = new Dictionary<long, HandleSubGuideStep>();
    /// <summary>
    /// 主界面战斗菜单 / 招募界面 as the guides click them
    /// </summary>
    StarFightWnd starFightWnd = new StarFightWnd();
    RecruitGuideWnd recuritWnd = new RecruitGuideWnd();

    /// <summary>
    /// The handler table is filled here, so it is ready before the first notification can arrive.
    /// </summary>
    public GuideWnd()
    {
        // HandleNotification reads mHandleSubGuideStepDic without a null check, so this call must
        // stay in the constructor.
        InitSubGuideStepDic();
    }

    public override IList<int> ListNotificationInterests()
    {
        // Returns the field itself rather than a copy, so changes to mListNotification change what
        // this mediator receives.
        return this.mListNotification;
    }

    public void ToNextGuide(bool showNext = true)
    {
        // The proxy is fetched from the facade on each call rather than taken from a field. Every
        // call in this class leaves showNext at its default of true.
        GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
        guideProxy.ToNextForceSubGuide(showNext);
    }

    /// <summary>
    /// 初始化子引导处理函数词典
    /// </summary>
    void InitSubGuideStepDic()
    {
        // Keys are top-level guide ids, compared with topForceGuideStep.guideID, not sub-step ids.
        // The entries are grouped by handler rather than sorted by id. Dictionary.Add throws
        // ArgumentException on a repeated key, so each guide id may appear only once.
        Dictionary<Int32, HandleSubGuideStep> temp = new Dictionary<Int32, HandleSubGuideStep>();
        temp.Add(101101, HandleGuidePVE01);
        temp.Add(101102, HandleGuideRecruit);
        temp.Add(101103, HandleGuidePVE02);
        temp.Add(101104, HandleGuideTianMing);
        temp.Add(101105, HandleGuidePVE03);
        temp.Add(101107, HandleGuideTask);
        temp.Add(101108, HandleGuidePVE04);
        temp.Add(101109, HandleGuideHeroLevel);
        temp.Add(101110, HandleGuidePVE05);
        temp.Add(101111, HandleGuideHeroStar);
        temp.Add(101112, HandleGuidePVE06);
        temp.Add(101106, HandleGuideSkillLevel);
        temp.Add(101113, HandleGuideReName);
        temp.Add(101114, HandleGuideDayTask);
        temp.Add(101115, HandleGuideActiveGift);
        temp.Add(101116, HandleGuideArena);
        temp.Add(101117, HandleGuideArena1);
        temp.Add(101118, HandleGuideDayTask1);
        temp.Add(101119, HandleGuidePVE08);
        temp.Add(101120, HandleGuideDayTask2);
        temp.Add(101121, HandleArtifactGet);
        temp.Add(101122, HandleArtifactWear);
        temp.Add(101132, HandleGuideACPVE);
        temp.Add(101123, HandleGuideArmy);
        temp.Add(101124, HandleGuideFriend);
        temp.Add(101125, HandleGuideCamp);
        temp.Add(101127, HandleGuideMine);
        temp.Add(101126, HandleGuidePVE09);
        temp.Add(101128, HandleGuideCampGrain);
        temp.Add(101129, HandleGuideStarFight);
        temp.Add(101141, HandleGuideOfficial);
        temp.Add(101131, HandleGuideTeamBattle);
        temp.Add(101136, HandleGuideMineGem);
        temp.Add(101137, HandleGuideEquipInlay);
        temp.Add(101133, HandleGuideTrial);
        temp.Add(101134, HandleGuideTalentGet);
        temp.Add(101135, HandleGuideTalent);
        temp.Add(101138, HandleGuideShenQi);
        temp.Add(101130, HandleGuideArms);
        temp.Add(101139, HandleTopBattle);
        temp.Add(101140, HandleArtifactStar);
        temp.Add(101142, HandleGuideHome);
        temp.Add(101144, HandleTravel);
        // The table is assigned only after it is fully built, so mHandleSubGuideStepDic never
        // holds a half-filled table.
        mHandleSubGuideStepDic = temp;
    }


    public override void HandleNotification(INotification notification)
    {
        // When guides are turned off in Game, every notification is dropped with no side effects.
        if(!Game.Instance().guide)
            return;
        // Until all player data has loaded, guide notifications are ignored rather than queued. A
        // RESPONSE_GUIDE that arrives early does nothing here and is not replayed later.
        if (!PlayerProxy.allInitDataLoaded)
        {
            return;
        }
        GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
        //接收到新的引导信息
        if (notification.ID == GuideRequest.RESPONSE_GUIDE)
        {
            // With no top forced guide there is nothing to drive, and the main scene tips are left
            // as they are.
            if (guideProxy.topForceGuideStep != null)
            {
                Boolean exist = false;//是否属于此界面
                // The sub-step row comes from DBStore by the current sub-step id and may be null.
                // A null row skips the handler, but exist still becomes true below, so the main
                // scene tips are still hidden.
                GuideSubStep subGuideStep = DBStore.instance.getGuideSubStep(guideProxy.topForceGuideStep.curSubGuideID);

                // Guide ids not in the table are not handled by this window. exist then stays
                // false, and the main scene hand and task tips are left alone.
                if (mHandleSubGuideStepDic.ContainsKey(guideProxy.topForceGuideStep.guideID))
                {
                    exist = true;
                    // Example: if step 82 was already set up and RESPONSE_GUIDE arrives again
                    // while the proxy is still on 82, the ids match and the handler is not called,
                    // so callbacks are not registered twice.
                    if (subGuideStep != null && lastSubGuideID != subGuideStep.ID)
                    {
                        mHandleSubGuideStepDic[guideProxy.topForceGuideStep.guideID](guideProxy, subGuideStep);
                    }
                }

                if (exist)
                {
                    // The main scene keeps its own hand and task tips. Both are switched off
                    // whenever this window owns the current guide, so two pointers never show at
                    // once.
                    MainSceneWnd mainSceneWnd = Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    if (mainSceneWnd != null && mainSceneWnd.mMainSceneWndComp != null)
                    {
                        mainSceneWnd.mMainSceneWndComp.uiGuideHandTips.gameObject.SetActive(false);
                        mainSceneWnd.mMainSceneWndComp.uiGuideTaskTips.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    void ClearAllWnd()
    {
        // Closes every window except the four named ones. This window is among them, so its tips
        // survive, and so are the error, top loading and main scene windows.
        Game.GetUIManager().CloseAllWndExcept(new string[] { ErrorCodeWnd.NAME, GuideWnd.NAME, TopLoadingWnd.NAME, MainSceneWnd.NAME });
    }
    /// <summary>
    /// 处理神器获取引导信息
    /// </summary>

    void HandleArtifactGet(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            // Sub-step 81 clears the other windows and shows a bottom tip; closing the tip
            // advances the guide. The background shows only when ShowBG equals 1; any other value,
            // including 0, passes false.
            if (guideProxy.topForceGuideStep.curSubGuideID == 81)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);

            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 82)
            {
                // Sub-step 82 shows the hand pointer. Its callback switches ShenBingMantleSceneWnd
                // to the artifact view if that mediator exists, and calls ToNextGuide either way.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //界面跳转
                    ShenBingMantleSceneWnd wnd = (ShenBingMantleSceneWnd)Facade.RetrieveMediator(ShenBingMantleSceneWnd.NAME);
                    if (wnd != null)
                    {
                        wnd.GoToArtifactWnd();
                    }
                    ToNextGuide();
                });
                //点击界面
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 83)
            {
                // Sub-step 83 waits 0.2 seconds before it looks up the window and its guide
                // component. If the window is absent when the delay ends, no pointer is shown and
                // the guide stays on this step.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(0.2f, delegate()
                {
                    //第一次点击特效
                    ShenBingMantleSceneWnd wnd = (ShenBingMantleSceneWnd)Facade.RetrieveMediator(ShenBingMantleSceneWnd.NAME);
                    if (wnd != null)
                    {
                        // The window is asked for the component tied to sub-step 83. It is handed
                        // to the hand tips before SetSubGuideStep, so the step is applied with
                        // that component already in place.
                        UI_GuideHandTips.IGuideComponent com = wnd.GetGuideComponent(83);
                        UI_GuideHandTips script = mGuideHandTips.GetComponent<UI_GuideHandTips>();
                        script.SetGuideComponent(com);
                        mGuideHandTips.SetActive(true);
                        script.SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                        {
                            ToNextGuide();
                        });
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 84)
            {
                // Sub-step 84 waits a full second, shows the artifact panel and starts two looping
                // tweens. It shows no pointer and does not call ToNextGuide.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(1.0f, delegate()
                {
                    //显示消耗材料
                    //点击升级
                    ShenBingMantleSceneWnd wnd = (ShenBingMantleSceneWnd)Facade.RetrieveMediator(ShenBingMantleSceneWnd.NAME);
                    if (wnd != null)
                    {
                        wnd.mMainSceneWndComp.uiArtifact.SetActive(true);
                        float durationRepeat = 0.7f;
                        float distanceRepeat = 15;
                        // The replace panel swings along x between its current position and 15
                        // units to the right, over 0.7 seconds per pass.
                        HOTweenManager.RepeatXTween(wnd.mMainSceneWndComp.uiArtifactReplace.gameObject, durationRepeat, wnd.mMainSceneWndComp.uiArtifactReplace.transform.localPosition.x, wnd.mMainSceneWndComp.uiArtifactReplace.transform.localPosition.x + distanceRepeat, wnd.mMainSceneWndComp.uiArtifactReplace.transform.localPosition.y, wnd.mMainSceneWndComp.uiArtifactReplace.transform.localPosition.z);
                        // The two locals are reused for the second tween: 1 second, with a 30-unit
                        // offset from the ButtonLevel child's current y.
                        durationRepeat = 1f;
                        distanceRepeat = 30;
                        HOTweenManager.RepeatYTween(wnd.mMainSceneWndComp.uiArtifactReplace.gameObject, durationRepeat, wnd.mMainSceneWndComp.uiArtifactReplace.transform.Find("ButtonLevel").localPosition.x, -188f, wnd.mMainSceneWndComp.uiArtifactReplace.transform.Find("ButtonLevel").localPosition.y - distanceRepeat, wnd.mMainSceneWndComp.uiArtifactReplace.transform.Find("ButtonLevel").localPosition.y, wnd.mMainSceneWndComp.uiArtifactReplace.transform.Find("ButtonLevel").localPosition.z);
                    }
                });
            }
        }
    }
    /// <summary>
    ///  处理天赋引导信息
    /// </summary>
    void HandleGuideTalentGet(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            // The talent guide follows the same pattern as the artifact guide above, with
            // GemSceneWnd instead. Sub-step 261 clears the windows and shows the opening bottom
            // tip.
            if (guideProxy.topForceGuideStep.curSubGuideID == 261)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ClearAllWnd();
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);

            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 262)
            {
                // Sub-step 262: the pointer callback switches GemSceneWnd to its gem view when
                // that mediator exists, then advances.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //界面跳转
                    GemSceneWnd wnd = (GemSceneWnd)Facade.RetrieveMediator(GemSceneWnd.NAME);
                    if (wnd != null)
                    {
                        wnd.GoToGemWnd();
                    }
                    ToNextGuide();
                });
                //点击界面
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 263)
            {
                // Sub-step 263 waits 0.2 seconds, then attaches the component GemSceneWnd returns
                // for 263 to the hand tips before showing the pointer. With no GemSceneWnd,
                // nothing is shown.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(0.2f, delegate()
                {
                    //第一次点击特效
                    GemSceneWnd wnd = (GemSceneWnd)Facade.RetrieveMediator(GemSceneWnd.NAME);
                    if (wnd != null)
                    {
                        UI_GuideHandTips.IGuideComponent com = wnd.GetGuideComponent(263);
                        UI_GuideHandTips script = mGuideHandTips.GetComponent<UI_GuideHandTips>();
                        script.SetGuideComponent(com);
                        mGuideHandTips.SetActive(true);
                        script.SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                        {
                            ToNextGuide();
                        });
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 264)
            {
                // Sub-step 264 shows ButtonLevel and starts looping tweens on mUiGuideComponent: x
                // moves by 15 over 0.7 seconds, then y uses ButtonLevel's position with a 30-unit
                // offset over 1 second. This step does not advance the guide.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                Game.GetTimeManager().TimeDelay(1.0f, delegate()
                {
                    //显示消耗材料
                    //点击升级
                    GemSceneWnd wnd = (GemSceneWnd)Facade.RetrieveMediator(GemSceneWnd.NAME);
                    if (wnd != null)
                    {
                        wnd.mUiGuideComponent.ButtonLevel.SetActive(true);
                        float durationRepeat = 0.7f;
                        float distanceRepeat = 15;
                        HOTweenManager.RepeatXTween(wnd.mUiGuideComponent.gameObject, durationRepeat, wnd.mUiGuideComponent.transform.localPosition.x, wnd.mUiGuideComponent.transform.localPosition.x + distanceRepeat, wnd.mUiGuideComponent.transform.localPosition.y, wnd.mUiGuideComponent.transform.localPosition.z);
                        durationRepeat = 1f;
                        distanceRepeat = 30;
                        HOTweenManager.RepeatYTween(wnd.mUiGuideComponent.gameObject, durationRepeat, wnd.mUiGuideComponent.ButtonLevel.transform.localPosition.x, 165f, wnd.mUiGuideComponent.ButtonLevel.transform.localPosition.y - distanceRepeat, wnd.mUiGuideComponent.ButtonLevel.transform.localPosition.y, wnd.mUiGuideComponent.ButtonLevel.transform.localPosition.z);
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 265)
            {
                // Sub-step 265 is a closing bottom tip. ClearAllWnd is not called here, so the gem
                // windows stay open behind it.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
    }
    /// <summary>
    ///   处理武将技能信息
    /// </summary>
    void HandleGuideSkillLevel(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            if (guideProxy.topForceGuideStep.curSubGuideID == 101)
            {
                // Sub-step 101 opens the skill guide. It raises the static inHeroGuide flag, which
                // stays set until sub-step 105 completes, then clears the windows and shows a
                // bottom tip.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                GuideProxy.inHeroGuide = true;
                ClearAllWnd();
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);

            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 102)
            {
                // Sub-step 102: the pointer callback asks HeroProxy for the list index of the hero
                // with id 10020004, plays a UI sound, requests the hero list and opens AllHeroWnd
                // on the top layer with that index as its parameter string.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //打开武将界面
                    MainSceneWnd wnd = (MainSceneWnd)Facade.RetrieveMediator(MainSceneWnd.NAME);
                    if (wnd != null)
                    {
                        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        // SetHeroIndex is called before the null check on heroProxy below, so
                        // heroProxy must already be non-null here.
                        int mIndex = heroProxy.SetHeroIndex(10020004);
                        Game.GetAudioManager().PlayUIAudio(1001);

                        if (heroProxy != null)
                        {
                            heroProxy.SendReqHeroList();
                        }
                        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME,
                            true, true, (mIndex).ToString(), EUILayer.MaxLayer);
                    }
                    // ToNextGuide runs even when MainSceneWnd was not found, so the guide moves on
                    // with AllHeroWnd still closed.
                    ToNextGuide();
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 103)
            {
                //打开武将界面
                if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                    mGuideHandTips.SetActive(true);
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int mIndex = heroProxy.SetHeroIndex(10020004);
                    // Places the pointer on the hero's cell, treating the list as rows of six: 120
                    // units apart across and 170 down, with integer division for the row. Example:
                    // index 8 gives x = -300 + 2*120 = -60 and y = 170 - 1*170 = 0, so the string
                    // is "-60,0,200,200". This changes the shared subGuideStep row.
                    subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + (mIndex % 6) * 120, 170 - mIndex / 6 * 170);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                    {
                        //点击武将 并且弹出武将界面
                        AllHeroWnd wnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        // GuideHero opens the chosen hero's detail view. The next sub-step expects
                        // HeroSceneWnd to be open after this.
                        wnd.mAllHero.GuideHero();
                        ToNextGuide();

                    });

                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 104)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //点击技能界面按钮
                    HeroSceneWnd wnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    // The click counts only while HeroSceneWnd is open and its main hero panel is
                    // active. Otherwise the callback does nothing and the guide stays on 104.
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && wnd.mHeroSceneWndComp.mainHeroWnd.activeSelf == true)
                    {
                        wnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Skill);
                        this.ToNextGuide();
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 105)
            {
                // Sub-step 105 upgrades the skill through the skill panel's own handler. It then
                // reports guide point 15 to the game server when that proxy exists.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //升级技能
                    HeroSceneWnd wnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                    {
                        wnd.mHeroSceneWndComp.heroSkillwnd.MSGAutoSkillUpgrade(null);
                        GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            //客户端引导记录                                                     
                            gameServerProxy.SendRecordGuidePoint(15);
                        }
                        // The guide advances first and RESPONSE_GUIDE is sent after.
                        // HandleNotification then sees whatever step the proxy holds next, and
                        // inHeroGuide is cleared last.
                        this.ToNextGuide();
                        //完成引导
                        this.SendNotification(GuideRequest.RESPONSE_GUIDE);
                        GuideProxy.inHeroGuide = false;
                    }
                });
            }
        }
    }
    /// <summary>
    ///   处理武将神器穿戴引导信息
    /// </summary>
    void HandleArtifactWear(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
        if (subGuideStep != null)
        {
            // The artifact-wear guide repeats steps 101–103 of the skill guide as 90–92: it raises
            // inHeroGuide, clears the windows and shows the opening tip.
            if (guideProxy.topForceGuideStep.curSubGuideID == 90)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                GuideProxy.inHeroGuide = true;
                ClearAllWnd();
                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide();
                }, subGuideStep.ShowBG == 1 ? true : false);

            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 91)
            {
                // Same flow as sub-step 102: find hero 10020004's index, request the hero list and
                // open AllHeroWnd at that index.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //打开武将界面
                    MainSceneWnd wnd = (MainSceneWnd)Facade.RetrieveMediator(MainSceneWnd.NAME);
                    if (wnd != null)
                    {
                        HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                        int mIndex = heroProxy.SetHeroIndex(10020004);
                        Game.GetAudioManager().PlayUIAudio(1001);

                        if (heroProxy != null)
                        {
                            heroProxy.SendReqHeroList();
                        }
                        Game.GetUIManager().OpenWnd(AllHeroWnd.NAME,
                            true, true, (mIndex).ToString(), EUILayer.MaxLayer);
                    }
                    ToNextGuide();
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 92)
            {
                //打开武将界面
                if (Game.GetUIManager().IsWndOpen(AllHeroWnd.NAME))
                {
                    lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                    mGuideHandTips.SetActive(true);
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
                    int mIndex = heroProxy.SetHeroIndex(10020004);
                    subGuideStep.HandPosAndSize = string.Format("{0},{1},200,200", -300 + (mIndex % 6) * 120, 170 - mIndex / 6 * 170);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                    {
                        //点击武将 并且弹出武将界面
                        AllHeroWnd wnd = Facade.RetrieveMediator(AllHeroWnd.NAME) as AllHeroWnd;
                        wnd.mAllHero.GuideHero();
                        ToNextGuide();

                    });

                }
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 93)
            {
                // Sub-step 93 switches the hero scene to its artifact tab. It only does so, and
                // only advances, while the main hero panel is active.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //点击神器界面按钮
                    HeroSceneWnd wnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME) && wnd.mHeroSceneWndComp.mainHeroWnd.activeSelf == true)
                    {
                        wnd.mHeroSceneWndComp.SelectType(HeroSceneWndComponent.HeroType.Artifact);
                        this.ToNextGuide();
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 94)
            {
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //点击选择装备界面
                    HeroSceneWnd wnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                    {
                        // Opens SelectArtifactWnd with a comma-joined parameter string led by the
                        // current hero's Uid. ToNextGuide shares the line and runs only inside
                        // this if.
                        Game.GetUIManager().OpenWnd(SelectArtifactWnd.NAME, true, true, string.Format("{0},{1},{2},{3}", wnd.mHeroSceneWndComp.heroArtifactWnd.mInfo.Uid, 1, 1, 0), EUILayer.MaxLayer); this.ToNextGuide();
                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 95)
            {
                // Sub-step 95 sends the wear request directly instead of going through the
                // selection window's buttons. The equip id is the one that window set aside for
                // the guide.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //点击选择装备
                    if (Game.GetUIManager().IsWndOpen(SelectArtifactWnd.NAME))
                    {
                        SelectArtifactWnd wnd = Facade.RetrieveMediator(SelectArtifactWnd.NAME) as SelectArtifactWnd;
                        HeroSceneWnd heroWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                        // The hero Uid is cast to UInt32 for dwHeroId, with slot 1 and wear flag
                        // 1. The request is sent before guide point 25 is recorded and before the
                        // guide advances.
                        ArtifactProxy.SendReqWearEquip(new NGReqWearEquip()
                        {
                            qwEquipId = wnd.mArtifactSelect.guideWillUseEquipID,
                            dwHeroId = (UInt32)heroWnd.mHeroSceneWndComp.heroArtifactWnd.mInfo.Uid,
                            dwPostion = 1,
                            byWearFlag = 1
                        });
                        //客户端引导记录                                                     
                        GameServerProxy gameServerProxy = Facade.RetrieveProxy(GameServerProxy.NAME) as GameServerProxy;
                        if (gameServerProxy != null)
                        {
                            gameServerProxy.SendRecordGuidePoint(25);
                        }
                        ToNextGuide();

                    }
                });
            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 96)
            {
                // Sub-step 96 opens the fuse window through the artifact panel's own handler,
                // passing null as the clicked object.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    //点击武将界面按钮打开熔炼界面
                    HeroSceneWnd heroWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
                    if (Game.GetUIManager().IsWndOpen(HeroSceneWnd.NAME))
                    {
                        heroWnd.mHeroSceneWndComp.heroArtifactWnd.MSGOpenArtifactCompoundWnd(null);
                        ToNextGuide();

                    }
                });

            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 97)
            {
                // Sub-step 97 waits 0.3 seconds before showing the pointer. The callback works
                // only if PlayerFuseWnd is open when the player taps.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                //点击熔炼加号
                Game.GetTimeManager().TimeDelay(0.3f, delegate()
                {
                    mGuideHandTips.SetActive(true);
                    mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                    {
                        PlayerFuseWnd wnd = Facade.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;

                        if (Game.GetUIManager().IsWndOpen(PlayerFuseWnd.NAME))
                        {
                            // A temporary GameObject named BtnRefineryAdd is handed to
                            // DealClickUIButton and destroyed right after, so nothing is left in
                            // the scene.
                            GameObject go = new GameObject("BtnRefineryAdd");
                            wnd.mMainSceneWndComp.DealClickUIButton(go);
                            GameObject.Destroy(go);
                            ToNextGuide();
                        }
                    });
                });

            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 98)
            {
                // Sub-step 98 repeats the pattern of 97 with an object named BtnRefinery and no
                // delay.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;
                //点击熔炼
                mGuideHandTips.SetActive(true);
                mGuideHandTips.GetComponent<UI_GuideHandTips>().SetSubGuideStep(subGuideStep, false, new Vector2(), true, delegate()
                {
                    PlayerFuseWnd wnd = Facade.RetrieveMediator(PlayerFuseWnd.NAME) as PlayerFuseWnd;
                    if (Game.GetUIManager().IsWndOpen(PlayerFuseWnd.NAME))
                    {
                        GameObject go = new GameObject("BtnRefinery");
                        wnd.mMainSceneWndComp.DealClickUIButton(go);
                        GameObject.Destroy(go);
                        ToNextGuide();
                    }
                });


            }
            else if (guideProxy.topForceGuideStep.curSubGuideID == 99)
            {
                // Sub-step 99 closes the wear guide with a bottom tip. Its callback advances the
                // guide, calls ReadyForGuide, sends RESPONSE_GUIDE again and clears inHeroGuide,
                // in that order.
                lastSubGuideID = guideProxy.topForceGuideStep.curSubGuideID;

                ShowBottomTips(subGuideStep, delegate()
                {
                    ToNextGuide();
                    guideProxy.ReadyForGuide();
                    SendNotification(GuideRequest.RESPONSE_GUIDE);
                    GuideProxy.inHeroGuide = false;
                }, subGuideStep.ShowBG == 1 ? true : false);
            }
        }
    }

    void HandleTreasure(GuideProxy guideProxy, GuideSubStep subGuideStep)
    {
    }
}
