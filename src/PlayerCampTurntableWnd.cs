/*
 * Camp prize wheel window: CampProxy's wheel items, spin result, win log and ranking answers are
 * forwarded to the wheel component.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PlayerCampTurntableWnd : BaseWnd
{
    public static string NAME = "PlayerCampTurntableWnd";

    private HRSceneCampTurntableWndComponent mMainSceneWndComp;
    /// <summary>
    /// NGAckCampActRoleRank also appears in PlayerCampBattleWnd's list.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        NoticeType.NGAckCampTurnItems,
        NoticeType.NGAckCampTurnRoll,
        NoticeType.NGAckCampTurnEvent,
        NoticeType.NGAckCampActRoleRank,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Notifications that arrive before OnOpen has found the component are ignored.
        if (mMainSceneWndComp == null)
        {
            return;
        }
        if (notification.ID == NoticeType.NGAckCampTurnItems)
        {
            // The items answer builds the wheel.
            mMainSceneWndComp.InitTurTurntable();
        }
        else if (notification.ID == NoticeType.NGAckCampTurnRoll)
        {
            // A spin result goes to ReprictTurntable.
            mMainSceneWndComp.ReprictTurntable();
        }
        else if (notification.ID == NoticeType.NGAckCampTurnEvent)
        {
            // The win log answer passes 1 to InitDatas.
            mMainSceneWndComp.InitDatas(1);
        }
        else if (notification.ID == NoticeType.NGAckCampActRoleRank)
        {
            // The ranking answer passes 2 to InitDatass, a separate method from InitDatas.
            mMainSceneWndComp.InitDatass(2);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            // A role info update only refreshes the coin labels.
            mMainSceneWndComp.RefreshGolds();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Looked up on each open from the window root object.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampTurntableWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
