/*
 * Shows a record window in one of three modes chosen by the int passed on open: 0 for arena fight
 * logs, 1 and 2 for data from the star and legion checkpoint proxies. OnOpen binds every close
 * button and shows the background for the mode. HandleNotification passes the matching proxy's
 * data to the component only when the notification id fits the current mode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
public class TopPVPRecordWnd : BaseWnd {

    public static string NAME = "TopPVPRecordWnd";
    private int type=0;

    private TopPVPRecordWndComponent topPVPRecordWndComponent;

    private List<int> mListNotification = new List<int>()
    {
        56334, 61452, 61968
    };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        type = 0;
        topPVPRecordWndComponent = WndRootGameobject.GetComponent<TopPVPRecordWndComponent>();
        if (transData != null)
        {
            // A transData that is not a boxed int throws InvalidCastException when unboxed.
            type = (int)transData;
            
        }
        if (topPVPRecordWndComponent != null)
        {
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn).onClick = close;
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn1).onClick = close;
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn2).onClick = close;
            UIEventListener.Get(topPVPRecordWndComponent.m_closeBtn3).onClick = close;
            // Mode 2 turns on neither background.
            if (type == 0)
            {
                topPVPRecordWndComponent.m_background1.SetActive(true);
            }
            else if(type==1) 
            {
                topPVPRecordWndComponent.m_background2.SetActive(true);
            }
        }
    }

    void close(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007, 0f);
        Game.GetUIManager().CloseWnd(NAME, false);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Each notification is handled only in its own mode, so data from another source never
        // fills this window.
        if (notification.ID == 56334 && type == 0)
        {
            TopArenaProxy proxy = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
            topPVPRecordWndComponent.Init1(proxy.FightLogDataList);
        }
        if (notification.ID == 61452 && type == 1)
        {
            GetStarProxy proxy = Facade.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
            topPVPRecordWndComponent.Init2(proxy.GetTGetStarRankList());
        }
        if (notification.ID == 61968 && type == 2)
        {
            LegionCheckpointProxy proxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
            topPVPRecordWndComponent.Init3(proxy.m_fightSpotLog);
        }
    }
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
