using System.Collections.Generic;

namespace CALNEREN.Interfaces
{

/// <summary>
/// Stands between a view component and the rest of the client: it lists the notification IDs it
/// wants and handles them once registered with the view.
/// </summary>
public interface IMediator
{
	string MediatorName { get; }
	object ViewComponent { get; set; }
	IList<int> ListNotificationInterests();
	void HandleNotification( INotification notification );
	void OnRegister();
	void OnRemove();
}
}
