/*
 * Sets up a facade singleton that passes proxy, command, mediator and notification calls on to the
 * Facade base class, with one exception: RegisterProxy writes straight to the model field. When
 * InitializeView runs, it puts CustomView's singleton in place as the view, so observer dispatch
 * goes through CustomView's NotifyObservers.
 */
using System;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;


namespace CALNEREN.Custom
{

public class CustomFacade : Facade, IFacade, INotifier
{
	public CustomFacade() : base() {}
	/// <summary>
	/// Set on the first Instance read; after that, the getter returns whatever Facade.m_instance
	/// holds and never creates another CustomFacade.
	/// </summary>
	private static bool isInit = false;

	/// <summary>
	/// The first read creates a CustomFacade and stores it in the base class's static m_instance
	/// field, so the base and this class share that one object.
	/// </summary>
	public static new IFacade Instance
	{
		get
		{
			if( false == isInit )
			{
				Facade.m_instance = new CustomFacade();
				isInit = true;
			}
			return Facade.m_instance;
		}
	}

	/// <summary>
	/// Registers on m_model directly instead of calling base.RegisterProxy like the other
	/// overrides.
	/// </summary>
	override public void RegisterProxy( IProxy proxy )
	{
		m_model.RegisterProxy( proxy );
	}

	override public IProxy RetrieveProxy( string proxyName )
	{
		return base.RetrieveProxy( proxyName );
	}

	override public IProxy RemoveProxy( string proxyName )
	{
		return base.RemoveProxy( proxyName );
	}

	override public bool HasProxy( string proxyName )
	{
		return base.HasProxy( proxyName );
	}

	override public void ClearProxys()
	{
		base.ClearProxys();
	}

	override public void RegisterCommand( int id, Type commandType )
	{
		base.RegisterCommand( id, commandType );
	}

	override public void RemoveCommand( int id )
	{
		base.RemoveCommand( id );
	}

	override public bool HasCommand( int id )
	{
		return base.HasCommand( id );
	}

	override public void RegisterMediator( IMediator mediator )
	{
		base.RegisterMediator( mediator );
	}

	override public IMediator RetrieveMediator( string mediatorName )
	{
		return base.RetrieveMediator( mediatorName );
	}

	override public IMediator RemoveMediator( string mediatorName )
	{
		return base.RemoveMediator( mediatorName );
	}

	override public bool HasMediator( string mediatorName )
	{
		return base.HasMediator( mediatorName );
	}

	override public void NotifyObservers( INotification notification )
	{
		base.NotifyObservers( notification );
	}

	override public void SendNotification( int id )
	{
		base.SendNotification( id );
	}

	override public void SendNotification( int id, object body )
	{
		base.SendNotification( id, body );
	}

	override public void SendNotification( int id, object body, string type )
	{
		base.SendNotification( id, body, type );
	}

	/// <summary>
	/// Builds the model, the view and the controller, in that order.
	/// </summary>
	override protected void InitializeFacade()
	{
		InitializeModel();
		InitializeView();
		InitializeController();
	}

	override protected void InitializeView()
	{
		// Keeps a view that was already assigned; only an unset view is replaced with CustomView's
		// singleton.
		if( null != m_view )
		{
			return;
		}
		m_view = CustomView.Instance;
	}
}
}
