using System;

namespace CALNEREN.Interfaces
{

/// <summary>
/// Keeps a command type per notification ID and runs a new command for each such notification.
/// </summary>
public interface IController
{
	void RegisterCommand( int id, Type commandType );
	void ExecuteCommand( INotification notification );
	void RemoveCommand( int id );
	bool HasCommand( int id );
}
}
