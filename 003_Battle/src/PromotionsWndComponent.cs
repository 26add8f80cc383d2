/*
 * The promotions window's view: PromotionsWnd shows it on open and when the promotion info
 * answer arrives, then has it lay out the promotion data the proxy holds; its close button
 * leaves the window.
 */
using UnityEngine;

public class PromotionsWndComponent : MonoBehaviour
{
    public UIGrid promotionsGrid;
    public GameObject closeBtn;

    void Start()
    {
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = OnClickClose;
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PromotionsWnd.NAME);
    }

    public void ShowPromotionsWnd()
    {
        gameObject.SetActive(true);
    }

    public void ShowPromotionsData()
    {
        if (promotionsGrid != null)
        {
            promotionsGrid.Reposition();
        }
    }
}
