/*
 * The camp resource window: on open it takes its component from the root object and asks
 * CampResProxy for the player's mines. mIsInBattle is 1 while a resource fight runs. The match of
 * an opponent shows the opponent's mines; a mine's defence (its ground, once the defenders' forms
 * are in) opens the window's mine fight formation.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class CampResWnd : BaseWnd
{
    public static string NAME = "CampResWnd";

    public static int mIsInBattle = 0;

    public HRSceneCampResWndComponent mCampResWndCmp;

    private List<int> mListNotification = new List<int> { ProtoIndexs.GSTAckMatchMineCampRes, ProtoIndexs.GSTAckGroundCampRes };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mCampResWndCmp == null)
        {
            return;
        }
        if (notification.ID == ProtoIndexs.GSTAckMatchMineCampRes)
        {
            mCampResWndCmp.ShowEnemyMines();
        }
        else if (notification.ID == ProtoIndexs.GSTAckGroundCampRes)
        {
            mCampResWndCmp.ShowEmbattle();
        }
    }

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
