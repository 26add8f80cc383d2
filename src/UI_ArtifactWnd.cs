/*
 * Hosts the artifact panel for one hero's equipment slot and switches between the intensify, star
 * and wash sub-panels, which share one EquipBase held here. Init finds the equipment worn at the
 * given position. The Set methods show a sub-panel and slide it in, the Refresh methods reload
 * data after an operation, and the main panel is redrawn through SetArtifactBase. The
 * panel-switching methods do nothing while no equipment has been found.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using SanGuo.DB;

public class UI_ArtifactWnd : MonoBehaviour
{

    public ArtifactMainWnd mainWnd;
    public ArtifactIntensifyWnd intensifyWnd;
    public ArtifactStarWnd starWnd;
    public ArtifactWashWnd washWnd;

    public GameObject intensifyBtn;
    public GameObject starBtn;
    public GameObject washBtn;
    public GameObject close;
    public GameObject bg;

    /// <summary>
    /// Equipment shown by all sub-panels; it is null when the hero wears nothing at mPos.
    /// </summary>
    private ArtifactProxy.EquipBase equipBase;
    private int mHeroID;
    private int mPos;

    private ulong mArtifactID;
    void Start()
    {
        UIEventListener.Get(close).onClick = MSGClose;
        UIEventListener.Get(bg).onClick = MSGClose;
    }

    void Update()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(int heroID, int pos)
    {
        mHeroID = heroID;
        mPos = pos;
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Cleared first, so a position with no match leaves it null. Every entry is checked, so if
        // two entries share the position the last one wins.
        equipBase = null;

        foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kvp in heroProxy.GetRecruitHero((ulong)heroID).ArtifactBaseDic)
        {
            if (kvp.Value.ServerEquipInfo.dwWearPosition == pos)
            {
                equipBase = kvp.Value;
            }
        }

        // The main panel is set up from hero and position even when no equipment matched.
        mainWnd.SetArtifactBase(heroID, pos, false, false);
    }

    public void RefreshArtifact(ulong artifactID, bool isStarUp = false)
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        // Switches to the equipment with this id and takes its position from the server's wear
        // position, then refreshes all three sub-panels. isStarUp is forwarded only to the star
        // panel.
        equipBase = heroProxy.GetRecruitHero((ulong)mHeroID).ArtifactBaseDic[artifactID];
        mPos = (int)equipBase.ServerEquipInfo.dwWearPosition;
        intensifyWnd.SetIntensifyData(equipBase, mHeroID);
        starWnd.SetStarData(equipBase, isStarUp);
        washWnd.SetWash(equipBase);
    }

    /// <summary>
    /// 重新刷新信息
    /// </summary>
    public void RefreshArtifact()
    {
        // Uses the stored equipment without a lookup or a null check, so Init or RefreshArtifact
        // must have found equipment first.
        intensifyWnd.SetIntensifyData(equipBase, mHeroID);
        starWnd.SetStarData(equipBase, false);
        washWnd.SetWash(equipBase);
        mainWnd.SetArtifactBase(mHeroID, mPos, false, false);
    }

    /// <summary>
    /// 刷新强化信息
    /// </summary>
    public void RefreshIntensify()
    {
        if (equipBase != null)
        {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(true);
            washWnd.gameObject.SetActive(false);
            intensifyWnd.SetIntensifyData(equipBase, mHeroID);
            // After an intensify, the main panel is redrawn with its third argument true and plays
            // its level-up animation. RefreshStar instead passes true as the fourth argument.
            mainWnd.SetArtifactBase(mHeroID, mPos, true, false);
            mainWnd.ShowLevelUpAnim();
        }
    }
    /// <summary>
    /// 强化界面打开显示
    /// </summary>
    public void SetIntensifyWnd()
    {
        if (equipBase != null)
        {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(true);
            washWnd.gameObject.SetActive(false);
            intensifyWnd.SetIntensifyData(equipBase, mHeroID);
            // The Set methods slide the chosen panel in, while the Refresh methods change panels
            // without the tween.
            HandleWndMove(intensifyWnd.gameObject);
        }
    }

    /// <summary>
    /// 刷新升星信息
    /// </summary>
    public void RefreshStar()
    {
        if (equipBase != null)
        {
            starWnd.gameObject.SetActive(true);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(false);
            mainWnd.SetArtifactBase(mHeroID, mPos, false, true);
        }
    }
    /// <summary>
    /// 打开升级界面显示
    /// </summary>
    public void SetUpgradeStar()
    {
        if (equipBase != null)
        {
            starWnd.gameObject.SetActive(true);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(false);
            starWnd.SetStarData(equipBase, false);
            HandleWndMove(starWnd.gameObject);
        }
    }
    /// <summary>
    /// 洗练
    /// </summary>
    public void RefreshWash()
    {
        if (equipBase != null)
        {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(true);
            washWnd.SetWash(equipBase);
            mainWnd.SetArtifactBase(mHeroID, mPos, false, false);
        }
    }

    /// <summary>
    /// 打开洗练界面显示
    /// </summary>
    public void SetWash()
    {
        if (equipBase != null)
        {
            starWnd.gameObject.SetActive(false);
            intensifyWnd.gameObject.SetActive(false);
            washWnd.gameObject.SetActive(true);
            washWnd.SetWash(equipBase);
            HandleWndMove(washWnd.gameObject);
        }
    }

    private void HandleWndMove(GameObject go)
    {
        // Restarts the panel's position and alpha tweens from their start. The main panel's tween
        // is enabled and played forward only when it is currently disabled, so a tween that is
        // already enabled is left alone.
        TweenPosition myTween = go.GetComponent<TweenPosition>();
        myTween.ResetToBeginning();
        myTween.PlayForward();
        TweenAlpha tweenAlpha = go.GetComponent<TweenAlpha>();
        tweenAlpha.ResetToBeginning();
        tweenAlpha.PlayForward();
        if (mainWnd.gameObject.GetComponent<TweenPosition>().enabled == false)
        {
            mainWnd.gameObject.GetComponent<TweenPosition>().enabled = true;
            mainWnd.gameObject.GetComponent<TweenPosition>().PlayForward();
        }
    }

    public void MainMove(bool bl)
    {
        // true plays the main panel's tween forward and false plays it in reverse, in both cases
        // only when that tween component is disabled.
        if (bl)
        {
            if (mainWnd.gameObject.GetComponent<TweenPosition>().enabled == false)
            {
                mainWnd.gameObject.GetComponent<TweenPosition>().enabled = true;
                mainWnd.gameObject.GetComponent<TweenPosition>().PlayForward();
            }
        }
        else
        {
            if (mainWnd.gameObject.GetComponent<TweenPosition>().enabled == false)
            {
                mainWnd.gameObject.GetComponent<TweenPosition>().enabled = true;
                mainWnd.gameObject.GetComponent<TweenPosition>().PlayReverse();
            }
        }
    }

    /// <summary>
    /// 界面关闭
    /// </summary>
    /// <param name="go"></param>
    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Both the close button and the background close the whole HeroArtifactWnd window by name.
        Game.GetUIManager().CloseWnd(HeroArtifactWnd.NAME);
    }
}
