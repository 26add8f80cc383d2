/*
 * Binds, at construction, a public instance method that takes one INotification on a context
 * object, and invokes it by reflection for each notification.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{

/// <summary>
/// Calls the public method named notifyMethod, taking one INotification, on its context.
/// </summary>
public class Observer : IObserver
{
	private readonly object m_notifyContext;
	private readonly MethodInfo m_notifyMethod;

	public Observer( string notifyMethod, object notifyContext )
	{
		m_notifyContext = notifyContext;
		// A missing method fails here with MissingMethodException rather than at the first
		// notification; a null context throws on GetType.
		m_notifyMethod = notifyContext.GetType().GetMethod( notifyMethod, BindingFlags.Public | BindingFlags.Instance,
			null, new Type[] { typeof( INotification ) }, null );
		if( null == m_notifyMethod )
		{
			throw new MissingMethodException( notifyContext.GetType().FullName, notifyMethod );
		}
	}

	public object NotifyContext
	{
		get { return m_notifyContext; }
	}

	public virtual void NotifyObserver( INotification notification )
	{
		try
		{
			m_notifyMethod.Invoke( m_notifyContext, new object[] { notification } );
		}
		catch( TargetInvocationException e )
		{
			// Rethrows the handler's own exception with its stack trace kept, instead of the
			// reflection wrapper.
			ExceptionDispatchInfo.Capture( e.InnerException ).Throw();
		}
	}

	public virtual bool CompareNotifyContext( object obj )
	{
		// This is an identity check, not Equals, because View.RemoveObserver passes the mediator
		// object itself.
		return ReferenceEquals( m_notifyContext, obj );
	}
}
}
