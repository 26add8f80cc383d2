/*
 * An immutable message: an int ID, an optional body and an optional type string, each set once in
 * the constructor; the shorter constructors pass null for what they omit.
 */
using CALNEREN.Interfaces;

namespace CALNEREN.Patterns
{

public class Notification : INotification
{
	private readonly int m_id;
	private readonly object m_body;
	private readonly string m_type;

	public Notification( int id ) : this( id, null, null ) {}

	public Notification( int id, object body ) : this( id, body, null ) {}

	public Notification( int id, object body, string type )
	{
		m_id = id;
		m_body = body;
		m_type = type;
	}

	public int ID
	{
		get { return m_id; }
	}

	public object Body
	{
		get { return m_body; }
	}

	public string Type
	{
		get { return m_type; }
	}
}
}
