/*
 * Routes the VIP gift window's server responses and diamond updates to refresh calls on the
 * window's HRSceneVIPWndComponent. OnOpen fetches that component and reads an index from the open
 * data; the gift list answer passes that index on. OnClose sets the index back to -1.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;

/// <summary>
/// 总界面
/// </summary>
public class PlayerVIPWnd : BaseWnd
{
    /// <summary>
    /// 记录这里是战报还是答谢,打开的时候赋值
    /// </summary>
    public bool mLogSign = false;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case GameCmd._48418AckWhoSendWhoVipEmailInfo:  // VIP回礼返回
                {
                    mMainSceneWndComp.InitDataRefreshList(1);
                }
                break;
            case GameCmd._48420AckViewWhoVipEmailInfo:  // VIP答谢返回
                {
                    mMainSceneWndComp.InitDataRefreshList(3);
                }
                break;
            case GameCmd._48422AckRobGift:  // the gift list answer
                {
                    // Any value of 0 or less, including the -1 set on close, is passed as 0.
                    if (i > 0)
                    {
                        mMainSceneWndComp.InitPropsList(false, i);
                    }
                    else
                    {
                        mMainSceneWndComp.InitPropsList(false, 0);
                    }
                }
                break;
            case GameCmd._48386ACKVIPEMailinfo:  // vip 战报返回
                {
                    mMainSceneWndComp.InitDataRefreshList(2);
                }
                break;
            case (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo:      // 玩家属性更新
                {
                    // A null notification or body leaves the whole handler without refreshing
                    // anything.
                    if (null == notification || null == notification.Body)
                        return;
                    // The body must be a boxed ushort; any other boxed type makes this cast throw.
                    var refreshproperty = (ushort)notification.Body;
                    
                    switch (refreshproperty)
                    {
                        case 3:     // 钻石
                            {
                                mMainSceneWndComp.RefreshGolds();
                            }
                            break;
                    }
                }
                break;
            case GameCmd._48423AckGetVIPRedPackageTimes:   // the pay status answer
                {
                    mMainSceneWndComp.InitDataRecharge();
                }
                break;
            case GameCmd._48435ACKVIPbuyGift:              // VIP购买回礼
                break;
        }
    }

    /// <summary>
    /// mMainSceneWndComp is assigned here, so notifications handled before OnOpen has run would
    /// find it null.
    /// </summary>
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        if (null != transData)
        {
            // Text that does not parse as an int sets i to 0.
            int.TryParse(transData.ToString(), out i);
        }

        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneVIPWndComponent>();
    }

    /// <summary>
    /// vip类型 分为三种
    /// </summary>
    public static int mVIPType = 0;
    public static string NAME = "PlayerVIPWnd";

    protected override void OnClose()
    {
        base.OnClose();
        // Marks the index as unset so a later rob-gift response passes 0.
        i = -1;
    }

    private void AddEventListener()
    {
    }

    private int i = 0;
    private HRSceneVIPWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        GameCmd._48418AckWhoSendWhoVipEmailInfo, GameCmd._48420AckViewWhoVipEmailInfo, GameCmd._48422AckRobGift,
        GameCmd._48386ACKVIPEMailinfo, (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo, GameCmd._48423AckGetVIPRedPackageTimes,
        GameCmd._48435ACKVIPbuyGift
    };
}
