/*
 * Puts the proxy calls of IModel, the command calls of IController, the mediator calls of IView
 * and NotifyObservers behind one interface, and inherits the SendNotification overloads from
 * INotifier.
 */
using System;

namespace CALNEREN.Interfaces
{

/// <summary>
/// The single entry to the model, view and controller.
/// </summary>
public interface IFacade : INotifier
{
	void RegisterProxy( IProxy proxy );
	IProxy RetrieveProxy( string proxyName );
	IProxy RemoveProxy( string proxyName );
	bool HasProxy( string proxyName );
	void ClearProxys();

	void RegisterCommand( int id, Type commandType );
	void RemoveCommand( int id );
	bool HasCommand( int id );

	void RegisterMediator( IMediator mediator );
	IMediator RetrieveMediator( string mediatorName );
	IMediator RemoveMediator( string mediatorName );
	bool HasMediator( string mediatorName );

	void NotifyObservers( INotification notification );
}
}
