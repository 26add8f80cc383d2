/*
 * Forwards each proxy call to a Model, each mediator and notification call to the view, and each
 * command call to a Controller built on that view. The constructor runs InitializeModel,
 * InitializeView and InitializeController in that order, because the controller needs m_view set
 * first. Each Initialize step keeps a member that is already set, so a subclass may assign it
 * before the base step runs. SendNotification wraps its arguments in a Notification and hands it
 * to the view's observers.
 */
using System;
using CALNEREN.Core;
using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{

/// <summary>
/// The single entry to the model (proxies), view (mediators, observers) and controller
/// (commands). A subclass takes its place by setting m_instance and overriding Initialize….
/// </summary>
public class Facade : IFacade, INotifier
{
	protected static Facade m_instance;
	protected static readonly object m_staticSyncRoot = new object();

	protected IModel m_model;
	protected IView m_view;
	protected IController m_controller;

	public Facade()
	{
		InitializeFacade();
	}

	public static IFacade Instance
	{
		get
		{
			// Double-checked lock: only the first caller builds a Facade, and a subclass instance
			// already stored in m_instance is returned instead.
			if( null == m_instance )
			{
				lock( m_staticSyncRoot )
				{
					if( null == m_instance )
					{
						m_instance = new Facade();
					}
				}
			}
			return m_instance;
		}
	}

	virtual protected void InitializeFacade()
	{
		InitializeModel();
		InitializeView();
		InitializeController();
	}

	virtual protected void InitializeModel()
	{
		if( null != m_model )
		{
			return;
		}
		m_model = new Model();
	}

	virtual protected void InitializeView()
	{
		if( null != m_view )
		{
			return;
		}
		// The view is the shared View.Instance, not a new one, so every Facade sees the same
		// mediators and observers.
		m_view = View.Instance;
	}

	virtual protected void InitializeController()
	{
		if( null != m_controller )
		{
			return;
		}
		// Built after InitializeView, so the controller receives the view just set.
		m_controller = new Controller( m_view );
	}

	virtual public void RegisterProxy( IProxy proxy )
	{
		m_model.RegisterProxy( proxy );
	}

	virtual public IProxy RetrieveProxy( string proxyName )
	{
		return m_model.RetrieveProxy( proxyName );
	}

	virtual public IProxy RemoveProxy( string proxyName )
	{
		return m_model.RemoveProxy( proxyName );
	}

	virtual public bool HasProxy( string proxyName )
	{
		return m_model.HasProxy( proxyName );
	}

	virtual public void ClearProxys()
	{
		m_model.ClearProxys();
	}

	virtual public void RegisterCommand( int id, Type commandType )
	{
		m_controller.RegisterCommand( id, commandType );
	}

	virtual public void RemoveCommand( int id )
	{
		m_controller.RemoveCommand( id );
	}

	virtual public bool HasCommand( int id )
	{
		return m_controller.HasCommand( id );
	}

	virtual public void RegisterMediator( IMediator mediator )
	{
		m_view.RegisterMediator( mediator );
	}

	virtual public IMediator RetrieveMediator( string mediatorName )
	{
		return m_view.RetrieveMediator( mediatorName );
	}

	virtual public IMediator RemoveMediator( string mediatorName )
	{
		return m_view.RemoveMediator( mediatorName );
	}

	virtual public bool HasMediator( string mediatorName )
	{
		return m_view.HasMediator( mediatorName );
	}

	virtual public void NotifyObservers( INotification notification )
	{
		m_view.NotifyObservers( notification );
	}

	virtual public void SendNotification( int id )
	{
		// Body and type stay null for this overload.
		NotifyObservers( new Notification( id ) );
	}

	virtual public void SendNotification( int id, object body )
	{
		NotifyObservers( new Notification( id, body ) );
	}

	virtual public void SendNotification( int id, object body, string type )
	{
		NotifyObservers( new Notification( id, body, type ) );
	}
}
}
