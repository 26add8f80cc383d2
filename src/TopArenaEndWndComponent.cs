/*
 * View of TopArenaEndWnd: the win or lose notice after a top arena fight (TopArenaProxy.TopArenaISWin
 * 1 is a win, 2 a loss), or, opened with a bool, the league end notice. Closing clears the result
 * so the notice shows once.
 */
using UnityEngine;

public class TopArenaEndWndComponent : MonoBehaviour
{
    public GameObject winObj;
    public GameObject loseObj;
    public GameObject closeBtn;

    void Start()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    public void ShowTopArenaEnd()
    {
        Show(TopArenaProxy.TopArenaISWin == 1);
    }

    public void ShowLeagueEnd(bool isWin)
    {
        Show(isWin);
    }

    private void Show(bool isWin)
    {
        if (winObj != null) winObj.SetActive(isWin);
        if (loseObj != null) loseObj.SetActive(!isWin);
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        TopArenaProxy.TopArenaISWin = 0;
        Game.GetUIManager().CloseWnd(TopArenaEndWnd.NAME);
    }
}
