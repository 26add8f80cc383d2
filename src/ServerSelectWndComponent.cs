/*
 * Server choice panel of LoginWnd: one button per server of ServerListProxy (a copy of
 * serverBtnPrefab under the grid, named by the server id, its label the server's name). A click
 * makes it the selected server and goes back to the start panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each ShowServers call rebuilds the buttons from the proxy's current list. Each button's name
/// carries its server id, which the click handler parses back. Both a server click and the back
/// button return to the login panel, which shows LoginWnd.selectedServer.
/// </summary>
public class ServerSelectWndComponent : MonoBehaviour
{
    public UIGrid serverGrid;
    public GameObject serverBtnPrefab;
    public GameObject backBtn;

    private List<GameObject> mServerBtns = new List<GameObject>();

    void Start()
    {
        if (backBtn != null)
        {
            UIEventListener.Get(backBtn).onClick = OnClickBack;
        }
    }

    public void ShowServers()
    {
        // Old buttons are destroyed first, so repeated calls don't stack duplicates.
        for (int i = 0; i < mServerBtns.Count; i++)
        {
            Destroy(mServerBtns[i]);
        }
        mServerBtns.Clear();
        ServerListProxy serverListProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
        // With no proxy, grid or prefab, the panel is left empty, since the old buttons are
        // already gone.
        if (serverListProxy == null || serverListProxy.serverDic == null || serverGrid == null || serverBtnPrefab == null)
        {
            return;
        }
        foreach (DBServerData data in serverListProxy.serverDic.Values)
        {
            GameObject btn = NGUITools.AddChild(serverGrid.gameObject, serverBtnPrefab);
            // The copy is activated, so a prefab kept inactive as a template still shows.
            btn.SetActive(true);
            // OnClickServer reads the id back from this name, so renaming the button breaks
            // selection.
            btn.name = data.ServerID.ToString();
            UILabel nameLabel = btn.GetComponentInChildren<UILabel>();
            if (nameLabel != null)
            {
                nameLabel.text = data.ServerName;
            }
            UIEventListener.Get(btn).onClick = OnClickServer;
            mServerBtns.Add(btn);
        }
        serverGrid.Reposition();
    }

    private void OnClickServer(GameObject go)
    {
        int serverId;
        // A button whose name is not an integer is ignored and plays no sound.
        if (!int.TryParse(go.name, out serverId))
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        LoginWnd.selectedServer = serverId;
        BackToLogin();
    }

    private void OnClickBack(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        BackToLogin();
    }

    private void BackToLogin()
    {
        LoginWnd wnd = BaseWnd.GetWndByName(LoginWnd.NAME) as LoginWnd;
        if (wnd == null)
        {
            return;
        }
        LoginWndComponent login = wnd.GotoWnd(LoginWnd.ELoginWnds.ELW_LOGIN) as LoginWndComponent;
        if (login != null)
        {
            // After the back button, selectedServer is unchanged, so the previous choice is shown
            // again.
            login.SetWelcomeInfo(LoginWnd.selectedServer);
        }
    }
}
