/*
 * Faction choice window (join, or switch when CampProxy.mBianType is set). CampProxy's member
 * counts fill the cards; a confirmed join moves on to the faction main window.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PlayerCampWnd : BaseWnd
{
    public static string NAME = "PlayerCampWnd";

    private HRSceneCampWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        NoticeType.NGAckCampRolesNum,
        NoticeType.NGAckCampJoin,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
        {
            return;
        }
        if (notification.ID == NoticeType.NGAckCampRolesNum)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == NoticeType.NGAckCampJoin)
        {
            mMainSceneWndComp.GotoCampMain();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
