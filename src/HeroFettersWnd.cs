/*
 * Opens the hero fetters window and passes the integer id in transData to
 * UI_HeroFettersWndComponent.Init; the component is fetched from the window root on every open.
 */
using UnityEngine;

public class HeroFettersWnd : BaseWnd
{
    public static string NAME = "HeroFettersWnd";
    public HeroFettersWnd() : base(NAME) { }
    public UI_HeroFettersWndComponent hfwnd;
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        hfwnd = WndRootGameobject.GetComponent<UI_HeroFettersWndComponent>();
        if (transData != null)
        {
            int externalID = int.Parse(transData.ToString());
            hfwnd.Init(externalID);
        }
    }
   
    protected override void OnClose()
    {
        base.OnClose();
        
    }
}
