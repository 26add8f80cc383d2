/*
 * The details tab of the hero screen (HeroSceneWndComponent): the hero's name, level and star, for
 * a recruited hero (Init) or one not yet recruited (InitDHero).
 */
using UnityEngine;
using Assets.Scripts.View.UI.Hero;

public class UI_HeroDetails : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel levelLabel;
    public UILabel starLabel;

    public void Init(RecruitHero hero)
    {
        Show(hero);
    }

    public void InitDHero(DRecruitHero hero)
    {
        Show(hero);
    }

    private void Show(HeroData hero)
    {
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
            levelLabel.text = hero.Level.ToString();
        }
        if (starLabel != null)
        {
            starLabel.text = hero.Star.ToString();
        }
    }
}
