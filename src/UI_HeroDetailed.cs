/*
 * The hero details panel (HeroDetailedWnd, and the detail panels of the hero screens): the hero's
 * name and every attribute of its calculated properties, one line each with its name and value
 * (growth attributes shown as the growth the hero table gives them). It shows a recruited hero
 * (InitRecruitHero) or one not yet recruited (InitDRecruitHero).
 */
using System.Collections.Generic;
using System.Text;
using Assets.Scripts.View.UI.Hero;
using UnityEngine;

public class UI_HeroDetailed : MonoBehaviour
{
    public UILabel heroName;

    public UILabel propertyLabel;

    public GameObject close;

    void Start()
    {
        if (close != null)
        {
            UIEventListener.Get(close).onClick = MSGClose;
        }
    }

    public void InitRecruitHero(RecruitHero hero)
    {
        ShowHero(hero);
    }

    public void InitDRecruitHero(DRecruitHero hero)
    {
        ShowHero(hero);
    }

    private void ShowHero(HeroData hero)
    {
        if (hero == null)
        {
            return;
        }
        if (heroName != null && hero.HeroDB != null)
        {
            heroName.text = "[b]" + Game.GetLanguageByKey(hero.HeroDB.NameID);
        }
        if (propertyLabel == null)
        {
            return;
        }
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<CommonDefine.HeroProperty, int> pair in hero.ConvertHeroProperty())
        {
            string name = CommonDefine.PropertyType((int)pair.Key).name;
            if (string.IsNullOrEmpty(name))
            {
                continue;
            }
            if (text.Length > 0)
            {
                text.Append('\n');
            }
            if (pair.Key >= CommonDefine.HeroProperty.HPGrowth && pair.Key <= CommonDefine.HeroProperty.MDEFGrowth)
            {
                text.AppendFormat("[b]{0} {1}", Game.GetLanguageByKey(name), CommonDefine.ShowPropertyGrowLabel(pair.Key, pair.Value));
            }
            else
            {
                text.AppendFormat("[b]{0} {1}", Game.GetLanguageByKey(name), pair.Value);
            }
        }
        propertyLabel.text = text.ToString();
    }

    private void MSGClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        if (Game.GetUIManager().IsWndOpen(HeroDetailedWnd.NAME))
        {
            Game.GetUIManager().CloseWnd(HeroDetailedWnd.NAME);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
