/*
 * Window for automatic artifact refining. OnOpen finds the ArtifactAutoWashWndComp on the window
 * root and passes it the string carried in transData, which picks the item shown. Later
 * notifications only refresh that component: one shows the results and the other refreshes the
 * coins.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class ArtifactAutoWashWnd : BaseWnd {
    public static string NAME = "ArtifactAutoWashWnd";
    private ArtifactAutoWashWndComp artifactAutoWashWndComp;
    private List<int> mlistNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckEquipAutoWash, (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo };
    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        if (WndRootGameobject != null) {
            artifactAutoWashWndComp = WndRootGameobject.GetComponent<ArtifactAutoWashWndComp>();
            if (artifactAutoWashWndComp != null && transData != null) {
                // transData must be a string here; any other non-null type makes this cast throw.
                string index = (string)transData;
                artifactAutoWashWndComp.ShowChoose(index);
            }
        }

    }

    public override void HandleNotification(INotification notification) {
        base.HandleNotification(notification);
        if (WndRootGameobject != null) {
            if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipAutoWash && artifactAutoWashWndComp != null) {
                artifactAutoWashWndComp.ShowResult();
            }
            if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo && artifactAutoWashWndComp != null) {
                artifactAutoWashWndComp.RefreshCoin();
            }
        }
    }

    public override IList<int> ListNotificationInterests() {
        return mlistNotification;
    }
}
