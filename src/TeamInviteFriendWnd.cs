/*
 * Opens the friend-invite window and hands its component a position taken from the open argument
 * before Init runs. The window listens for no notifications of its own and does nothing extra on
 * close.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using UnityEngine;

public class TeamInviteFriendWnd : BaseWnd
{
    public static string NAME = "TeamInviteFriendWnd";
    
	public TeamInviteFriendWndComponent mTeamInviteFriendWndComponent;
	
	/// <summary>
	/// Returned by ListNotificationInterests and never filled, so this window registers no
	/// notification ids.
	/// </summary>
	private List<int> mListNotification = new List<int>();
	
    public TeamInviteFriendWnd() : base(NAME)
    {
    }
    

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        
        if (WndRootGameobject != null)
        {
			
        }
    }
    
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
		
		// The open argument must be a boxed Vector3; any other value makes this unboxing cast
		// throw before the component is touched.
		Vector3 _vector3 = (Vector3)transData;
		
        mTeamInviteFriendWndComponent = WndRootGameobject.GetComponent<TeamInviteFriendWndComponent>();
        if (mTeamInviteFriendWndComponent != null)
        {
			// The position is set on the component and the component is activated before Init
			// runs.
			mTeamInviteFriendWndComponent.mVector3 = _vector3;
            mTeamInviteFriendWndComponent.gameObject.SetActive(true);
            mTeamInviteFriendWndComponent.Init();
        }
    }
    
    protected override void OnClose()
    {
        base.OnClose();
    }
    
}
