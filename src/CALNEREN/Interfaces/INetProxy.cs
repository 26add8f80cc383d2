using System.Collections.Generic;

namespace CALNEREN.Interfaces
{

/// <summary>
/// A proxy that also observes server message IDs on the net manager.
/// </summary>
public interface INetProxy : IProxy
{
	IList<int> ListMSGInterests();
	void HandleMSG( INotification notification );
}
}
