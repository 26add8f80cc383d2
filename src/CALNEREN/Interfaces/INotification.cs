namespace CALNEREN.Interfaces
{

/// <summary>
/// A message passed from a notifier to the observers registered for its ID.
/// </summary>
public interface INotification
{
	int ID { get; }
	object Body { get; }
	string Type { get; }
}
}
