/*
 * The loading-screen window, which moves the progress slider when it receives a scene-loading
 * progress notification. The component reference is taken in OnOpen, so SetSliderActive only works
 * after the window has opened.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
public class SceneLoadWnd : BaseWnd
{
    public static string NAME = "SceneLoadWnd";

    private SceneLoadWndComponent mSceneLoadWndComp = null;
    /// <summary>
    /// Empty list, so ListNotificationInterests registers no message IDs through this window.
    /// </summary>
    private List<int> mListNotification = new List<int>() { };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if(notification.ID == WndMsgID.WND_MSG_SCENELOADING_PROCCES)
        {
            if(mSceneLoadWndComp!=null && notification !=null && notification.Body!=null)
            {
                // The body is unboxed as a float, and any other boxed type throws. Values outside
                // 0 to 1, such as 1.2, are ignored.
                float process = (float)notification.Body;
                if(process >= 0 && process <= 1.0f)
                {
                    if(mSceneLoadWndComp.slider != null )
                    {
                        mSceneLoadWndComp.slider.value = process;
                    }
                }
            }
        }
    }

    protected override void OnOpen(object transData)
    {        
        base.OnOpen(transData);
        mSceneLoadWndComp = WndRootGameobject.GetComponent<SceneLoadWndComponent>();

    }

    public void SetSliderActive(bool active)
    {
        mSceneLoadWndComp.slider.gameObject.SetActive(active);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    
}
