/*
 * Plays one round's result: a win or lose title animation, then hero rows with health bars, plus
 * buttons to continue or return to the menu. ShowResult stores the round info and loads the title,
 * and the title's animation calls AnimEnd, which wires the buttons and builds the hero rows. The
 * next button closes the window and sends NTF_TOP_BATTLE_END_CONTINUE. The menu button tears the
 * battle down and asks the loading overlay to fade in, and FadeInSceneLoadingEnd then switches
 * back to the main scene.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.Battle;
using Battle;


public class TopBattleOneEndWndComponent : MonoBehaviour
{
    public GameObject rewardPanel;
    public GameObject buttonPanel;
    public UIButton nextBtn;
    public UIButton menuBtn;
    public GameObject expProgressObj;

    public UISprite bgSprite;

    public UIButton statisticsBtn;
    public GameObject statisticsPanel;

    public GameObject enemyHeroAttachObj;
    public GameObject selfHeroAttachObj;

    private bool fightWin;
    private BattleHeroExpProgress leaderHeroExpProgress;

    /// <summary>
    /// Set by ShowResult and read by AnimEnd, ShowRewardInfo and OnClickStatistics, so those assume
    /// ShowResult ran first.
    /// </summary>
    public TopBattleOneEndWnd.TopBattleEndInfo topBattleInfo;

    /// <summary>
    /// Instantiated without a parent, so it is not a child of this window and has to be destroyed
    /// explicitly.
    /// </summary>
    private GameObject winLoseTitleObj;

    /// <summary>
    /// 已经点击了确定按钮防止快速点击
    /// </summary>
    private bool canClickBtn = true;
    /// <summary>
    /// Can also be called with no argument; the confirm sound plays only for a real click, when obj
    /// is set.
    /// </summary>
    public void OnClickNextBtn(GameObject obj = null)
    {
        Debug.Log("OnClickNextCoustomBtn");
        // Nothing in this class sets canClickBtn back to true, so after the first click on either
        // button both stay inert.
        if (!canClickBtn)
        {
            return;
        }
        canClickBtn = false;
        if (obj != null)
        {
            Game.GetAudioManager().PlayUIAudio(AudioConst.UITAG_BTNCONFIRM);
        }

        // The title lives outside the window, so closing the window alone would leave it on
        // screen.
        if (winLoseTitleObj != null)
        {
            Destroy(winLoseTitleObj);
        }
        Game.GetUIManager().CloseWnd(TopBattleOneEndWnd.NAME,false);
        Facade.Instance.SendNotification(GameNotify.NTF_TOP_BATTLE_END_CONTINUE);
    }
    public void ShowResult(TopBattleOneEndWnd.TopBattleEndInfo topBattleInfo)
    {
        this.topBattleInfo = topBattleInfo;
        fightWin = topBattleInfo.win;
        // Only one of the two buttons stays: the menu button after the last round, the next button
        // otherwise.
        if (topBattleInfo.allEnd)
        {
            NGUITools.SetActive(nextBtn.gameObject, false);
        }
        else
        {
            NGUITools.SetActive(menuBtn.gameObject, false);
        }

        if (fightWin)
        {
            // The null check means at most one title is instantiated, even if the load callback
            // fires again or ShowResult is repeated.
            Game.GetResourceManager().LoadResByKey("BattleResultWin", (string key, UnityEngine.Object obj, System.Object userData) =>
            {
                if (winLoseTitleObj == null)
                {
                    winLoseTitleObj = GameObject.Instantiate(obj) as GameObject;
                    winLoseTitleObj.SetActive(true);
                    // AnimEnd is passed as the animation's end callback, and that is what later
                    // enables the buttons and the hero rows.
                    winLoseTitleObj.GetComponent<BattleResultWinComponent>().Show(0, false, AnimEnd);
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UITAG_PVP_BATTLE_WIN);
                    Game.GetAudioManager().PlayUIAudio(GameConst.AUDIO_UI_WIN);
                }
            });

        }
        else
        {
            Game.GetResourceManager().LoadResByKey("BattleResultLose", (string key, UnityEngine.Object obj, System.Object userData) =>
            {
                if (winLoseTitleObj == null)
                {
                    winLoseTitleObj = GameObject.Instantiate(obj) as GameObject;
                    winLoseTitleObj.SetActive(true);
                    winLoseTitleObj.GetComponent<BattleResultLoseComponent>().Show(AnimEnd);
                    Game.GetAudioManager().PlayUIAudio(AudioConst.UITAG_PVP_BATTLE_LOSE);
                    Game.GetAudioManager().PlayUIAudio(GameConst.AUDIO_UI_LOSE);
                }
            });
        }
    }

    public void ShowRewardInfo()
    {
        if (Battle.BattleDataTable.Instance.clearDelegate != null)
        {
            Battle.BattleDataTable.Instance.clearDelegate();
        }

        buttonPanel.gameObject.SetActive(true);
        rewardPanel.gameObject.SetActive(true);

        // Each icon and bar is scaled to 0.65 and spaced 75 units apart; for example the third
        // self hero sits at x = -150 and the third enemy at x = 150, with both bars 45 units
        // lower.
        float scale = 0.65f;
        int spacing = 75;

        #region AtkList

        if (topBattleInfo.curBttleSelfUnits != null)
        {
            int count = 0;
            selfHeroAttachObj.gameObject.SetActive(true);
            foreach (UnitEX unit in topBattleInfo.curBttleSelfUnits.Values)
            {
                GameObject prefab = Game.GetResourceManager().GetIconByKey(null, (int)unit.skinID, IconType.HeroIcon, 10, IconSize.Fine);
                prefab.transform.parent = selfHeroAttachObj.transform;
                prefab.transform.localScale = new Vector3(scale, scale, scale);
                prefab.transform.localPosition = new Vector3(-spacing * count, 0, 0);
                prefab.GetComponent<UIIconManager>().SetNewHeroLv((int)unit.level);
                GameObject expObj = NGUITools.AddChild(selfHeroAttachObj, expProgressObj);
                NGUITools.SetActive(expObj, true);
                expObj.transform.localScale = new Vector3(scale, scale, scale);
                expObj.transform.localPosition = new Vector3(-spacing * count, -45, 0);
                BattleHeroExpProgress comp = expObj.GetComponent<BattleHeroExpProgress>();

                // The bar is filled from hp against hpMax, and its boolean result decides whether
                // the icon turns grey.
                if (comp.SetHPProgress((uint)unit.hpMax, (uint)unit.hp, false))
                {
                    prefab.GetComponent<UIIconManager>().IconGray(true);
                }
                comp.stateLabel.transform.localPosition = new Vector3(0, 100, 0);

                count++;
            }
        }

        #endregion

        #region DefList
        if (topBattleInfo.curBattleEnemyUnits != null)
        {
            int count = 0;
            enemyHeroAttachObj.gameObject.SetActive(true);
            foreach (UnitEX unit in topBattleInfo.curBattleEnemyUnits.Values)
            {
                GameObject prefab = Game.GetResourceManager().GetIconByKey(null, (int)unit.skinID, IconType.HeroIcon, 10, IconSize.Fine);
                prefab.transform.parent = enemyHeroAttachObj.transform;
                prefab.transform.localScale = new Vector3(scale, scale, scale);
                prefab.transform.localPosition = new Vector3(spacing * count, 0, 0);
                prefab.GetComponent<UIIconManager>().SetNewHeroLv((int)unit.level);

                // Only the inner icon is rotated 180 degrees around Y, mirroring enemy portraits
                // while the rest of the prefab keeps its orientation.
                prefab.GetComponent<UIIconManager>().icon.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 0);
                GameObject expObj = NGUITools.AddChild(enemyHeroAttachObj, expProgressObj);
                NGUITools.SetActive(expObj, true);
                expObj.transform.localScale = new Vector3(scale, scale, scale);
                expObj.transform.localPosition = new Vector3(spacing * count, -45, 0);
                BattleHeroExpProgress comp = expObj.GetComponent<BattleHeroExpProgress>();
                if (comp.SetHPProgress((uint)unit.hpMax, (uint)unit.hp, false))
                {
                    prefab.GetComponent<UIIconManager>().IconGray(true);
                }

                comp.stateLabel.transform.localPosition = new Vector3(0, 100, 0);
                count++;
            }
        }
        #endregion
    }

    public void OnClickStatistics(GameObject go)
    {
        statisticsPanel.SetActive(true);
        if (topBattleInfo.fightStats != null)
        {
            statisticsPanel.GetComponent<BattleStatisticsComponent>().Show(topBattleInfo.fightStats);
        }
    }
    public void OnClickMenuBtn(GameObject go)
    {
        if (!canClickBtn)
        {
            return;
        }
        canClickBtn = false;
        // If the destroy hook is missing, the error is logged and the return to the menu still
        // goes ahead.
        if (Battle.BattleDataTable.Instance.destoryDelegate != null)
        {
            Battle.BattleDataTable.Instance.destoryDelegate();
        }
        else
        {
            Debug.LogError("Battle.BattleDataTable.Instance.destoryDelegate is null");
        }
        // The scene switch waits for the fade: the loading overlay calls FadeInSceneLoadingEnd
        // once its fade-in finishes.
        Facade.Instance.SendNotification(GameNotify.NTF_TOP_SCENE_LOADING_SHOW, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    public void FadeInSceneLoadingEnd()
    {
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        Game.GetUIManager().CloseWnd(TopBattleOneEndWnd.NAME, false);
        Game.GetAudioManager().PlayBackgroundMusic(101);
        // Order matters: all windows but the top are closed before the scene change, and the main
        // scene window and the arena main window are opened after it.
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
        Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true, null, EUILayer.MaxLayer);
        // Asks for fresh self info; TopArenaMainWnd fills itself only once that info exists.
        TopArenaProxy.SendReqTopArenaSelfInfo();
    }

    public void AnimEnd()
    {
        // Buttons get their handlers only here, so clicks during the title animation do nothing.
        if (nextBtn != null)
        {
            UIEventListener.Get(nextBtn.gameObject).onClick = OnClickNextBtn;
        }

        if (menuBtn != null)
        {
            UIEventListener.Get(menuBtn.gameObject).onClick = OnClickMenuBtn;
        }

        if (statisticsBtn != null)
        {
            UIEventListener.Get(statisticsBtn.gameObject).onClick = OnClickStatistics;
        }

        if (topBattleInfo.fightStats == null)
        {
            statisticsBtn.gameObject.SetActive(false);
        }

        ShowRewardInfo();
    }

}
