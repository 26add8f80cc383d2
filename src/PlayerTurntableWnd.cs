/*
 * Window that passes prize wheel server replies to its scene component, which OnOpen takes from
 * the window root. HandleNotification calls the base handler first, then sends each of four
 * notification IDs to one component method: record, log, spin and prize pool refresh. Any other ID
 * only reaches the base handler.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;


public class PlayerTurntableWnd : BaseWnd
{

    private HRSceneTurntableWndComponent mMainSceneWndComp;

    public static string NAME = "PlayerTurntableWnd";
    public bool mLogSign = false;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo, (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog, (int)NET_ID_DEFINE.ID.ID_GSTAckRoulette,
        (int)NET_ID_DEFINE.ID.ID_GSTNtyRoulettePrizePool
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        //转盘记录
        if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo)
        {
            // This call has no null check, so it needs OnOpen to have run first.
            mMainSceneWndComp.RetrunAckPanelRecordTurntable();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog)
        {
            mMainSceneWndComp.ReturnAckPanelLog();
        }
        //转动
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckRoulette)
        {
            mMainSceneWndComp.RetrunAckTurnPanelTurntable();
        } //奖池刷新
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNtyRoulettePrizePool)
        {
            mMainSceneWndComp.RefreshAwardPond();
        }
    }
    //Window Component Function.
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Runs after base.OnOpen, which the lookup depends on through WndRootGameobject.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTurntableWndComponent>();

    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {

    }
}
