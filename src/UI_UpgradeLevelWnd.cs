/*
 * The hero level-up panel of the hero screen: the hero's name and level, and two buttons that ask
 * HeroProxy to raise the hero one level or as far as it can go. The hero screen refills it
 * (InitHero) when the hero changes, as after the level-up answer.
 */
using UnityEngine;

public class UI_UpgradeLevelWnd : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public GameObject upOneBtn;
    public GameObject upMaxBtn;
    public GameObject closeBtn;

    private RecruitHero mHero;

    void Start()
    {
        if (upOneBtn != null)
        {
            UIEventListener.Get(upOneBtn).onClick = OnClickUpOne;
        }
        if (upMaxBtn != null)
        {
            UIEventListener.Get(upMaxBtn).onClick = HeroLevelUpMax;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void ShowUpgrade()
    {
        InitHero(mHero);
    }

    public void InitHero(RecruitHero hero)
    {
        mHero = hero;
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

    private void OnClickUpOne(GameObject go)
    {
        if (mHero == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        // max_lv 0: one level.
        HeroProxy.SendReqHeroLevelUp(mHero.Uid, 0);
    }

    public void HeroLevelUpMax(GameObject go)
    {
        if (mHero == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        // max_lv 1: as many levels as possible.
        HeroProxy.SendReqHeroLevelUp(mHero.Uid, 1);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        gameObject.SetActive(false);
    }
}
