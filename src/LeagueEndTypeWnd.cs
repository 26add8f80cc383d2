/*
 * Window that shows how a league fight ended. On open it looks for its LeagueEndTypeWndComponent
 * and, only if it is found, closes the listed scene, guild, league and camp windows. It then shows
 * the proxy's EndTest text if that text is not empty. RefreshWnd later forwards new text to the
 * same component.
 */
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class LeagueEndTypeWnd: BaseWnd
{
    public static string NAME = "LeagueEndTypeWnd";
    public LeagueEndTypeWndComponent mLeagueEndTypeComp;
    public LeagueEndTypeWnd()
        : base(NAME)
    {
    }
    
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mLeagueEndTypeComp = WndRootGameobject.GetComponent<LeagueEndTypeWndComponent>();

        if (mLeagueEndTypeComp!=null)
        {
            LeagueFightProxy proxy = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
            
            // These windows close even when EndTest is empty, and always before any end text is
            // shown.
            Game.GetUIManager().CloseWnd(MainSceneWnd.NAME,false);
            Game.GetUIManager().CloseWnd(GuildPreLobbyWnd.NAME,false);
            Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME,false);
            Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME,false);
            Game.GetUIManager().CloseWnd(GuildWarRecordWnd.NAME,false);
            Game.GetUIManager().CloseWnd(GuildWarRankWnd.NAME,false);
            Game.GetUIManager().CloseWnd(CampInstructionWnd.NAME,false);
            if (!string.IsNullOrEmpty(proxy.EndTest))
            {
                mLeagueEndTypeComp.ShowLeagueEnd(proxy.EndTest);
            }
        }
    }

    public void RefreshWnd(string transData)
    {
        // Null or empty text is ignored. mLeagueEndTypeComp is set only in OnOpen, so call this
        // after the window has opened.
        if (!string.IsNullOrEmpty(transData))
        {
            mLeagueEndTypeComp.RefreshWnd(transData);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
