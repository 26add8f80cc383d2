/*
 * Window registered under the name InputTestWnd. It subscribes to no notifications and does
 * nothing with any it receives, and its open and close steps only call the base window.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;
public class InputTestWnd: BaseWnd
{
    public static string NAME = "InputTestWnd";

    /// <summary>
    /// Stays empty, because nothing in this class adds to it.
    /// </summary>
    private List<int> mListNotification = new List<int>();
    public InputTestWnd()
        : base(NAME)
    {
    }
    // 添加关注的消息通知
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    // 处理消息
    public override void HandleNotification(INotification notification)
    {
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
