/*
 * Pans and zooms this object's child "Main Camera" on a map. The mouse wheel or a two-finger pinch
 * changes the camera's field of view one degree per step. A press, drag and release with the mouse
 * or one finger moves targetVector3, and Update eases the camera toward it with Mathf.SmoothDamp.
 * Drags may run past the max_ bounds with slower easing, and a release beyond a bound pulls the
 * target back to it. A release whose camera never strayed more than 1.05 from the press point
 * counts as a tap and sends the ray-picked model to GuildWarMainWnd's view.
 */
using UnityEngine;
using System;

public class LegionMoveCamera3DMap : MonoBehaviour
{
    /// <summary>
    /// Scale from one frame's mouse axis delta to camera movement, used in rot and in the extra
    /// step added on release.
    /// </summary>
    public float m_speed;

    private float m_axisX;
    private float m_axisY;
    /// <summary>
    /// Local x and y bounds of the camera. As rot and myOnMouseUp compare them, max_x1/max_y1 are
    /// the low ends and max_x2/max_y2 the high ends.
    /// </summary>
    public float max_x1;
    public float max_x2;

    public float max_y1;
    public float max_y2;
    /// <summary>
    /// True from a press that did not land on UI until the next release; drags move the target only
    /// while it is set.
    /// </summary>
    private bool isOperateMain = false;

    private bool isCanDrag = true; //是否可以拖动  
    private Vector2 oldPosition1 = Vector2.zero; //两点触摸偏移量计算的字段  
    private Vector2 oldPosition2 = Vector2.zero;
    private float m_maxDist = 15.0f; //拉伸镜头最大值  
    private float m_minDist = -10.0f; //拉伸镜头最小值  
    /// <summary>
    /// Zoom counter, kept within m_minDist..m_maxDist. From the start value of 10 there are 20
    /// zoom-in steps and 5 zoom-out steps, so a starting field of view of 60 can range from 40 to
    /// 65.
    /// </summary>
    private float m_currDist = 10.0f; //默认值
    private float MainfieldOfViewLess = 100.0f;

    private bool isHaveUI = false;

    private float main_axisX;
    private float main_axisY;

    /// <summary>
    /// Tap flag. It is set on a press and cleared once the camera moves more than 1.05 from where
    /// the press began, so only a release without such a move picks a model.
    /// </summary>
    private bool Draydetber=false;

    private GameObject MainCamera;
    private float MainfieldOfView;

    private GameObject m_tempClick;
    private bool clickBtnMovebol;


    void Start()
    {
       
           MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "Main Camera").gameObject;
           targetVector3 = MainCamera.gameObject.transform.localPosition;

