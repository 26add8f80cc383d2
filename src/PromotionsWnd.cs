/*
 * Promotions window. On open it shows its content when PromotionsWndComponent is present and hides
 * the root when it is not. One notification shows the window again and another fills in the
 * promotion data; each looks up the component on the root again before use, so it does not depend
 * on the field set in OnOpen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class PromotionsWnd : BaseWnd
{
    public static string NAME = "PromotionsWnd";
    public PromotionsWndComponent mPromtionsWndComp;

    // logic property
    private List<int> mListNotification = new List<int>()
    {
        NotificationNames.NTF_ACK_PROMOTIONSWND_INFO, NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO
    };

    override public IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    override public void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if(notification.ID == NotificationNames.NTF_ACK_PROMOTIONSWND_INFO)
        {
            // The component is looked up again here rather than reusing the field, so a missing
            // component only skips the call.
            mPromtionsWndComp = WndRootGameobject.GetComponent<PromotionsWndComponent>();
            if(mPromtionsWndComp != null)
            {
                mPromtionsWndComp.ShowPromotionsWnd();
            }
        }
        if (notification.ID == NotificationNames.NTF_PROMOTIONS_NGACKPROMOTIONINFO)
        {
            mPromtionsWndComp = WndRootGameobject.GetComponent<PromotionsWndComponent>();
            if (mPromtionsWndComp != null)
            {
                mPromtionsWndComp.ShowPromotionsData();
            }
        }
    }

    override protected void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // 取得Component
        mPromtionsWndComp = WndRootGameobject.GetComponent<PromotionsWndComponent>();
        if (mPromtionsWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            mPromtionsWndComp.ShowPromotionsWnd();
        }
        else
        {
            // With no component the root is hidden, so nothing half-built is shown.
            WndRootGameobject.SetActive(false);
        }
        
    }

    override protected void OnClose()
    {
        base.OnClose();
    }
}
