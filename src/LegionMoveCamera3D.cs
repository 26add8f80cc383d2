/*
 * Controls the guild city camera after entry. Update eases the child Main Camera toward
 * targetVector3 with SmoothDamp, and the input handlers only change that target. A press starts a
 * drag unless it lands on UI, and a drag pans within the max_ bounds plus a 3-unit overshoot. A
 * release pulls the target back inside and, if the pointer barely moved, raycasts for a building.
 * Clicking certain buildings sets a fly-to target and clickBtnMovebol, which suspends dragging
 * until arrival, when the click goes to the city battle window. Scroll or pinch changes the field
 * of view and rescales that window's UI.
 */
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;
using System;
using Battle;
using UnityEngine;




public class LegionMoveCamera3D : MonoBehaviour
{
    /// <summary>
    /// When true, presses and drags move the camera even if they start over UI.
    /// </summary>
    public Boolean CanMove=false;
    public float m_speed;
    private float m_axisX;
    private float m_axisY;
    /// <summary>
    /// Pan bounds for the camera's local position: x1 and y1 are the lower limits, x2 and y2 the
    /// upper ones.
    /// </summary>
    public float max_x1;
    public float max_x2;
    public float max_y1;
    public float max_y2;
    private bool isCanDrag = true;
    private Vector2 oldPosition1 = Vector2.zero;
    private Vector2 oldPosition2 = Vector2.zero;
    /// <summary>
    /// m_currDist is a zoom counter kept between m_minDist and m_maxDist. Each zoom step moves it
    /// and the field of view by the same amount.
    /// </summary>
    public float m_maxDist = 15f;
    public float m_minDist = 5f;
    private float m_currDist = 10f;
    /// <summary>
    /// Added to both fields of view when the UI scale ratio is computed, which damps how strongly
    /// the UI follows zoom.
    /// </summary>
    private float MainfieldOfViewLess=50;

	/// <summary>
	/// Axis names are built as "Mouse " plus these strings. ddd1 and ddd2 multiply the values read,
	/// so setting one to -1 reverses that pan direction.
	/// </summary>
	public string xx = "X";
	public string yy = "Y";
    public int ddd1 = 1;
    public int ddd2 = 1;
    private bool isOperateMain;//记录鼠标是否点击了主城
    private bool isHaveUI;//记录鼠标是否有点击UI
    private float main_axisX;
    private float main_axisY;
    /// <summary>
    /// Stays true from the press until the camera has moved more than 1.05 from its position at the
    /// press. Only while it is true does a release count as a click on a building.
    /// </summary>
    private Boolean Draydetber = false;//点击还是拖拽
    /*MainCamera是主相机*/
    private GameObject MainCamera;
    private float MainfieldOfView;

    private GameObject m_tempClick;
    private GameObject clickBtn;//点击的建筑模型

    private float smoothTimex=0.3f;//镜头移动的缓动时间
    private float smoothTimey = 0.3f;//镜头移动的缓动时间

    
    /// <summary>
    /// While true, Update flies the camera to a clicked building and ignores drag and zoom input.
    /// </summary>
    private bool clickBtnMovebol = false;//点击主场景建筑镜头移动
    private Vector3 targetVector3;//点击主场景建筑镜头移动目标方位
    private float xVelocity = 0.0f;//主镜头缓动速度
    private float yVelocity = 0.0f;//主镜头缓动速度

    /// <summary>
    /// Ppose:初始化
    /// </summary>

