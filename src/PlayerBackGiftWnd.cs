/*
 * Wraps the back gift screen. On open it takes the HRSceneBackGiftWndComponent from the window
 * root. Two server notices are passed to that component's acknowledgement handlers, and a third
 * opens the upgrade window with the player's level-up data.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class PlayerBackGiftWnd : BaseWnd {
    public static string NAME = "PlayerBackGiftWnd";
    public bool mLogSign;
    private HRSceneBackGiftWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckBackGift, (int)NET_ID_DEFINE.ID.AckOPBackAll, 1179651
    };

    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification) {
        base.HandleNotification(notification);
        // Each notice ID leads to exactly one action; any other ID reaches only the base handler.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBackGift) {
            mMainSceneWndComp.RetrunAckBackGift();
        } else if (notification.ID == (int)NET_ID_DEFINE.ID.AckOPBackAll) {
            mMainSceneWndComp.RetrunAckOPBackAll();
        } else if (notification.ID == 1179651) {
            // The level-up data comes from the registered PlayerLvUpProxy and is wrapped as
            // Player-type UpgradeData. The upgrade window opens on the top UI layer.
            PlayerLvUpProxy proxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
            PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
            data.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
            data.playerLv = proxy.playerLvUpData;
            Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data, EUILayer.MaxLayer);
        }
    }

    protected override void OnOpen(object transData) {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBackGiftWndComponent>();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    private void AddEventListener() {
    }
}
