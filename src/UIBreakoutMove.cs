/*
 * Pans and zooms an orthographic camera over a 2048-unit map and turns a tap that doesn't drag
 * into a click on a map object. Start1 must run first: it computes the pan bounds, finds the
 * camera and enables dragging. Update then routes input as follows. A press records the camera's
 * start position. A drag moves targetVector3 through rot. A release adds a fling and clamps the
 * result. Every frame the camera eases toward targetVector3 with SmoothDamp. Zooming through
 * setCamPos changes the orthographic size and recomputes the bounds.
 */
using UnityEngine;
using SanGuo.DB;
using System;
public class UIBreakoutMove : MonoBehaviour {

	public HRSceneBreakoutWndComponent mHRSceneBreakoutWndComponent;
	
	public float Up;//上边界
	public float Down; //下边界
	public float Left; //左边界
	public float Right; //右边界
	
	public float smoothTimex;  //平滑时间
	public float smoothTimey;  //平滑时间
	public float MoveSpeed; //转动速度
	
	public Vector3 targetVector3; //目标点
	
	public float m_maxDist = 10f; //最大距离
	public float m_minDist = 6f; //最小距离
	
	/// <summary>
	/// Starts as the zoom value Start1 uses for its bounds, then copies the camera's orthographic
	/// size after each zoom step.
	/// </summary>
	public float m_currDist = 1.2f;
	public float sflo = 1;
	public float sfloX=10;
	public float sfloY=10;
	
	
	Vector2 oldPosition1 = Vector2.zero;
	Vector2 oldPosition2 = Vector2.zero;
	
	public GameObject MainCamera;//主相机
	public bool isCanDrag;//是否能操作
	
	private float xVelocity;  
	private float yVelocity;  
	bool isOperateMain = false;//主屏是否点中操作
	
	float MainfieldOfViewLess = 50;//主相机偏移减少量
	
	float main_axisX;//主相机坐标X//
	float main_axisY; //主相机坐标Y//
	
	bool Draydetber=true;          //判断是否拖起地图
	
	
	float m_axisX;
	float m_axisY;
	
	bool isHaveUI=false;
	bool cantMove=false;
	
	GameObject m_tempClick;
	
    public void Start1() { 
		UIRoot r = FindObjectOfType<UIRoot>();
		// h converts screen pixels to UI root units, so HH and WW give the screen size in UI
		// units. Each bound is half of what remains of the 2048 map after subtracting the view
		// span. Example: activeHeight 640 on a 1280x720 screen gives h≈0.889, HH=640 and WW=1138.
		// At zoom 1.2, Up=(2048-768)/2=640 and Right=(2048-1365.6)/2=341.2.
		float h = (float)r.activeHeight/(float)Screen.height;
		int HH = Mathf.CeilToInt(Screen.height * h);
		int WW = Mathf.CeilToInt(Screen.width * h);
		Up = (2048-(HH * m_currDist))/2;
		Down = -(2048-(HH * m_currDist))/2;
		Left = -(2048-(WW * m_currDist))/2;
		Right =	(2048-(WW * m_currDist))/2;
		isCanDrag = true;
		MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(gameObject,"GameObject/MainCamera").gameObject;
		targetVector3 = MainCamera.gameObject.transform.localPosition;
		
    }  
	
