/*
 * Mediator for the mail window. OnOpen fetches the component and hides the window root until
 * MailProxy has received data. The mail-data notification then shows the root, hands the proxy to
 * the component and refreshes with the reset effect. A read-state change refreshes without that
 * effect.
 */
using CALNEREN.Interfaces;
using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.DB;

public class PlayerMailWnd : BaseWnd
{
	public static string NAME = "PlayerMailWnd";
	private MailProxy proxy;
	
	private PlayerMailWndComponent mMailWndComp;
	
	private List<int>mListNotification = new List<int>() { (int)NET_ID_DEFINE.ID.AckMailInfo, (int)NET_ID_DEFINE.ID.AckOperateMail };
	
	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public override void HandleNotification(INotification notification)
	{
		// The proxy is fetched again on every notification rather than kept from OnOpen.
		proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
		//接收到邮件数据
		if(notification.ID == (int)NET_ID_DEFINE.ID.AckMailInfo)
		{
			NGUITools.SetActive(WndRootGameobject,true);
			mMailWndComp.InitProxy(proxy);
			mMailWndComp.Refresh(true);
		}
		
		//邮件读取状态改变
		if( notification.ID == (int)NET_ID_DEFINE.ID.AckOperateMail)
		{
			// Guarded because mMailWndComp is only assigned in OnOpen.
			if(mMailWndComp != null)
		 	mMailWndComp.Refresh(false);
		}
	}

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMailWndComp = WndRootGameobject.GetComponent<PlayerMailWndComponent>();
        proxy = Facade.RetrieveProxy(MailProxy.NAME) as MailProxy;
        if (proxy!=null)
        {
            if (!proxy.isRecvData)
            {
                NGUITools.SetActive(WndRootGameobject, false);
            }
        }
        AddEventListener();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener ()
    {


    }
}
