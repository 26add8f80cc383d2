/*
 * Passes three get-star replies to the scene component cached in OnOpen: base info, gift and
 * sweet. Base info reloads the page's reward data, gift reloads the gift data, and sweet calls
 * back into the component. Each case first checks that the component is cached, so a reply that
 * comes before OnOpen is dropped.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN;
using SanGuo.DB;
using SanGuo.Protocol;
/// <summary>
/// 摘星
/// </summary>
public class PlayerGetStarWnd : BaseWnd
{
    public static string NAME = "PlayerGetStarWnd";
    public bool mLogSign = false;
    private HRSceneGetStarWndComponent mMainSceneWndComp = null;
    /// <summary>
    /// Only these three IDs reach HandleNotification. The switch has one case for each.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckGetStarBaseInfo, (int)NET_ID_DEFINE.ID.AckGetStarGift, (int)NET_ID_DEFINE.ID.AckGetStarSweet
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification( INotification notification )
    {
        base.HandleNotification( notification );
        
        // The base class handles the notification first. The null check inside each case then
        // skips forwarding while no component is cached.
        switch ( notification.ID )
        {
            case (int)NET_ID_DEFINE.ID.AckGetStarBaseInfo:
                //更新页面奖励
                if (   mMainSceneWndComp != null )
                {
                    mMainSceneWndComp.InitGetStarData();
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckGetStarGift:
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.InitGetStarGift();
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckGetStarSweet:
                if (mMainSceneWndComp != null)
                {
                    mMainSceneWndComp.SendAckGetStarSweetBack();
                }
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen( transData );
        // This cached reference is the one every case in HandleNotification checks for null.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneGetStarWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener() { }
}
