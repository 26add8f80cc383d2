/*
 * Hosts the team dungeon lobby. OnOpen finds the lobby component, activates the root and
 * initialises the component. HandleNotification then maps each notification id to one or more
 * component refreshes.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

public class TeamPVERoomLobbyWnd : BaseWnd
{
    public static string NAME = "TeamPVERoomLobbyWnd";

    public TeamPVELobbyComponent tPVECom;

    private List<int> mListNotification = new List<int>()
    {
        63522, 63490, 63524,
        63518, 63492
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // 63522 rebuilds the room list, and 63490, 63524 and 63518 refresh the award button. 63492
        // refreshes the timer, the room list and the boss, in that order. All other ids are
        // ignored.
        switch (notification.ID)
        {
            case 63522:
                //情空重做
                tPVECom.RefreshRoomList();
                break;
            case 63490:
            case 63524:
            case 63518:
                tPVECom.ShowAwardBtn();
                break;
            case 63492:
                tPVECom.RefreshTime();
                tPVECom.RefreshRoomList();
                tPVECom.RefreshBoss();
                break;
            default:
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Every notification case calls tPVECom, so notifications rely on OnOpen having found the
        // component.
        tPVECom = WndRootGameobject.GetComponent<TeamPVELobbyComponent>();
        
        if (tPVECom != null)
        {
            // The root is activated before Init, and only when the component exists.
            WndRootGameobject.gameObject.SetActive(true);
            tPVECom.Init();
        }
    }


    public override void OnRefresh()
    {
        base.OnRefresh();

    }


}
