/*
 * Window controller for the silver treasure draw. On open it activates the
 * TreasureDrawCardWndComponent on its root. While the window is open, a draw result goes to
 * refreshTreasure and a coin change goes to refreshCoin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class TreasureDrawCardWnd:BaseWnd
{
    public static string NAME = "TreasureDrawCardWnd";
    public List<IdCount> treasureAwardsList;
    /// <summary>
    /// 界面
    /// </summary>
    public TreasureDrawCardWndComponent mTreasureDrawCardWndComp;

    /// <summary>
    /// These are the notification IDs the window asks to receive; HandleNotification acts on these
    /// two only, and only while the root object exists.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        42506, 42504
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification (INotification notification)
    {
        base.HandleNotification (notification);
        TreasureDrawCardProxy mProxy = Facade.RetrieveProxy (TreasureDrawCardProxy.NAME) as TreasureDrawCardProxy;
        if (WndRootGameobject!=null)
        {
            //抽取白银夺宝返回
            if (notification.ID == 42506)
            {
                // Body is cast straight to List<IdCount>, so a 42506 notification must carry that
                // type; this local hides the public field of the same name, which the method
                // leaves untouched.
                List<IdCount> treasureAwardsList = (List<IdCount>)notification.Body;
                mTreasureDrawCardWndComp.refreshTreasure(treasureAwardsList);
            }
            else if(notification.ID == 42504)
            {
                mTreasureDrawCardWndComp.refreshCoin();
            }
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen (transData);
        mTreasureDrawCardWndComp = WndRootGameobject.GetComponent<TreasureDrawCardWndComponent> ();
        if (mTreasureDrawCardWndComp != null)
        {
            mTreasureDrawCardWndComp.gameObject.SetActive (true);
        }
    }
    
    protected override void OnClose()
    {
        base.OnClose ();
    }
}
