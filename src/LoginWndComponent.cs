/*
 * The start panel of LoginWnd: the welcome name, the chosen server and the buttons to enter the
 * game, to pick another server (once the server list has arrived) and to switch account.
 */
using UnityEngine;

public class LoginWndComponent : MonoBehaviour
{
    public UILabel welcomeNameLabel;
    public UILabel serverNameLabel;
    public GameObject enterBtn;
    public GameObject serverBtn;
    public GameObject goSwithBtn;
    /// <summary>
    /// Backgrounds of the panel; BGChange shows one of them.
    /// </summary>
    public GameObject[] backgrounds;

    /// <summary>
    /// OnClickServer ignores clicks while this is false; nothing in this class sets it.
    /// </summary>
    public bool canClickServerList = false;

    void Start()
    {
        if (enterBtn != null)
        {
            UIEventListener.Get(enterBtn).onClick = OnClickEnter;
        }
        if (serverBtn != null)
        {
            UIEventListener.Get(serverBtn).onClick = OnClickServer;
        }
        if (goSwithBtn != null)
        {
            UIEventListener.Get(goSwithBtn).onClick = OnClickSwitch;
        }
    }

    /// <summary>
    /// Looks LoginWnd up by name on each click; the handlers do nothing when it is not found.
    /// </summary>
    private LoginWnd GetLoginWnd()
    {
        return BaseWnd.GetWndByName(LoginWnd.NAME) as LoginWnd;
    }

    public void BGChange()
    {
        if (backgrounds == null || backgrounds.Length == 0)
        {
            return;
        }
        // Random.Range on ints excludes its upper bound. With 3 backgrounds, show is 0, 1 or 2,
        // exactly that one is activated and all others are hidden; null entries are skipped.
        int show = Random.Range(0, backgrounds.Length);
        for (int i = 0; i < backgrounds.Length; i++)
        {
            if (backgrounds[i] != null)
            {
                backgrounds[i].SetActive(i == show);
            }
        }
    }

    public void SetWelcomeInfo(int serverId)
    {
        ServerListProxy serverListProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
        // A missing proxy or an unknown server id leaves the server label empty.
        DBServerData data = serverListProxy != null ? serverListProxy.GetServerInfo(serverId) : null;
        if (serverNameLabel != null)
        {
            serverNameLabel.text = data != null ? data.ServerName : string.Empty;
        }
    }

    public void SetWelcomeNickName(string nickName)
    {
        if (welcomeNameLabel != null)
        {
            welcomeNameLabel.text = nickName;
        }
    }

    private void OnClickEnter(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        LoginWnd wnd = GetLoginWnd();
        // Entering requires a selected server (not -1). The id is saved before the enter request
        // is sent.
        if (wnd != null && LoginWnd.selectedServer != -1)
        {
            wnd.SaveServerId();
            wnd.EnterGameSendProtocol();
        }
    }

    private void OnClickServer(GameObject go)
    {
        if (!canClickServerList)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        LoginWnd wnd = GetLoginWnd();
        if (wnd != null)
        {
            // GotoWnd's result is cast. If it is not a ServerSelectWndComponent, the panel
            // switches but no server list is filled.
            ServerSelectWndComponent serverSelect = wnd.GotoWnd(LoginWnd.ELoginWnds.ELW_SERVER_SELECT) as ServerSelectWndComponent;
            if (serverSelect != null)
            {
                serverSelect.ShowServers();
            }
        }
    }

    private void OnClickSwitch(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        LoginWnd wnd = GetLoginWnd();
        if (wnd != null)
        {
            // Switching account moves LoginWnd to its account panel; a missing LoginWnd makes the
            // click do nothing.
            wnd.GotoWnd(LoginWnd.ELoginWnds.ELW_ACCOUNT);
        }
    }
}
