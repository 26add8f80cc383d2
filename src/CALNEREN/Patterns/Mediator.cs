using System.Collections.Generic;
using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{

/// <summary>
/// Registered with the view under MediatorName, it receives the notifications whose IDs
/// ListNotificationInterests gives. A mediator given no name is named after its class.
/// </summary>
public class Mediator : Notifier, IMediator, INotifier
{
	protected string m_mediatorName;
	protected object m_viewComponent;

	public Mediator() : this( null, null ) {}

	public Mediator( string mediatorName ) : this( mediatorName, null ) {}

	public Mediator( string mediatorName, object viewComponent )
	{
		m_mediatorName = mediatorName ?? GetType().Name;
		m_viewComponent = viewComponent;
	}

	public string MediatorName
	{
		get { return m_mediatorName; }
	}

	public object ViewComponent
	{
		get { return m_viewComponent; }
		set { m_viewComponent = value; }
	}

	public virtual IList<int> ListNotificationInterests()
	{
		return new List<int>();
	}

	public virtual void HandleNotification( INotification notification ) {}

	public virtual void OnRegister() {}

	public virtual void OnRemove() {}
}
}
