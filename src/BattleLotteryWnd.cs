/*
 * Mediator for the battle lottery window: it subscribes to no notifications and adds nothing to
 * the base open and close behaviour. The lottery itself runs in BattleLotteryWndComponent, which
 * closes this window by NAME.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo;

public class BattleLotteryWnd : BaseWnd
{
	public static string NAME = "BattleLotteryWnd";
    /// <summary>
    /// Nothing is added to this list, so the window subscribes to no notifications.
    /// </summary>
    private List<int> mListNotification = new List<int>();

    //-------------------------------------------------------------------------
	public BattleLotteryWnd() : base(BattleLotteryWnd.NAME) 
	{
	}

    //-------------------------------------------------------------------------
	protected override void OnOpen(object transData)
	{
        base.OnOpen(transData);
	}

    //-------------------------------------------------------------------------
    //更新界面
    public override void HandleNotification(INotification notification)
    {
    }

    //-------------------------------------------------------------------------
    //由View监听消息，并发送通知到Mediator
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    //-------------------------------------------------------------------------
    protected override void OnClose()
    {
        base.OnClose();
    }
}
