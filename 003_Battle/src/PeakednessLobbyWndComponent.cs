/*
 * View of PeakednessLobbyWnd, the peak arena lobby: its close button leaves the lobby.
 */
using UnityEngine;

public class PeakednessLobbyWndComponent : MonoBehaviour
{
    public GameObject closeBtn;

    void Start()
    {
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PeakednessLobbyWnd.NAME);
    }
}
