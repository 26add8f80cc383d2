using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{

/// <summary>
/// Base of proxies and mediators: reaches the facade and sends notifications through it.
/// </summary>
public class Notifier : INotifier
{
	/// <summary>
	/// Typed as the Facade class so that, in subclasses, <c>Facade.Instance</c> still names the
	/// static member while <c>Facade.RetrieveProxy(...)</c> uses this property.
	/// </summary>
	protected global::CALNEREN.Patterns.Facade Facade
	{
		get { return (global::CALNEREN.Patterns.Facade)global::CALNEREN.Patterns.Facade.Instance; }
	}

	public virtual void SendNotification( int id )
	{
		Facade.SendNotification( id );
	}

	public virtual void SendNotification( int id, object body )
	{
		Facade.SendNotification( id, body );
	}

	public virtual void SendNotification( int id, object body, string type )
	{
		Facade.SendNotification( id, body, type );
	}
}
}
