namespace CALNEREN.Interfaces
{

/// <summary>
/// Anything that can send a notification to the observers of an ID.
/// </summary>
public interface INotifier
{
	void SendNotification( int id );
	void SendNotification( int id, object body );
	void SendNotification( int id, object body, string type );
}
}
