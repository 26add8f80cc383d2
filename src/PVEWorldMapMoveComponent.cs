/*
 * Drives the map camera toward a target position and remembers that target per player. Start
 * restores the target from PlayerPrefs, and Update eases the camera's x and y toward it every
 * frame and saves it back. Mouse input on desktop, or touch on devices, feeds a press/drag/release
 * cycle. myOnMouseDown records where the camera started; myOnMouseDrag moves the target sideways
 * through rot and treats the gesture as a drag once the camera moves past dragBack. myOnMouseUp
 * settles or flings the target and, if no drag happened, raycasts and sends the hit object to the
 * StateWndComponentEx given through ShowMap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using ProtoBuf;

public class PVEWorldMapMoveComponent:MonoBehaviour
{
    /// <summary>
    /// Multiplies the Mouse X axis delta, both for the drag offset in rot and for the fling applied
    /// on release.
    /// </summary>
    public float m_speed;//地图横向旋转速度
	private float m_axisX;//鼠标横向的坐标
    /// <summary>
    /// Although the comments mention y, max_x1 and max_x2 are used as the left and right bounds of
    /// the camera's local x.
    /// </summary>
    public float max_x1;//地图最左边来源点y坐标
    public float max_x2;//地图最右边来源点y坐标
    private bool isOperateMain = false;//点击状态
    private bool isHaveUI = false;//鼠标前是否有3DUI模型
    /// <summary>
    /// How far past max_x1 or max_x2 the eased camera may go before Update snaps it back to that
    /// limit.
    /// </summary>
    public float m_backLen = 30f;//拖动极限偏移像素距离
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    public float m_maxDist = 15f;//地图摄像机放大比
    public float m_minDist = 5f;//地图摄像机缩小比
    /// <summary>
    /// Compared against m_minDist and m_maxDist to decide whether a zoom step is allowed.
    /// </summary>
    private float m_currDist = 10f;//地图摄像机拉伸比
    private float MainfieldOfViewLess = 50f;//地图摄像机可视域差量

    /// <summary>
    /// World distance from the press position, on either axis, beyond which a release no longer
    /// counts as a click.
    /// </summary>
    public float dragBack = 1.05f;//判断鼠标拖动距离
    private float main_axisX;//摄像机来源的起始地方
	private float main_axisY;//摄像机来源的起始地方
	/// <summary>
	/// Set true on press and cleared once the camera drifts past dragBack; release raycasts for a
	/// click only while it is still true.
	/// </summary>
	private bool Draydetber;//判断是否可以点击

	/// <summary>
	/// Divisor that turns overshoot past a bound into SmoothDamp time, so the further past the
	/// edge, the slower the camera follows.
	/// </summary>
	public float rotsign = 1000f;

	private bool isCanDrag = true;//是否可以拖放和缩放
    public GameObject mainCamera;//地图摄像机

    GameObject tempClick;
    StateWndComponentEx mStateWndComp;

    /// <summary>
    /// Position the camera eases toward each frame; it is also the value written to PlayerPrefs.
    /// </summary>
    private Vector3 targetVector3;
    /// <summary>
    /// The value 0.3 is used after release; rot sets these to 0 while dragging, which makes
    /// SmoothDamp follow almost at once.
    /// </summary>
    private float smoothTimex = 0.3f;
    private float smoothTimey = 0.3f;

    /// <summary>
    /// SmoothDamp velocity state for each axis, which has to persist across frames.
    /// </summary>
    float xVelocity;
    float yVelocity;

	// Use this for initialization
	void Start () {
		//初始化建筑上的MajorShowSelected脚本
        GameObject build = GameObject.Find("Build");
        if (build != null)
        {
            // Passing true also collects inactive children, and each collider is expected to carry
            // MajorShowSelected.
            var boxColliders = build.gameObject.GetComponentsInChildren<BoxCollider>(true);

            foreach (var boxCollider in boxColliders)
            {
                boxCollider.GetComponent<MajorShowSelected>().InitMy();
            }
        }

		if (mainCamera != null)
		{	
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Adding the userID to the key lets each account on the device keep its own camera
            // position.
            string key = "PVEWorldMapMove" + playerProxy.playerBaseInfo.userID.ToString();
            if (PlayerPrefs.HasKey(key))
            {
                string vecKey = PlayerPrefs.GetString(key);
                List<int> targetList = new List<int>();
                // The saved value is "x,y,z" integers written by SavePVEWorldMapMoveVec, so at
                // least three entries are expected; "120,-40,0" becomes (120,-40,0).
                CommonFunc.StringSplitListValue(vecKey, targetList, ',');

                targetVector3 = new Vector3(targetList[0], targetList[1], targetList[2]);
                // The camera is placed directly on the restored target so it starts there instead
                // of easing in.
                mainCamera.gameObject.transform.localPosition = targetVector3;
            }
            else
            {
                // With no saved value the target is the current position, so Update does not move
                // the camera.
                targetVector3 = mainCamera.gameObject.transform.localPosition;
            }            
		}

        
	}
	
	// Update is called once per frame
	void Update () {
        if (isCanDrag)
        {
            // Desktop players and editors use the scroll wheel and mouse button; every other
            // platform uses touch.
            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
            {
                // Scrolling forward zooms in while above m_minDist, and scrolling back zooms out
                // while below m_maxDist.
                if (Input.GetAxis("Mouse ScrollWheel") > 0)
                {
                    if (m_currDist > m_minDist)
                    {
                        setCamPos(true);
                    }
                }
                else if (Input.GetAxis("Mouse ScrollWheel") < 0)
                {
                    if (m_currDist < m_maxDist)
                    {
                        setCamPos(false);
                    }
                }
                if (Input.GetMouseButtonDown(0))
                {
                    myOnMouseDown();
                }
                if (isOperateMain)
                {
                    myOnMouseDrag();
                }
            }
            else
            {
                if (Input.touchCount > 1)//双指缩放
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        oldPosition1 = Input.GetTouch(0).position;
                        oldPosition2 = Input.GetTouch(1).position;
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        Vector2 nowPosition1 = Input.GetTouch(0).position;
                        Vector2 nowPosition2 = Input.GetTouch(1).position;
                        // Finger spacing that has grown since the last moved frame counts as
                        // zooming in.
                        if (isEnlarge(oldPosition1, oldPosition2, nowPosition1, nowPosition2))
                        {
                            if (m_currDist > m_minDist)
                            {
                                setCamPos(true);
                            }
                        }
                        else
                        {
                            if (m_currDist < m_maxDist)
                            {
                                setCamPos(false);
                            }
                        }
                        // These positions are kept so the next moved frame compares against this
                        // one.
                        oldPosition1 = nowPosition1;
                        oldPosition2 = nowPosition2;
                    }
                }
                else if (Input.touchCount > 0&&Input.touchCount==1)//单指拖动
                {
                    // With one finger, Began starts the gesture and only Moved frames drag.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        myOnMouseDown();
                    }
                    if (isOperateMain)
                    {
                        if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        {
                            myOnMouseDrag();
                        }
                    }
                }
            }
            // Release is read from GetMouseButtonUp on both paths; on touch devices this relies on
            // Unity's default mouse simulation from touches.
            if (Input.GetMouseButtonUp(0))
            {
                myOnMouseUp();
            }
            // z is forced to 0, and x and y ease separately with their own velocity and smooth
            // time.
            mainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(mainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, smoothTimex), Mathf.SmoothDamp(mainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, smoothTimey), 0);
            //极限判断
            if (mainCamera.transform.localPosition.x - max_x2 > m_backLen)
            {
                mainCamera.transform.localPosition = new Vector3(max_x2 + m_backLen, targetVector3.y, 0);
            }
            if (max_x1 - mainCamera.transform.localPosition.x > m_backLen)
            {
                mainCamera.transform.localPosition = new Vector3(max_x1 - m_backLen, targetVector3.y, 0);
            }

            // Runs every frame while dragging is enabled, so the latest target is always stored.
            SavePVEWorldMapMoveVec();
        }
	}
    //保存本地坐标
    public void SavePVEWorldMapMoveVec()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        string key = "PVEWorldMapMove" + playerProxy.playerBaseInfo.userID.ToString();
        // The int casts truncate, so 12.7 is stored as 12; the leading string.Empty makes the +
        // operators build a string.
        PlayerPrefs.SetString(key, string.Empty + (int)targetVector3.x + ',' + (int)targetVector3.y + ',' + (int)targetVector3.z);
    }

    private void setCamPos(bool isEnl)//控制地图缩放
    { 
    }

    private bool isEnlarge(Vector2 oP1,Vector2 oP2,Vector2 nP1,Vector2 nP2)//判断是否为缩放
    {
        // Squared lengths compare the same as real lengths and avoid a square root.
        float oldSqrLength = (oP1 - oP2).sqrMagnitude;
        float newSqrLength = (nP1 - nP2).sqrMagnitude;
        if (oldSqrLength < newSqrLength)
        {
            return true;
        }
        else
            return false;
    }

    //----------------------------------------
    private void myOnMouseDown()
    {
        isHaveUI = UI3DButton.isHandClickUI();
        // A press over UI starts no drag; otherwise any running iTween on this object is removed
        // so it cannot fight the drag.
        if (!isHaveUI)
        {
            if (gameObject.GetComponent<iTween>() != null)
                Destroy(gameObject.GetComponent<iTween>());

            isOperateMain = true;
            Draydetber = true;
            m_axisX = 0;
        }

        // Start positions are recorded even over UI, and myOnMouseDrag measures drag distance from
        // them.
        main_axisX = mainCamera.transform.localPosition.x;
		
        main_axisY = mainCamera.transform.localPosition.y;

        //检测Over事件
        tempClick = UI3DButton.GetRayModel(500, mainCamera.GetComponent<Camera>());
        if (tempClick != null && mStateWndComp != null)//显示选中弹出内容
        {
            mStateWndComp.CheckMouseEnter(tempClick.name);
        }
    }

    private void myOnMouseDrag()
    {
        isHaveUI = UI3DButton.isHandClickUI();
        if (!isHaveUI)
        {
            // Holds the last frame's Mouse X delta, which myOnMouseUp also reuses for the fling.
            m_axisX = Input.GetAxis("Mouse X");
            // Together these four checks clear the click flag when |dx| or |dy| exceeds dragBack;
            // with main_axisX 100 and dragBack 1.05, a camera x of 101.2 makes it a drag.
            if (mainCamera.transform.localPosition.x < main_axisX)
            {
                if (main_axisX - mainCamera.transform.localPosition.x > this.dragBack)
                {
                    Draydetber = false;
                }
            }
            if (mainCamera.transform.localPosition.x > main_axisX)
            {
                if (mainCamera.transform.localPosition.x - main_axisX > this.dragBack)
                {
                    Draydetber = false;
                }
            }

            if (mainCamera.transform.localPosition.y < main_axisY)
            {
                if (main_axisY - mainCamera.transform.localPosition.y > this.dragBack)
                {
                    Draydetber = false;
                }
            }
            if (mainCamera.transform.localPosition.y > main_axisY)
            {
                if (mainCamera.transform.localPosition.y - main_axisY > this.dragBack)
                {
                    Draydetber = false;
                }
            }
            rot(m_speed);
        }
    }

    private void myOnMouseUp()
    {
        isHaveUI = UI3DButton.isHandClickUI();
        // mStateWndComp is used here without a null check, so ShowMap must have run before any
        // release.
        mStateWndComp.CheckMouseExit();
        if (!isHaveUI)
        {
            if (isOperateMain)
            {
                isOperateMain = false;
                //增加地图穿透转动效果
                float xTarget = mainCamera.gameObject.transform.localPosition.x;
                // Past the right edge the target is exactly max_x2, past the left edge it is
                // exactly max_x1, and otherwise the fling is applied in the else branch.
                if (mainCamera.gameObject.transform.localPosition.x > max_x2)
                {
                    xTarget = max_x2;
                }

                else if (mainCamera.gameObject.transform.localPosition.x < max_x1)
                {
                    xTarget = max_x1;
                }
                else
                {
					xTarget = xTarget - this.m_axisX*this.m_speed;
                    
                }

                float yTarget = mainCamera.gameObject.transform.localPosition.y;
                targetVector3 = new Vector3(xTarget, yTarget, 0);
                // Restoring 0.3 makes the camera ease into the release target instead of snapping.
                smoothTimex = 0.3f;
                smoothTimey = 0.3f;

                // Only a press that never became a drag counts as a click, checked with a raycast
                // of range 1500.
                if (Draydetber)
                {
                    GameObject clickObj = UI3DButton.GetRayModel(1500, mainCamera.GetComponent<Camera>());
                    if (clickObj != null)
                    {
                        OnClickModelByName(clickObj);
                    }
                }
            }
        }
        else
        {
            isOperateMain = false;
        }
    }

    /// <summary>
    /// Stores the window that receives hover, exit and click callbacks; it must be called before
    /// input reaches myOnMouseUp.
    /// </summary>
    public void ShowMap(StateWndComponentEx stateWndComp)
    {
        mStateWndComp = stateWndComp;
    }

	/**
	 * 点击事件
	 */
    private void OnClickModelByName(GameObject go)
    {
        Debug.Log(go.name);
        
        if (mStateWndComp != null)
        {
            // OnClickState parses the object's name as a map id.
            mStateWndComp.OnClickState(go); 
        }   
    }

    /// <summary>
    /// The target x is the current x minus the Mouse X delta times speed; for example current 990,
    /// delta -1 and speed 30 give 1020. Inside the bounds the smooth time is 0 so the camera tracks
    /// the drag. Past max_x2 1000 it becomes 20/rotsign, which is 0.02. The y position is
    /// unchanged.
    /// </summary>
    private void rot(float speed)
    {
        float xTarget = -this.m_axisX * speed;
        xTarget = xTarget + mainCamera.gameObject.transform.localPosition.x;
		if (xTarget > max_x2)//判断是否超出最大边缘
        {
            smoothTimex = ((Math.Abs(Math.Abs(xTarget) - Math.Abs(max_x2))) / rotsign);
        }
        else if (xTarget < max_x1)
        {
            smoothTimex = (Math.Abs(Math.Abs(max_x1) - Math.Abs(xTarget)) / rotsign);
        }
        else
        {
            smoothTimex = 0;
        }
        float yTarget = mainCamera.gameObject.transform.localPosition.y;
        smoothTimey = 0;
        targetVector3 = new Vector3(xTarget, (float)yTarget, 0);
    }
}
