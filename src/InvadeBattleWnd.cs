/*
 * Invade battle window: InvadeProxy opens it with the battle ground answer
 * (NGAckInvadeGetGround) once the server accepts an invade fight; the window keeps it while open.
 * Its view component is not in the project.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.Protocol;

public class InvadeBattleWnd : BaseWnd
{
    public static string NAME = "InvadeBattleWnd";

    public NGAckInvadeGetGround groundMsg;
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
        groundMsg = transData as NGAckInvadeGetGround;
    }

    protected override void OnClose()
    {
        base.OnClose();
        groundMsg = null;
    }
}
