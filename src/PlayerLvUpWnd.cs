/*
 * Mediates the level-up popup. OnOpen takes a bool saying whether to check for a guided tutorial
 * when the popup closes, fills and shows the popup, and brings back the PVE result window's
 * buttons if that window is open. On close, if that flag is set and the task window is open, it
 * readies the guide and, when a forced guide step is waiting, fades out and returns to the main
 * scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
public class PlayerLvUpWnd : BaseWnd
{
    PlayerLvUpWndComponent mPlayerLvUpWndComp = null;
    bool endCheckGuide = false;

    /// <summary>
    /// The list is empty, so the window registers interest in no notifications.
    /// </summary>
    private List<int> mListNotification = new List<int>
    { 
    };

    public static string NAME = "PlayerLvUpWnd";

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleLevel:
                {
                    if (WndRootGameobject != null)
                    {
                        // The root object is re-shown only if it exists.
                        WndRootGameobject.SetActive(true);
                    }
                }
                break;
        }
    }

    public void OnClosePlayerLvUpWnd(GameObject go)
    {
        // The refresh flag is cleared before the window closes.
        PlayerLvUpProxy.IfRefresh = false;
        Game.GetUIManager().CloseWnd(NAME, false);
        if (endCheckGuide && Game.GetUIManager().IsWndOpen(TaskWnd.NAME))
        {
            GuideProxy gp = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
            gp.ReadyForGuide();
            if (gp.topForceGuideStep != null)
            {
                PVEProxy proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                if (proxy != null)
                {
                    // The guide return is not marked as coming from the PVE scene.
                    proxy.pveSceneFromGuide = false;
                }
                Facade.SendNotification(1245186, new TopLoadingWnd.SceneLoadingFadeInEnd(GuideFadeInSceneLoadingEnd));
            }
        }

    }


    /// <summary>
    /// Runs when the loading fade ends: it closes every window except the top one, then goes to the
    /// main scene.
    /// </summary>
    public void GuideFadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseAllWndExceptTop();
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // transData must be a bool; any other value, or null, throws when cast.
        endCheckGuide = (bool)transData;
        mPlayerLvUpWndComp = WndRootGameobject.GetComponent<PlayerLvUpWndComponent>();
        PlayerLvUpProxy mPlayerLvUpProxy = Facade.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
        if (mPlayerLvUpWndComp != null)
        {
            mPlayerLvUpWndComp.SetPlayerLvUpData();
            WndRootGameobject.SetActive(true);
            if (Game.GetUIManager().IsWndOpen(PVEResultWnd.NAME))
            {
                PVEResultWnd mPVEResultWnd = Facade.RetrieveMediator(PVEResultWnd.NAME) as PVEResultWnd;
                mPVEResultWnd.ShowButtonPanel();
            }
        }
        else
        {
            // Without the popup component the root stays hidden.
            WndRootGameobject.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
