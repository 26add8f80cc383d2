/*
 * One hero's skill button in the battle HUD: the hero's head, its anger bar and the marks for
 * selected, dead, anger full and forbidden. HeroSkillUI copies HeroSkillMgr's state into it every
 * frame; the anger bar moves to a new value over angerTweenTime seconds.
 */
using UnityEngine;

public class HeroSkillItem : MonoBehaviour
{
    public UISprite headSprite;
    public UISlider angerBar;
    public GameObject selectMark;
    public GameObject deathMark;
    public GameObject angerMark;
    public GameObject forbidMark;
    public GameObject spellEffect;
    public UIWidget[] depthWidgets;
    public float angerTweenTime = 0.3f;

    private HeroSkillInfo mInfo;
    private bool mSelect;
    private bool mDeath;
    private bool mAnger;
    private bool mForbid;
    private float mAngerValue;
    private float mAngerFrom;
    private float mAngerTo;
    private float mAngerTweenElapsed = -1f;

    public void InitData(HeroSkillInfo info)
    {
        mInfo = info;
        mSelect = false;
        mDeath = false;
        mAnger = false;
        mForbid = false;
        mAngerTweenElapsed = -1f;
        SetAngerBar(info != null ? info.mAngerValue : 0f);
        SetMark(selectMark, false);
        SetMark(deathMark, false);
        SetMark(angerMark, false);
        SetMark(forbidMark, false);
        SetMark(spellEffect, false);
        InitHead();
    }

    /// <summary>
    /// Shows the head of the item's hero.
    /// </summary>
    public void InitHead()
    {
        if (mInfo == null || headSprite == null)
        {
            return;
        }
        SanGuo.DB.Hero hero = SanGuo.DB.DBStore.instance.getHero((int)mInfo.mHeroID);
        if (hero != null)
        {
            headSprite.spriteName = hero.Icon;
        }
    }

    private static void SetMark(GameObject mark, bool on)
    {
        if (mark != null)
        {
            mark.SetActive(on);
        }
    }

    public bool HasSelect() { return mSelect; }
    public bool HasDeath() { return mDeath; }
    public bool HasAnger() { return mAnger; }
    public bool HasForbid() { return mForbid; }

    public void SetSelect(bool on)
    {
        mSelect = on;
        SetMark(selectMark, on);
    }

    public void SetDeath(bool on)
    {
        mDeath = on;
        SetMark(deathMark, on);
    }

    public void SetAnger(bool on)
    {
        mAnger = on;
        SetMark(angerMark, on);
    }

    public void SetForbid(bool on)
    {
        mForbid = on;
        SetMark(forbidMark, on);
    }

    /// <summary>
    /// The hero casts its skill: the spell effect shows and the anger bar empties.
    /// </summary>
    public void SpellSkill(bool on)
    {
        SetMark(spellEffect, on);
        if (on)
        {
            SetAngerValue(0f);
        }
    }

    public float GetAngerValue()
    {
        return mAngerTweenElapsed >= 0f ? mAngerTo : mAngerValue;
    }

    public bool HasAngerTween()
    {
        return mAngerTweenElapsed >= 0f;
    }

    public void SetAngerValue(float value)
    {
        mAngerFrom = mAngerValue;
        mAngerTo = value;
        mAngerTweenElapsed = 0f;
    }

    /// <summary>
    /// Puts the bar at its target at once.
    /// </summary>
    public void ResetAngerBarRate()
    {
        if (mAngerTweenElapsed >= 0f)
        {
            mAngerTweenElapsed = -1f;
            SetAngerBar(mAngerTo);
        }
    }

    public void SetDepth(int depth)
    {
        if (depthWidgets == null)
        {
            return;
        }
        foreach (UIWidget widget in depthWidgets)
        {
            if (widget != null)
            {
                widget.depth = depth;
            }
        }
    }

    private void SetAngerBar(float value)
    {
        mAngerValue = value;
        if (angerBar != null)
        {
            angerBar.value = value;
        }
    }

    void Update()
    {
        if (mAngerTweenElapsed < 0f)
        {
            return;
        }
        mAngerTweenElapsed += Time.deltaTime;
        float t = angerTweenTime > 0f ? Mathf.Clamp01(mAngerTweenElapsed / angerTweenTime) : 1f;
        SetAngerBar(Mathf.Lerp(mAngerFrom, mAngerTo, t));
        if (t >= 1f)
        {
            mAngerTweenElapsed = -1f;
        }
    }
}
