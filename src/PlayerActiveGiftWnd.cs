/*
 * Wraps the active gift screen. On open it takes the HRSceneActiveGiftWndComponent from the window
 * root, reloads that component's props list when notice 62210 arrives, and sends reward requests
 * through its button handler.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class PlayerActiveGiftWnd : BaseWnd {
    public static string NAME = "PlayerActiveGiftWnd";
    public bool mLogSign;
    private HRSceneActiveGiftWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckOnlineRewardBaseInfo
    };

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
        base.HandleNotification(notification);
        // The component is set only in OnOpen, so a notice that arrives earlier is ignored.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckOnlineRewardBaseInfo && mMainSceneWndComp != null) {
            mMainSceneWndComp.InitPropsList();
        }
    }

    /// <summary>
    /// Passes a new object named BtnGetGift to DealClickUIButton, so the request takes the same
    /// path as a click on a button with that name.
    /// </summary>
    public void OnClickgetReward() {
        GameObject button = new GameObject();
        button.name = "BtnGetGift";
        mMainSceneWndComp.DealClickUIButton(button);
        GameObject.Destroy(button);
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneActiveGiftWndComponent>();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    private void AddEventListener() {
    }
}
