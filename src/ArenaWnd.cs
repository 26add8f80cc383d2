/*
 * Hosts the arena's main screen and routes server answers to its component. Opening it binds the
 * close button and sends an ArenaZoneAlloc notification, and later notifications from the server
 * are matched by ID and passed to the matching refresh method on ArenaWndComponent. Every forward
 * checks first that the component was found, so a root object without it ignores both clicks and
 * notifications. The two public click methods let other code press the first challenge or the
 * defence set-up without going through the screen's own buttons.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class ArenaWnd : BaseWnd
{
    public static string NAME = "ArenaWnd";
    public ArenaWndComponent mArenaWndCmp;
    private List<int> mListNotification = new List<int> { (int)NotificationType.ArenaMatchList, (int)NotificationType.ArenaReports, (int)NotificationType.ArenaRanks, (int)NotificationType.ArenaBattle, (int)NotificationType.ArenaRobotBattle, (int)NotificationType.ArenaResult, (int)NotificationType.ArenaPromptSpr, (int)NotificationType.ArenaPayTimes, (int)NotificationType.AddArmsPowerGold, (int)NotificationType.SetArenaDefend };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component is looked up on the window's root object at each open, and the close
        // button and all later refreshes go through this reference.
        mArenaWndCmp = WndRootGameobject.GetComponent<ArenaWndComponent>();
        if (mArenaWndCmp != null)
        {
            // Closing plays the UI sound, closes this window, frees assets no longer referenced,
            // and then readies the guide and sends its response so a pending guide step can
            // continue once the arena is gone.
            UIEventListener.Get(mArenaWndCmp.m_close).onClick = go =>
            {
                Game.GetAudioManager().PlayUIAudio(700007, 0);
                Game.GetUIManager().CloseWnd(NAME, false);
                Resources.UnloadUnusedAssets();
                GuideProxy mGuideProxy = Facade.RetrieveProxy("GuideProxy") as GuideProxy;
                mGuideProxy.ReadyForGuide();
                Facade.SendNotification(GuideRequest.RESPONSE_GUIDE);
            };
        }
        // Sent after the button is bound so the screen is ready when the answers that fill it
        // arrive.
        SendNotification((int)NotificationType.ArenaZoneAlloc);
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// The base handler runs first, then at most one branch matches the ID; IDs not listed here do
    /// nothing.
    /// </summary>
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == (int) NotificationType.ArenaMatchList)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckMatchList();
            }
        }
        else if (notification.ID == (int) NotificationType.ArenaReports)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckReports();
            }
        }
        else if (notification.ID == (int) NotificationType.ArenaRanks)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckArenaRanks();
            }
        }
        else if (notification.ID == (int) NotificationType.ArenaBattle)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckClickPk();
            }
        }
        else if (notification.ID == (int)NotificationType.ArenaRobotBattle)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckClickPk();
            }
        }
        else if (notification.ID == (int) NotificationType.ArenaResult)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.HandleAckSeeResult();
            }
        }
        else if (notification.ID == (int)NotificationType.ArenaPromptSpr)
        {
           if(mArenaWndCmp != null)
           {
               mArenaWndCmp.m_arenaMatch.SetPromptSpr();
           }
        }
        else if (notification.ID == (int)NotificationType.ArenaPayTimes)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.RefreshPayTimes();
            }
        }
        else if (notification.ID == (int)NotificationType.AddArmsPowerGold)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.RefreshShengwang();
            }
        }
        else if (notification.ID == (int)NotificationType.SetArenaDefend)
        {
            if (mArenaWndCmp != null)
            {
                mArenaWndCmp.ShowArenaDefend();
            }
        }
    }

    public void ClickFristPK()
    {
        if (mArenaWndCmp != null)
        {
            mArenaWndCmp.ClickFristPK();
        }
    }

    public void ClickSetDefenseForm()
    {
        if (mArenaWndCmp != null)
        {
            mArenaWndCmp.ClickSetDefenseForm();
        }
    }
}
