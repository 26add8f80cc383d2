/*
 * Camp new battle window (opened from the camp main window, the main scene and PVE results). On open
 * its view, HRSceneCampNewBattleWndComponent, asks for the battle map and redraws it when the map
 * arrives.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerCampNewBattleWnd : BaseWnd
{
    public static string NAME = "PlayerCampNewBattleWnd";

    private HRSceneCampNewBattleWndComponent mCampNewBattleWndComp;
    private List<int> mListNotification = new List<int>() { (int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == (int)PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT && mCampNewBattleWndComp != null)
        {
            mCampNewBattleWndComp.RefreshMap();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCampNewBattleWndComp = WndRootGameobject.GetComponent<HRSceneCampNewBattleWndComponent>();
        if (mCampNewBattleWndComp != null)
        {
            mCampNewBattleWndComp.Init();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        mCampNewBattleWndComp = null;
    }
}
