using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Core;
using CALNEREN.Interfaces;


namespace CALNEREN.Custom
{

public class CustomView : View, IView
{
	public CustomView() : base() {}
	private static bool isInit = false;

	public static new IView Instance
	{
		get
		{
			if( false == isInit )
			{
				View.m_instance = new CustomView();
				isInit = true;
			}
			return View.m_instance;
		}
	}
	
	override public void RegisterObserver( int id, IObserver observer )
	{
		base.RegisterObserver( id, observer );
	}

	override public void NotifyObservers( INotification notification )
	{
		IList<IObserver> notifyObservers = null;
		if ( m_observerMap.ContainsKey( notification.ID ) )
		{
			notifyObservers = new List<IObserver>(m_observerMap[ notification.ID ]);
		}
		
		if ( null != notifyObservers )
		{
			for(int i = 0; i < notifyObservers.Count; i++)
			{
				var observer = notifyObservers[i];
				BaseWnd nfcBaseWnd = observer.NotifyContext as BaseWnd;
				if( null != nfcBaseWnd )
				{
					if( nfcBaseWnd.IsOpen() == true )
					{
						observer.NotifyObserver( notification );
					}
					else
					{
						nfcBaseWnd.notDealNotifications.Add(notification);
					}
				}
				else if(observer != null)
				{
					observer.NotifyObserver( notification );
				}
			}
		}
	}
	
	override public void RemoveObserver( int id, object notifyContext )
	{
		base.RemoveObserver( id, notifyContext );
	}

	override public void RegisterMediator(IMediator mediator)
	{
		base.RegisterMediator( mediator );
	}

	/// <summary>
	/// Retrieve an <c>IMediator</c> from the <c>View</c>.
	/// </summary>
	/// <param name="mediatorName"></param>
	/// <returns>the <c>IMediator</c> instance previously registered with the given <c>mediatorName</c>.</returns>
	override public IMediator RetrieveMediator(string mediatorName)
	{
		return base.RetrieveMediator( mediatorName );
	}

	/// <summary>
	/// Remove an <c>IMediator</c> from the <c>View</c>.
	/// </summary>
	/// <param name="mediatorName">name of the <c>IMediator</c> instance to be removed.</param>
	/// <returns>the <c>IMediator</c> that was removed from the <c>View</c></returns>
	override public IMediator RemoveMediator(string mediatorName)
	{
		return base.RemoveMediator( mediatorName );
	}

	/// <summary>
	/// Check if a Mediator is registered or not
	/// </summary>
	/// <param name="mediatorName"></param>
	/// <returns>whether a Mediator is registered with the given <c>mediatorName</c>.</returns>
	override public bool HasMediator(string mediatorName)
	{
		return base.HasMediator( mediatorName );
	}
}
}
