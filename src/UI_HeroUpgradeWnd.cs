/*
 * The view of HeroUpgradeWnd: one hero's name and level with buttons that ask HeroProxy to raise
 * it one level or as far as it can go. After the level-up answer the window refreshes it and
 * replays the level-up effect.
 */
using CALNEREN.Patterns;
using UnityEngine;

public class UI_HeroUpgradeWnd : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public GameObject upOneBtn;
    public GameObject upMaxBtn;
    public GameObject closeBtn;
    /// <summary>
    /// Shown again (so its animation restarts) on each level-up.
    /// </summary>
    public GameObject levelUpEffect;

    private int mHeroId;

    void Start()
    {
        if (upOneBtn != null)
        {
            UIEventListener.Get(upOneBtn).onClick = OnClickUpOne;
        }
        if (upMaxBtn != null)
        {
            UIEventListener.Get(upMaxBtn).onClick = OnClickUpMax;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void Init(int heroId)
    {
        mHeroId = heroId;
        if (levelUpEffect != null)
        {
            levelUpEffect.SetActive(false);
        }
        Refresh();
    }

    public void Refresh()
    {
        RecruitHero hero = GetHero();
        if (hero == null)
        {
            return;
        }
        if (nameLabel != null && hero.HeroDB != null)
        {
            nameLabel.text = Game.GetLanguageByKey(hero.HeroDB.NameID);
        }
        if (levelLabel != null)
        {
            levelLabel.text = string.Format("[b]{0}", hero.Level);
        }
    }

    public void ShowLevelUpAnim()
    {
        if (levelUpEffect != null)
        {
            levelUpEffect.SetActive(false);
            levelUpEffect.SetActive(true);
        }
    }

    private RecruitHero GetHero()
    {
        HeroProxy heroProxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        return heroProxy != null ? heroProxy.GetRecruitHero((ulong)mHeroId) : null;
    }

    private void OnClickUpOne(GameObject go)
    {
        RecruitHero hero = GetHero();
        if (hero == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        // max_lv 0: one level.
        HeroProxy.SendReqHeroLevelUp(hero.Uid, 0);
    }

    private void OnClickUpMax(GameObject go)
    {
        RecruitHero hero = GetHero();
        if (hero == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        // max_lv 1: as many levels as possible.
        HeroProxy.SendReqHeroLevelUp(hero.Uid, 1);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(HeroUpgradeWnd.NAME);
    }
}
