namespace CALNEREN.Interfaces
{

/// <summary>
/// Holds a piece of the client's data, registered with the model under its name.
/// </summary>
public interface IProxy
{
	string ProxyName { get; }
	object Data { get; set; }
	void OnRegister();
	void OnRemove();
}
}
