/*
 * Handles the experience exchange window. On open it finds the window's component, wires both
 * close buttons to a handler that plays a sound and closes the window by NAME, and initialises the
 * component. Notification 61710 tells the component that a purchase succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;

public class ExpChangeWnd : BaseWnd {
    /// <summary>
    /// 经验兑换界面
    /// </summary>
    public static string NAME = "ExpChangeWnd";

    ExpChangeWndComponent expChangeWndComp = null;
    List<int> mListNotification = new List<int>() { (int)NET_ID_DEFINE.ID.AckExpShoping };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        // If the root lacks this component, GetComponent returns null, so no buttons are wired and
        // Init is not called.
        expChangeWndComp = WndRootGameobject.GetComponent<ExpChangeWndComponent>();

        if (expChangeWndComp != null)
        {
            UIEventListener.Get(expChangeWndComp.m_close).onClick = this.onClose;
            UIEventListener.Get(expChangeWndComp.m_BgClose).onClick = this.onClose;
            expChangeWndComp.Init();
        }
    }

    void onClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }

    public override void HandleNotification(INotification notification)
    {
        SnowManProxy snowManProxy = Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;

        // The null check covers a notification arriving after OnOpen found no component.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckExpShoping && expChangeWndComp != null)
        {
            expChangeWndComp.BuySucceed();
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    protected override void OnClose()
    {
        
        base.OnClose();
    }
}
