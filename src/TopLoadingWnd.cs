/*
 * Routes arena loading notifications to the net-wait and scene-fade overlays found under this
 * window's root. The component is looked up on open and cleared on close, so notifications that
 * arrive while the window is closed are ignored.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;

public class TopLoadingWnd : BaseWnd
{
    public static string NAME = "TopLoadingWnd";
    /// <summary>
    /// When false, every net-loading show request is turned into a hide.
    /// </summary>
    public bool showNetLoading;

    public delegate void SceneLoadingFadeInEnd();
    
    private List<int> mListNotification = new List<int>()
    {
        GameNotify.NTF_TOP_NET_LOADING_SHOW, GameNotify.NTF_TOP_SCENE_LOADING_SHOW, GameNotify.NTF_TOP_SCENE_LOADING_CLOSE
    };
    private TopLoadingWndComponent mTopLoadingWndComp;

    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        if (notification.ID == GameNotify.NTF_TOP_NET_LOADING_SHOW)
        {
            if (mTopLoadingWndComp != null)
            {
                if (showNetLoading)
                {
                    // The body must be a boxed bool; any other type throws InvalidCastException on
                    // the unboxing cast.
                    mTopLoadingWndComp.ShowNetLoading((bool)notification.Body);
                }
                else
                {
                    mTopLoadingWndComp.ShowNetLoading(false);
                }
            }
            
        }
        if (notification.ID == GameNotify.NTF_TOP_SCENE_LOADING_SHOW)
        {
            if (mTopLoadingWndComp != null)
            {
                if(notification.Body != null)
                {
                    // The body must be a SceneLoadingFadeInEnd delegate; a null body starts the
                    // fade with no completion callback.
                    mTopLoadingWndComp.ShowSceneLoading((SceneLoadingFadeInEnd)notification.Body);
                }
                else
                {
                    mTopLoadingWndComp.ShowSceneLoading(null);
                }
                
            }   
        }

        if (notification.ID == GameNotify.NTF_TOP_SCENE_LOADING_CLOSE)
        {
            if (mTopLoadingWndComp != null)
            {
                mTopLoadingWndComp.CloseSceneLoading();
            }
        }
    }
    
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopLoadingWndComp = WndRootGameobject.GetComponentInChildren<TopLoadingWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
        mTopLoadingWndComp = null;
    }
}
