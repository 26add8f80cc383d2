/*
 * The bar under a hero icon in the battle result windows. In the exp mode (InitAnim, then
 * PlayAnim) it fills from the exp share before the battle to the share after it, wrapping once
 * per level gained; when the leader gained a level the result window is told to show the
 * level-up window. In the hp mode (SetHPProgress) it shows the hp left, and the state label marks
 * a dead hero.
 */
using UnityEngine;

public class BattleHeroExpProgress : MonoBehaviour
{
    public UIProgressBar progress;
    public UILabel stateLabel;
    public UILabel levelUpLabel;
    public UILabel reliveLabel;
    /// <summary>
    /// Bar fill per second while animating.
    /// </summary>
    public float speed = 1f;

    private GameObject mHeroObj;
    private int mLevel;
    private float mStartExp;
    private float mEndExp;
    private int mLevelUpCount;
    private bool mIsMaxEnd;
    private bool mIsMaxStart;
    private bool mIsLeader;
    private PVEUIResultWndComponent mResultWnd;
    private PVEProxy.BattleResultInfo.HeroInfo mHeroInfo;

    private bool mPlaying;
    private int mLevelsLeft;
    private float mValue;

    public void InitAnim(GameObject heroObj, int lastLevel, float lastExp, float curExp, int levelUpCount,
        bool isMaxEnd, bool isMaxStart, bool isLeader, PVEUIResultWndComponent resultWnd, PVEProxy.BattleResultInfo.HeroInfo heroInfo)
    {
        mHeroObj = heroObj;
        mLevel = lastLevel;
        mStartExp = lastExp;
        mEndExp = curExp;
        mLevelUpCount = levelUpCount;
        mIsMaxEnd = isMaxEnd;
        mIsMaxStart = isMaxStart;
        mIsLeader = isLeader;
        mResultWnd = resultWnd;
        mHeroInfo = heroInfo;
        mPlaying = false;
        if (stateLabel != null) stateLabel.gameObject.SetActive(false);
        if (levelUpLabel != null) levelUpLabel.gameObject.SetActive(false);
        // A hero already at the top level shows a full bar and never moves.
        SetValue(mIsMaxEnd ? 1f : mStartExp);
    }

    public void PlayAnim()
    {
        if (mIsMaxEnd)
        {
            Finish();
            return;
        }
        mValue = mStartExp;
        mLevelsLeft = mLevelUpCount;
        mPlaying = true;
    }

    void Update()
    {
        if (!mPlaying)
            return;
        mValue += speed * Time.deltaTime;
        if (mLevelsLeft > 0)
        {
            if (mValue >= 1f)
            {
                mLevelsLeft--;
                mLevel++;
                if (mHeroObj != null)
                    mHeroObj.GetComponent<UIIconManager>().SetNewHeroLv(mLevel);
                mValue = 0f;
            }
            SetValue(mValue);
            return;
        }
        // A hero that reached the top level in this battle ends on a full bar.
        float end = mIsMaxStart ? 1f : mEndExp;
        if (mValue >= end)
        {
            SetValue(end);
            Finish();
            return;
        }
        SetValue(mValue);
    }

    private void Finish()
    {
        mPlaying = false;
        if (mLevelUpCount > 0)
        {
            if (levelUpLabel != null) levelUpLabel.gameObject.SetActive(true);
            if (mIsLeader && mResultWnd != null)
                mResultWnd.ShowHeroLevelUpWnd();
        }
    }

    private void SetValue(float value)
    {
        if (progress != null)
            progress.value = value;
    }

    /// <summary>
    /// Shows the relive text of a revived hero.
    /// </summary>
    public void PlayReLiveTextAnim()
    {
        if (reliveLabel != null)
            reliveLabel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Shows the hp left; returns true when the hero is dead (no hp left), and then shows the state
    /// label. showValue writes cur/total on the state label.
    /// </summary>
    public bool SetHPProgress(uint totalHP, uint curHP, bool showValue)
    {
        SetValue(totalHP == 0 ? 0f : (float)curHP / totalHP);
        bool dead = curHP == 0;
        if (stateLabel != null)
        {
            stateLabel.gameObject.SetActive(dead || showValue);
            if (showValue)
                stateLabel.text = string.Format("{0}/{1}", curHP, totalHP);
        }
        return dead;
    }
}
