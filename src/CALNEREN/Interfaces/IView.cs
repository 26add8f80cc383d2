namespace CALNEREN.Interfaces
{

/// <summary>
/// Keeps the registered mediators by name and the observers of each notification ID.
/// </summary>
public interface IView
{
	void RegisterObserver( int id, IObserver observer );
	void RemoveObserver( int id, object notifyContext );
	void NotifyObservers( INotification notification );
	void RegisterMediator( IMediator mediator );
	IMediator RetrieveMediator( string mediatorName );
	IMediator RemoveMediator( string mediatorName );
	bool HasMediator( string mediatorName );
}
}
