/*
 * Plays the entry fly-in for the guild city map. Start moves m_majorSelectObject along the iTween
 * path CameraPath_40, in local space, at constant speed over m_time seconds. When the tween ends,
 * adjustComplete swaps the cameras under AllCamera, sends BUILDMODELCHAT and opens the guild-war
 * main window. A single press or tap during the flight skips it: the object is snapped to the
 * path's end and the same completion step runs.
 */
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using Battle;
using System.Collections;
using UnityEngine;

public class LegionCameraMap : MonoBehaviour {

    /*帮会主场景下载完毕后镜头方位不一样配置*/
    public GameObject m_majorSelectObject;
    /*帮会主场景下载完毕后镜头移动的时间*/
    public float m_time;
    /*入场镜头移动是否已结束*/
    private bool m_moveOver = false;

    /// <summary>
    /// Ppose:初始化
    /// </summary>
    public void Start()
    { 
        
        GameObject obj = m_majorSelectObject.gameObject;
        Vector2 v = Game.GetUIRootSize();
        MainSceneWndComponent.TweenColbol = false;
        Hashtable ht = new Hashtable();
        ht.Add("time", m_time);
        ht.Add("path", iTweenPath.GetPath("CameraPath_40"));
        ht.Add("islocal", true);
        // iTween calls adjustComplete by name on this object once the path finishes, so renaming
        // that method breaks the callback.
        ht.Add("oncomplete", "adjustComplete");
        ht.Add("oncompletetarget", this.gameObject);
        ht.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(obj, ht);
        ht.Clear();

    }



    /// <summary>
    /// Ppose:帮会入场移动镜头结束执行的方法
    /// </summary>
    private void adjustComplete()
    {
        Debug.Log("Move Over!");
        m_moveOver = true;
        ToLegionSceneFadeInSceneLoadingEnd();
    }

    /// <summary>
    /// Ppose:开屏动画执行完毕刷新帮会npc的头顶UI
    /// </summary>
    public void ToLegionSceneFadeInSceneLoadingEnd()
    {
        GameObject allCameras = GameObject.Find("AllCamera");
        if (allCameras != null)
        {
            // Hands the view over from the fly-in camera to the other one: MajorMoveCamera2 is
            // turned off and MajorMoveCamera3 is turned on.
            GameObject camera2 = PublicFunction.GetComponentByLocalPath<Transform>(allCameras.gameObject, "MajorMoveCamera2").gameObject;
            camera2.gameObject.SetActive(false);
            GameObject camera3 = PublicFunction.GetComponentByLocalPath<Transform>(allCameras.gameObject, "MajorMoveCamera3").gameObject;
            camera3.gameObject.SetActive(true);
        }
        Facade.Instance.SendNotification(ModuleId.BUILDMODELCHAT);
        Game.GetUIManager().OpenWnd(GuildWarMainWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }
    /// <summary>
    /// Ppose:点击屏幕设置移动镜头update
    /// </summary>
    private void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {

            if (Input.GetMouseButtonDown(0))
            {
                myOnMouseDown1();
            }

        }
        else if (Input.touchCount > 0 && Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                myOnMouseDown1();
            }
        }
    }

    private void myOnMouseDown1()
    {
        if (!m_moveOver)
        {

            // Skips the fly-in. It stops the rotation tween and removes the path tween so neither
            // keeps moving the object, then sets the final rotation and position directly.
            m_majorSelectObject.GetComponent<TweenRotation>().enabled = false;
            if (m_majorSelectObject.GetComponent<iTween>() != null)
            {
                MonoBehaviour.Destroy(m_majorSelectObject.GetComponent<iTween>());
            }
            m_majorSelectObject.transform.localEulerAngles = m_majorSelectObject.GetComponent<TweenRotation>().to;
            // The last node of CameraPath_40 is the tween's end point; with 5 nodes this is
            // nodes[4].
            m_majorSelectObject.transform.localPosition = PublicFunction.GetComponentByLocalPath<iTweenPath>(m_majorSelectObject.gameObject, "CameraPath_40").nodes[PublicFunction.GetComponentByLocalPath<iTweenPath>(m_majorSelectObject.gameObject, "CameraPath_40").nodeCount - 1];
            
            adjustComplete();
        }
    }
}
