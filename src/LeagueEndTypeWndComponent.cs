/*
 * The view of LeagueEndTypeWnd: the league battle's end text (LeagueFightProxy.EndTest), which
 * RefreshWnd replaces, and a button that closes the window and answers the prompt (the proxy's
 * WhenClickYes runs the step it left for the prompt's confirm).
 */
using UnityEngine;

public class LeagueEndTypeWndComponent : MonoBehaviour
{
    public UILabel endLabel;
    public GameObject closeBtn;

    void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void ShowLeagueEnd(string text)
    {
        if (endLabel != null)
        {
            endLabel.text = text;
        }
    }

    public void RefreshWnd(string text)
    {
        ShowLeagueEnd(text);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(LeagueEndTypeWnd.NAME);
        LeagueFightProxy proxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        proxy.WhenClickYes();
    }
}
