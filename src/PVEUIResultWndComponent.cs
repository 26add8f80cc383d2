/*
 * Runs the result window shown after a battle. ShowPVEResult picks a path from the module that
 * opened the fight. _ShowBattleResult then loads a win or lose title prefab, and that title's
 * AnimEnd callback wires the buttons and fills in rewards, hero exp bars or the lose panel. The
 * continue, retry and lose-panel buttons tear down the battle, ask the loading overlay to fade in,
 * and route the player onward from the fade-in callback; replay hands control to the battle's
 * replay delegate. All buttons share the canClickBtn gate, and proxy state such as battleReultInfo
 * is read here and cleared once routing finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

public class PVEUIResultWndComponent : MonoBehaviour
{
    /// <summary>
    /// Hero exp bars built by ShowRewardInfo for modules that animate experience. WinFadeInEnd
    /// plays them all together, and this file only ever adds entries.
    /// </summary>
    List<BattleHeroExpProgress> expProgressList = new List<BattleHeroExpProgress>();
    /// <summary>
    /// Leader exp bar, assigned only for Carbon and activity battles. WinFadeInEnd plays it after
    /// the hero bars.
    /// </summary>
    BattleHeroExpProgress leaderProgress;

    /// <summary>
    /// Heading over the reward row. ShowRewardInfo hides it when no reward icon was placed.
    /// </summary>
    public UILabel allReardTitle;
    /// <summary>
    /// Holds the lose-screen buttons. ShowLoseInfo shows it only when a loss has no rewards to list
    /// and the module is not one that always shows rewards.
    /// </summary>
    public GameObject loseGoBtnsPanel;
    public GameObject rewardPanel;
    public GameObject buttonPanel;
    /// <summary>
    /// AnimEnd attaches listeners to these buttons. The menu button runs the same continue handler
    /// as nextCoustomBtn.
    /// </summary>
    public UIButton replayBtn;
    public UIButton reFightBtn;
    public UIButton nextCoustomBtn;
    public UIButton menuBtn;
    /// <summary>
    /// Parents and templates for spawned icons. Reward and hero icons are parented under
    /// rewardAttachObj and heroAttachObj, and the exp bar templates are cloned with
    /// NGUITools.AddChild.
    /// </summary>
    public GameObject rewardAttachObj;
    public GameObject heroAttachObj;
    public GameObject leaderAttachObj;
    public GameObject expProgressObj;
    public GameObject leaderExpProgressObj;
    public UISprite bgSprite;
    /// <summary>
    /// Template that OnFinishLeaderShake clones for the flash over the leader icon.
    /// </summary>
    public UISprite iconLightSprite;

    /// <summary>
    /// AnimEnd hides the statistics button when the proxy holds no fight stats.
    /// </summary>
    public UIButton statisticsBtn;
    public GameObject statisticsPanel;


    /// <summary>
    /// Used for world boss fights only: a counter for the damage total, and a marker shown when
    /// that total beats the damage WorldBossProxy reports.
    /// </summary>
    public GameObject worldBossDemageObj;
    public UILabel worldBossDemageLabel;
    public UILabel worldBossIsHighLabel;

    /// <summary>
    /// Result stored by _ShowBattleResult so that AnimEnd can show it. AnimEnd runs only after the
    /// title prefab has loaded and finished its animation.
    /// </summary>
    PVEProxy.BattleResultInfo mBattleResultInfo;
    /// <summary>
    /// Outcome as passed to ShowPVEResult. _ShowBattleResult forces world boss fights onto the win
    /// path, but this field keeps the caller's value, and AnimEnd uses it to choose between rewards
    /// and the lose panel.
    /// </summary>
    bool fightWin;
    bool mCallAnimEnd = false;
    BattleHeroExpProgress leaderHeroExpProgress;
    /// <summary>
    /// When true, FadeInSceneLoadingEnd calls RemoveSelfResFuNum for camp mine fights.
    /// </summary>
    bool isLeaderRelive = false;

    int fightModlueType = 47616;

    /// <summary>
    /// Records which lose-panel button was pressed: 1 hero, 2 equipment, 3 skill tree, 4 mount
    /// window. OnClickFailBtnsFadeInSceneLoadingEnd reads it once the loading overlay has faded in.
    /// </summary>
    int clickBtnType = 0;

    /// <summary>
    /// Click gate shared by all buttons. Each handler clears it before starting a transition.
    /// ShowRewardInfo, ShowHeroLevelUpWnd and the lottery branch of OnClickNextCoustomBtn set it
    /// back to true.
    /// </summary>
    bool canClickBtn = true;
    /// <summary>
    /// Instantiated win or lose title prefab. It stays null until the async load completes, and it
    /// is destroyed on replay or on back-to-PVP.
    /// </summary>
    private GameObject winLoseTitleObj;
    void Start ()
    {
        // bgSprite is optional; without it no backdrop listener is attached. The backdrop listener
        // is the only one wired before the title animation ends.
        if (bgSprite != null)
        {
            UIEventListener.Get(bgSprite.gameObject).onClick = OnClickBGSpirte;
        }
    }

    /// <summary>
    /// Fade-in callback for the lose-panel buttons. It closes the window and lets a pending forced
    /// guide step take priority. Otherwise each case changes to the main scene, opens MainSceneWnd
    /// and then the window matching clickBtnType. If clickBtnType matches no case, it is 0 by
    /// default, and the window closes with no scene change.
    /// </summary>
    public void OnClickFailBtnsFadeInSceneLoadingEnd()
    {
        Game.GetAudioManager().PlayBackgroundMusic(101); 
        Game.GetUIManager().CloseWnd(PVEResultWnd.NAME);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (HandlePVEEndGuilde(pveProxy))
            return;
        switch (clickBtnType)
        {
            case 1:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);

                // Passed to HeroSceneWnd as a comma-separated string; with these values it is
                // "2,0,0".
                string parameters = string.Format("{0},{1},{2}", 2, 0, 0);
                Game.GetUIManager().OpenWnd(HeroSceneWnd.NAME, true, true, parameters, EUILayer.MaxLayer);
                break;
            case 2:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(EquipmentWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            case 3:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                SkillTreeProxy skillTreeProxy = Facade.Instance.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
                if (skillTreeProxy != null)
                {
                    // The received flag is reset before the new skills request is sent.
                    // SkillTreeWnd opens right after, without waiting for the reply.
                    skillTreeProxy.isRecvData = false;
                    skillTreeProxy.SendReqRoleSkills(0);
                }
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(SkillTreeWnd.NAME, true, true, null, EUILayer.MaxLayer);

                break;
            case 4:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                // The mount request is sent just before MountWnd opens; the window is not held
                // back until the reply arrives.
                mountProxy.SendReqGetMount();
                Game.GetUIManager().OpenWnd(MountWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
        }
    }

    /// <summary>
    /// Lose-panel hero button. After the gate check it sends notification 1245186 with
    /// OnClickFailBtnsFadeInSceneLoadingEnd as the fade-in callback. clickBtnType is recorded only
    /// afterwards, so this relies on the callback running after SendNotification returns. The
    /// equipment, skill and pet handlers below differ only in the value they store.
    /// </summary>
    public void OnClickHeroBtn(GameObject go)
    {
        if (canClickBtn == false)
        {
            return;
        }
        canClickBtn = false;
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 1;
    }
    public void OnClickEquipBtn(GameObject go)
    {
        if (canClickBtn == false)
        {
            return;
        }
        canClickBtn = false;
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 2;
    }
    public void OnClickSkillBtn(GameObject go)
    {
        if (canClickBtn == false)
        {
            return;
        }
        canClickBtn = false;
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 3;
    }
    public void OnClickPetBtn(GameObject go)
    {
        if (canClickBtn == false)
        {
            return;
        }
        canClickBtn = false;
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(OnClickFailBtnsFadeInSceneLoadingEnd));
        clickBtnType = 4;
    }

    /// <summary>
    /// Removes its own listener, so only the first backdrop click counts; after that mCallAnimEnd
    /// stays true.
    /// </summary>
    public void OnClickBGSpirte(GameObject go)
    {
        UIEventListener.Get(bgSprite.gameObject).onClick = null;
        if (mCallAnimEnd == false)
        {
            mCallAnimEnd = true;
        }
    }
    /// <summary>
    /// Records the outcome of a Carbon fight entered from a guide. No result info, or a loss, calls
    /// LoseOrReFight(0, false). A win requests the chapter list only when WinChangeToNextPoint
    /// returns true. The main scene then loads and all windows below the top are made visible
    /// again.
    /// </summary>
    private void _PveSceneFromGuide()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.battleReultInfo == null)
        {
            pveProxy.LoseOrReFight(0, false);

        }
        else
        {
            if (fightWin)
            {
                if (pveProxy.WinChangeToNextPoint(pveProxy.battleReultInfo.star))
                {
                    pveProxy.SendReqChapterList(true);
                }
            }
            else
            {
                pveProxy.LoseOrReFight(0, false);
            }
        }
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().VisibleAllWndExceptTop(true);
    }
    /// <summary>
    /// Fade-in callback for continue. It closes this window, lets a pending forced guide step take
    /// over, and otherwise routes by the module that opened the fight. Each case sets its own
    /// music, window stack and scene. The reset of battleReultInfo comes after the switch, so
    /// checks inside the switch still see this fight's result; the guide branch returns before that
    /// reset.
    /// </summary>
    public void FadeInSceneLoadingEnd()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        Game.GetUIManager().CloseWnd(PVEResultWnd.NAME);
        if(HandlePVEEndGuilde( pveProxy))
        {
            Game.GetAudioManager().PlayBackgroundMusic(101);
            return;
        }

        switch (pveProxy.openFightModule)
        {
            case SERVER_MODULE_ID.ID_MODULE_CARBON:
                Game.GetAudioManager().PlayBackgroundMusic(101);       
                if (pveProxy.pveSceneFromGuide)
                {
                    pveProxy.fromGuideFightEnd = true;
                    _PveSceneFromGuide();
                }
                else
                {
                    // Carbon fights not started from a guide return to the scene named "Lobby"
                    // with PVEUIWnd open. A win with result info may advance the point; a loss, or
                    // no result info, calls LoseOrReFight(0, false).
                    Game.GetScenesManager().ChangeScene("Lobby");
                    if (pveProxy.battleReultInfo == null)
                    {
                        pveProxy.LoseOrReFight(0, false);
                      
                        Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                    }
                    else
                    {
                        if (fightWin)
                        {
                            if (pveProxy.WinChangeToNextPoint(pveProxy.battleReultInfo.star))
                            {
                                pveProxy.SendReqChapterList(true);
                            }
                        }
                        else
                        {
                            pveProxy.LoseOrReFight(0, false);
                        }
                        Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                        // The special shop popup is opened only on the branch where result info
                        // exists.
                        MallProxy.OpenSpecialShopShow();
                    }
                }          
                break;
            case SERVER_MODULE_ID.ID_MODULE_ARENA:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();  
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TOP_MATCH:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetModuleJumpManager().JumpToModule(ModuleJumpManager.MODULE.ID_MODULE_TOP_MATCH);
                break;
            case SERVER_MODULE_ID.ID_MODULE_TRIALS:
                Game.GetUIManager().CloseAllWndExceptTop();              
                // HeroTrialScene receives fightWin as a scene argument. The music id is parsed
                // from the Value of role base entry 121.
                Game.GetScenesManager().ChangeScene(HeroTrialScene.NAME, fightWin);
                int heroTrialsMusicId = 201;
                string heroTrialsMusicAlias = ((DBStore)DBStore.instance).getRoleBase(121).Value;
                int.TryParse(heroTrialsMusicAlias, out heroTrialsMusicId);
                Game.GetAudioManager().PlayBackgroundMusic(heroTrialsMusicId);

                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();             
                // Camp grain and camp mine re-enter their scene through the scene object's own
                // EnterScene instead of ChangeScene.
                CampGrainScene grainScene = Game.GetScenesManager().GetCampGrainScene();
                grainScene.EnterScene(CampGrainScene.NAME);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_MINE:
                CampResProxy campResProxy = Facade.Instance.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
                // Camp resource data is trimmed before the scene is re-entered: the other camp's
                // data on a win, and the self count when isLeaderRelive is true.
                if (fightWin)
                {
                    campResProxy.RemoveOtherCampResData();
                }
                if (isLeaderRelive)
                {
                    campResProxy.RemoveSelfResFuNum();
                }
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();           
                CampResScene campResScene = Game.GetScenesManager().GetCampResScene();
                campResScene.EnterScene(CampResScene.NAME);
                break;
            case SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();            
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                // The rank request with argument 5 goes out before PlayerCampNewBattleWnd opens.
                campProxy.SendActRoleRank(5);
                Game.GetUIManager().OpenWnd(PlayerCampNewBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(PlayerGangWnd.NAME, true, false, null, EUILayer.MaxLayer);
                break;

            case SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE:
                Game.GetAudioManager().PlayBackgroundMusic(101);
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                ActivityProxy _actProxy = Facade.Instance.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
                Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false, null, EUILayer.MaxLayer);
                // The activity list is requested again for the activity type stored on
                // ActivityProxy.
                ActivityProxy.SendReqActivityList(_actProxy.nActType);
                MallProxy.OpenSpecialShopShow();
                break;
            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT:
                // Only closes windows and requests self info; this branch changes no scene.
                Game.GetUIManager().CloseAllWndExceptTop();
                LeagueFightProxy.SendReqSelfInfo();
                break;

            case SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(GetStarScene.NAME);
                GetStarProxy _getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                // A pending fight report flag is cleared and mOpenGetStarFightLog is raised
                // instead.
                if (_getStarProxy.isShowFightReport == true)
                {
                    _getStarProxy.isShowFightReport = false;
                    _getStarProxy.mOpenGetStarFightLog = true;
                }
                break;
            case SERVER_MODULE_ID.ID_MODULE_TRAVEL_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(TravelScene.NAME);
                TravelProxy _travelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;
                if (_travelProxy.isShowFightReport == true)
                {
                    _travelProxy.isShowFightReport = false;
                }
                break;

            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME);
                break;

            case SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(PlayerLegionCheckpointWnd.NAME);
                break;

            // Team battle only asks the team challenge for basic info; it neither closes windows
            // nor changes scene here.
            case SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE:
                TeamPVEProxy _teamPveProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
                _teamPveProxy.TeamChallenge.SendBasicInfo();
                break;
            case SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS:
                Game.GetUIManager().CloseAllWndExceptTop();
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME);
                break;

            case SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                InvadeProxy _proxy = Facade.Instance.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                // Changes to the main scene without closing windows, then sends the invade status
                // request.
                _proxy.SendInvadeStatus(true);
                break;

            case SERVER_MODULE_ID.ID_MODULE_HOME_BATTLE:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
                Game.GetUIManager().OpenWnd(PlayerHomeWnd.NAME, false, true, null, EUILayer.MaxLayer);
                // HomeChallengeWnd receives true as its parameter, where the other windows get
                // null.
                Game.GetUIManager().OpenWnd(HomeChallengeWnd.NAME, false, true, true, EUILayer.MaxLayer); 
                break;

            // Any module without a case, league beast included, returns to the main scene with the
            // chapter list requested again and PVEUIWnd open.
            default:
                Game.GetScenesManager().ChangeScene(MainScene.NAME);
                pveProxy.SendReqChapterList(true);
                Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                break;
        }
        // Cleared so that a later result screen cannot pick up this fight's result.
        pveProxy.battleReultInfo = null;
    }

    /// <summary>
    /// Returns true when GuideProxy has a topForceGuideStep after ReadyForGuide. In that case it
    /// clears the guide flag on PVEProxy and records the outcome, advancing the point only for
    /// Carbon wins. It then sends the player to the main scene with MainSceneWnd open. Every caller
    /// returns at once on true, so the guide overrides all module routes.
    /// </summary>
    private bool HandlePVEEndGuilde(PVEProxy pveProxy)
    {
        GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        guideProxy.ReadyForGuide();
        if (guideProxy.topForceGuideStep != null)
        {
            pveProxy.pveSceneFromGuide = false;
            Game.GetUIManager().CloseAllWndExceptTop();
            if (pveProxy.battleReultInfo == null)
            {
                pveProxy.LoseOrReFight(0, false);
            }
            else
            {
                if (fightWin)
                {
                    if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON)
                    {
                        if (pveProxy.WinChangeToNextPoint(pveProxy.battleReultInfo.star))
                        {
                            pveProxy.SendReqChapterList(true);
                        }
                    }
                }
                else
                {
                    pveProxy.LoseOrReFight(0, false);
                }
            }
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
            Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Closes the window, destroys the title prefab and sends notification 2097173. No fade-in and
    /// no battle teardown happen on this path.
    /// </summary>
    public void OnClickWinBackPVPBtn(GameObject obj = null)
    {
        Game.GetUIManager().CloseWnd(PVEResultWnd.NAME);
        if(winLoseTitleObj != null)
        {
            GameObject.Destroy(winLoseTitleObj);
        }
        
        Facade.Instance.SendNotification(2097173);
    }

    /// <summary>
    /// Continue button. Code also calls it with no argument, when a fight report skips the screen
    /// or a win has no result info; only a real click plays the sound.
    /// </summary>
    public void OnClickNextCoustomBtn(GameObject obj = null)
    { 
        var topLoadingWnd = Facade.Instance.RetrieveMediator(TopLoadingWnd.NAME) as TopLoadingWnd;
        topLoadingWnd.showNetLoading = true;
        Debug.Log("OnClickNextCoustomBtn");
        if (!canClickBtn)
            return;
        canClickBtn = false;
        if (obj != null)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1001);

        }
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Stamina reward drops divert to BattleLotteryWnd. This window's panels and title are
        // hidden and the gate reopens, so continue can be pressed again later.
        if (pveProxy.ntyStaminaReward != null && pveProxy.ntyStaminaReward.drops.Count > 0)
        {
            Game.GetUIManager().OpenWnd(BattleLotteryWnd.NAME, true, false);
            canClickBtn = true;
            loseGoBtnsPanel.gameObject.SetActive(false);
            rewardPanel.gameObject.SetActive(false);
            buttonPanel.gameObject.SetActive(false);
            if (winLoseTitleObj != null)
                winLoseTitleObj.gameObject.SetActive(false);

        }
        else
        {
            PlayerProxy Proxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // A league beast fight by a player whose leagueID is now 0 asks for confirmation
            // first. The sound and the routing then run only from the confirm callback.
            if (Proxy.playerBaseInfo.leagueID == 0 && pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST)
            {
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("LeagueMovedOut"), delegate ()
                {
                    Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1001);
                    _toNextCoustom();
                }, false);
            }
            else
            {
                _toNextCoustom();
            }
        }
    }

    /// <summary>
    /// Tears down the battle through destoryDelegate, logging an error if none is set. It then
    /// requests the loading fade-in with FadeInSceneLoadingEnd as the callback, so routing happens
    /// only when the fade-in ends.
    /// </summary>
    private void _toNextCoustom()
    { 
        if (Battle.BattleDataTable.Instance.destoryDelegate != null)
        {
            Battle.BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            UnityEngine.Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
         
    }

    /// <summary>
    /// Replay leaves canClickBtn false. The window closes and replayDelegate runs only when that
    /// delegate exists, but the title prefab is destroyed either way.
    /// </summary>
    public void OnClickRePlay(GameObject go)
    {
        if (!canClickBtn)
            return;
        canClickBtn = false;
        Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1001);
        if (Battle.BattleDataTable.Instance.replayDelegate != null)
        {
            Game.GetUIManager().CloseWnd(PVEResultWnd.NAME);
            Battle.BattleDataTable.Instance.replayDelegate();          
        }
        if (winLoseTitleObj != null)
        {
            GameObject.Destroy(winLoseTitleObj);
        }
    }

    /// <summary>
    /// Fade-in callback for retry. A forced guide step takes over first, and a Carbon fight started
    /// from a guide goes through _PveSceneFromGuide. Otherwise it calls LoseOrReFight with true and
    /// the result's star count (0 without result info), then closes windows. Only Carbon returns to
    /// Lobby with PVEUIWnd; other modules get no scene change here.
    /// </summary>
    public void ReFightFadeInSceneLoadingEnd()
    {
        Game.GetAudioManager().PlayBackgroundMusic(101);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (HandlePVEEndGuilde(pveProxy))
            return;
        if (pveProxy.pveSceneFromGuide)
        {
            pveProxy.fromGuideFightEnd = true;
            Game.GetScenesManager().ChangeScene(MainScene.NAME);
            Game.GetUIManager().CloseWnd(PVEResultWnd.NAME);
            _PveSceneFromGuide();
            Game.GetUIManager().VisibleAllWndExceptTop(true);
        }
        else
        {
            if (pveProxy.battleReultInfo != null)
            {
                pveProxy.LoseOrReFight(pveProxy.battleReultInfo.star, true);
            }
            else
            {
                pveProxy.LoseOrReFight(0, true);
            }
            Game.GetUIManager().CloseAllWndExceptTop();
            switch (pveProxy.openFightModule)
            {
                case SERVER_MODULE_ID.ID_MODULE_CARBON:
                    Game.GetScenesManager().ChangeScene("Lobby");
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null, EUILayer.MaxLayer);
                    break;
                default:
                    break;
            }         
        }
        // Both the result and the fight statistics are cleared here, while the continue path
        // clears only the result.
        pveProxy.battleReultInfo = null;
        pveProxy.fightStats = null;
    }

    /// <summary>
    /// Retry button. It uses the same gate, sound and battle teardown as continue, with
    /// ReFightFadeInSceneLoadingEnd as the fade-in callback.
    /// </summary>
    public void OnClickReFight(GameObject go)
    {
        var topLoadingWnd = Facade.Instance.RetrieveMediator(TopLoadingWnd.NAME) as TopLoadingWnd;
        topLoadingWnd.showNetLoading = true;
        if (!canClickBtn)
            return;
        canClickBtn = false;
        Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1001);
        if (Battle.BattleDataTable.Instance.destoryDelegate != null)
        {
            Battle.BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            UnityEngine.Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }
        Facade.Instance.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(ReFightFadeInSceneLoadingEnd));
    }
    /// <summary>
    /// Counterpart to the branches that hide the backdrop while result info is missing. Once the
    /// result arrives, it shows the backdrop again and displays the result with the stored
    /// fightWin.
    /// </summary>
    public void NotifyBattleDrop()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.battleReultInfo != null)
        {
            bgSprite.gameObject.SetActive(true);
            _ShowBattleResult(pveProxy, fightWin);
        }
    }
    /// <summary>
    /// Entry point. It decides per module whether retry is offered and whether to wait for result
    /// info. Carbon wins go through HandlePVEWin, and Carbon losses show at once, since the lose
    /// path accepts null info. In most other groups a win without result info hides the backdrop,
    /// which leaves NotifyBattleDrop to show the result later, while a loss shows at once.
    /// </summary>
    public void ShowPVEResult(PVEProxy proxy, bool win)
    {
        fightWin = win;
        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON)
        {
            if (win == true)
            {
                HandlePVEWin(proxy, win);
            }
            else
            {
                ((DBStore)DBStore.instance).getScene((int)proxy.curPveRecord.sceneID);
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
        {
            // Trials, camp mine, league boss, team and world boss fights wait for result info
            // whatever the outcome.
            NGUITools.SetActive(reFightBtn.gameObject, false);
            if (proxy.battleReultInfo != null)
            {
                _ShowBattleResult(proxy, win);
            }
            else
            {
                bgSprite.gameObject.SetActive(false);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ARENA
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TOP_MATCH
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_HOME_BATTLE)
        {
            // These modules show at once, even on a win without info; in that case
            // _ShowBattleResult skips the screen through OnClickNextCoustomBtn.
            NGUITools.SetActive(reFightBtn.gameObject, false);
            _ShowBattleResult(proxy, win);
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_CARBON
            || proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            if (win == true)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            GetStarProxy _getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            // While a fight report is pending, the result screen is skipped and continue runs at
            // once; travel fights below work the same way.
            if (_getStarProxy.isShowFightReport == true)
            {
                OnClickNextCoustomBtn();
                return;
            }
            if (win == true)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRAVEL_FIGHT)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            TravelProxy _travelProxy = Facade.Instance.RetrieveProxy(TravelProxy.NAME) as TravelProxy;
            if (_travelProxy.isShowFightReport == true)
            {
                OnClickNextCoustomBtn();
                return;
            }
            if (win == true)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
        else if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT)
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
            if (win == true)
            {
                if (proxy.battleReultInfo != null)
                {
                    _ShowBattleResult(proxy, win);
                }
                else
                {
                    bgSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                _ShowBattleResult(proxy, win);
            }
        }
    }

    /// <summary>
    /// Retry is offered only for a big point and a player above level 5; at level 5 itself there is
    /// no retry. Without result info the backdrop is hidden until NotifyBattleDrop shows it.
    /// </summary>
    private void HandlePVEWin(PVEProxy proxy, bool win)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        if (proxy.CurFightIsBigPoint() && playerProxy.level > 5)
        {
            NGUITools.SetActive(reFightBtn.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(reFightBtn.gameObject, false);
        }

        if (proxy != null && proxy.curPveRecord != null)
        {
            ((DBStore)DBStore.instance).getScene((int)proxy.curPveRecord.sceneID);
        }

        if (proxy.battleReultInfo != null)
        {
            _ShowBattleResult(proxy, win);
        }
        else
        {
            bgSprite.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Clears the battle through clearDelegate, then picks the win or lose layout. World boss
    /// fights are forced onto the win path with leagueFight set and star 0; every caller reaches
    /// that line with battleReultInfo not null. The title prefab loads asynchronously, and its Show
    /// gets AnimEnd as the callback, so buttons and rewards appear only after the title animation.
    /// </summary>
    private void _ShowBattleResult(PVEProxy proxy, bool win)
    {
        if (Battle.BattleDataTable.Instance.clearDelegate != null)
        {
            Battle.BattleDataTable.Instance.clearDelegate();
        }
        if (proxy.battleReultInfo != null)
        {
            // Copied from the result's battleType.
            fightModlueType = (int)proxy.battleReultInfo.battleType;
        }
        bool leagueBeast = false;
        bool leagueFight = false;

        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_BEAST)
        {
            leagueBeast = true;
        }

        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT)
        {
            leagueFight = true;
        }

        if (proxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
        {
            win = true;
            leagueFight = true;
            proxy.battleReultInfo.star = 0;
        }
        // League beast and league fight results use the win layout even on a loss: the menu button
        // is hidden and the continue button stays.
        if (win || leagueBeast || leagueFight)
        {
            NGUITools.SetActive(menuBtn.gameObject, false);
            if (proxy.battleReultInfo != null)
            {
                loseGoBtnsPanel.gameObject.SetActive(false);
                mBattleResultInfo = proxy.battleReultInfo;
                if (winLoseTitleObj == null)
                {
                    // Only a lost league fight gets the lose title here. League beast losses and
                    // world boss fights get the win title with the result's star count, which is 0
                    // for the world boss.
                    if (win == false && leagueFight == true)
                    {
                        Game.GetResourceManager().LoadResByKey("BattleResultLose", delegate (string key, UnityEngine.Object obj, object userData)
                        {

                            // Checked again inside the callback because the outer check ran before
                            // the load finished; without it, a second load would instantiate a
                            // duplicate title.
                            if (winLoseTitleObj == null)
                            {
                                winLoseTitleObj = UnityEngine.Object.Instantiate(obj) as GameObject;
                                winLoseTitleObj.SetActive(true);                              
                                winLoseTitleObj.GetComponent<BattleResultLoseComponent>().Show(new BattleResultLoseComponent.ShowAnimEndCallBack(this.AnimEnd));
                                Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1011);
                                Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_700006);
                            }

                        }, null);
                    }
                    else
                    {
                        Game.GetResourceManager().LoadResByKey("BattleResultWin", delegate (string key, UnityEngine.Object obj, object userData)
                     {

                         if (winLoseTitleObj == null)
                         {
                             winLoseTitleObj = UnityEngine.Object.Instantiate(obj) as GameObject;
                             winLoseTitleObj.SetActive(true);                           
                             winLoseTitleObj.GetComponent<BattleResultWinComponent>().Show(mBattleResultInfo.star, false, new BattleResultWinComponent.ShowAnimEndCallBack(this.AnimEnd));
                             Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1009);
                             Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_700003);
                         }
                     }, null);
                    }
                }
            }
            else
            {
                // A win without result info skips the screen entirely.
                OnClickNextCoustomBtn();
                UnityEngine.Debug.LogWarning("No pve win result info!");
            }
        }
        else
        {
            // Loss layout: the continue button and the lose panel stay hidden until AnimEnd calls
            // ShowLoseInfo, which decides between rewards and the lose buttons.
            NGUITools.SetActive(nextCoustomBtn.gameObject, false);
            loseGoBtnsPanel.SetActive(false);
            mBattleResultInfo = proxy.battleReultInfo;
            if (winLoseTitleObj == null)
            {
                Game.GetResourceManager().LoadResByKey("BattleResultLose", LoadLosePrefabBack, null);
            }
        }
    }

    /// <summary>
    /// Load callback for the loss layout. It uses the same duplicate guard, lose title, AnimEnd
    /// callback and sounds as the inline lose loader.
    /// </summary>
    public void LoadLosePrefabBack(string key, UnityEngine.Object obj, object userData)
    {
        if (winLoseTitleObj == null)
        {
            winLoseTitleObj = UnityEngine.Object.Instantiate(obj) as GameObject;
            winLoseTitleObj.SetActive(true);
            winLoseTitleObj.GetComponent<BattleResultLoseComponent>().Show(new BattleResultLoseComponent.ShowAnimEndCallBack(this.AnimEnd));
            Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1011);
            Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_700006);
        }
    }

    /// <summary>
    /// Shows the button panel first. The reward panel follows when the loss carried any item or
    /// currency, and always for trials, camp mine, team battle and world boss; otherwise the lose
    /// buttons are shown. With null info only the lose buttons appear.
    /// </summary>
    public void ShowLoseInfo(PVEProxy.BattleResultInfo info)
    {
        if (buttonPanel != null)
        {
            NGUITools.SetActive(buttonPanel, true);
        }
        if (info != null)
        {
            PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
            if (info.currencysInfo.Count + info.itemsInfo.Count > 0 ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE ||
                pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
            {
                NGUITools.SetActive(rewardPanel, true);
                ShowRewardInfo(info);
                loseGoBtnsPanel.SetActive(false);
            }
            else
            {
                loseGoBtnsPanel.SetActive(true);
                NGUITools.SetActive(rewardPanel, false);
            }
        }
        else
        {
            if (loseGoBtnsPanel != null)
            {
                loseGoBtnsPanel.SetActive(true);
            }

            if (rewardPanel != null)
            {
                NGUITools.SetActive(rewardPanel, false);
            }
        }
    }

    /// <summary>
    /// Builds the reward area and reopens clicks. The order matters for the gate: canClickBtn is
    /// set true first, then cleared again if the leader gained a level, and ShowHeroLevelUpWnd is
    /// the method here that sets it back. Hero bars built here wait for WinFadeInEnd.
    /// </summary>
    public void ShowRewardInfo(PVEProxy.BattleResultInfo info)
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        ShowButtonPanel();
        canClickBtn = true;

        if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS)
        {
            if (pveProxy.fightStats != null)
            {
                int demage = 0;
                // The total is the sum of atk over this side's unit stats, each value cast to int
                // before it is added.
                for (int i = 0; i < pveProxy.fightStats.selfUnitStatsList.Count; i++)
                {
                    demage += (int)pveProxy.fightStats.selfUnitStatsList[i].atk;
                }
                if (demage > 0)
                {
                    worldBossDemageObj.gameObject.SetActive(true);
                    worldBossDemageLabel.text = "[b][i]0";
                    float time = 2f;
                    float curDemage = 0;
                    // After a 2 second delay, the label jumps to the exact total, and the record
                    // marker appears when the total exceeds the curDamage WorldBossProxy holds.
                    // The second delegate counts up by one third of the total per second of
                    // unscaled time: for 900 at 60 frames per second it adds 5 per call, capped at
                    // the total. Both delegates check canClickBtn, so updates stop once a button
                    // is pressed.
                    Game.GetTimeManager().TimeDelay(time, delegate ()
                    {
                        if (canClickBtn)
                        {
                            worldBossDemageLabel.text = "[b][i]" + demage.ToString();
                            var pProxy = Facade.Instance.RetrieveProxy(WorldBossProxy.NAME) as WorldBossProxy;
                            if(pProxy != null)
                            {
                                if(pProxy.GetNGAckWBossBaseInfo().curDamage<demage)
                                {
                                    if (worldBossIsHighLabel != null && worldBossIsHighLabel.gameObject != null)
                                    {
                                        worldBossIsHighLabel.gameObject.SetActive(true);
                                    }
                                }
                            }
                        }
                    }, delegate ()
                    {
                        if (canClickBtn)
                        {
                            curDemage = curDemage + ((demage / 3f) * Time.unscaledDeltaTime);
                            if (curDemage > demage)
                            {
                                curDemage = demage;
                            }
                            if (worldBossIsHighLabel != null && worldBossIsHighLabel.gameObject != null)
                            {
                                worldBossDemageLabel.text = "[b][i]" + ((int)curDemage).ToString();
                            }
                        }
                    });
                }
            }
        }

        // The leader exp bar is built only for Carbon and activity battles. Each end's fill is exp
        // over max exp, so 50 of 200 gives 0.25. Because the division is in floating point, a zero
        // max exp gives NaN or infinity instead of throwing.
        if (info.leader != null)
        {
            if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON
                || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
            {
                GameObject leaderObj = NGUITools.AddChild(leaderAttachObj, leaderExpProgressObj);
                NGUITools.SetActive(leaderObj, true);
                leaderObj.transform.localScale = Vector3.one;
                leaderObj.transform.localPosition = Vector3.zero;
                float lastExp = (float)info.leader.lastExp * 1f / info.leader.lastMaxExp;
                float curExp = (float)info.leader.curExp * 1f / info.leader.curMaxExp;
                bool isMaxEnd = false;
                bool isMaxStart = false;
                // isMaxEnd is set when the leader was already full at the max role level before
                // the fight. isMaxStart is set when the leader is full at the max level after it.
                // The else keeps them exclusive.
                if (info.leader.lastLevel == heroProxy.roleMaxLevel && info.leader.lastExp == info.leader.lastMaxExp)
                {
                    isMaxEnd = true;
                }
                else if (info.leader.curLevel == heroProxy.roleMaxLevel && info.leader.curExp == info.leader.curMaxExp)
                {
                    isMaxStart = true;
                }


                BattleHeroExpProgress leaderExpProgress = leaderObj.GetComponent<BattleHeroExpProgress>();
                leaderExpProgress.InitAnim(null, (int)info.leader.lastLevel, lastExp, curExp, (int)(info.leader.curLevel - info.leader.lastLevel), isMaxEnd, isMaxStart, true, this, info.leader);
                leaderProgress = leaderExpProgress;

                // A leader level-up keeps the buttons locked until ShowHeroLevelUpWnd reopens
                // them.
                if (info.leader.curLevel > info.leader.lastLevel)
                {
                    canClickBtn = false;
                }
            }
        }


        if (info.generls != null)
        {
            // Centres the hero row with an offset of (-count/2 + 0.5) * 110. For 3 heroes that is
            // -110, so icons placed at 0, 110 and 220 end up at -110, 0 and 110.
            heroAttachObj.transform.localPosition = new Vector3(((float)-info.generls.Count / 2 + 0.5f) * 110, -10, 0);
            for (int i = 0; i < info.generls.Count; i++)
            {
                GameObject heroObj = Game.GetResourceManager().GetIconByKey(null, (int)info.generls[i].skinID, IconType.HeroIcon, 10, IconSize.Fine);
                heroObj.transform.parent = heroAttachObj.transform;
                heroObj.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
                heroObj.transform.localPosition = new Vector3(110 * i, 0, 0);
                heroObj.GetComponent<UIIconManager>().SetNewHeroLv((int)info.generls[i].lastLevel);
                // CampProxy.mLastSelfRank is passed for every hero icon.
                heroObj.GetComponent<UIIconManager>().SetPlayerIcon((int)info.generls[i].tid, CampProxy.mLastSelfRank);

                heroObj.GetComponent<UIIconManager>().ShowIconHeroFrameSpriteLevel((int)info.generls[i].grade);
                heroObj.GetComponent<UIIconManager>().SetHeroAwake((int)info.generls[i].awakeLv);
                heroObj.GetComponent<UIIconManager>().SetArmsIcon((int)info.generls[i].skinID, (int)info.generls[i].armsLv);
                heroObj.GetComponent<UIIconManager>().SetStar((int)info.generls[i].star, false);

                // Each hero's bar sits 62 units below its icon, at the same x.
                GameObject progressObj = NGUITools.AddChild(heroAttachObj, expProgressObj);
                NGUITools.SetActive(progressObj, true);
                progressObj.transform.localScale = Vector3.one;
                progressObj.transform.localPosition = new Vector3(110 * i, -62, 0);
                float lastExp = (float)info.generls[i].lastExp * 1f / info.generls[i].lastMaxExp;
                float curExp = (float)info.generls[i].curExp * 1f / info.generls[i].curMaxExp;
                bool isMaxEnd = false;
                bool isMaxStart = false;
                if (info.generls[i].lastLevel == heroProxy.roleMaxLevel && info.generls[i].lastExp == info.generls[i].lastMaxExp)
                {
                    isMaxEnd = true;
                }
                else if (info.generls[i].curLevel == heroProxy.roleMaxLevel && info.generls[i].curExp == info.generls[i].curMaxExp)
                {
                    isMaxStart = true;
                }


                var heroExpProgress = progressObj.GetComponent<BattleHeroExpProgress>();

                // Trials, camp mine, league fight, team and invade battles show remaining HP
                // instead of exp. When SetHPProgress returns true, the hero icon is greyed. These
                // bars are not added to the list WinFadeInEnd plays.
                if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TRIALS
                    || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CAMP_MINE
                    || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT
                    || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE
                    || pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE)
                {
                    if (heroExpProgress.SetHPProgress(info.generls[i].totalHP, info.generls[i].curHP, false))
                    {
                        heroObj.GetComponent<UIIconManager>().IconGray(true);
                    }
                    heroExpProgress.stateLabel.transform.localPosition = new Vector3(0, 100, 0);
                }
                else
                {
                    heroExpProgress.InitAnim(heroObj, (int)info.generls[i].lastLevel, lastExp, curExp, (int)(info.generls[i].curLevel - info.generls[i].lastLevel),
                          isMaxEnd, isMaxStart, false, null, null);
                    heroExpProgress.levelUpLabel.transform.localPosition = new Vector3(0, 100, 0);
                    expProgressList.Add(heroExpProgress);
                }
            }
        }
        // Items come first, then currencies, and both share one running index that sets x
        // positions 110 apart. Entries with a zero id or type, or a zero count, are skipped. The
        // item loop stops at ten icons; the currency loop checks against ten only after placing an
        // icon. Star fights place no reward icons.
        int index = 0;
        if (pveProxy.openFightModule != SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT)
        {
            for (int i = 0; i < info.itemsInfo.Count; i++)
            {
                if (info.itemsInfo[i].id != 0 && info.itemsInfo[i].count != 0)
                {
                    GameObject rewardObj = Game.GetResourceManager().GetIconByKey(null, (int)info.itemsInfo[i].id, IconType.ItemIcon, 10, IconSize.Fine);
                    rewardObj.transform.parent = rewardAttachObj.transform;
                    rewardObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    rewardObj.transform.localPosition = new Vector3(110 * index, 0, 0);
                    rewardObj.GetComponent<UIIconManager>().SetIconCount((int)info.itemsInfo[i].count);
                    // The name carries the id so OnClickRewardIcon can parse it back; currency
                    // icons are named by their type.
                    rewardObj.name = info.itemsInfo[i].id.ToString();
                    UIEventListener.Get(rewardObj).onClick = OnClickRewardIcon;
                    index++;
                    if (index >= 10)
                    {
                        break;
                    }
                }
            }
            
            for (int i = 0; i < info.currencysInfo.Count; i++)
            {
                if (info.currencysInfo[i].type != 0 && info.currencysInfo[i].value != 0)
                {
                    GameObject rewardObj = Game.GetResourceManager().GetIconByKey(null, (int)info.currencysInfo[i].type, IconType.CoinIcon, 10, IconSize.Fine);
                    rewardObj.transform.parent = rewardAttachObj.transform;
                    rewardObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                    rewardObj.transform.localPosition = new Vector3(110 * index, 0, 0);
                    rewardObj.GetComponent<UIIconManager>().SetIconCount((int)info.currencysInfo[i].value);
                    rewardObj.name = info.currencysInfo[i].type.ToString();
                    UIEventListener.Get(rewardObj).onClick = OnClickRewardIcon;
                    index++;
                    if (index >= 10)
                    {
                        break;
                    }
                }
            }
        }
        // Centres the reward row at y -165, the same way as the hero row. Four icons give (-2 +
        // 0.5) * 110 = -165, so they sit at -165, -55, 55 and 165. With no icons the heading is
        // hidden.
        rewardAttachObj.transform.localPosition = new Vector3(((float)-index / 2 + 0.5f) * 110, -165, 0);
        if (index == 0 && allReardTitle != null)
        {
            allReardTitle.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// For Carbon and activity battles, opens UpgradeWnd with the player's level-up data while
    /// PlayerLvUpProxy.IfRefresh is set, then clears the flag so the window opens once. Clicks are
    /// reopened in every case.
    /// </summary>
    public void ShowHeroLevelUpWnd()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_CARBON ||
        pveProxy.openFightModule == SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE)
        {
            if (PlayerLvUpProxy.IfRefresh)
            {
                PlayerLvUpProxy playerLvProxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
                PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
                data.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
                data.playerLv = playerLvProxy.playerLvUpData;
                Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data);
                PlayerLvUpProxy.IfRefresh = false;
            }
        }
        canClickBtn = true;
    }

    /// <summary>
    /// Parses the icon's name back into an id; a name that does not parse, or a value not above
    /// zero, does nothing. Item and currency icons both go to VIPProxy.OpenTipById.
    /// </summary>
    public void OnClickRewardIcon(GameObject go)
    {
        int id = 0;
        int.TryParse(go.name, out id);
        if (id > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.Audio_UI_1001);
                vipProxy.OpenTipById(id);
            }
        }
    }

    /// <summary>
    /// Resets the leader icon's position and clones the light sprite onto it at depth 50. The light
    /// scales from 0 to 3 in 0.2 seconds while fading to 0.5 alpha. iTween calls OnLightEnd by name
    /// on this object, with the light as the parameter, so renaming that method breaks the chain.
    /// The coroutine restores the icon's colour at the same time.
    /// </summary>
    public void OnFinishLeaderShake(GameObject go)
    {
        go.transform.localPosition = Vector3.zero;
        UISprite lightObj = (NGUITools.AddChild(go.gameObject, iconLightSprite.gameObject)).GetComponent<UISprite>();
        NGUITools.SetActive(lightObj.gameObject, true);
        lightObj.transform.localPosition = Vector3.zero;
        lightObj.transform.localScale = Vector3.zero;
        lightObj.depth = 50;


        Hashtable arg = new Hashtable();
        arg.Add("scale", new Vector3(3, 3, 3));
        arg.Add("time", 0.2f);
        arg.Add("islocal", true);
        arg.Add("oncomplete", "OnLightEnd");
        arg.Add("oncompletetarget", this.gameObject);
        arg.Add("oncompleteparams", lightObj.gameObject);
        arg.Add("looptype", iTween.LoopType.none);
        iTween.ScaleTo(lightObj.gameObject, arg);

        Hashtable arg2 = new Hashtable();
        arg2.Add("amount", 0.5);
        arg2.Add("time", 0.2f);
        arg2.Add("looptype", iTween.LoopType.none);
        iTween.FadeTo(lightObj.gameObject, arg2);

        StartCoroutine(ShowLeaderNormalIcon(go));
    }

    /// <summary>
    /// Shows the leader's bar with its relive text, then destroys the light clone.
    /// </summary>
    public void OnLightEnd(GameObject go)
    {
        leaderHeroExpProgress.gameObject.SetActive(true);
        leaderHeroExpProgress.PlayReLiveTextAnim();
        GameObject.Destroy(go);
    }

    /// <summary>
    /// Takes the grey off the icon once the coroutine resumes.
    /// </summary>
    public IEnumerator ShowLeaderNormalIcon(GameObject go)
    {
        yield return 0.1f;
        go.GetComponent<UIIconManager>().IconGray(false);
    }

    /// <summary>
    /// Opens the panel even without stats; only filling in the content depends on fightStats.
    /// </summary>
    public void OnClickStatistics(GameObject go)
    {
        statisticsPanel.SetActive(true);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        if (pveProxy.fightStats != null)
        {
            statisticsPanel.GetComponent<BattleStatisticsComponent>().Show(pveProxy.fightStats);
        }
    }

    /// <summary>
    /// The title prefab calls this when its animation ends. Buttons get their listeners only now,
    /// so earlier clicks on them do nothing. fightWin decides the rest: a world boss fight passed
    /// in as lost reaches ShowLoseInfo, which still lists its rewards.
    /// </summary>
    public void AnimEnd()
    {
        if (nextCoustomBtn != null)
        {
            UIEventListener.Get(nextCoustomBtn.gameObject).onClick = OnClickNextCoustomBtn;
        }

        if (menuBtn != null)
        {
            UIEventListener.Get(menuBtn.gameObject).onClick = OnClickNextCoustomBtn;
        }

        if (replayBtn != null)
        {
            UIEventListener.Get(replayBtn.gameObject).onClick = OnClickRePlay;
        }

        if (reFightBtn != null)
        {
            UIEventListener.Get(reFightBtn.gameObject).onClick = OnClickReFight;
        }

        if (statisticsBtn != null)
        {
            UIEventListener.Get(statisticsBtn.gameObject).onClick = OnClickStatistics;
        }

        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        if (pveProxy.fightStats == null)
        {
            statisticsBtn.gameObject.SetActive(false);
        }

        if (fightWin == true)
        {
            if (mBattleResultInfo != null)
            {
                NGUITools.SetActive(rewardPanel, true);
                ShowRewardInfo(mBattleResultInfo);
            }
        }
        else
        {
            ShowLoseInfo(mBattleResultInfo);
        }
    }

    public void ShowButtonPanel()
    {
        NGUITools.SetActive(buttonPanel, true);
    }

    /// <summary>
    /// Starts every hero exp animation built by ShowRewardInfo, then the leader's.
    /// </summary>
    public void WinFadeInEnd()
    {
        foreach (var progress in expProgressList)
        {
            progress.PlayAnim();
        }
        if (leaderProgress != null)
        {
            leaderProgress.PlayAnim();
        }
    }

}
