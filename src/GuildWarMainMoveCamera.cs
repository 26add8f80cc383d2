/*
 * Pans this object along x when the player drags across the city view, and only after
 * MajorCityClick reports that its adjustment is done. Update reads the mouse on Windows and macOS
 * and a single touch on other platforms. Pressing records where the drag began, dragging moves
 * targetVector3, and releasing limits the target to the range -100 to 100; a release that was a tap
 * hands the model under the pointer to MajorCityClick by name. Every frame SmoothDamp
 * moves the x position toward targetVector3.x. MajorMoveto can set the same target from the name
 * table, so a drag and a jump share one target.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildWarMainMoveCamera : MonoBehaviour
{
	private float m_axisX;

	private float m_axisY;

	private bool isOperateMain;

	private Vector3 m_tempV3 = Vector3.zero;

	private GameObject m_tempClick;

	private MajorCityClick m_majorCityClick;

	private float m_currTime;

	private bool isMove;

	private bool isHaveUI;

	private bool isCanDrag;

	private float main_axisY;

	public bool Draydetber;

	public Vector3 targetVector3;

	public float smoothTime = 0.3f;

	private float xVelocity;

	/// <summary>
	/// Maps a model name to the value MajorMoveto copies into targetVector3; only x is nonzero,
	/// within -100 to 100.
	/// </summary>
	public Dictionary<string, Vector3> NameToRotation;

	public float m_speed;

	public GuildWarMainMoveCamera()
	{
		Dictionary<string, Vector3> dictionary = new Dictionary<string, Vector3>();
		dictionary.Add("procedure_need_fight", new Vector3(0f, 0f, 0f));
		dictionary.Add("procedure_need_team", new Vector3(72f, 0f, 0f));
		dictionary.Add("procedure_need_trial", new Vector3(100f, 0f, 0f));
		dictionary.Add("procedure_need_recruit", new Vector3(20f, 0f, 0f));
		dictionary.Add("procedure_need_arena", new Vector3(-31f, 0f, 0f));
		dictionary.Add("procedure_need_armyGroup", new Vector3(46f, 0f, 0f));
		dictionary.Add("procedure_need_refiningAndChemicals", new Vector3(-100f, 0f, 0f));
		dictionary.Add("procedure_need_shop", new Vector3(-10f, 0f, 0f));
		dictionary.Add("procedure_need_mount", new Vector3(48f, 0f, 0f));
		dictionary.Add("procedure_need_rank", new Vector3(100f, 0f, 0f));
		dictionary.Add("procedure_need_battle", new Vector3(-68f, 0f, 0f));
		dictionary.Add("procedure_need_crusade", new Vector3(-80f, 0f, 0f));
		dictionary.Add("procedure_need_PeakArena", new Vector3(-70f, 0f, 0f));
		NameToRotation = dictionary;
	}

	private void Start()
	{
		m_majorCityClick = base.gameObject.GetComponent<MajorCityClick>();
		// The handler is attached before Init runs, so openDrag still runs if Init raises the
		// event during that call.
		m_majorCityClick.adjustCompleteEvent += openDrag;
		m_majorCityClick.Init();
	}

	private void openDrag()
	{
		// SetTweenCol runs only when the main scene window and its component both exist, but the
		// static flag and the drag switch are set either way.
		if (Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject != null && Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>() != null)
		{
			Game.GetUIManager().GetWnd(MainSceneWnd.NAME).WndRootGameobject.GetComponent<MainSceneWndComponent>().SetTweenCol();
		}
		MainSceneWndComponent.TweenColbol = true;
		isCanDrag = true;
	}

	private void Update()
	{
		if (isCanDrag)
		{
			if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
			{
				if (Input.GetMouseButtonDown(0))
				{
					myOnMouseDown();
				}
				if (isOperateMain)
				{
					myOnMouseDrag();
					// On desktop the drag step runs every frame while the button is held, and a
					// frame without movement clears isMove.
					if (m_axisX.Equals(0f) && m_axisY.Equals(0f))
					{
						isMove = false;
					}
				}
			}
			else if (Input.touchCount > 0 && Input.touchCount == 1)
			{
				if (Input.GetTouch(0).phase == TouchPhase.Began)
				{
					myOnMouseDown();
				}
				if (isOperateMain && Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					myOnMouseDrag();
				}
			}
			// The release check uses only the mouse button, so on touch platforms it depends on
			// Unity turning touches into mouse events.
			if (Input.GetMouseButtonUp(0))
			{
				myOnMouseUp();
			}
			// This runs every frame once dragging is on; when rot has set smoothTime to 0, the
			// object follows the finger at once.
			base.transform.position = new Vector3(Mathf.SmoothDamp(base.transform.position.x, targetVector3.x, ref xVelocity, smoothTime), base.transform.position.y, base.transform.position.z);
		}
	}

	private void myOnMouseDown()
	{
		isHaveUI = UI3DButton.isHandClickUI(null);
		// Presses that land on UI are ignored and do not start a drag.
		if (!isHaveUI)
		{
			isOperateMain = true;
			isMove = false;
			// A running iTween on this object is removed so that it does not fight the drag.
			if (base.gameObject.GetComponent<iTween>() != null)
			{
				Object.Destroy(base.gameObject.GetComponent<iTween>());
			}
			// Despite its name, main_axisY holds the x position where the drag began; the drag
			// step compares against it.
			main_axisY = base.transform.localPosition.x;
			Draydetber = false;
			m_axisX = 0f;
			m_axisY = 0f;
			m_tempClick = UI3DButton.GetRayModel(500f);
			m_currTime = Time.time;
		}
	}

	private void myOnMouseDrag()
	{
		if (!isMove)
		{
			isMove = true;
		}
		// Mouse X is negated, and only the larger of the two axis changes is kept for this frame.
		m_axisX = 0f - Input.GetAxis("Mouse X");
		m_axisY = Input.GetAxis("Mouse Y");
		if (Mathf.Abs(m_axisX) > Mathf.Abs(m_axisY))
		{
			m_axisY = 0f;
		}
		else
		{
			m_axisX = 0f;
		}
		// Once x moves more than 1.05 from where the press began, in either direction, the gesture
		// counts as a drag, and the release raycast is skipped.
		if (base.transform.localPosition.x < main_axisY && (double)(main_axisY - base.transform.localPosition.x) > 1.05)
		{
			Draydetber = true;
		}
		if (base.transform.localPosition.x > main_axisY && (double)(base.transform.localPosition.x - main_axisY) > 1.05)
		{
			Draydetber = true;
		}
		rot(m_speed);
	}

	/// <summary>
	/// Unless the selected city object's x rotation is exactly 5, this stops its tweens and snaps
	/// its rotation to the TweenRotation end value and its position to m_camera34Pos, then turns
	/// dragging back on.
	/// </summary>
	private void myOnMouseUp1()
	{
		if (m_majorCityClick.m_majorSelectObject.transform.localEulerAngles.x != 5f)
		{
			m_majorCityClick.m_majorSelectObject.GetComponent<TweenRotation>().enabled = false;
			if (m_majorCityClick.m_majorSelectObject.GetComponent<iTween>() != null)
			{
				Object.Destroy(m_majorCityClick.m_majorSelectObject.GetComponent<iTween>());
			}
			m_majorCityClick.m_majorSelectObject.transform.localEulerAngles = m_majorCityClick.m_majorSelectObject.GetComponent<TweenRotation>().to;
			m_majorCityClick.m_majorSelectObject.transform.localPosition = m_majorCityClick.m_camera34Pos;
		}
		openDrag();
	}

	private void myOnMouseUp()
	{
		if (isOperateMain)
		{
			isOperateMain = false;
			// The target is limited to the range -100 to 100. Inside that range the last frame's
			// movement carries on: at x 40 with m_axisX of -2 the target becomes 42, and at x 130
			// it becomes 100.
			float targetX = base.gameObject.transform.localPosition.x;
			if (base.gameObject.transform.localPosition.x > 100f)
			{
				targetX = 100f;
			}
			else if (base.gameObject.transform.localPosition.x < -100f)
			{
				targetX = -100f;
			}
			else
			{
				targetX -= m_axisX;
			}
			targetVector3 = new Vector3(targetX, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
			smoothTime = 0.3f;
		}
		// A press shorter than 0.1 seconds counts as a tap even if it moved.
		if (Time.time - m_currTime <= 0.1f)
		{
			isMove = false;
		}
		if (isMove)
		{
			isMove = false;
		}
		else if (!isHaveUI && !Draydetber)
		{
			m_tempClick = UI3DButton.GetRayModel(500f);
			if (m_tempClick != null)
			{
				m_majorCityClick.OnClickModelByName(m_tempClick.name);
			}
		}
	}

	/// <summary>
	/// Target x is eulerAngles.y minus m_axisX * speed, plus the current x. Inside the range -100
	/// to 100 smoothTime is 0, so the object follows the finger; beyond it the easing slows with
	/// the overshoot. With y rotation 0, m_axisX -1, speed 2 and x 95, the target is 97 and the
	/// object follows at once; a target of 110 gives smoothTime (110 - 100) / 50 = 0.2.
	/// </summary>
	private void rot(float speed)
	{
		float targetX = base.transform.eulerAngles.y - m_axisX * speed;
		targetX += base.gameObject.transform.localPosition.x;
		if (targetX > 100f)
		{
			smoothTime = (targetX - 100f) / 50f;
		}
		else if (targetX < -100f)
		{
			smoothTime = (0f - (targetX + 100f)) / 50f;
		}
		else
		{
			smoothTime = 0f;
		}
		targetVector3 = new Vector3(targetX, base.gameObject.transform.localPosition.y, base.gameObject.transform.localPosition.z);
	}

	/// <summary>
	/// Takes off at most one full turn, maps angles above 180 to negative values, then clamps: 370
	/// becomes 10, and 200 becomes -160 before the clamp.
	/// </summary>
	private float clampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		if (angle > 180f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}

	/// <summary>
	/// Sets the pan target from the table and returns the named object's screen point. If no active
	/// object has that name, or the name is not in the table, it returns Vector3.zero and leaves
	/// the target unchanged.
	/// </summary>
	public Vector3 MajorMoveto(string modelName)
	{
		GameObject model = GameObject.Find(modelName);
		if (model != null && NameToRotation.ContainsKey(modelName))
		{
			targetVector3 = NameToRotation[modelName];
			return Camera.main.WorldToScreenPoint(model.transform.position);
		}
		return Vector3.zero;
	}
}
