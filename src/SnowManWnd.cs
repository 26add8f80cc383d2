/*
 * Wraps the snow man quiz window. OnOpen finds the SnowManWndComponent on the root object and
 * wires its close button. HandleNotification sends open and reset events to Init with the proxy,
 * the question event to StarQues, and the result event to ShowResult. Every event is ignored while
 * the component is missing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class SnowManWnd : BaseWnd
{
	private SnowManWndComponent snowManWndComp;

    private List<int> mListNotification = new List<int>()
    {
        MessageID.OpenSnowManWnd, MessageID.ResetSnowMan, MessageID.OpenQues, MessageID.OpenResult
    };

	protected override void OnOpen(object transData)
	{
        base.OnOpen(transData);
		snowManWndComp = WndRootGameobject.GetComponent<SnowManWndComponent>();
		if(null != snowManWndComp)
		{
			UIEventListener.Get(snowManWndComp.m_close).onClick = onClose;
		}
	}

	private void onClose (GameObject obj)
	{
		Game.GetAudioManager().PlayUIAudio(700007);
		Game.GetUIManager().CloseWnd(NAME);
	}
    
    public static string NAME = "SnowManWnd";

	public override void HandleNotification(INotification notification)
	{
		// The proxy is fetched for every notification, but only the open and reset events pass it
		// on.
		SnowManProxy snowManProxy = Facade.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
		if(MessageID.OpenSnowManWnd == notification.ID)
		{
			if(null != snowManWndComp)
			{
				snowManWndComp.Init(snowManProxy);
			}
		}
        else if (MessageID.ResetSnowMan == notification.ID)
        {
            if (null != snowManWndComp)
            {
                snowManWndComp.Init(snowManProxy);
            }
        }
        else if (MessageID.OpenQues == notification.ID)
        {
            if (null != snowManWndComp)
            {
                snowManWndComp.StarQues();
            }
        }
        else if (MessageID.OpenResult == notification.ID)
        {
            if (null != snowManWndComp)
            {
                snowManWndComp.ShowResult();
            }
        }
        
	}

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	protected override void OnClose ()
	{
        base.OnClose();
	}

}
