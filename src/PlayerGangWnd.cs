/*
 * Passes league PVE and role-info notifications to the gang scene component, which OnOpen caches
 * from the window's root object. The league PVE list reply, the open reply and the open push all
 * rebuild the props list. A role-info update only refreshes the gold display. HandleNotification
 * calls the cached component without a null check, so it expects OnOpen to have run first.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerGangWnd :BaseWnd
{
    public static string NAME = "PlayerGangWnd";

    public class ShopDatas
    {
        public TPackItem serverInfo = null;
        /// <summary>
        /// 此处为通用道具表
        /// </summary>
        public Shopitem clientInfo = null;
    }

    public bool mLogSign = false;

    #region WndBase

    private HRSceneGangWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// ListNotificationInterests returns these four IDs. The switch below has a case for each of
    /// them.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckLeaguePveList, (int)NET_ID_DEFINE.ID.AckOpenLeaguePve, (int)NET_ID_DEFINE.ID.NtyOpenLeaguePve,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;   
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // IDs outside the four cases do nothing here after the base handling.
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckLeaguePveList:
                {
                    mMainSceneWndComp.InitPropsList( false );
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckOpenLeaguePve:
            // The open reply and the open push share one body through stacked case labels. Both
            // rebuild the list the same way as the list reply, with false.
            case (int)NET_ID_DEFINE.ID.NtyOpenLeaguePve:
                {
                    mMainSceneWndComp.InitPropsList( false );
                }
                break;
            case (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo:
                {
                    mMainSceneWndComp.RefreshGolds();
                }
                break;
        }
    }
    //Open Close
    #region
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Each case in HandleNotification calls this cached component.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneGangWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();

    }

    #endregion

    #endregion

    private void AddEventListener()
    {
    }
}