	// Update is called once per frame
	void Update () {
		
	  if(isCanDrag)
		{
		// Android, iOS and Windows use the mouse and wheel path. The touch branch runs only on
		// other platforms.
		if(Application.platform == RuntimePlatform.Android||Application.platform == RuntimePlatform.IPhonePlayer||Application.platform == RuntimePlatform.WindowsPlayer||Application.platform == RuntimePlatform.WindowsEditor)
		{ //开始地图操作
	       	// Scrolling up shrinks the orthographic size (zooms in) while it is above m_minDist.
	       	// Scrolling down grows it while it is below m_maxDist.
	       	if (Input.GetAxis("Mouse ScrollWheel") > 0) 
			{
				if (m_currDist > m_minDist)
				setCamPos(true);				
			}
			else if (Input.GetAxis("Mouse ScrollWheel") < 0)
			{
				if (m_currDist < m_maxDist)
				setCamPos(false);
			}
			
			if (Input.GetMouseButtonDown(0)) 
			{
				myOnMouseDown();
            }
		
			//移动及结束触发处理
			
			if(isOperateMain) //主屏操作
            {
                myOnMouseDrag();     
            }
		}
		else
		{//开始地图操作
	       	if (Input.touchCount > 1) 
			{
					// A pinch zooms in when the fingers spread and zooms out otherwise, judged
					// against the finger positions stored from the previous moved frame, or from
					// the frame a finger of the pair landed.
					if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
					{
						oldPosition1 = Input.GetTouch(0).position;
						oldPosition2 = Input.GetTouch(1).position;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
					{	//双指操作放大缩小
						 Vector2 nowPosition1 = Input.GetTouch(0).position;
                       	 Vector2 nowPosition2 = Input.GetTouch(1).position;
						if (isEnlarge(oldPosition1, oldPosition2, nowPosition1, nowPosition2))
                      		 {
								if (m_currDist > m_minDist)
									setCamPos(true);
							
                       		 }
							else
							{
								if (m_currDist < m_maxDist) 
                      		 		 setCamPos(false);
							}
                          
						 // These positions are stored for comparison on the next frame.
						 oldPosition1 = nowPosition1;
                       	 oldPosition2 = nowPosition2;
					}
			}
				//只有单点有触发时，才会产生移动功能
				else if (Input.touchCount > 0&&Input.touchCount==1) {
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
					myOnMouseDown();
					}
					if (isOperateMain)   //主屏操作
					{
						if (Input.GetTouch(0).phase == TouchPhase.Moved)
						{
							myOnMouseDrag(); 
						}
					}
				}
		}
		//结束地图移动事件
      	   if(Input.GetMouseButtonUp(0)) 
			{
				myOnMouseUp();
			}
		//平滑地图移动
			MainCamera.transform.localPosition = new Vector3(  
               Mathf.SmoothDamp( MainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, smoothTimex),   
               Mathf.SmoothDamp( MainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, smoothTimey),   
               0  
        	);  
		}
		else
		{
		}

    }
	
	/// <summary>
	/// Moves the target opposite to the pointer delta, so the map follows the finger. The new
	/// target is clamped to the bounds widened by SetAddRoApp. The smoothing time is set
	/// proportional to how far the unclamped point overshot the edge, so overshoot eases back
	/// slowly. Example: an edge at 341.2 and x=361.2 give smoothTimex=2. Inside the bounds the
	/// smoothing time is 0.
	/// </summary>
	void rot(float speed) {
		
        float x = 0 - m_axisX * speed;
		x+= MainCamera.transform.localPosition.x;
		if(x>Right+SetAddRoApp(true,false)){
			smoothTimex=(System.Math.Abs((System.Math.Abs(x))-System.Math.Abs((Right+SetAddRoApp(true,false)))))/10;
		}else if(x<Left+SetAddRoApp(false,false)){
			smoothTimex=(System.Math.Abs((System.Math.Abs(x))-System.Math.Abs((Left+SetAddRoApp(false,false)))))/10;
		}else{
			smoothTimex=0;
		}
		
		
		float y = 0 - m_axisY * speed;
		y+= MainCamera.transform.localPosition.y;
		if(y>Up+SetAddRoApp(true,true)){
			smoothTimey=(System.Math.Abs((System.Math.Abs(y))-System.Math.Abs((Up+SetAddRoApp(true,true)))))/10;
		}else if(y<Down+SetAddRoApp(false,true)){
			smoothTimey=(System.Math.Abs((System.Math.Abs(y))-System.Math.Abs((Down+SetAddRoApp(false,true)))))/10;
		}else{
			smoothTimey=0;
		}
		if(x>Right+SetAddRoApp(true,false)){
			x=Right+SetAddRoApp(true,false);
		}

		if(x<Left+SetAddRoApp(false,false)){
			x=Left+SetAddRoApp(false,false);
		}

		if(y>Up+SetAddRoApp(true,true)){
			y=Up+SetAddRoApp(true,true);
		}

		if(y<Down+SetAddRoApp(false,true)){
			y=Down+SetAddRoApp(false,true);
		}
		targetVector3 = new Vector3(x,y, 0f);    		
    }
	