           Camera MainCameraData = PublicFunction.GetComponentByLocalPath<Camera>(this.gameObject, "Main Camera");
           MainfieldOfView = MainCameraData.fieldOfView;
       
    }

    /// <summary>
    /// Axis name suffixes and sign multipliers for the drag. With the defaults the deltas come from
    /// Unity's "Mouse X" and "Mouse Y" axes; a multiplier of -1 reverses that axis.
    /// </summary>
    public string xx = "X";
    public string yy = "Y";
    public int ddd1 = 1;
    public int ddd2 = 1;


    /// <summary>
    /// The point Update eases the camera toward. Start sets it to the camera's own position, so
    /// nothing moves until input comes.
    /// </summary>
    private Vector3 targetVector3;

    //smooth参数
    private float xVelocity;
    private float yVelocity;
    /// <summary>
    /// Smooth times for the easing. rot sets them from how far a drag overshoots the bounds, and a
    /// release resets them to 0.3 seconds.
    /// </summary>
    private float smoothTimex = 0.3f;
    private float smoothTimey = 0.3f;
    void Update()
    {

       

        // While this flag is set, input is ignored and the camera eases to the target. Once this
        // object's local x and y both match the target within 0.5 in absolute value, and
        // PlayerLegionCityBattleWnd is open with its component, clickBtn goes to DealClickUIButton
        // and the flag is cleared.
        if (clickBtnMovebol)
        {
			MainCamera.transform.localPosition = new Vector3 (Mathf.SmoothDamp(MainCamera.transform.localPosition.x, targetVector3.x, ref this.xVelocity, this.smoothTimex), Mathf.SmoothDamp(MainCamera.transform.localPosition.y, targetVector3.y, ref this.yVelocity, this.smoothTimey),0);
            if ((System.Math.Abs(System.Math.Abs(this.transform.localPosition.x) - System.Math.Abs(targetVector3.x)) < 0.5))
            {
                if ((System.Math.Abs(System.Math.Abs(this.transform.localPosition.y) - System.Math.Abs(targetVector3.y)) < 0.5)
                    && Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject != null)
                {
                    if (Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>() != null)
                    {
                        Game.GetUIManager().GetWnd(PlayerLegionCityBattleWnd.NAME).WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>().DealClickUIButton(clickBtn);
                        clickBtnMovebol = false;
                    }
                }
            }
        }
        else
        
            
            if (isCanDrag)
            {
              
                //PC上面  Application.platform 平台是 7   
                //windows 所有版本的平台标识是 2   
                //mac的标识是 0 和 1

                if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
                {
                    // Each frame with wheel movement changes the zoom by one step, and only while
                    // the counter is still inside its range.
                    if (Input.GetAxis("Mouse ScrollWheel") > 0)
                    { //鼠标滑轮放大  
                        if (m_currDist > m_minDist)
                        {
                            setCamPos(true);
                        }
                    }
                    else if (Input.GetAxis("Mouse ScrollWheel") < 0)
                    { //鼠标滑轮缩小  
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
                    if (Input.touchCount > 1)
                    { //多点触控事件  
                        // When a finger touches down, this only records both positions, so the
                        // next move compares against a fresh span.
                        if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                        {
                            oldPosition1 = Input.GetTouch(0).position;
                            oldPosition2 = Input.GetTouch(1).position;
                        }
                        else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                        { //移动两个手指时
                            Vector2 tempPosition1 = Input.GetTouch(0).position;
                            Vector2 tempPosition2 = Input.GetTouch(1).position;
                            // One zoom step is taken per frame in which either finger moves, in
                            // the direction of the span change; the new positions then become the
                            // baseline.
                            if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
                            { //拉伸镜头  
                                if (m_currDist > m_minDist)
                                {
                                    setCamPos(true);
                                }
                            }
                            else
                            { //收缩镜头  
                                if (m_currDist < m_maxDist)
                                {
                                    setCamPos(false);
                                }
                            }
                            oldPosition1 = tempPosition1;
                            oldPosition2 = tempPosition2;
                        }
                    }
                    else if (Input.touchCount > 0 && Input.touchCount == 1)
                    { //单点触控，用于滑动屏幕  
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
                // Release is read from mouse button 0 on every platform, touch included.
                if (Input.GetMouseButtonUp(0))
                {
                    myOnMouseUp();
                }

			MainCamera.transform.localPosition = new Vector3 (Mathf.SmoothDamp(MainCamera.transform.localPosition.x, targetVector3.x, ref this.xVelocity, this.smoothTimex), Mathf.SmoothDamp(MainCamera.transform.localPosition.y, targetVector3.y, ref this.yVelocity, this.smoothTimey),0);

            }
        
    }


    /** 
     * 设置摄像机位置和距离 
    */
    private void setCamPos(bool isEnl)
    {
        // Zooming in (isEnl) lowers the field of view by one degree and the counter by one;
        // zooming out raises both.
        float direction = (isEnl) ? -1 : 1;
        float step = direction * 1;
        float newDist = Mathf.Clamp((m_currDist + step), m_minDist, m_maxDist);
        Camera MainCameraData = PublicFunction.GetComponentByLocalPath<Camera>(this.gameObject, "Main Camera");
        MainCameraData.fieldOfView += step;
        m_currDist = newDist;
		float uiSize = 0;
        // Ratio of the starting to the current field of view, each plus 100. Going from 60 to 50
        // degrees gives 160 / 150, about 1.07. GuildWarMainWnd's view receives this through
        // SetUISize when that window is open.
        uiSize = (MainfieldOfView + MainfieldOfViewLess) / (MainCameraData.fieldOfView + MainfieldOfViewLess);
        if (Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject != null)
        {
            if (Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject.GetComponent<GuildWarMainWndComponent>() != null)
            {
                Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject.GetComponent<GuildWarMainWndComponent>().SetUISize(uiSize);
            }
        }
    }


    //判断两点触摸时候是放大还是缩小 放大返回true 缩小返回false  
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    { //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势  
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        { //放大手势  
            return true;
        }
        else
        { //缩小手势  
            return false;
        }
    }

    /**  
* 鼠标或手指按下  
*/
    void myOnMouseDown()
    {

        // A press that lands on UI starts nothing, so neither a drag nor a tap follows it.
        isHaveUI = UI3DButton.isHandClickUI(null);
        if (isHaveUI == false)
        {
            isOperateMain = true;
            if (this.gameObject.GetComponent<iTween>() != null)
            {
                Destroy(this.gameObject.GetComponent<iTween>());
            }
            main_axisX = MainCamera.transform.localPosition.x;
            main_axisY = MainCamera.transform.localPosition.y;

            Draydetber = true;
            m_axisX = 0;
            m_axisY = 0;
        }
    }
    void myOnMouseDrag()
    {

        // These are the mouse axis deltas of this frame; on touch devices the drag also reads
        // these, not the touch delta.
        m_axisX = ddd1 * Input.GetAxis(string.Format("Mouse {0}", xx));
        m_axisY = ddd2 * Input.GetAxis(string.Format("Mouse {0}", yy));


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

            // The target follows every drag frame; the checks above only decide whether the
            // release still counts as a tap.
            rot(m_speed);
      
    }
    void myOnMouseUp()
    {
        if (isOperateMain)
        {

            isOperateMain = false;
            float nextX = MainCamera.gameObject.transform.localPosition.x;
            // On release, a camera beyond a bound gets that bound as its target. Inside the
            // bounds, the last frame's delta is applied once more, so the camera glides one step
            // further.
            if (MainCamera.gameObject.transform.localPosition.x > max_x2)
            {
                nextX = (float)(max_x2);
            }
            else if (MainCamera.gameObject.transform.localPosition.x < max_x1)
            {
                nextX = (float)(max_x1);
            }
            else
            {
                nextX = nextX - m_axisX * m_speed;
            }


            float nextY = MainCamera.gameObject.transform.localPosition.y;
            if (MainCamera.gameObject.transform.localPosition.y > max_y2)
            {
                nextY = (float)(max_y2);
            }
            else if (MainCamera.gameObject.transform.localPosition.y < max_y1)
            {
                nextY = (float)(max_y1);
            }
            else
            {
                nextY = nextY - m_axisY * m_speed;
            }

            targetVector3 = new Vector3(nextX, nextY, 0);

            smoothTimex = 0.3f;
            smoothTimey = 0.3f;
            if (Draydetber)
            {
                // Only on a tap: a model hit by UI3DButton's ray pick is passed on.
                m_tempClick = UI3DButton.GetRayModel(1500f);
                

                if (m_tempClick != null)
                {
                    OnClickModelByName(m_tempClick);
                }
            }
         }
     }

    private GameObject clickBtn;
    private void OnClickModelByName(GameObject clickBtn1)
    {
        if (Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject != null)
        {
            if (Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject.GetComponent<GuildWarMainWndComponent>() != null)
            {
                // GuildWarMainWnd's view receives the picked model's GameObject name. Nothing
                // happens when that window is not open.
                Game.GetUIManager().GetWnd(GuildWarMainWnd.NAME).WndRootGameobject.GetComponent<GuildWarMainWndComponent>().MSGCityModel(clickBtn1.name);
                clickBtnMovebol = false;
            }
        }
    }

    private void rot(float speed)
    {

        // Example: a delta of 0.5, speed 2 and camera x 3 give a target x of 2. Past a bound, the
        // smooth time is the overshoot divided by 20, so a target of 7 against a max_x2 of 5 eases
        // over 0.1 seconds. Inside the bounds, a time of 0 lets the camera follow almost at once.
        float NextX = 0 - m_axisX * speed;
        NextX = NextX + MainCamera.gameObject.transform.localPosition.x;
        if (NextX > max_x2)
        {
            smoothTimex = (float)(System.Math.Abs(System.Math.Abs(NextX) - System.Math.Abs(max_x2)) / 20);
        }
        else if (NextX < max_x1)
        {
            smoothTimex = (float)(System.Math.Abs(System.Math.Abs(max_x1) - System.Math.Abs(NextX)) / 20);
        }
        else
        {
            smoothTimex = 0;
        }


        float NextY = 0 - m_axisY * speed;
        NextY = NextY + MainCamera.gameObject.transform.localPosition.y;

        if (NextY > max_y2)
        {
            smoothTimey = (float)(System.Math.Abs(System.Math.Abs(NextY) - System.Math.Abs(max_y2)) / 20);
        }
        else if (NextY < max_y1)
        {
            smoothTimey = (float)(System.Math.Abs(System.Math.Abs(max_y1) - System.Math.Abs(NextY)) / 20);
        }
        else
        {
            smoothTimey = 0;
        }

        targetVector3 = new Vector3(NextX, NextY, 0);
        }

}
