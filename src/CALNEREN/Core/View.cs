/*
 * Keeps mediators by name and, for each notification ID, a list of observers; both maps share
 * m_syncRoot. RegisterMediator wraps a mediator in one Observer that calls its HandleNotification,
 * and adds that observer under each interest ID. NotifyObservers copies an ID's list under the
 * lock, then calls each observer outside it in registration order. Instance lazily builds one
 * shared View with double-checked locking.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

namespace CALNEREN.Core
{

/// <summary>
/// Keeps the registered mediators by name and the observers of each notification ID. A mediator
/// registered here observes every ID of its ListNotificationInterests through HandleNotification.
/// </summary>
public class View : IView
{
	protected static IView m_instance;
	protected static readonly object m_staticSyncRoot = new object();

	protected IDictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();
	protected IDictionary<int, IList<IObserver>> m_observerMap = new Dictionary<int, IList<IObserver>>();
	protected readonly object m_syncRoot = new object();

	public static IView Instance
	{
		get
		{
			if( null == m_instance )
			{
				lock( m_staticSyncRoot )
				{
					if( null == m_instance )
					{
						m_instance = new View();
					}
				}
			}
			return m_instance;
		}
	}

	public virtual void RegisterObserver( int id, IObserver observer )
	{
		lock( m_syncRoot )
		{
			// A list is created on first use, and Add does not check for duplicates, so an
			// observer added twice is called twice.
			if( !m_observerMap.ContainsKey( id ) )
			{
				m_observerMap[ id ] = new List<IObserver>();
			}
			m_observerMap[ id ].Add( observer );
		}
	}

	public virtual void NotifyObservers( INotification notification )
	{
		IList<IObserver> observers = null;
		lock( m_syncRoot )
		{
			if( m_observerMap.ContainsKey( notification.ID ) )
			{
				// A copy, so handlers may register or remove observers while it is walked.
				observers = new List<IObserver>( m_observerMap[ notification.ID ] );
			}
		}
		if( null != observers )
		{
			for( int i = 0; i < observers.Count; i++ )
			{
				observers[ i ].NotifyObserver( notification );
			}
		}
	}

	public virtual void RemoveObserver( int id, object notifyContext )
	{
		lock( m_syncRoot )
		{
			if( m_observerMap.ContainsKey( id ) )
			{
				IList<IObserver> observers = m_observerMap[ id ];
				for( int i = 0; i < observers.Count; i++ )
				{
					if( observers[ i ].CompareNotifyContext( notifyContext ) )
					{
						// Only the first matching observer is removed. An ID left with no
						// observers is dropped from the map, so NotifyObservers then finds no key
						// for it.
						observers.RemoveAt( i );
						break;
					}
				}
				if( observers.Count == 0 )
				{
					m_observerMap.Remove( id );
				}
			}
		}
	}

	public virtual void RegisterMediator( IMediator mediator )
	{
		lock( m_syncRoot )
		{
			// If the name is already registered, the existing mediator stays in place, and the new
			// one gets no observers and no OnRegister.
			if( m_mediatorMap.ContainsKey( mediator.MediatorName ) )
			{
				return;
			}
			m_mediatorMap[ mediator.MediatorName ] = mediator;
		}
		IList<int> interests = mediator.ListNotificationInterests();
		// A null or empty interest list registers no observer, but OnRegister is still called.
		if( null != interests && interests.Count > 0 )
		{
			IObserver observer = new Observer( "HandleNotification", mediator );
			for( int i = 0; i < interests.Count; i++ )
			{
				RegisterObserver( interests[ i ], observer );
			}
		}
		mediator.OnRegister();
	}

	public virtual IMediator RetrieveMediator( string mediatorName )
	{
		lock( m_syncRoot )
		{
			IMediator mediator;
			m_mediatorMap.TryGetValue( mediatorName, out mediator );
			return mediator;
		}
	}

	public virtual IMediator RemoveMediator( string mediatorName )
	{
		IMediator mediator;
		lock( m_syncRoot )
		{
			if( !m_mediatorMap.TryGetValue( mediatorName, out mediator ) )
			{
				return null;
			}
			m_mediatorMap.Remove( mediatorName );
		}
		// Under each interest ID, the observer whose context is this mediator is removed;
		// Observer.CompareNotifyContext matches it by reference.
		IList<int> interests = mediator.ListNotificationInterests();
		if( null != interests )
		{
			for( int i = 0; i < interests.Count; i++ )
			{
				RemoveObserver( interests[ i ], mediator );
			}
		}
		mediator.OnRemove();
		return mediator;
	}

	public virtual bool HasMediator( string mediatorName )
	{
		lock( m_syncRoot )
		{
			return m_mediatorMap.ContainsKey( mediatorName );
		}
	}
}
}
