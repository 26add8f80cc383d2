using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Core;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using CALNEREN;



using System;

public class PlayerRecyclingWnd : BaseWnd
{
    public bool mLogSign = false;
    HRSceneRecyclingWndComponent mMainSceneWndComp;

    List<int> mListNotification = new List<int>()
        {
               UINoticesDefine.GoToReCyclingUI,
            UINoticesDefine.BackRecyclingforNew,
            EquipRecycleAck.ID,
         UINoticesDefine.RefreshPlayerGOLDUI,
           UINoticesDefine.ReRefreshRecyclingUI   
        };

    public static string NAME = "PlayerRecyclingWnd";
    public PlayerRecyclingWnd() : base(NAME) { }

    #region IMediator Members

    /// <summary>
    /// List all notifications this Mediator is interested in.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Automatically called by framework when the mediator
    /// is registered with the view.
    /// </para>
    /// </remarks>
    /// <returns>Array of notification names</returns>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    /// <summary>
    /// Handle all notifications this Mediator is interested in.
    /// </summary>
    /// <param name="notification">The singular notification to handle</param>
    /// <remarks>
    /// <para>
    /// Called by the framework when a notification is sent that
    /// this mediator expressed an interest in when registered
    /// (see <see cref="IMediator.ListNotificationInterests"/>.
    /// </para>
    /// </remarks>
    /// 
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == UINoticesDefine.GoToReCyclingUI)
        {
           
            mMainSceneWndComp.OnClickRecyclingBack(2);
           
        }
        else if (notification.ID == UINoticesDefine.BackRecyclingforNew)
        {

            mMainSceneWndComp.OnClickRecyclingBack(1);

        }

        else if (notification.ID == EquipRecycleAck.ID)
        {
            mMainSceneWndComp.AckEquipRecycle();
        }
        else if (notification.ID == UINoticesDefine.RefreshPlayerGOLDUI)
        {
            
            
                
                
                mMainSceneWndComp.RefreshGolds();
               
          
        }
        else if (notification.ID == UINoticesDefine.ReRefreshRecyclingUI)
        {


            mMainSceneWndComp.mBigBlackBand.SetActive(false);

        }
    }
    #endregion
    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);

        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRecyclingWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {
    }

    


}
