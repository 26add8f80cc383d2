/*
 * View of TeamEstablishRoomWnd: creates a team dungeon room in the lobby type it was opened for.
 * TeamPVEProxy closes the window when the room is made.
 */
using UnityEngine;
using SanGuo.Protocol;

public class TeamEstablishRoomComponent : MonoBehaviour
{
    public GameObject confirmBtn;
    public GameObject closeBtn;

    private int mLobbyType;

    public void Init(int lobbyType)
    {
        mLobbyType = lobbyType;
        if (confirmBtn != null) UIEventListener.Get(confirmBtn).onClick = OnClickConfirm;
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickConfirm(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        TeamPVEProxy.SendRoomCreate(new NGReqRoomCreate { bossid = (uint)mLobbyType });
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TeamEstablishRoomWnd.NAME, false);
    }
}
