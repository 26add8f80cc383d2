/*
 * The barracks pop-up of the home (HomebarracksWnd): the troops the home holds, bows, guns and
 * dragoons, as HomeProxy keeps them; reFresh redraws them after the barracks answer.
 */
using UnityEngine;
using CALNEREN.Patterns;

public class HomebarracksWndcomComponent : MonoBehaviour
{
    public UILabel bowLabel;
    public UILabel gunLabel;
    public UILabel dragoonLabel;

    void OnEnable()
    {
        reFresh();
    }

    public void reFresh()
    {
        HomeProxy proxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        if (proxy == null)
        {
            return;
        }
        if (bowLabel != null)
        {
            bowLabel.text = proxy.bow.ToString();
        }
        if (gunLabel != null)
        {
            gunLabel.text = proxy.gun.ToString();
        }
        if (dragoonLabel != null)
        {
            dragoonLabel.text = proxy.dragoon.ToString();
        }
    }
}
