/*
 * Opens the team setup window: the constructor registers it under NAME, and OnOpen finds
 * PeakednessEmbattleWndComponent on the root, activates the root, and has the component load its
 * data.
 */
using CALNEREN.Interfaces;
using SanGuo.DB;

/**巅峰对决玩家布阵界面**/
public class PeakednessEmbattleWnd : BaseWnd
{
    public static string NAME = "PeakednessEmbattleWnd";
    public PeakednessEmbattleWndComponent mPeakednessWnd;

    public PeakednessEmbattleWnd() : base(NAME) { }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPeakednessWnd = WndRootGameobject.GetComponent<PeakednessEmbattleWndComponent>();
        if (WndRootGameobject != null && mPeakednessWnd != null)
        {
            //玩家布阵界面  buildEmbattleList
            WndRootGameobject.SetActive(true);
            mPeakednessWnd.PeakednessEmbattleData();
        }

    }

    protected override void OnClose()
    {
        base.OnClose();
    }

}
