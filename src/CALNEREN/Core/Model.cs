/*
 * Holds proxies in a name-keyed dictionary guarded by m_syncRoot, and calls each proxy's
 * OnRegister or OnRemove only after the lock is released, so those callbacks run without the lock
 * held.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;

namespace CALNEREN.Core
{

/// <summary>
/// Keeps the registered proxies by name; a proxy hears OnRegister and OnRemove.
/// </summary>
public class Model : IModel
{
	protected IDictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();
	protected readonly object m_syncRoot = new object();

	public virtual void RegisterProxy( IProxy proxy )
	{
		lock( m_syncRoot )
		{
			// Indexer assignment, so a second proxy under the same name replaces the earlier
			// entry.
			m_proxyMap[ proxy.ProxyName ] = proxy;
		}
		proxy.OnRegister();
	}

	public virtual IProxy RetrieveProxy( string proxyName )
	{
		lock( m_syncRoot )
		{
			IProxy proxy;
			m_proxyMap.TryGetValue( proxyName, out proxy );
			return proxy;
		}
	}

	public virtual IProxy RemoveProxy( string proxyName )
	{
		IProxy proxy;
		lock( m_syncRoot )
		{
			if( !m_proxyMap.TryGetValue( proxyName, out proxy ) )
			{
				return null;
			}
			m_proxyMap.Remove( proxyName );
		}
		proxy.OnRemove();
		return proxy;
	}

	public virtual bool HasProxy( string proxyName )
	{
		lock( m_syncRoot )
		{
			return m_proxyMap.ContainsKey( proxyName );
		}
	}

	public virtual void ClearProxys()
	{
		List<IProxy> proxies;
		lock( m_syncRoot )
		{
			// The values are copied before the map is cleared, so each OnRemove runs outside the
			// lock on a list nothing else changes.
			proxies = new List<IProxy>( m_proxyMap.Values );
			m_proxyMap.Clear();
		}
		for( int i = 0; i < proxies.Count; i++ )
		{
			proxies[ i ].OnRemove();
		}
	}
}
}
