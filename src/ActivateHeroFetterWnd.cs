/*
 * Shows the bond window and hands its view an index parsed from the open data; refresh closes that
 * view.
 */
using UnityEngine;
public class ActivateHeroFetterWnd : BaseWnd
{
    public static string NAME = "ActivateHeroFetterWnd";
    public ActivateHeroFetterWndComponent mActivateFetterWndComp;
    public ActivateHeroFetterWnd()
        : base(NAME)
    { }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mActivateFetterWndComp = WndRootGameobject.GetComponent<ActivateHeroFetterWndComponent>();
        if (null != mActivateFetterWndComp)
        {
            // With null data the view is not initialised and the root's active state is left
            // unchanged.
            if (null != transData)
            {
                int selectedIndex = 0;
                // Unparsable text leaves selectedIndex at 0, so "abc" opens index 0.
                int.TryParse(transData.ToString(), out selectedIndex);
                WndRootGameobject.SetActive(true);
                mActivateFetterWndComp.Init(selectedIndex);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        if (null != mActivateFetterWndComp)
        {
            // Only the view is closed; the window root is not hidden here.
            mActivateFetterWndComp.Close();
        }
    }
    
    protected override void OnClose()
    {
        base.OnClose();
    }
}
