/*
 * The view of FlagEndTypeWnd: the flag battle's result text and tip, the win or lose mark, and a
 * button that closes the window.
 */
using UnityEngine;

public class FlagEndTypeWndComponent : MonoBehaviour
{
    public UILabel testLabel;
    public UILabel tipsLabel;
    public GameObject winObj;
    public GameObject loseObj;
    public GameObject closeBtn;

    void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
    }

    public void ShowLeagueEnd(string test, string tips, bool win)
    {
        if (testLabel != null)
        {
            testLabel.text = test;
        }
        if (tipsLabel != null)
        {
            tipsLabel.text = tips;
        }
        if (winObj != null)
        {
            winObj.SetActive(win);
        }
        if (loseObj != null)
        {
            loseObj.SetActive(!win);
        }
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(FlagEndTypeWnd.NAME);
    }
}
