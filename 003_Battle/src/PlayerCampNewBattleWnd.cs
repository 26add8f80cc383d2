/*
 * Camp new battle window (opened from the camp main window, the main scene and PVE results). Its view, HRSceneCampNewBattleWndComponent, is not in the project, so it only opens and closes.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PlayerCampNewBattleWnd : BaseWnd
{
    public static string NAME = "PlayerCampNewBattleWnd";

    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