	/// <summary>
	/// Extra margin added to a bound. It is 0 while the orthographic size is below 10. Otherwise
	/// the span (vertical, or horizontal plus sfloY) is scaled by sfloX and by
	/// 1-(10+sflo)/(sflo+size). That factor is 0 at size 10 and about 0.154 at size 12 with sflo 1.
	/// bol picks the positive (upper or right) or negative side.
	/// </summary>
	float SetAddRoApp(bool bol,bool up)
	{
		if(MainCamera.GetComponent<Camera>().orthographicSize<10){
			return 0;
		}
		float h=0;
		if(up){
			h=Up-Down;
		}else{
			h=(Right-Left)+sfloY;
		}
		h=h*sfloX;
		if(bol)
		{
			return h*(1-((10+sflo)/(sflo+MainCamera.GetComponent<Camera>().orthographicSize)));
		}
		else
		{
			return 0-(h*(1-((10+sflo)/((sflo+MainCamera.GetComponent<Camera>().orthographicSize)))));
		}
	}
	
	//设置相机的远近  
    void setCamPos(bool isEnl) {  
        //通過鼠標的位移量設置相機的遠近值  
        float temp = isEnl ? -1 : 1;  
        // Each wheel or pinch event changes the size by 0.1.
        float delta = temp * 0.1f;  
        float clampedDelta = Mathf.Clamp (m_currDist+delta, m_minDist, m_maxDist) - m_currDist;  
        Camera cam = MainCamera.GetComponent<Camera>();  
        // The size changes by delta directly, and m_currDist is read back from the camera.
        cam.orthographicSize += delta;  
        m_currDist = cam.orthographicSize;
		// The bounds are recomputed with the new size, the same way Start1 computes them.
		UIRoot r = FindObjectOfType<UIRoot>();
		float h = (float)r.activeHeight/(float)Screen.height;
		int HH = Mathf.CeilToInt(Screen.height * h);
		int WW = Mathf.CeilToInt(Screen.width * h);
		Up = (2048-(HH * m_currDist))/2;
		Down = -(2048-(HH * m_currDist))/2;
		Left = -(2048-(WW * m_currDist))/2;
		Right =	(2048-(WW * m_currDist))/2;
		// rot re-clamps the target into the new bounds, offset by the last drag delta scaled by
		// 0.05.
		rot(0.05f);
		smoothTimey=0.05f;
		// The camera is placed on the target at once instead of easing, so a zoom step doesn't
		// drift.
		MainCamera.transform.localPosition = targetVector3;
    } 
	
    /// <summary>
    /// Compares squared distances, which avoids square roots. Returns true when the two fingers are
    /// farther apart than on the previous frame.
    /// </summary>
    private bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
      {
       //函数传入上一次触摸两点的位置，与本次触摸两点的位置计算出用户的手势  
       float leng1 = (oP1 - oP2).sqrMagnitude;
       float leng2 = (nP1 - nP2).sqrMagnitude;
	   return leng1 < leng2;		
      	}
	
	
	void myOnMouseDown()
	{
		// When the press lands on UI, map interaction doesn't start, but the camera start position
		// is still recorded.
		isHaveUI = UI3DButton.isHandClickUI(null);
		if(!isHaveUI)
		{
			// Removes any running iTween on this object so a new press takes over from it.
			if(gameObject.GetComponent<iTween>()!=null)
			{
				Destroy(gameObject.GetComponent<iTween>());
			}
			cantMove=false;
			Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			// RaycastAll returns every collider along the ray, so an object named OutNPC blocks
			// dragging and the release click even when other colliders are hit as well.
			RaycastHit[] hits = Physics.RaycastAll(ray);//通过点击射线取的碰撞体
			for (int i = 0 ; i < hits.Length;i++)
			{
				if(hits[i].transform.name=="OutNPC")
				{
					cantMove=true;
				}
			}
			// Any open enemy window is closed on each press that misses the UI.
			mHRSceneBreakoutWndComponent.CloseNPCWnd();
			isOperateMain = true; //主屏开始操作
			// The press counts as a tap until the camera moves more than 1.05 units from its
			// position at press.
			Draydetber=true;
            m_axisX = 0; 
            m_axisY = 0; 
			
		}
		main_axisX=MainCamera.transform.localPosition.x;  //获取主相机坐标X
		main_axisY=MainCamera.transform.localPosition.y; //获取主相机坐标Y
	}
	
	
	void myOnMouseDrag()
	{
		if(cantMove)
		{
			return;
		}
		
		// Mouse X and Mouse Y give the pointer movement since the last frame.
		m_axisX = Input.GetAxis(string.Format("Mouse X"));  //鼠标坐标只读参数X
		m_axisY = Input.GetAxis(string.Format("Mouse Y"));  //鼠标坐标只读参数Y
		
        // Any axis drift beyond 1.05 units from the press position turns the gesture into a drag,
        // so the release won't click a map object.
        if(MainCamera.transform.localPosition.x<main_axisX) 
		{
			if(main_axisX-MainCamera.transform.localPosition.x>1.05)
			{
				Draydetber=false;
			}
		}
		
		
		  if(MainCamera.transform.localPosition.x>main_axisX)  //计算主相机坐标X差
		  {
			if(MainCamera.transform.localPosition.x-main_axisX>1.05)
			{
				Draydetber=false;
			}
		  }
		  
		  
		   if(MainCamera.transform.localPosition.y<main_axisY)  //计算主相机坐标Y差
		   {
			if(main_axisY-MainCamera.transform.localPosition.y>1.05)
			{
			Draydetber=false;
			}
		    }
		
		  if(MainCamera.transform.localPosition.y>main_axisY)  //计算主相机坐标Y差
		   {
			if(MainCamera.transform.localPosition.y-main_axisY>1.05)
			{
			Draydetber=false;
			}
		   }
		
		rot(MoveSpeed);//拖动操作
	}


