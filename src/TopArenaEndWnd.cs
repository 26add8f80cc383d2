/*
 * Shows the season-end notice: with transData it parses a bool and calls ShowLeagueEnd, and
 * without it it calls ShowTopArenaEnd.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class TopArenaEndWnd : BaseWnd
{
    public static string NAME = "TopArenaEndWnd";
    public TopArenaEndWndComponent mLeagueEndTypeComp;
    public TopArenaEndWnd()
        : base(NAME)
    { }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mLeagueEndTypeComp = WndRootGameobject.GetComponent<TopArenaEndWndComponent>();
        if(transData != null)
        {
            // bool.Parse accepts only "True" or "False" text, in any letter case and with
            // surrounding spaces; anything else throws FormatException.
            bool LeagueEndType = bool.Parse(transData.ToString());
            // The root stays hidden when the component is missing.
            if (mLeagueEndTypeComp != null)
            {
                mLeagueEndTypeComp.ShowLeagueEnd(LeagueEndType);
                WndRootGameobject.SetActive(true);
            }
        }
        else
        {
            if (mLeagueEndTypeComp != null)
            {
                mLeagueEndTypeComp.ShowTopArenaEnd();
                WndRootGameobject.SetActive(true);
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
