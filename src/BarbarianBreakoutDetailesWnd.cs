/*
 * Window mediator for the barbarian invasion details view, which shows either a kill ranking or a
 * friend list according to curType. Opening sets curType from transData. Afterwards each
 * AckInvadeFriendAndRank or AckRoleFormsInfo network reply rebuilds the component for that type
 * while the window root exists.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.Protocol;

public class BarbarianBreakoutDetailesWnd : BaseWnd
{

    #region 变量
    public static string NAME = "BarbarianBreakoutDetailesWnd";
    /// <summary>
    /// Chosen by the caller through transData and passed on to the component's Init.
    /// </summary>
    public enum Type
    { 
        KILLLIST,//击杀榜
        FREND //好友
    }
    public Type curType;
    #endregion

    #region 组件变量
    public BarbarianBreakoutDetailesWndComponent mBarbarianBreakoutDetailesWndComponent;
    #endregion

    #region 系统函数

    List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckInvadeFriendAndRank, (int)NET_ID_DEFINE.ID.AckRoleFormsInfo };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Replies that arrive while the window root is absent are ignored.
        if (WndRootGameobject != null)
        {
            if (notification.ID == (int)NET_ID_DEFINE.ID.AckInvadeFriendAndRank)
            {
                InvadeProxy invadeProx = Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                mBarbarianBreakoutDetailesWndComponent.Init(curType);
            }
            else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRoleFormsInfo)
            {
                mBarbarianBreakoutDetailesWndComponent.Init(curType);
            }
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mBarbarianBreakoutDetailesWndComponent = WndRootGameobject.GetComponent<BarbarianBreakoutDetailesWndComponent>();
        // With the component present and transData given, the boxed value is unboxed to Type and
        // the root is shown. With null transData, curType keeps its earlier value, and a missing
        // component hides the root.
        if (mBarbarianBreakoutDetailesWndComponent != null)
        {
            if (transData != null)
            {
                curType = (Type)transData;
                WndRootGameobject.SetActive(true);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
        
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion

}