    void myOnMouseUp()
    {
		if(cantMove)
		{
			return;
		}
        if (isOperateMain)
        {
            isOperateMain = false; //完成主屏转动

					// A camera already outside the bounds has its target set to the edge.
					// Otherwise the last frame's delta is flung further, for example m_axisX 2
					// with MoveSpeed 3 moves x by -30. The result is then clamped.
					float x= MainCamera.gameObject.transform.localPosition.x;
					if(MainCamera.gameObject.transform.localPosition.x>Right+SetAddRoApp(true,false)){
						x=Right+SetAddRoApp(true,false);
					}else if(MainCamera.gameObject.transform.localPosition.x<Left+SetAddRoApp(false,false)){
						x=Left+SetAddRoApp(false,false);
					}
					else
					{
						x-= m_axisX * MoveSpeed*5;
					}
					
					float y= MainCamera.gameObject.transform.localPosition.y;
					if(MainCamera.gameObject.transform.localPosition.y>Up+SetAddRoApp(true,true))
					{
						y=Up+SetAddRoApp(true,true);
					}else if(MainCamera.gameObject.transform.localPosition.y<Down+SetAddRoApp(false,true))
					{
						y=Down+SetAddRoApp(false,true);
					}
					else
					{
						y-= m_axisY * MoveSpeed*5;
					}

					if(x>Right+SetAddRoApp(true,false)){
						x=Right+SetAddRoApp(true,false);
					}

					if(x<Left+SetAddRoApp(false,false)){
						x=Left+SetAddRoApp(false,false);
					}

					if(y>Up+SetAddRoApp(true,true)){
						y=Up+SetAddRoApp(true,true);
					}

					if(y<Down+SetAddRoApp(false,true)){
						y=Down+SetAddRoApp(false,true);
					}
					
					targetVector3 = new Vector3(x,y, 0f);//松手目标点
					
			
					// The release fling eases in over 0.3 seconds on both axes.
					smoothTimex = 0.3f;//滑动时间
					smoothTimey = 0.3f;//滑动时间
			
            Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
                // Only a tap clicks, and it clicks the nearest collider hit by a single ray from
                // the release point.
                if (Draydetber&&Physics.Raycast(ray, out hit))
                {
                    OnClickModelByName(hit.collider.gameObject);
                }
        }
    }

    private void OnClickModelByName(GameObject obj)
    {
		//没点UI 执行地图NPC操作
        mHRSceneBreakoutWndComponent.DealClickUIButton(obj);
    }


    public double GetDistance(Vector3 p1, Vector3 p2)
    {
        // Distance in the XZ plane only; max minus min equals the absolute difference on each
        // axis.
        return System.Math.Sqrt(System.Math.Pow((double)(System.Math.Max(p1.x, p2.x) - System.Math.Min(p1.x, p2.x)), 2) + Math.Pow((double)(System.Math.Max(p1.z, p2.z) - System.Math.Min(p1.z, p2.z)), 2));
    }

}
