namespace CALNEREN.Interfaces
{

/// <summary>
/// Work run by the controller for each notification of the ID it is registered for.
/// </summary>
public interface ICommand
{
	void Execute( INotification notification );
}
}
