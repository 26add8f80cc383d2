/*
 * Mediator window for the skill tree. It draws the tree from SkillTreeProxy when the window opens,
 * if the proxy already holds data. It redraws the tree when the current-skill data arrives. It
 * forwards equip, swap and unequip requests from slot drags and clicks to the window component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class SkillTreeWnd : BaseWnd
{
    public static string NAME = "SkillTreeWnd";
    SkillTreeProxy proxy;
    public SkillTreeWndComponent skillTreeWndComp = null;
    List<int> mListNotification = new List<int>() {
        WndMsgID.WND_MSG_GET_CURSKILL_COMPLETE,
        WndMsgID.WND_MSG_GET_EQSKILL_COMPLETE,
        WndMsgID.WND_MSG_EXCHANGE_SKILL_COMPLETE
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        // Notifications that arrive while the window has no root object are ignored.
        if (WndRootGameobject != null)
        {
            proxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
            // All three IDs are registered, but only the current-skill message changes anything
            // here.
            if (notification.ID == WndMsgID.WND_MSG_GET_CURSKILL_COMPLETE)
            {
                skillTreeWndComp.ShowSkillTree(proxy);
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        skillTreeWndComp = WndRootGameobject.GetComponent<SkillTreeWndComponent>();
        proxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
        // If the data has not arrived yet, nothing is drawn now. WND_MSG_GET_CURSKILL_COMPLETE
        // draws the tree later.
        if (proxy != null && proxy.isRecvData)
        {
            skillTreeWndComp.ShowSkillTree(proxy);
        }
        AddEventListener();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// EqSkillDragMove reaches the component through this method on a drop. The call is skipped if
    /// OnOpen has not set the component yet.
    /// </summary>
    public void SetWillEquipSkillInfo(int dragPos, int dropPos, int type)
    {
        if (skillTreeWndComp != null)
        {
            skillTreeWndComp.SetWillEquipSkillInfo(dragPos, dropPos, type);
        }
    }


    void AddEventListener()
    {
    }

}
