/*
 * Shows compounding for a single mount equipment slot and closes itself once the upgrade-success
 * notification arrives. OnOpen finds the component on the root object, parses the open data as a
 * slot index and reads that slot from MountProxy's mountEquip list. A filled slot is passed to the
 * component's EquipClick; an empty slot hides the root and closes the window. While the window
 * exists, compound-click notifications are forwarded to the component, and OnRefresh reactivates
 * the root and reloads the item list.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class EquipCompoundWnd : BaseWnd
{
    public static string NAME = "EquipCompoundWnd";

    public UI_EquipCompoundWndComponent m_EquipWndCmp;

    private List<int> mListNotification = new List<int> { NotifyDef.EquipCompound_Click, NotifyDef.UPgradeEquipGemSuccess };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // The click is forwarded only when both the root and the component exist, since
        // m_EquipWndCmp is assigned only in OnOpen.
        if(notification.ID == NotifyDef.EquipCompound_Click)
        {
            if (WndRootGameobject != null && m_EquipWndCmp != null)
               m_EquipWndCmp.SeverItemCompound();
        }
        if(notification.ID == NotifyDef.UPgradeEquipGemSuccess)
        {
            Game.GetUIManager().CloseWnd(NAME, false);
        }
    }

    #region Open Close Refresh

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        m_EquipWndCmp = WndRootGameobject.GetComponent<UI_EquipCompoundWndComponent>();
        if(m_EquipWndCmp != null)
        {
            if(transData != null)
            {
                int index = 0;
                // Open data that does not parse leaves index at 0, so "abc" selects the first
                // slot, while "2" selects mountEquip[2].
                int.TryParse(transData.ToString(), out index);
                MountProxy mountProxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;

                if(mountProxy.mountBaseInfo.mountEquip[index].equip != null)
                {
                    WndRootGameobject.SetActive(true);
                    m_EquipWndCmp.EquipClick(mountProxy.mountBaseInfo.mountEquip[index]);
                }
                else
                {
                    // An empty slot has nothing to compound, so the root is hidden first and then
                    // the window is closed at once.
                    WndRootGameobject.SetActive(false);
                    Game.GetUIManager().CloseWnd(NAME, false);
                }
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
    }

    public override void OnRefresh()
    {
        base.OnRefresh();

        if(WndRootGameobject != null)
        {
            WndRootGameobject.SetActive(true);
            if(m_EquipWndCmp != null)
            {
                m_EquipWndCmp.RefreshGetItem();
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    #endregion

}
