/*
 * The recruit window's single-recruit action as the recruit guide drives it (GuideWnd's
 * recuritWnd): it recruits once, as the window's guide does, then calls back.
 */
using System;
using CALNEREN.Patterns;

public class RandomHeroRecruitView
{
    public void OnClickAction(Action onDone)
    {
        HeroRecruitWnd wnd = Facade.Instance.RetrieveMediator(HeroRecruitWnd.NAME) as HeroRecruitWnd;
        if (wnd == null || !Game.GetUIManager().IsWndOpen(HeroRecruitWnd.NAME))
        {
            return;
        }
        wnd.heroRecruitWndComp.RecruitGuide();
        if (onDone != null)
        {
            onDone();
        }
    }
}

/// <summary>
/// What the recruit guide reaches on the recruit window.
/// </summary>
public class RecruitGuideWnd
{
    public RandomHeroRecruitView mRandomHeroRecruitView = new RandomHeroRecruitView();
}