    private void Start()
    {
        CanMove = false;
        GameObject go = GameObject.Find("Build");
        if (go != null)
        {
            // Includes inactive colliders. Each collider under Build is expected to carry
            // MajorShowSelected, whose InitMy runs once here.
            BoxCollider[] bolColl = go.gameObject.GetComponentsInChildren<BoxCollider>(true);
            foreach (BoxCollider bc in bolColl)
            {
                bc.GetComponent<MajorShowSelected>().InitMy();
            }
        }

        MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Main Camera").gameObject;
        // The target starts at the camera's current position, so the first Update does not move
        // it.
        targetVector3 = MainCamera.gameObject.transform.localPosition;
        Camera c = PublicFunction.GetComponentByLocalPath<Camera>(this.gameObject, "Main Camera");
        // The starting field of view is the reference for the UI scale ratio in setCamPos.
        MainfieldOfView = c.fieldOfView;
    }


   
    private void Update()
    {

        if (clickBtnMovebol)
        {
            // Fly-to mode eases each axis with a fixed 0.1 s smooth time; z is always forced to 0.
            MainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(MainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, 0.1f),
                                                   Mathf.SmoothDamp(MainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, 0.1f), 0);
            if (System.Math.Abs(System.Math.Abs(MainCamera.transform.localPosition.x) - System.Math.Abs(targetVector3.x)) < 0.5)
            {
                // Arrival means both coordinates are within 0.5 of the target in magnitude. The
                // click is handed on only once the battle window's component exists; until then
                // fly-to mode stays on.
                if (System.Math.Abs(System.Math.Abs(MainCamera.transform.localPosition.y) - System.Math.Abs(targetVector3.y)) < 0.5 && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() != null)
                {
                    // Only these three buildings get the selected highlight before the window
                    // handles the click.
                    if (clickBtn.name.Equals("SG_Env_bingying") || clickBtn.name.Equals("SG_Env_liangcang") || clickBtn.name.Equals("SG_Env_neifu"))
                    {
                        clickBtn.GetComponent<MajorShowSelected>().CheckMouseEnter();
                    }
                    
                    Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>().DealClickUIButton(clickBtn);
                    clickBtnMovebol = false;
                }
            }
        }
        else if (isCanDrag)
        {

            if (Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.WindowsPlayer ||
                Application.platform == RuntimePlatform.OSXEditor ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                #region 主城镜头缩放
                // Scrolling up zooms in and scrolling down zooms out, each only while m_currDist
                // still has room before its limit.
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
                #endregion
                if (Input.GetMouseButtonDown(0))
                {

                    myOnMouseDown();
                }

                // isOperateMain is set only by a press accepted in myOnMouseDown, so drag handling
                // runs every frame until release.
                if (isOperateMain)
                {
                    myOnMouseDrag();
                }
            }
            else if (Input.touchCount > 1)
            {
                #region 手机缩放城市视角
                // With two fingers, a growing distance between them zooms in and a shrinking one
                // zooms out. One step is taken per frame in which either finger moved; a finger
                // that just came down only records where both fingers start.
                if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                {
                    oldPosition1 = Input.GetTouch(0).position;
                    oldPosition2 = Input.GetTouch(1).position;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {

                    //获取本次两指的位置  
                    Vector3 newPosition1 = Input.GetTouch(0).position;
                    Vector3 newPosition2 = Input.GetTouch(1).position;

                    //判断是否是放大  
                    if (isEnlarge(oldPosition1, oldPosition2, newPosition1, newPosition2))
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
                    //记录值  
                    oldPosition1 = newPosition1;
                    oldPosition2 = newPosition2;
                }
                #endregion
            }
            else if (Input.touchCount > 0 && Input.touchCount == 1)
            {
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

            // Release is read through the left mouse button on every platform.
            if (Input.GetMouseButtonUp(0))
            {
                myOnMouseUp();
            }
            // Drag and release only change targetVector3; this easing is what actually moves the
            // camera each frame.
            MainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(MainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, smoothTimex),
                                                    Mathf.SmoothDamp(MainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, smoothTimey), 0);
        }
        else
        {
        }
    }

