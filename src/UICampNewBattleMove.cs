/*
 * Controls the battle map camera and the map points. Update reads mouse input on desktop and touch
 * input elsewhere: a press outside UI starts a drag, each drag frame calls rot to set a clamped
 * targetVector3, and each zoom step changes the camera's orthographic size by one through
 * setCamPos. Every frame the camera eases toward targetVector3 with SmoothDamp, using per-axis
 * smooth times that rot and myOnMouseUp set. The bounds Up, Down, Left and Right widen with zoom
 * through SetAddRoApp, and a press that barely moved the camera is treated as a click and raycast
 * into the window component. DestroySign recolours the point labels, and moveToNext1 sends the
 * character along the drawn path.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UICampNewBattleMove : MonoBehaviour
{
    HRSceneCampNewBattleWndComponent mHRSceneCampNewBattleWndComponent;

    /// <summary>
    /// The children of this object are the map points, and each child's name must parse as a uint
    /// point id for DestroySign; controlPath gives the route for moveToNext1.
    /// </summary>
    public MajorNPCDrawPath paths;

    public Transform character;

    private Animation mAnimation;

    public float m_speed;

    /// <summary>
    /// One-shot trigger: when it is set true, the next Update starts a path move with m_speed as
    /// the time and clears the flag.
    /// </summary>
    public bool mov=false;

    /// <summary>
    /// Camera local-position bounds used while the orthographic size is below 10; SetAddRoApp
    /// widens them as the camera zooms out.
    /// </summary>
    public float Up;
    public float Down;
    public float Left;
    public float Right;

    /// <summary>
    /// Per-axis SmoothDamp times: 0 makes the camera reach the target almost at once, and larger
    /// values make it lag.
    /// </summary>
    public float smoothTimex = 0;
    public float smoothTimey = 0;

    public float MoveSpeed;

    /// <summary>
    /// The position the camera eases toward every frame.
    /// </summary>
    public Vector3 targetVector3 = new Vector3(0, 0, 0);

    public GameObject MainCamera;

    private bool isCanDrag = false;

    private float xVelocity = 0;
    private float yVelocity = 0;

    private bool isOperateMain;

    private float main_axisX;
    private float main_axisY;

    /// <summary>
    /// Stays true from the press until the camera has moved more than 1.05 units on either axis; on
    /// release it decides whether the press was a click.
    /// </summary>
    private bool Draydetber;

    public float m_maxDist = 10f;
    public float m_minDist = 6f;
    Vector2 oldPosition1 = Vector2.zero;
    Vector2 oldPosition2 = Vector2.zero;
    /// <summary>
    /// Holds the camera's orthographic size after each zoom step and gates zoom against m_minDist
    /// and m_maxDist; it starts at 10 whatever the camera's size is.
    /// </summary>
    float m_currDist = 10f;

    float m_axisX;
    float m_axisY;

    public float sflo = 1;

    public float sfloX = 10;
    public float sfloY = 10;

    bool isHaveUI = false;

    float MainfieldOfViewLess = 50;

    GameObject m_tempClick;

    void Start()
    {
        isCanDrag = true;
        MainCamera = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "GameObject/MainCamera").gameObject;
        mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(character.gameObject, "Mesh");
        mHRSceneCampNewBattleWndComponent = transform.parent.parent.GetComponent<HRSceneCampNewBattleWndComponent>();
        // Starting the target at the camera's own position keeps the first SmoothDamp from pulling
        // the camera to the origin.
        targetVector3 = MainCamera.gameObject.transform.localPosition;
    }

    void Update()
    {
        if (mov)
        {
            moveToNext1(m_speed);
            mov = false;
        }
        if (isCanDrag)
        {
            // Desktop builds use the scroll wheel and the mouse; every other platform uses pinch
            // and single touch.
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
            {
                // Scrolling up zooms in by one orthographic unit per frame while the size is above
                // the minimum, and scrolling down zooms out.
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

                if (Input.touchCount > 1)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began || Input.GetTouch(1).phase == TouchPhase.Began)
                    {
                        oldPosition1 = Input.GetTouch(0).position;
                        oldPosition2 = Input.GetTouch(1).position;
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                    {
                        Vector2 newP1 = Input.GetTouch(0).position;
                        Vector2 newP2 = Input.GetTouch(1).position;
                        // The stored positions are reset when a finger of the pair lands, so the
                        // first moving frame compares against the spread of this gesture.
                        if (isEnlarge(oldPosition1, oldPosition2, newP1, newP2))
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

                        oldPosition1 = newP1;
                        oldPosition2 = newP2;
                    }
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
            }
            // On touch platforms this relies on Unity turning touches into mouse events, which it
            // does by default.
            if (Input.GetMouseButtonUp(0))
            {
                myOnMouseUp();
            }
            // Runs every frame while dragging is allowed, even with no input, so the camera keeps
            // easing after release; z is always forced to 0.
            MainCamera.transform.localPosition = new Vector3(Mathf.SmoothDamp(MainCamera.transform.localPosition.x, targetVector3.x, ref xVelocity, smoothTimex),
                Mathf.SmoothDamp(MainCamera.transform.localPosition.y, targetVector3.y, ref yVelocity, smoothTimey), 0);
        }
    }

    /// <summary>
    /// Changing the character also finds its Mesh Animation again, which moveToNext1 uses to check
    /// whether a one-point route has already been reached.
    /// </summary>
    public void Changecharacter(Transform tran)
    {
        character = tran;
        mAnimation = PublicFunction.GetComponentByLocalPath<Animation>(character.gameObject, "Mesh");
    }

    /// <summary>
    /// Turns the last pointer delta into a new clamped target, moving opposite to the pointer so
    /// the map follows the finger. Past a bound the smooth time grows with the overshoot: with
    /// Right 20, no widening and tox 25, smoothTimex becomes 0.5 and the target is clamped to 20.
    /// </summary>
    private void rot(float speed)
    {
        float tox = 0 - (m_axisX) * speed;

        tox = tox + MainCamera.transform.localPosition.x;
        if (tox > Right + SetAddRoApp(true, false))
        {
            smoothTimex =
                System.Math.Abs((System.Math.Abs(tox) - System.Math.Abs(Right + SetAddRoApp(true, false)))) / 10;
        }
        else if (tox < Left + SetAddRoApp(false, false))
        {
            smoothTimex = System.Math.Abs((System.Math.Abs(Left + SetAddRoApp(false, false)) - System.Math.Abs(tox))) / 10;
        }
        else
        {
            smoothTimex = 0;
        }

        float toy = 0 - (m_axisY) * speed;

        toy = toy + MainCamera.transform.localPosition.y;
        if (toy > Up + SetAddRoApp(true, true))
        {
            smoothTimey =
                System.Math.Abs((System.Math.Abs(toy) - System.Math.Abs(Up + SetAddRoApp(true, true)))) / 10;
        }
        else if (toy < Down + SetAddRoApp(false, true))
        {
            smoothTimey = System.Math.Abs((System.Math.Abs(Down + SetAddRoApp(false, true)) - System.Math.Abs(toy))) / 10;
        }
        else
        {
            smoothTimey = 0;
        }

        if (tox > Right + SetAddRoApp(true, false))
        {
            tox = Right + SetAddRoApp(true, false);
        }
        if (tox < Left + SetAddRoApp(false, false))
        {
            tox = Left + SetAddRoApp(false, false);
        }
        if (toy > Up + SetAddRoApp(true, true))
        {
            toy = Up + SetAddRoApp(true, true);
        }
        if (toy < Down + SetAddRoApp(false, true))
        {
            toy = Down + SetAddRoApp(false, true);
        }

        targetVector3 = new Vector3(tox, toy, 0);
    }

    /// <summary>
    /// Returns how far a bound is pushed out at the current zoom: zero below size 10, otherwise
    /// span × sfloX × (1 − (10 + sflo)/(sflo + size)). The vertical span is Up − Down, and the
    /// horizontal span is Right − Left plus sfloY. bol true gives the positive shift for Right and
    /// Up; false gives the negative one for Left and Down. Example: size 11, sflo 1, Up − Down 6
    /// and sfloX 10 give 60 × 1/12 = 5. At size 10 the factor is 0, so the bounds meet the
    /// small-size case without a jump.
    /// </summary>
    float SetAddRoApp(bool bol, bool up) {

        if (MainCamera.GetComponent<Camera>().orthographicSize < 10)
            return 0;

        float mRoApp;
        if (up)
        {
            mRoApp = Up - Down;
        }
        else
        {
            mRoApp = Right - Left + sfloY;
        }
        mRoApp = mRoApp * sfloX;



        if (bol)
        {
            return mRoApp * (1 - ((10 + sflo) / (sflo + MainCamera.GetComponent<Camera>().orthographicSize)));
        }
        else
        {
            return -mRoApp * (1 - ((10 + sflo) / (sflo + MainCamera.GetComponent<Camera>().orthographicSize)));
        }
    }

    /// <summary>
    /// isEnl true shrinks the orthographic size by 1, which zooms in, and false grows it by 1;
    /// callers check m_currDist against the limits first.
    /// </summary>
    void setCamPos(bool isEnl)
    {
        int sign = isEnl ? -1 : 1;

        float speed = sign * 1;

        float maxd = Mathf.Clamp(m_currDist + speed, m_minDist, m_maxDist);
        float maxdist = maxd - m_currDist;

        Camera mapCam = MainCamera.GetComponent<Camera>();

        mapCam.orthographicSize += speed;

        m_currDist = mapCam.orthographicSize;

        // Re-clamps the target to the bounds for the new zoom using the last drag delta, then
        // snaps the camera there so it never sits outside the new limits.
        rot(0.05f);
        smoothTimey = 0.05f;
        MainCamera.transform.localPosition = targetVector3;
    }
    /// <summary>
    /// Compares squared distances, which keep the same order as the real distances without a square
    /// root.
    /// </summary>
    bool isEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)
    {
        float oldSqrLength = (oP1 - oP2).sqrMagnitude;
        float newSqrLength = (nP1 - nP2).sqrMagnitude;
        return oldSqrLength < newSqrLength;
    }




    void myOnMouseDown()
    {
        {
            // When the UI check reports a hit, the press leaves the map alone, but the press
            // position is still recorded.
            isHaveUI = UI3DButton.isHandClickUI(null);
            if (!isHaveUI)
            {
                if (gameObject.GetComponent<iTween>() != null)
                {
                    // Removing the iTween component stops any tween still moving this object, so
                    // the drag takes over.
                    Destroy(gameObject.GetComponent<iTween>());
                }
                isOperateMain = true;
                Draydetber = true;
                m_axisX = 0;
                m_axisY = 0;
            }
            main_axisX = MainCamera.transform.localPosition.x;
            main_axisY = MainCamera.transform.localPosition.y;
        }
    }

    void myOnMouseDrag()
    {
        {
            // Per-frame pointer deltas; rot uses them, and myOnMouseUp reuses the last pair for
            // the glide.
            m_axisX = Input.GetAxis(string.Format("Mouse X"));
            m_axisY = Input.GetAxis(string.Format("Mouse Y"));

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
            rot(MoveSpeed);
        }
    }

    void myOnMouseUp()
    {
        {
            if (isOperateMain)
            {
                isOperateMain = false;

                float smoothTarget = MainCamera.gameObject.transform.localPosition.x;

                if (MainCamera.gameObject.transform.localPosition.x > Right + SetAddRoApp(true, false))
                {
                    smoothTarget = Right + SetAddRoApp(true, false);
                }
                else if (MainCamera.gameObject.transform.localPosition.x < Left + SetAddRoApp(false, false))
                {
                    smoothTarget = Left + SetAddRoApp(false, false);
                }
                else
                {
                    // Inside the bounds the release glides on by five times the last drag step;
                    // outside them the target goes back to the nearest bound.
                    smoothTarget = smoothTarget - m_axisX * MoveSpeed * 5;
                }


                float smoothTarget1 = MainCamera.gameObject.transform.localPosition.y;
                if (MainCamera.gameObject.transform.localPosition.y > Up + SetAddRoApp(true, true))
                {
                    smoothTarget1 = Up + SetAddRoApp(true, true);
                }
                else if (MainCamera.gameObject.transform.localPosition.y < Down + SetAddRoApp(false, true))
                {
                    smoothTarget1 = Down + SetAddRoApp(false, true);
                }
                else
                {
                    smoothTarget1 = smoothTarget1 - m_axisY * MoveSpeed * 5;
                }

                if (smoothTarget > Right + SetAddRoApp(true, false))
                {
                    smoothTarget = Right + SetAddRoApp(true, false);
                }
                if (smoothTarget < Left + SetAddRoApp(false, false))
                {
                    smoothTarget = Left + SetAddRoApp(false, false);
                }

                if (smoothTarget1 > Up + SetAddRoApp(true, true))
                {
                    smoothTarget1 = Up + SetAddRoApp(true, true);
                }
                if (smoothTarget1 < Down + SetAddRoApp(false, true))
                {
                    smoothTarget1 = Down + SetAddRoApp(false, true);
                }


                targetVector3 = new Vector3(smoothTarget, smoothTarget1, 0);
                smoothTimex = 0.3f;
                smoothTimey = 0.3f;
                // A release that never moved the camera more than 1.05 units counts as a click,
                // and whatever collider the ray from the camera hits goes to the window
                // component's click handler.
                if (Draydetber)
                {
                    Ray ray = MainCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
                    RaycastHit hit;
                    if (Physics.Raycast(ray, out hit))
                    {
                        OnClickModelByName(hit.collider.gameObject);
                    }
                }
            }
        }
    }

    void OnClickModelByName(GameObject obj)
    {
        mHRSceneCampNewBattleWndComponent.DealClickUIButton(obj);
    }

    /// <summary>
    /// Refreshes the marks on every map point. Points missing from mMapPoinDic only lose their Can
    /// mark. Known points get their camp sprite, a shield when their camp is the player's camp, a
    /// red label, and a Battle mark when their status is 2. A point whose name matches an object in
    /// list gets a green label if it is in mSelfPointDic or mFriendPointDic and a yellow one
    /// otherwise, with Can shown and the shield hidden.
    /// </summary>
    public void DestroySign(List<GameObject> list)
    {
        Transform mT = paths.transform;
        for (int i = 0; i < mT.childCount; i++)
        {
            Transform mabc = mT.GetChild(i);
            Transform mShield = PublicFunction.GetComponentByLocalPath<Transform>(mabc.gameObject, "Shield");
            Transform mBattle = PublicFunction.GetComponentByLocalPath<Transform>(mabc.gameObject, "Battle");

            Transform mCan = PublicFunction.GetComponentByLocalPath<Transform>(mabc.gameObject, "Can");
            UISprite mCampSprite = PublicFunction.GetComponentByLocalPath<UISprite>(mabc.gameObject, "Camp/Camp");
            UILabel mLabel = PublicFunction.GetComponentByLocalPath<UILabel>(mabc.gameObject, "Label");

            mCan.gameObject.SetActive(false);
            if (mHRSceneCampNewBattleWndComponent.mPlayerCampNewBattleProxy.mMapPoinDic.ContainsKey(uint.Parse(mabc.name)))
            {
                mHRSceneCampNewBattleWndComponent.SetCampSignMap(mHRSceneCampNewBattleWndComponent.mPlayerCampNewBattleProxy.mMapPoinDic[uint.Parse(mabc.name)].camp, mCampSprite);
                mShield.gameObject.SetActive(mHRSceneCampNewBattleWndComponent.mPlayerProxy.playerBaseInfo.campID == mHRSceneCampNewBattleWndComponent.mPlayerCampNewBattleProxy.mMapPoinDic[uint.Parse(mabc.name)].camp);
                mLabel.color = new Color(1f, 0f, 0f);  //red color

                for (int u = 0; u < list.Count; u++)
                {
                    if (mabc.name == list[u].transform.name)
                    {
                        if (mHRSceneCampNewBattleWndComponent.mSelfPointDic.ContainsKey(uint.Parse(mabc.name)))
                        {
                            mLabel.color = new Color(0f, 1f, 0f);  //lvsezi
                        }
                        else if (mHRSceneCampNewBattleWndComponent.mFriendPointDic.ContainsKey(uint.Parse(mabc.name)))
                        {
                            mLabel.color = new Color(0f, 1f, 0f);  //lvsezi
                        }
                        else
                        {
                            mLabel.color = new Color(1f, 1f, 0f);  //huangsezi
                        }
                        mCan.gameObject.SetActive(true);
                        mShield.gameObject.SetActive(false);
                    }
                }

                mBattle.gameObject.SetActive(mHRSceneCampNewBattleWndComponent.mPlayerCampNewBattleProxy.mMapPoinDic[uint.Parse(mabc.name)].status == 2);
            }
        }
    }

    /// <summary>
    /// Distance in the XZ plane only, with y ignored; max minus min is the absolute difference on
    /// each axis.
    /// </summary>
    public double GetDistance(Vector3 p1, Vector3 p2)
    {
        return System.Math.Sqrt(System.Math.Pow((System.Math.Max(p1.x, p2.x) - System.Math.Min(p1.x, p2.x)), 2) + System.Math.Pow((System.Math.Max(p1.z, p2.z) - System.Math.Min(p1.z, p2.z)), 2));
    }


    /// <summary>
    /// Builds the character's route and passes it to UICharacter.DoFind with time; controlPath must
    /// hold at least one point because element 0 is read first.
    /// </summary>
    public void moveToNext1(float time)
    {
        int mIndex = 0;
        // Within 1 unit of the first control point the character starts there; otherwise its
        // current position goes first, so three control points give [character, c0, c1, c2].
        if (GetDistance(paths.controlPath[0].localPosition, character.transform.localPosition) < 1)
        {
            mIndex = 0;
        }
        else
        {
            mIndex = 1;
        }
        Vector3[] points = new Vector3[paths.controlPath.Length + mIndex];
        // A single-point route that the parent of the Mesh object already stands on only logs and
        // starts no move.
        if (paths.controlPath.Length == 1 && GetDistance(paths.controlPath[0].localPosition, mAnimation.transform.parent.localPosition) < 1)
        {
            Debug.Log("到达原点");
        }
        else if (points.Length > 0)
        {
            if (mIndex == 1)
            {
                points[0] = character.transform.localPosition;
            }
            for (var i = mIndex; i < paths.controlPath.Length + mIndex; i++)
            {
                points[i] = paths.controlPath[i-mIndex].localPosition;
            }
            for (int p = 0; p < points.Length; p++)
            {
                Debug.Log("执行 = " + points[p]);
            }
            character.GetComponent<UICharacter>().DoFind(points, time);
        }
    }


}
