/*
 * Window for a chapter's stage screen. OnOpen looks up the scene component and PVEProxy, then
 * initialises and shows the chapter passed in transData. Notifications for sweep drops, stage
 * refreshes and role-info updates redraw the scene. Closing during a sweep clears PlayerBagProxy's
 * flag and broadcasts a sweep cancel.
 */
using UnityEngine;
using System.Collections;

using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using System.Collections.Generic;

using SanGuo.Protocol;
public class PVESceneWnd : BaseWnd
{
    private PVEProxy proxy;
    public PVESceneWndComponent pveSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        NotificationObject.NG_ACK_PVE_SWEEP, NotificationObject.NTY_VERIFY_REFRESH_ONE, NotificationObject.NTY_VERIFY_REFRESH_ALL,
        NotificationObject.NG_ACK_UPDATE_ROLEINFO
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        if (notification.ID == NotificationObject.NG_ACK_PVE_SWEEP)
        {
            // The as cast yields null if the body is not a sweep drop, and that null is handed on
            // as is.
            NGAckPVESweepDrop ack = notification.Body as NGAckPVESweepDrop;
            pveSceneWndComp.ShowPVESweep(ack);
            pveSceneWndComp.UpdateChapterSceneWnd();
        }

        if (notification.ID == NotificationObject.NTY_VERIFY_REFRESH_ONE)
        {
            pveSceneWndComp.UpdateChapterSceneWnd();
        }

        if (notification.ID == NotificationObject.NTY_VERIFY_REFRESH_ALL)
        {
            pveSceneWndComp.UpdateChapterSceneWnd();
            // A full refresh also posts a localized notice, while a single refresh only redraws.
            SendNotification(NotificationObject.NOTICE, Game.GetLanguageByKey("CustomsPointUI00000023"));
        }

        if (notification.ID == NotificationObject.NG_ACK_UPDATE_ROLEINFO)
        {
            PlayerProxy playerPxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

            // Role-info updates do not redraw while a sweep is running; the sweep ack redraws with
            // its own results instead.
            if (!playerPxy.hasPVESweep)
            {
                Debug.Log("sweep GSNtyUpdateRoleInfo");
                pveSceneWndComp.UpdateChapterSceneWnd();
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        pveSceneWndComp = WndRootGameobject.GetComponent<PVESceneWndComponent>();
        proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;

        if (proxy != null)
        {
            // The scene is null when transData is not a ChapterScene.
            PVEProxy.ChapterScene scene = transData as PVEProxy.ChapterScene;

            pveSceneWndComp.Init(proxy);
            pveSceneWndComp.ShowPVEChapterScenes(scene);
        }
    }

    public override void OnRefresh()
    {
       base.OnRefresh();
       if (pveSceneWndComp != null)
       {
           pveSceneWndComp.UpdateChapterSceneWnd();
       }
    }

    protected override void OnClose()
    {
        base.OnClose();
        // The flag is cleared before the broadcast, so a second close does not send a second
        // cancel.
        if (PlayerBagProxy.isInSweep)
        {
            PlayerBagProxy.isInSweep = false;
            Game.GetNetManager().NotifyObservers(new Notification(NotificationObject.NG_ACK_PVE_CANCEL_SWEEP));
        }
    }

    /// <summary>
    /// The null check covers clicks that arrive before OnOpen has assigned the component.
    /// </summary>
    public void ClickBattleBtn(int index)
    {
        if (pveSceneWndComp != null)
        {
            pveSceneWndComp.ClickBattleBtn(index);
        }
    }

    public void ClickBattleSweep()
    {
        if (pveSceneWndComp != null)
        {
            pveSceneWndComp.OnClickOneSweepBtn();
        }
    }

    public static string NAME = "PVESceneWnd";
}
