/*
 * Pre-battle waiting room window. OnOpen finds PrepareRoomWndComponent and initializes it. After
 * that, notifications are routed by ID: room data updates refresh the room items, a refresh
 * notification closes the window, and chat, system, player-info and role-info notifications are
 * passed on to the component's chat part.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class PrepareRoomWnd : BaseWnd
{
    public static string NAME = "PrepareRoomWnd";
    public PrepareRoomWndComponent poWndComp;

    // logic property
    private List<int> mListNotification = new List<int>()
    {
        NotificationNames.NTF_UPDATE_PREPRARE_ROOM_DATA, NotificationNames.NTF_RERFESH_PREPARE_WNS, NotificationNames.NTF_PUBLIC_CHAT_INFO,
        NotificationNames.NTF_PUBLIC_RPG_INFO, NotificationNames.NTF_PREPARE_RPG_INFO, NotificationNames.NTF_PUBLIC_SYS_INFO,
        NotificationNames.NTF_ACK_ROLES_SHOW_INFO
    };

    override public IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    override public void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            // Unlike the other cases this one has no null check, so it relies on OnOpen having
            // found the component.
            case NotificationNames.NTF_UPDATE_PREPRARE_ROOM_DATA:
                poWndComp.RefreshPrepareItem();
			break;
            case NotificationNames.NTF_RERFESH_PREPARE_WNS:
                // Closes this window itself by its own NAME.
                Game.GetUIManager().CloseWnd(NAME, false);
                break;
            case NotificationNames.NTF_PUBLIC_CHAT_INFO:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.ClearAllData10();
                    poWndComp.ChatWndComponent.ClearAllData(false);
                }
                break;
            case NotificationNames.NTF_PUBLIC_RPG_INFO:
                if (poWndComp != null)
                {
                    ChatProxy mChatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                    // The proxy's GunMain3 flag picks which of the two clears runs before
                    // ClearAllData(false).
                    if (mChatProxy.GunMain3)
                    {
                        poWndComp.ChatWndComponent.ClearAllData10();
                    }
                    else
                    {
                        poWndComp.ChatWndComponent.ClearAllData11();
                    }
                    poWndComp.ChatWndComponent.ClearAllData(false);
                }
                break;
            case NotificationNames.NTF_PREPARE_RPG_INFO:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.InitRPGData();
                }
                break;
            case NotificationNames.NTF_PUBLIC_SYS_INFO:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.ClearAllData1(true);
                }
                break;
            case NotificationNames.NTF_ACK_ROLES_SHOW_INFO:
                if (poWndComp != null)
                {
                    poWndComp.ChatWndComponent.AckRolesShowInfo();
                }
                break;

        }
    }

    override protected void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // 取得Component
        poWndComp = WndRootGameobject.GetComponent<PrepareRoomWndComponent>();
        // If the component is missing, Init is skipped and the later chat cases do nothing,
        // because each one checks poWndComp.
        if (poWndComp != null)
        {
            WndRootGameobject.gameObject.SetActive(true);
            poWndComp.Init();
        }
    }
}
