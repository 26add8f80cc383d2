/*
 * The camp resource window: on open it takes its component from the root object and asks
 * CampResProxy for the player's mines. mIsInBattle is 1 while a resource fight runs.
 */
public class CampResWnd : BaseWnd
{
    public static string NAME = "CampResWnd";

    public static int mIsInBattle = 0;

    public HRSceneCampResWndComponent mCampResWndCmp;

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCampResWndCmp = WndRootGameobject.GetComponent<HRSceneCampResWndComponent>();
        CampResProxy proxy = Facade.RetrieveProxy(CampResProxy.NAME) as CampResProxy;
        if (proxy != null)
        {
            proxy.ReqMineList();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        mCampResWndCmp = null;
    }
}