    private void setCamPos(bool isEnl)
    {
        // One step is 1 unit of field of view: zooming in subtracts it and zooming out adds it.
        float tmpLmt = isEnl ? -Scrolldis : Scrolldis;
        float minus = tmpLmt * scrollDistToFov;
        // m_currDist stays within [m_minDist, m_maxDist]. For example, at 6 with a minimum of 5.5,
        // zooming in gives 5, which is clamped to 5.5.
        float dist = Mathf.Clamp(m_currDist + minus, m_minDist, m_maxDist);
        float result = dist - m_currDist;
        Camera c = PublicFunction.GetComponentByLocalPath<Camera>(this.gameObject, "Main Camera");
        c.fieldOfView += result;
        m_currDist = dist;
        float UIsize = 0;

        // UI scale ratio: with a starting field of view of 60, zooming in to 55 gives
        // (60+50)/(55+50) ≈ 1.05, so the window's UI grows as the view narrows.
        UIsize = (MainfieldOfView + MainfieldOfViewLess) / (c.fieldOfView + MainfieldOfViewLess);
        if (Game.GetUIManager() != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() != null)
        {
            Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>().SetUISize(UIsize);

        }
    }

    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        var leng1 = (oP1 - oP2).sqrMagnitude;
        var leng2 = (nP1 - nP2).sqrMagnitude;
        if (leng1 < leng2)
        {
            //放大手势  
            return true;
        }
        else
        {
            //缩小  
            return false;
        }
    }
    const float Scrolldis = 1f;
    const float scrollDistToFov = 1;
    /// <summary>
    /// Ppose:鼠标按下相应
    /// </summary>
    private void myOnMouseDown()
    {
        isHaveUI = UI3DButton.isHandClickUI(null);
        // A press over UI is ignored unless CanMove is set.
        if (isHaveUI==false || CanMove)
        {
            if (this.gameObject.GetComponent<iTween>() != null)
            {
                // Removes any iTween still running on this object so it does not fight the drag.
                MonoBehaviour.Destroy(this.gameObject.GetComponent<iTween>());
            }
            isOperateMain = true;
            Draydetber = true;
            m_axisX = 0;
            m_axisY = 0;
        }
        // The camera position at press time is recorded even for ignored presses, as the origin
        // for the tap-or-drag check.
        main_axisX = MainCamera.transform.localPosition.x;
        main_axisY = MainCamera.transform.localPosition.y;
    }
    /// <summary>
    /// Ppose:鼠标拖拽相应
    /// </summary>
    private void myOnMouseDrag()
    {
        isHaveUI = UI3DButton.isHandClickUI(null);
        if (isHaveUI==false || CanMove)
        {
            m_axisX = ddd1 * Input.GetAxis(string.Format("Mouse {0}", xx));
            m_axisY = ddd2 * Input.GetAxis(string.Format("Mouse {0}", yy));
            // Movement of more than 1.05 from the press origin on either axis, in either
            // direction, turns the gesture into a drag.
            if (MainCamera.transform.localPosition.x < main_axisX)
            {
                if (main_axisX - MainCamera.transform.localPosition.x > 1.05)
                {
                    Draydetber = false;
                }
            }
            if (MainCamera.transform.localPosition.x > main_axisX)
            {
                if (MainCamera.transform.localPosition.x - main_axisX > 1.05)
                {
                    Draydetber = false;
                }
            }
            if (MainCamera.transform.localPosition.y < main_axisY)
            {
                if (main_axisY - MainCamera.transform.localPosition.y > 1.05)
                {
                    Draydetber = false;
                }
            }
            if (MainCamera.transform.localPosition.y > main_axisY)
            {
                if (MainCamera.transform.localPosition.y - main_axisY > 1.05)
                {
                    Draydetber = false;
                }
            }
            rot(m_speed);
        }
    }
    /// <summary>
    /// Ppose:鼠标弹起相应
    /// </summary>
    private void myOnMouseUp()
    {
        isHaveUI = false;
        // isHaveUI is cleared first, so only an accepted press (isOperateMain) gates the release.
        if (!isHaveUI && isOperateMain)
        {
            isOperateMain = false;

            float tmpX = MainCamera.gameObject.transform.localPosition.x;
            // If the camera is past a bound, the target snaps back to that bound; otherwise it
            // moves one more step by the last frame's pointer delta. For example, with max_x2 = 10
            // and the camera at 12, the target x becomes 10.
            if (MainCamera.gameObject.transform.localPosition.x > max_x2)
            {
                tmpX = max_x2; ;
            }
            else if (MainCamera.gameObject.transform.localPosition.x < max_x1)
            {
                tmpX = max_x1;
            }
            else
            {
                tmpX -= m_axisX;
            }
            float tmpY = MainCamera.gameObject.transform.localPosition.y;
            if (MainCamera.gameObject.transform.localPosition.y > max_y2)
            {
                tmpY = max_y2;
            }
            else if (MainCamera.gameObject.transform.localPosition.y < max_y1)
            {
                tmpY = max_y1;
            }
            else
            {
                tmpY -= m_axisY;
            }
            // A final clamp keeps the target at most 3 units outside the bounds.
            if (tmpX < max_x1 - 3)
            {
                tmpX = max_x1 - 3;
            }
            if (tmpX > max_x2 + 3)
            {
                tmpX = max_x2 + 3;
            }
            if (tmpY < max_y1 - 3)
            {
                tmpY = max_y1 - 3;
            }
            if (tmpY > max_y2 + 3)
            {
                tmpY = max_y2 + 3;
            }
            targetVector3 = new Vector3(tmpX, tmpY, 0);
            // The 0.3 s smoothing makes the pull-back ease in rather than jump.
            smoothTimex = 0.3f;
            smoothTimey = 0.3f;
            if (Draydetber == true)
            {
                // A press that stayed a tap raycasts up to 1500 units for a building model.
                m_tempClick = UI3DButton.GetRayModel(1500f);
                
                if (m_tempClick != null)
                {
                    OnClickModelByName(m_tempClick);
                }


            }
        }
    }

    private void OnClickModelByName(GameObject clickBtn1)
    {
        #region 主城界面建筑模型：军营boxcollider,内府boxcollider军团城墙boxcollider
        // Each of the three buildings needs the city battle window and its component. If they
        // exist, the building is stored and the camera target becomes its local position plus a
        // fixed per-building offset, which starts fly-to mode.
        if (clickBtn1.name.Equals("SG_Env_neifu"))//内府boxcollider
        {
            #region 基本校验（主界面不存在，挂载不对）
            if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
            {
                return;
            }
            #endregion
            
            #region 存储被点击模型
            clickBtn = clickBtn1;
            #endregion
            #region 计算移动镜头坐标和开关
            targetVector3 = clickBtn.transform.localPosition + new Vector3(13, 7, 66);
            clickBtnMovebol = true;
            #endregion
        }
        else if (clickBtn1.name.Equals("SG_Env_bingying"))//军营boxcollider
        {
            #region 基本校验（主界面不存在，挂载不对）
            if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
            {
                return;
            }
            #endregion
            #region 存储被点击模型
            clickBtn = clickBtn1;
            #endregion
            #region 计算移动镜头坐标和开关
            targetVector3 = clickBtn.transform.localPosition + new Vector3(-33, 0, 40);
            clickBtnMovebol = true;
            #endregion
        }
        else if (clickBtn1.name.Equals("SG_Env_liangcang"))//粮仓boxcollider
        {
            #region 基本校验（主界面不存在，挂载不对）
            if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME) == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject == null || Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() == null)
            {
                return;
            }
            #endregion
            #region 存储被点击模型
            clickBtn = clickBtn1;
            #endregion
            #region 计算移动镜头坐标和开关
            targetVector3 = clickBtn.transform.localPosition + new Vector3(14, -11, 40);
            clickBtnMovebol = true;
            #endregion
        }
        else if (clickBtn1.name.Equals("SG_Env_chengmen") && Game.GetUIManager().GetWnd(LeagueCityWnd.NAME) != null && Game.GetUIManager().GetWnd(LeagueCityWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(LeagueCityWnd.NAME).WndRootGameobject.GetComponent<UI_LeagueCityWnd>() != null)
        {
            Game.GetUIManager().GetWnd(LeagueCityWnd.NAME).WndRootGameobject.GetComponent<UI_LeagueCityWnd>().MSGCityModel(clickBtn1.name);
            clickBtnMovebol = false;
        }

        #endregion
    }


    /// <summary>
    /// Ppose:镜头随鼠标点击拖拽上下左右移动
    /// </summary>
    /// <param name="speed"></param>
    private void rot(float speed)
    {
        // The target is the current position moved opposite to the pointer delta times speed.
        float tmpX = -m_axisX * speed;
        tmpX += MainCamera.gameObject.transform.localPosition.x;
        // Inside the bounds the smooth time is 0, so the camera follows the drag closely. Past a
        // bound it grows to one tenth of the overshoot: max_x2 = 20 with a target of 22 gives 0.2
        // s, so the pan lags there.
        if (tmpX > max_x2)
        {
            smoothTimex = System.Math.Abs(System.Math.Abs(tmpX) - System.Math.Abs(max_x2)) / 10;
        }
        else if (tmpX < max_x1)
        {
            smoothTimex = System.Math.Abs(System.Math.Abs(max_x1) - System.Math.Abs(tmpX)) / 10;
        }
        else
        {
            smoothTimex = 0;
        }
        float tmpY = -m_axisY * speed;
        tmpY += MainCamera.gameObject.transform.localPosition.y;
        if (tmpY > max_y2)
        {
            smoothTimey = System.Math.Abs(System.Math.Abs(tmpY) - System.Math.Abs(max_y2)) / 10;
        }
        else if (tmpY < max_y1)
        {
            smoothTimey = System.Math.Abs(System.Math.Abs(max_y1) - System.Math.Abs(tmpY)) / 10;
        }
        else
        {
            smoothTimey = 0;
        }
        
        
        // The target may overshoot each bound by at most 3 units; myOnMouseUp pulls it back.
        if (tmpX < max_x1 - 3)
        {
            tmpX = max_x1 - 3;
        }
        if (tmpX > max_x2 + 3)
        {
            tmpX = max_x2 + 3;
        }
        if (tmpY < max_y1 - 3)
        {
            tmpY = max_y1 - 3;
        }
        if (tmpY > max_y2 + 3)
        {
            tmpY = max_y2 + 3;
        }
        targetVector3 = new Vector3(tmpX, tmpY, 0);

    }
}
