/*
 * Opens the room-creation window and gives its component an index parsed from the string form of
 * the open argument.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

public class TeamEstablishRoomWnd : BaseWnd
{
	public static string NAME = "TeamEstablishRoomWnd";
	
	private TeamEstablishRoomComponent terCmp;
	
    public TeamEstablishRoomWnd() : base(NAME)
    {
    }
    
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        
        terCmp = WndRootGameobject.GetComponent<TeamEstablishRoomComponent>();
        // Nothing is initialised without an open argument. Text that does not parse leaves the
        // index at 0.
        if( (WndRootGameobject != null) && (terCmp != null) && (transData != null))
        {            
            int index = 0;
            int.TryParse(transData.ToString(), out index);

            terCmp.Init(index);
        }     
    }

}
