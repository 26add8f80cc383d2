/*
 * Window that opens the hero list for a building and closes itself once the server's
 * AckFamilyAppoint reply is received.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class HomeCommissionedWnd : BaseWnd
{
    #region BaseWnd
    public static string NAME = "HomeCommissionedWnd";
    /// <summary>
    /// AckFamilyAppoint is the only notification routed to this window.
    /// </summary>
    List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckFamilyAppoint };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        //断线了
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyAppoint)
        {
            Game.GetUIManager().CloseWnd( NAME);
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCommission = WndRootGameobject.GetComponent<HomeCommissionedHero>();
        if (mCommission != null && transData!=null)
        {
            int curbuildid = 0;
            // transData is parsed from its string form, and an unparsable value leaves the
            // building ID at 0. Init runs only when the root has a HomeCommissionedHero and
            // transData is non-null.
            int.TryParse(transData.ToString(), out curbuildid);
            mCommission.Init((uint)curbuildid);
        }
    }
    protected override void OnClose()
    {
        base.OnClose();

    }
    public HomeCommissionedHero mCommission;
    #endregion
}
