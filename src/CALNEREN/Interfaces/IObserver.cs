namespace CALNEREN.Interfaces
{

/// <summary>
/// Calls a method of its context when a notification it was registered for is sent.
/// </summary>
public interface IObserver
{
	object NotifyContext { get; }
	void NotifyObserver( INotification notification );
	bool CompareNotifyContext( object obj );
}
}
