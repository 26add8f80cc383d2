/*
 * Shows the team dungeon rank rewards. On open it clears the first-award state on the proxy's
 * TeamChallenge, plays the win sound and has the component refresh its reward panel. When
 * notification 63518 arrives, it plays the component's claim animation.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class TeamPVERewardsWnd : BaseWnd
{
    public static string NAME = "TeamPVERewardsWnd";
    
	public TeamPVERewardsWndComponent mTeamPVERewardsWndComponent;
	
	/// <summary>
	/// Returned by ListNotificationInterests and never filled in this class.
	/// </summary>
	private List<int> mListNotification = new List<int>()
	{
		63518
	};
    
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        
        if (WndRootGameobject != null)
        {
			// Uses the component found in OnOpen, so this handling depends on the window having
			// opened first.
			if (notification.ID == 63518)
			{
				mTeamPVERewardsWndComponent.ShowGetRewardAnim();
			}
        }
    }
    
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
		
        mTeamPVERewardsWndComponent = WndRootGameobject.GetComponent<TeamPVERewardsWndComponent>();
        if (mTeamPVERewardsWndComponent != null)
        {
            TeamPVEProxy tmpTPProxy = Facade.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
            // Runs on every open, before the panel refresh, but only when the component was found.
            tmpTPProxy.TeamChallenge.SetNoFirstAward();

            ///播放获胜语音
            Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_PVPWin);

			mTeamPVERewardsWndComponent.gameObject.SetActive(true);
			mTeamPVERewardsWndComponent.refreshRewardsPanel();
        }
    }
    
    protected override void OnClose()
    {
        base.OnClose();
    }
}
