using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{

/// <summary>
/// Holds data for the client, registered with the model under ProxyName. A proxy given no name is
/// named after its class.
/// </summary>
public class Proxy : Notifier, IProxy, INotifier
{
	protected string m_proxyName;
	protected object m_data;

	public Proxy() : this( null, null ) {}

	public Proxy( string proxyName ) : this( proxyName, null ) {}

	public Proxy( string proxyName, object data )
	{
		m_proxyName = proxyName ?? GetType().Name;
		m_data = data;
	}

	public string ProxyName
	{
		get { return m_proxyName; }
	}

	public object Data
	{
		get { return m_data; }
		set { m_data = value; }
	}

	public virtual void OnRegister() {}

	public virtual void OnRemove() {}
}
}
