/*
 * Maps notification IDs to command types. The first registration of an ID adds an observer on the
 * view naming ExecuteCommand. Each matching notification then gets a new command instance that
 * runs Execute. A lock guards the map.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

namespace CALNEREN.Core
{

/// <summary>
/// Keeps a command type per notification ID; for each such notification sent through the view it
/// makes a new command and runs its Execute.
/// </summary>
public class Controller : IController
{
	protected IView m_view;
	protected IDictionary<int, Type> m_commandMap = new Dictionary<int, Type>();
	protected readonly object m_syncRoot = new object();

	public Controller( IView view )
	{
		m_view = view;
	}

	public virtual void ExecuteCommand( INotification notification )
	{
		Type commandType;
		lock( m_syncRoot )
		{
			if( !m_commandMap.TryGetValue( notification.ID, out commandType ) )
			{
				return;
			}
		}
		// Each notification gets a new instance, so commands keep no state between runs. The type
		// needs a parameterless constructor. It is created outside the lock.
		ICommand command = (ICommand)Activator.CreateInstance( commandType );
		command.Execute( notification );
	}

	public virtual void RegisterCommand( int id, Type commandType )
	{
		lock( m_syncRoot )
		{
			// Registering an ID again only swaps the type and does not add a second observer.
			if( !m_commandMap.ContainsKey( id ) )
			{
				m_view.RegisterObserver( id, new Observer( "ExecuteCommand", this ) );
			}
			m_commandMap[ id ] = commandType;
		}
	}

	public virtual void RemoveCommand( int id )
	{
		lock( m_syncRoot )
		{
			if( m_commandMap.ContainsKey( id ) )
			{
				m_view.RemoveObserver( id, this );
				m_commandMap.Remove( id );
			}
		}
	}

	public virtual bool HasCommand( int id )
	{
		lock( m_syncRoot )
		{
			return m_commandMap.ContainsKey( id );
		}
	}
}
}
