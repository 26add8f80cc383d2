/*
 * Window that hosts a HomeChallengeComp and forwards three server messages to it: sweep results to
 * showSweepRewards, extort results to reFreshRaked, and home data to Init with the proxy's
 * curBattleID. The messages are forwarded only while the window's root object exists. OnOpen reads
 * a bool from transData. When it is false, the component is initialized at once. When it is true,
 * Init waits for the SC_PLAYER_HOME_FAMILIES notification.
 */
using CALNEREN.Interfaces;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 精英副本扫荡页面
/// </summary>
public class HomeChallengeWnd : BaseWnd
{

    public static string NAME = "HomeChallengeWnd";

    public HomeChallengeComp mHomeChallengeComp;

    private List<int> mListNotification = new List<int> { MessageDefine.SC_FAMILIES_FAMILYSWEEP, MessageDefine.SC_FAMILIES_FAMILYEXTORT, MessageDefine.SC_PLAYER_HOME_FAMILIES };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (WndRootGameobject != null)
        {
            if (notification.ID == MessageDefine.SC_FAMILIES_FAMILYSWEEP)
            {
                mHomeChallengeComp.showSweepRewards();
            }
            else if (notification.ID == MessageDefine.SC_FAMILIES_FAMILYEXTORT)
            {
                mHomeChallengeComp.reFreshRaked();
            }
            else if (notification.ID == MessageDefine.SC_PLAYER_HOME_FAMILIES)
            {
                HomeProxy homeProxy = Facade.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
                mHomeChallengeComp.Init(homeProxy.curBattleID);
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mHomeChallengeComp = WndRootGameobject.GetComponent<HomeChallengeComp>();

        // Unboxing transData throws NullReferenceException if it is null and InvalidCastException
        // if it is not a bool.
        if ((bool)transData == false)
        {
            HomeProxy homeProxy = Facade.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
            mHomeChallengeComp.Init(homeProxy.curBattleID);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
