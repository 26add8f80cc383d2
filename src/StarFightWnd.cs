/*
 * The main scene's fight menu (opened by MainSceneWnd.ClickMenuActivity) as the level guides click
 * it: each entry opens its feature the way the click guides (GuideWnd.ClickGuide) do, and the top
 * arena entries walk the arena's find, fight and line-up screens in turn.
 */
using CALNEREN.Patterns;

public class StarFightWnd
{
    private MainSceneWnd MainScene
    {
        get { return Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd; }
    }

    private void ClickMenu(AgentLocomotion.EnumNPCChoose npc)
    {
        MainSceneWnd msw = MainScene;
        if (msw != null)
        {
            msw.ClickMenuSpr(npc.ToString("G"));
        }
    }

    /// <summary>占星: the star screen.</summary>
    public void OnClickStarChallange()
    {
        MainSceneWnd msw = MainScene;
        if (msw != null)
        {
            msw.OpenGetStar(null);
        }
    }

    /// <summary>天梯: opens the top arena.</summary>
    public void OnClickTopChallange()
    {
        ClickMenu(AgentLocomotion.EnumNPCChoose.NPC10);
    }

    /// <summary>Top arena: looks for a rival.</summary>
    public void OnClickSecondChallange()
    {
        TopArenaMainWnd wnd = Facade.Instance.RetrieveMediator(TopArenaMainWnd.NAME) as TopArenaMainWnd;
        if (wnd != null && wnd.IsOpen())
        {
            wnd.mTopArenaMainWnd.MSGArenaTarget(null);
        }
    }

    /// <summary>Top arena: fights the rival found.</summary>
    public void OnClickThirdChallange()
    {
        TopPVPRivalWnd wnd = Facade.Instance.RetrieveMediator(TopPVPRivalWnd.NAME) as TopPVPRivalWnd;
        if (wnd != null && wnd.IsOpen())
        {
            wnd.topPVPRivalWndWndComp.GuideFight();
        }
    }

    /// <summary>Top arena: confirms the line-up.</summary>
    public void OnClickFourthChallange()
    {
        TopArenaBattleEmbattleWnd wnd = Facade.Instance.RetrieveMediator(TopArenaBattleEmbattleWnd.NAME) as TopArenaBattleEmbattleWnd;
        if (wnd != null && wnd.IsOpen())
        {
            wnd.mTopArenaMainWnd.MSGEmbattle(null);
        }
    }

    /// <summary>联盟: the legion.</summary>
    public void OnClickArmy()
    {
        ClickMenu(AgentLocomotion.EnumNPCChoose.NPC8);
    }

    /// <summary>试炼: the hero trial.</summary>
    public void OnClickTrial()
    {
        ClickMenu(AgentLocomotion.EnumNPCChoose.NPC4);
    }

    /// <summary>游历: travel.</summary>
    public void OnClickTravel()
    {
        ClickMenu(AgentLocomotion.EnumNPCChoose.NPC16);
    }

    /// <summary>战役: the activity stages.</summary>
    public void OnClickACPVE()
    {
        ClickMenu(AgentLocomotion.EnumNPCChoose.NPC11);
    }

    /// <summary>Activity window: opens the first activity.</summary>
    public void OnHorsePlaceOpen()
    {
        ActivityWnd wnd = Facade.Instance.RetrieveMediator(ActivityWnd.NAME) as ActivityWnd;
        if (wnd != null)
        {
            wnd.GuideActivity();
        }
    }

    /// <summary>Activity window: opens the first stage's line-up.</summary>
    public void OnHorsePlaceAddEmbattle()
    {
        ActivityWnd wnd = Facade.Instance.RetrieveMediator(ActivityWnd.NAME) as ActivityWnd;
        if (wnd != null)
        {
            wnd.GuideActivityFight();
        }
    }

    /// <summary>招募: recruit.</summary>
    public void OnClickRecruit()
    {
        ClickMenu(AgentLocomotion.EnumNPCChoose.NPC5);
    }
}
