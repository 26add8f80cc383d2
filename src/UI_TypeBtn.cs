/*
 * One tab button of the hero window: the tab kind it opens, its background, icon and label, which
 * HeroSceneWndComponent restyles when the tab is selected, and the arrows it shows or hides.
 */
using UnityEngine;

public class UI_TypeBtn : MonoBehaviour
{
    public HeroSceneWndComponent.HeroType type;
    public UISprite bg;
    public UISprite icon;
    public UILabel lb;
    public GameObject arrows;

    public void SetArrows(bool show)
    {
        if (arrows != null)
        {
            arrows.SetActive(show);
        }
    }
}
