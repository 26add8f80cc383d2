/*
 * The promotions window's view: PromotionsWnd shows it on open and when the promotion info
 * answer arrives, then has it lay out the promotion data the proxy holds.
 */
using UnityEngine;

public class PromotionsWndComponent : MonoBehaviour
{
    public UIGrid promotionsGrid;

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
