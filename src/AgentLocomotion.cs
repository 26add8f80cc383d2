/*
 * Drives the main-screen player character. Mouse or touch presses and drags are raycast into the
 * scene and turned into NavMeshAgent destinations, NPC selections or other-player selections, and
 * a fast swipe on release starts a half-second roll in one of eight directions. A coroutine loop
 * runs Locomotion_Stand or Locomotion_Move, chosen by name through locoState; it blends Idle and
 * Run from agent speed and, on arrival, calls OpenNPCWnd to open the window bound to the chosen
 * NPC. ChangeTransfiguration loads the character model and SetHeroModel installs it, rebinding
 * anim, Upanim and the head bone. The local position is stored per user ID in the static
 * mMainSelfVector, saved every half second and restored on enable or model reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;
using UnityEngine.AI;
using Debug = UnityEngine.Debug;

/// <summary>
/// 主界面角色
/// </summary>
public class AgentLocomotion : MonoBehaviour
{
    /// <summary>
    /// Last saved local position per userID. It is static, so it outlives disabling and re-creating
    /// this component. The ChangeTransfiguration coroutine seeds a zero entry for a new user,
    /// fiveSecondRuneverytime overwrites it every 0.5 s, and OnEnable and ChangeTransfiguration
    /// read it back.
    /// </summary>
    public static Dictionary<uint, Vector3> mMainSelfVector = new Dictionary<uint, Vector3>();

    /// <summary>
    /// Shown only while a roll is running (StartFlySignNum &gt; 0). Update dereferences it every
    /// frame before any null checks, so it must be assigned.
    /// </summary>
    public GameObject obj1;

    // 主界面场景
    public GameObject MainSceneModel;

    // 主界面鼠标
    public GameObject Mouse;

    /// <summary>
    /// Awake replaces whatever the inspector held with this object's own NavMeshAgent.
    /// </summary>
    public NavMeshAgent agent;
    /// <summary>
    /// Replaced by SetHeroModel with the Animation on the loaded model's "Mesh" transform. While it
    /// is null, Update ignores input and both locomotion states wait.
    /// </summary>
    public Animation anim;
    /// <summary>
    /// Secondary Animation, found under "S_actorMeshPosPoint" in the loaded model. Every Idle/Run
    /// crossfade on anim is mirrored here when it is set.
    /// </summary>
    public Animation Upanim;

    //跟踪物体
    public GameObject FollowObj;
    /// <summary>
    /// Name of the coroutine method AnimationStateMachine starts next. StartCoroutine(string) looks
    /// the method up by name, so the value must match "Locomotion_Stand" or "Locomotion_Move"
    /// exactly.
    /// </summary>
    private string locoState = "Locomotion_Stand";
    /// <summary>
    /// Field initializers run when the component is constructed, so this can still be null at that
    /// point. BuildScene retrieves the proxy again.
    /// </summary>
    private PlayerProxy mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

    //摄像机视角
    private CameraWay mCameraWay;

    //标志转身设置
    public bool mTurnHeadSign;
    /// <summary>
    /// Name of the clip found playing by AnimationStatename, refreshed on drag and while an idle
    /// show is checked.
    /// </summary>
    private string animnamenow;
    /// <summary>
    /// Set true whenever a click, drag or Settarget picks a destination, and false when movement
    /// ends or a UI, NPC or player click halts the character.
    /// </summary>
    private bool begin = false;

    //检查场景资源是否加载完成一遍
    public static bool hasLoadingSceneCompleted = false;

    //选中npc
    public EnumNPCChoose NowChooseNPC;

    /// <summary>
    /// Reference walking speed. Start resets it to 4 and derives run2AnimationSpeed = 8, so
    /// UpdateAnimationBlend switches to the fast run branch above (4 + 8) / 2 = 6 units per second.
    /// </summary>
    private float walkAnimationSpeed = 4f;

    /// <summary>
    /// Head bone named "Bip001 Head". TurnHead copies a look direction onto it. It is set to null
    /// when the model has an Upanim child, which turns head turning off.
    /// </summary>
    private Transform mTurnHead;
    /// <summary>
    /// Local position at the moment a roll starts. Each roll target is a fixed offset from this,
    /// not from the current position, so SmoothDamp converges on one point even as the transform
    /// moves.
    /// </summary>
    private Vector3 oldtransform;

    private GameObject heroModel;

    private GameObject heroModel1;
    /// <summary>
    /// Roll direction chosen by MathFandx from the swipe vector and consumed each frame by
    /// PlayerStartFly.
    /// </summary>
    private EnumFly mEnumFly;
    /// <summary>
    /// Mouse axis deltas read on release. Only their magnitude above 0.5 matters, as a test for a
    /// fast flick.
    /// </summary>
    private float m_axisX;
    private float m_axisY;
    /// <summary>
    /// Roll offset along one axis for straight rolls. At -6, an Up roll targets oldtransform.z - 6
    /// and a Down roll oldtransform.z + 6.
    /// </summary>
    private float Move_dan = -6;
    /// <summary>
    /// Per-axis offset for diagonal rolls. With -5 on both x and z, the diagonal distance is about
    /// 7.07, against 6 for a straight roll.
    /// </summary>
    private float Move_dou = -5;
    /// <summary>
    /// Clip name the current idle show plays. Locomotion_Stand polls its normalizedTime to know
    /// when the show ends.
    /// </summary>
    private string UpdateAnimationShowString;
    /// <summary>
    /// Start overwrites both smoothing values with 0.2, so inspector values have no effect.
    /// </summary>
    public float smoothTime = 0.3f;
    public float smoothTime1 = 0.3f;
    /// <summary>
    /// SmoothDamp velocity state for the roll: x or the single axis uses mFlyVelocity, and z on
    /// diagonals uses mFlyVelocity1. Both are zeroed when a roll starts so the previous roll's
    /// speed does not carry over.
    /// </summary>
    private float mFlyVelocity;
    private float mFlyVelocity1;
    /// <summary>
    /// Horizontal agent speed at or below this counts as standing, and Idle is played.
    /// </summary>
    private float speedThreshold = 0.1f;
    /// <summary>
    /// When true, Update moves toward FollowObj every frame with a stopping distance of 3.
    /// StopPlayerAction clears it.
    /// </summary>
    public bool StartFollow;
    /// <summary>
    /// Template that SetHandTime clones to drive head turning.
    /// </summary>
    public Transform HandLook;
    /// <summary>
    /// Live clone of HandLook. TurnHead copies its local rotation onto the head bone until Destroy
    /// removes it 2.5 s after creation.
    /// </summary>
    private GameObject HandLookOnce;
    /// <summary>
    /// Countdown in seconds to the next head-look clone. It is reset to 3 whenever the character is
    /// not running fast.
    /// </summary>
    private float HandLookTimes;
    /// <summary>
    /// True while an idle show clip is playing. Any click or move clears it, which Locomotion_Stand
    /// treats as cancelling the show.
    /// </summary>
    private bool isStartAnimationShow;
    /// <summary>
    /// Idle timer in seconds. -1 means disarmed, and 0 or more counts up in Update until it passes
    /// 5 and a show fires.
    /// </summary>
    private float StartAnimationShow;
    private int StartAnimationShowId;
    /// <summary>
    /// Remaining roll time. A swipe sets it to 0.5, and Update subtracts deltaTime each frame while
    /// calling PlayerStartFly.
    /// </summary>
    private float StartFlySignNum;
    private GameObject tempWeapon;
    private Vector3 target;
    /// <summary>
    /// Screen position at mouse down, compared with the release position to measure the swipe.
    /// </summary>
    private Vector3 ClickFlyVector;
    private float run2AnimationSpeed = 8f;
    /// <summary>
    /// Hero table keyed by playerPicID. It is searched after RoleAvatarDic, and RoleAvatarDic wins
    /// when both contain the ID.
    /// </summary>
    private Dictionary<int, Hero> Heroic;
    private Dictionary<int, RoleAvatar> RoleAvatarDic;

    private void Awake()
    {
        // Without a DBStore both lookup tables stay null, and BuildTransfiguration takes its
        // fallback branch.
        if (DBStore.instance != null)
        {
            Heroic = ((DBStore) DBStore.instance).HeroDic();
            RoleAvatarDic = ((DBStore) DBStore.instance).RoleAvatarDic();
        }
        agent = gameObject.GetComponent<NavMeshAgent>();
        // The agent will not cross off-mesh links on its own. It pauses at a link until code
        // completes the traversal.
        agent.autoTraverseOffMeshLink = false;
    }

    // Use this for initialization
    private void Start()
    {
        // The camera is found relative to the parent object, so this component expects to sit
        // beside a "MainCamera" child.
        mCameraWay =
            PublicFunction.GetComponentByLocalPath<CameraWay>(transform.parent.gameObject, "MainCamera");
        // These assignments override any inspector values each time Start runs.
        smoothTime = 0.2f;
        smoothTime1 = 0.2f;
        Move_dan = -6;
        Move_dou = -5;
        walkAnimationSpeed = 4;
        run2AnimationSpeed = walkAnimationSpeed*2;
        speedThreshold = 0.1f;
        // Unity calls OnEnable before Start, so on first activation this can follow a model build
        // already started by OnEnable. Each run clears the "Player" holder before loading.
        BuildTransfiguration();
    }


    /// <summary>
    ///     主界面场景碰撞体调整
    /// </summary>
    private void OnEnable()
    {
        // Failures anywhere in enable setup are logged and the remaining steps are skipped, rather
        // than stopping the component.
        try
        {
            StartAnimationShow = 0;
            AnimationSetup();
            // StartCoroutine runs the state machine up to its first yield immediately. Its reset
            // of StartAnimationShow to -1 takes effect before this method continues. Coroutines
            // stop when the object is disabled, so each enable starts a fresh loop.
            StartCoroutine(AnimationStateMachine());
            var playerRoot = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Player");
            // The model is rebuilt only if the "Player" holder is empty and player data exists,
            // which avoids reloading on every re-enable.
            if (playerRoot != null && playerRoot.childCount == 0 && mPlayerProxy != null &&
                mPlayerProxy.playerBaseInfo != null)
            {
                BuildTransfiguration();
            }
            //添加异常处理

            var player =
                PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(null,
                    "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/" + "UIOtherPlayers");
            if (player != null)
            {
                player.startsign = true;
            }
            // The scene pieces are activated again on every enable, a frame at a time.
            StartCoroutine(BuildScene());
            // Restores the position saved for this user before the object was last disabled.
            if (mMainSelfVector != null && mPlayerProxy != null && mPlayerProxy.playerBaseInfo != null &&
                mMainSelfVector.ContainsKey(mPlayerProxy.playerBaseInfo.userID))
            {
                gameObject.transform.localPosition = mMainSelfVector[mPlayerProxy.playerBaseInfo.userID];
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning("Some thing Error I dont know");
            Debug.LogException(e);
        }
    }

    private void Update()
    {
        #region 设置新手动作开关

        // The timer only counts while armed (0 or more). -1 leaves it frozen.
        if (StartAnimationShow >= 0)
        {
            StartAnimationShow += Time.deltaTime;
        }
        // Passing 5 seconds disarms the timer at -1 and starts one show. The int overload of
        // Random.Range excludes its upper bound, so the ID is 0 or 1.
        if (StartAnimationShow > 5 && StartAnimationShow != -1)
        {
            StartAnimationShow = -1;
            StartAnimationShowId = UnityEngine.Random.Range(0, 2);
            isStartAnimationShow = true;
            UpdateAnimationShow();
        }

        // During the roll the transform is moved directly each frame for 0.5 s, and obj1 is
        // visible only during that time.
        if (StartFlySignNum > 0)
        {
            StartFlySignNum -= Time.deltaTime;
            PlayerStartFly();
            obj1.gameObject.SetActive(true);
        }
        else
        {
            obj1.gameObject.SetActive(false);
        }

        #endregion

        // Until a model is installed, all pointer handling and following are skipped.
        if (anim == null)
        {
            return;
        }
        // Desktop players and editors skip the touch check. On other platforms, two or more
        // touches end this frame's pointer handling.
        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
        }
        else
        {
            if (Input.touchCount > 1)
            {
                return;
            }
        }
        // Each handler returns false to end this frame's work, which also skips the follow step
        // below. GetMouseButton is true on the press frame too, so both the down and drag handlers
        // run on that frame.
        if (Input.GetMouseButtonDown(0))
        {
            if (!OnClickMouseDown())
            {
                return;
            }
        }
        if (Input.GetMouseButton(0))
        {
            if (!OnClickMouseDrag())
            {
                return;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (!OnClickMouseUp())
            {
                return;
            }
        }

        #region 主角跟随npc

        if (StartFollow)
        {
            // Following keeps a 3-unit gap from the target. StopPlayerAction restores 0 for normal
            // walking.
            if (agent.stoppingDistance != 3)
            {
                agent.stoppingDistance = 3;
            }
            if (FollowObj != null)
            {
                SetDestination(FollowObj.transform.localPosition);
            }
        }
        #endregion
    }

    private void LateUpdate()
    {

        // mTurnHeadSign is true only in UpdateAnimationBlend's fast-run branch. This runs in
        // LateUpdate so the bone rotation lands after the Animation component has posed the
        // skeleton.
        if (mTurnHeadSign)
        {
            if (HandLookTimes >= 0)
            {
                HandLookTimes -= Time.deltaTime;
                // When the countdown crosses below zero, a new look clone is spawned and the next
                // interval is drawn.
                if (HandLookTimes < 0)
                {
                    SetHandTime();
                }
            }
            TurnHead();
        }
        else
        {
            // Outside fast running the look resets, so the first head turn comes 3 s after running
            // resumes.
            HandLookTimes = 3.0f;
            HandLookOnce = null;
        }
    }

    private bool OnClickMouseDown()
    {
        // While the guide has taken over navigation, clicks are ignored entirely.
        var guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy != null)
        {
            if (guideProxy.guidePath)
            {
                return false;
            }
        }
        if (Game.GetModuleJumpManager() != null)
        {
            // A manual click drops any pending module jump. OpenNPCWnd would otherwise follow that
            // jump instead of opening the NPC window.
            Game.GetModuleJumpManager().jumpInfo = null;
        }
        // A press on UI halts everything. Setting the destination to the current spot and stopping
        // the agent ends any walk in progress.
        if (UI3DButton.isHandClickUI())
        {
            NowChooseNPC = EnumNPCChoose.无;
            begin = false;
            StopPlayerAction();
            CloseAIFindWay();
            Debug.Log("OnClickMouseDown");
            SetDestination(transform.position);
            agent.isStopped = true;
            return false;
        }
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Unlike the drag ray, this raycast has no layer mask and no distance limit.
        if (Physics.Raycast(ray, out hit))
        {
            // The click effect and the swipe start point are recorded for every hit, whatever was
            // hit.
            OnClickOpenMouseDuang(hit.point);
            ClickFlyVector = Input.mousePosition;
            // The object named "Boss" opens the world boss window if the level requirement is met,
            // and shows the requirement message otherwise.
            if (hit.collider.transform.name.Equals("Boss"))
            {
                if (mPlayerProxy == null)
                {
                    Debug.LogWarning("PlayerProxy == null");
                    return false;
                }
                if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_WORLDBOSS))
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false, null);
                }
                else
                {
                    Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, 
                        string.Format(Game.GetLanguageByKey("SystemLockCode1000001"),((SanGuo.DB.DBStore) SanGuo.DB.DBStore.instance).getWorldBossBase(14).Value[0],Game.GetLanguageByKey("MainUI00053")));
                }
            }
            else if (hit.collider.transform.parent.name.Equals("Post"))
            {
                // Clicks on NPC objects under "Post" are ignored while a forced guide step is
                // active.
                var guideProxy1 = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
                if (guideProxy1 != null)
                {
                    if (guideProxy1.topForceGuideStep != null)
                    {
                        return false;
                    }
                }
                StopPlayerAction();
                // Adding 1000 to both sides cancels out, so this is the plain x distance. For
                // example, with the player at x = 3 and the NPC at x = 5, |1003 - 1005| = 2, which
                // is within 2.5.
                if (MathAbs(transform.localPosition.x + 1000 - (hit.transform.localPosition.x + 1000)) <= 2.5f)
                {
                    if (MathAbs(transform.localPosition.z + 1000 - (hit.transform.localPosition.z + 1000)) <= 2.5f)
                    {
                        // The NPC is identified by matching its GameObject name to an enum member
                        // name. An object named "NPC5" selects EnumNPCChoose.NPC5 and its window
                        // opens immediately because the player is already beside it.
                        foreach (EnumNPCChoose npc in Enum.GetValues(typeof (EnumNPCChoose)))
                        {
                            if (npc.ToString() == hit.transform.gameObject.name)
                            {
                                SetDestination(transform.position);
                                agent.isStopped = true;
                                NowChooseNPC = npc;
                                if (PublicFunction.ShowLogSign)
                                {
                                    Debug.Log("已经在当前点");
                                }
                                CloseAIFindWay();
                                begin = false;
                                OpenNPCWnd();
                                return false;
                            }
                        }
                    }
                }
                // Farther away, the player walks toward the NPC. The target is jittered by up to
                // ±2 on each axis, including height, before being snapped onto the NavMesh.
                begin = true;
                target = hit.point;
                target += new Vector3(UnityEngine.Random.Range(-2.0f, 2.0f), UnityEngine.Random.Range(-2.0f, 2.0f),
                    UnityEngine.Random.Range(-2.0f, 2.0f));
                // Storing the choice lets Locomotion_Move open the NPC window on arrival. If no
                // member name matches, NowChooseNPC keeps its previous value.
                foreach (EnumNPCChoose npc in Enum.GetValues(typeof (EnumNPCChoose)))
                {
                    if (npc.ToString() == hit.transform.gameObject.name)
                    {
                        NowChooseNPC = npc;
                    }
                }
                SetDestination(target);
                CloseAIFindWay();
            }
            else
            {
                // Clicking another player records it as FollowObj, opens that player's window and
                // halts the character in place.
                if (hit.collider.transform.parent.name.Equals("OtherPlayers"))
                {
                    var guideProxy1 = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
                    if (guideProxy1 != null)
                    {
                        if (guideProxy1.topForceGuideStep != null)
                        {
                            return false;
                        }
                    }
                    if (PublicFunction.ShowLogSign)
                    {
                        Debug.Log("点击到玩家" + hit.transform.gameObject.name);
                    }
                    FollowObj = hit.transform.gameObject;
                    PlayerOtherPlayersWnd.mOnClickOtherPlayerName = hit.transform.gameObject.name;
                    if (Game.GetUIManager() != null)
                    {
                        Game.GetUIManager().OpenWnd(PlayerOtherPlayersWnd.NAME, true, true);
                    }
                    SetDestination(transform.position);
                    agent.isStopped = true;
                    CloseAIFindWay();
                    begin = false;
                    return false;
                }
                // Ground clicks within 0.95 units in both x and z of the character are ignored.
                // For example, a player at (2, 0, 2) clicking (2.5, 0, 2.9) does not move.
                if (MathAbs(transform.localPosition.x + 1000 - (hit.point.x + 1000)) <= 0.95)
                {
                    if (MathAbs(transform.localPosition.z + 1000 - (hit.point.z + 1000)) <= 0.95)
                    {
                        return false;
                    }
                }
                StopPlayerAction();
                begin = true;
                target = hit.point;
                // Ground targets get ±2.5 random jitter on each axis before NavMesh snapping.
                // Clearing NowChooseNPC means arrival opens no window.
                target += new Vector3(UnityEngine.Random.Range(-2.5f, 2.5f), UnityEngine.Random.Range(-2.5f, 2.5f),
                    UnityEngine.Random.Range(-2.5f, 2.5f));
                NowChooseNPC = EnumNPCChoose.无;
                agent.isStopped = false;
                SetDestination(target);
                CloseAIFindWay();
            }
        }
        // true is also returned when the ray hits nothing, letting Update continue to the drag and
        // release checks.
        return true;
    }

    /// <summary>
    /// Runs every frame the button is held, including the press frame, and steers straight to the
    /// cursor without jitter.
    /// </summary>
    private bool OnClickMouseDrag()
    {
        var guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy != null)
        {
            if (guideProxy.guidePath)
            {
                return false;
            }
        }

        if (UI3DButton.isHandClickUI())
        {
            return false;
        }
        animnamenow = AnimationStatename(anim.gameObject);
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Hits on the layer named "test" are excluded. If no such layer exists, NameToLayer
        // returns -1 and C# masks the shift count to 31, so layer 31 is excluded instead.
        int _layermask = 1 << LayerMask.NameToLayer("test");
        _layermask = ~_layermask;
        if (Physics.Raycast(ray, out hit, 500.0f, _layermask))
        {
            if (MathAbs(transform.localPosition.x + 1000 - (hit.point.x + 1000)) <= 0.95)
            {
                if (MathAbs(transform.localPosition.z + 1000 - (hit.point.z + 1000)) <= 0.95)
                {
                    return false;
                }
            }
            StopPlayerAction();
            // The optional marker follows the cursor's ground point while dragging, and
            // OnClickMouseUp hides it.
            if (Mouse != null)
            {
                Mouse.SetActive(true);
                Mouse.transform.position = hit.point;
            }
            begin = true;
            target = hit.point;
                        
            // Dragging over an NPC under "Post" keeps the current NPC choice, and any other
            // surface clears it.
            if (!hit.collider.transform.parent.name.Equals("Post"))
            {
                NowChooseNPC = EnumNPCChoose.无;
            }
            SetDestination(target);
            CloseAIFindWay();
        }
        return true;
    }
    private bool OnClickMouseUp()
    {
        var guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy != null)
        {
            if (guideProxy.guidePath)
            {
                return false;
            }
        }

        #region 判断翻滚

        // The drag marker is hidden on every release, even when the guide blocks input.
        if (Mouse != null)
        {
            Mouse.SetActive(false);
        }
        // Mouse axes give this frame's pointer movement, so a roll needs the pointer still moving
        // faster than 0.5 on either axis at release. string.Format with no arguments returns its
        // input unchanged.
        m_axisX = 1.0f*Input.GetAxis(string.Format("Mouse X"));
        m_axisY = 1.0f*Input.GetAxis(string.Format("Mouse Y"));

        if (MathAbs(m_axisX) > 0.5 || MathAbs(m_axisY) > 0.5)
        {
            // No new roll starts until the current one has finished.
            if (StartFlySignNum <= 0)
            {
                //太短的距离不触发
                if (MathAbs(MathAbs(Input.mousePosition.x) - MathAbs(ClickFlyVector.x)) < 100)
                {
                    if (MathAbs(MathAbs(Input.mousePosition.y) - MathAbs(ClickFlyVector.y)) < 100)
                    {
                        if (PublicFunction.ShowLogSign)
                        {
                            Debug.Log("滑动距离太短，不触发翻滚");
                        }
                        return false;
                    }
                }
                if (UI3DButton.isHandClickUI())
                {
                    return false;
                }
                // The start point, duration and SmoothDamp velocities are fixed here and consumed
                // by PlayerStartFly over the next 0.5 s.
                oldtransform = transform.localPosition; //保存滑动前主角的位置
                StartFlySignNum = 0.5f;
                mFlyVelocity = 0;
                mFlyVelocity1 = 0;
                //计算滑动方向
                MathFandx(Input.mousePosition.x - ClickFlyVector.x, Input.mousePosition.y - ClickFlyVector.y);
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                // PlayerStartFly resets the destination to the current position every frame of the
                // roll, so this target is replaced starting with the next frame.
                if (Physics.Raycast(ray, out hit))
                {
                    if (MathAbs(MathAbs(transform.localPosition.x + 1000) - MathAbs(hit.point.x + 1000)) <= 0.95)
                    {
                        if (MathAbs(MathAbs(transform.localPosition.z + 1000) - MathAbs(hit.point.z + 1000)) <= 0.95)
                        {
                            return false;
                        }
                    }
                    SetDestination(hit.point);
                }
                // After a roll starts, false always ends the frame's input handling.
                return false;
            }
        }

        #endregion

        return true;
    }

    /// <summary>
    ///     停止当前角色所有动作
    /// </summary>
    private void StopPlayerAction()
    {
        // Cancels the idle show and following and resets the stopping distance. The agent's path
        // and NowChooseNPC are left as they are.
        isStartAnimationShow = false;
        StartFollow = false;
        agent.stoppingDistance = 0;
    }

    /// <summary>
    ///     点击地面显示特效
    /// </summary>
    private void OnClickOpenMouseDuang(Vector3 vec)
    {
        // Clones the "Duang" template next to itself for each click, places it at the hit point
        // and destroys the clone after one second.
        Transform clickEffectTemplate = PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject, "Duang");
        var clickEffect = Instantiate(clickEffectTemplate.gameObject);
        clickEffect.transform.parent = clickEffectTemplate.transform.parent;
        clickEffect.transform.localScale = clickEffectTemplate.transform.localScale;
        clickEffect.transform.position = vec;
        clickEffect.gameObject.SetActive(true);
        Destroy(clickEffect.gameObject, 1f);
    }

    ///动画set
    /// 
    private void AnimationSetup()
    {
        if (anim == null)
        {
            return;
        }
        // Run is placed on layer 1. SyncLayer(1) keeps the normalized times of layer-1 animations
        // in step. Idle then starts with every other clip stopped.
        anim["Run"].layer = 1;
        anim.SyncLayer(1);
        anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
        if (Upanim != null)
        {
            Upanim.CrossFade("Idle");
        }
    }

    private void BuildTransfiguration()
    {

        // Both tables are filled together in Awake, so checking Heroic also covers RoleAvatarDic.
        // mPlayerProxy and its playerBaseInfo must be non-null here.
        if (Heroic != null)
        {
            if (RoleAvatarDic.ContainsKey((int) mPlayerProxy.playerBaseInfo.playerPicID))
            {
                StartCoroutine(ChangeTransfiguration(false, RoleAvatarDic[(int)mPlayerProxy.playerBaseInfo.playerPicID].Model));
            }
            else if (Heroic.ContainsKey((int) mPlayerProxy.playerBaseInfo.playerPicID))
            {
                StartCoroutine(ChangeTransfiguration(false, Heroic[(int) mPlayerProxy.playerBaseInfo.playerPicID].Model));
            }
            else
            {
                Debug.Log("Heroic 不包含此角色，id =" + (int) mPlayerProxy.playerBaseInfo.playerPicID);
                // "0" tells the coroutine to resolve the model again once player data is ready.
                StartCoroutine(ChangeTransfiguration(false, "0"));
            }
        }
        else
        {
            Debug.LogWarning("Heroic == null");
            // Without the hero table this uses the immediate overload, passing "0" as the model
            // key.
            ChangeTransfiguration("0");
        }
    }
    ///机器人模型获取渲染器优化
    private void FindAndSetRenderer(GameObject obj)
    {
        // Inactive children are included. A SceneObjSetActive component is added only to renderer
        // objects that lack one, so repeated calls add no duplicates.
        Renderer[] renderers = obj.GetComponentsInChildren<Renderer>(true);
        foreach (Renderer rend in renderers)
        {
            if (rend.GetComponent<SceneObjSetActive>() == null)
            {
                rend.gameObject.AddComponent<SceneObjSetActive>();
            }
        }
    }
    /// <summary>
    ///     加载场景模型
    /// </summary>
    private IEnumerator BuildScene()
    {
        // Each "yield return 1" waits one frame, spreading scene activation over frames: base,
        // second model, NPCs, then renderer setup, then optional pieces.
        PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/Base")
            .gameObject.SetActive(true);
        yield return 1;
        PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "MainSceneModel1/MainSceneModel2")
            .gameObject.SetActive(true);
        yield return 1;
        PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject, "Post")
            .gameObject.SetActive(true);
        yield return 1;
        FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,
            "MainSceneModel1/Base").gameObject);
        yield return 1;

        FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,
            "Post").gameObject);
        yield return 1;

        FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,
            "MainSceneModel1/MainSceneModel2").gameObject);
        // The proxy is retrieved again here, and the bun state is requested only for a logged-in
        // player.
        mPlayerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if(mPlayerProxy != null && mPlayerProxy.isPlayerLogin){
            mPlayerProxy.SendReqGetBunState();
        }
        yield return 1;
        // Checks pieces "Wujian1" through "Wujian10" and skips any that are absent, spending two
        // frames on each one present.
        for (var i = 1; i < 11; i++)
        {
            if (PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,
                string.Format("MainSceneModel1/Wujian{0}", i)) != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,
                    string.Format("MainSceneModel1/Wujian{0}", i)).gameObject.SetActive(true);
                yield return 1;
                FindAndSetRenderer(PublicFunction.GetComponentByLocalPath<Transform>(MainSceneModel.gameObject,
                    string.Format("MainSceneModel1/Wujian{0}", i)).gameObject);
                yield return 1;
            }
        }

        // Static flag raised once every scene piece has been activated and prepared.
        hasLoadingSceneCompleted = true;
    }

    /// <summary>
    /// true hides every camera-tracked model by scaling it to zero without deactivating it. false
    /// sets the scale to exactly one, replacing any earlier scale.
    /// </summary>
    public void SetModleMask(bool bol)
    {
        if (mCameraWay != null)
        {
            for (var i = 0; i < mCameraWay.m_modelTransforms.Count; i++)
            {
                if (bol)
                {
                    mCameraWay.m_modelTransforms[i].localScale = Vector3.zero;
                }
                else
                {
                    mCameraWay.m_modelTransforms[i].localScale = Vector3.one;
                }
            }
        }
        else
        {
            Debug.LogWarning("mCameraWay == null");
        }
    }

    public void ChangeTransfiguration(string modol = null)
    {
        // This overload swaps these two model keys for others before loading. The coroutine
        // overload does not.
        if (modol == "Model1000")
        {
            modol = "Model1060";
        }
        if (modol == "Model1001")
        {
            modol = "Model1034";
        }
        // Applies the audio manager's mask and weather flags. mCameraWay must already be set,
        // because SetWeather is called without a null check.
        if (Game.GetAudioManager() != null)
        {
            SetModleMask(Game.GetAudioManager().isMaskPlayer);
            mCameraWay.SetWeather(Game.GetAudioManager().isWeather);
        }
        var player =
            PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(null,
                "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/UIOtherPlayers");

        if (player != null)
        {
            player.ChangeName();
        }
        // The holder is cleared now and again in SetHeroModel when the resource arrives, so an
        // earlier load cannot leave a second model behind.
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Player").gameObject;
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (Game.GetResourceManager() != null)
        {
            // With a resource manager the model loads through the SetHeroModel callback. Otherwise
            // the "Pet/3" template next to this object is cloned and handed to SetHeroModel
            // directly.
            Game.GetResourceManager().LoadResByKey(modol, SetHeroModel);
        }
        else
        {
            var tempHero =
                (GameObject)
                    Instantiate(PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.gameObject,
                            "Pet/" + 3).gameObject);
            if (PublicFunction.GetComponentByLocalPath<Transform>(tempHero.gameObject, "Mesh") != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(tempHero.gameObject, "Mesh").gameObject.SetActive(true);
            }
            tempHero.transform.parent = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Player");
            tempHero.transform.localPosition = Vector3.zero;
            tempHero.transform.localScale = Vector3.one;
            SetHeroModel(modol, tempHero);
            anim.enabled = true;
            tempHero = null;
            Debug.LogWarning("Game.GetResourceManager() == null");
        }
    }


    /// <summary>
    /// Each do-while yields at least once and rechecks one prerequisite per frame: proxy, base
    /// info, a nonzero picture ID and a nonzero user ID. The loading steps below therefore always
    /// run at least four frames later.
    /// </summary>
    public IEnumerator ChangeTransfiguration(bool bol, string modol = null)
    {
        do
        {
            yield return new WaitForSeconds(0.0f);
        } while (mPlayerProxy == null);
        do
        {
            yield return new WaitForSeconds(0.00f);
        } while (mPlayerProxy.playerBaseInfo == null);
        do
        {
            yield return new WaitForSeconds(0.00f);
        } while (mPlayerProxy.playerBaseInfo.playerPicID == 0);
        do
        {
            yield return new WaitForSeconds(0.0f);
        } while (mPlayerProxy.playerBaseInfo.userID == 0);

        if (mCameraWay == null)
        {
            mCameraWay = PublicFunction.GetComponentByLocalPath<CameraWay>(transform.parent.gameObject, "MainCamera");
        }
        // "0" resolves the model from the player's picture ID, with RoleAvatarDic first. If
        // neither table has it, a warning is logged and "0" is passed on as the key.
        if (modol == "0")
        {
            if (RoleAvatarDic.ContainsKey((int)mPlayerProxy.playerBaseInfo.playerPicID))
            {
                modol = RoleAvatarDic[(int)mPlayerProxy.playerBaseInfo.playerPicID].Model;
            }
            else if (Heroic.ContainsKey((int) mPlayerProxy.playerBaseInfo.playerPicID))
            {
                modol = Heroic[(int) mPlayerProxy.playerBaseInfo.playerPicID].Model;
            }
            else
            {
                Debug.LogWarning("modol Error + " + (int)mPlayerProxy.playerBaseInfo.playerPicID);
            }
        }
        // A user seen for the first time starts at the local origin.
        if (!mMainSelfVector.ContainsKey(mPlayerProxy.playerBaseInfo.userID))
        {
            print("初始化坐标 = 0");
            mMainSelfVector[mPlayerProxy.playerBaseInfo.userID] = Vector3.zero;
        }
        var player =
            PublicFunction.GetComponentByLocalPath<UIOtherPlayers>(null,
                "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/UIOtherPlayers");

        if (player != null)
        {
            player.ChangeName();
        }
        heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Player").gameObject;
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        // Unlike the other overload, this calls the resource manager without a null check.
        Game.GetResourceManager().LoadResByKey(modol, SetHeroModel);
        //重置主角坐标--需放在加载资源设置坐标之后
        gameObject.transform.localPosition = mMainSelfVector[mPlayerProxy.playerBaseInfo.userID];
        // Toggling the agent makes it re-attach to the NavMesh at the restored position instead of
        // keeping its old internal position.
        agent.enabled = false;
        agent.enabled = true;
        print("当前坐标a = " + transform.position);
        // Cancelling first means repeated model changes leave one repeating save. The save starts
        // immediately and repeats every 0.5 s.
        CancelInvoke("fiveSecondRuneverytime");
        InvokeRepeating("fiveSecondRuneverytime", 0, 0.5f);
    }

    /// <summary>
    /// Callback shaped for LoadResByKey. The id and userData arguments are not read. A null obj
    /// clears the holder and leaves anim and the head bone unchanged.
    /// </summary>
    private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
    {
        if (heroModel1 == null)
        {
            Debug.LogWarning("heroModel1 == null");
            return;
        }
        PublicFunction.DestoryTargeAllChildren(heroModel1);
        if (obj != null)
        {
            // The loaded asset is instantiated under the "Player" holder with zero rotation and
            // position and unit scale.
            var model = Instantiate(obj) as GameObject;
            model.transform.parent = heroModel1.transform;
            model.transform.localEulerAngles = new Vector3(0, 0, 0);
            model.transform.localScale = new Vector3(1, 1, 1);
            model.transform.localPosition = new Vector3(0, 0, 0);
            heroModel = model;
            if (heroModel == null)
            {
                Debug.LogWarning("heroModel == null");
                return;
            }
            // DestroyImmediate removes the model's capsule collider at once rather than at the end
            // of the frame.
            var mCollider = heroModel.GetComponent<CapsuleCollider>();
            if (mCollider != null)
            {
                DestroyImmediate(mCollider);
            }

            ////遮挡剔除
            FindAndSetRenderer(heroModel);
            // Every particle system in the model, inactive ones included, is switched off.
            var particles = heroModel.gameObject.GetComponentsInChildren<ParticleSystem>(true);
            foreach (var particle in particles)
            {
                if (particle == null)
                {
                    Debug.LogWarning("mCollider == null");
                    return;
                }

                particle.gameObject.SetActive(false);
            }
            var skinnedRenderers = heroModel.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (var skinnedRenderer in skinnedRenderers)
            {
                if (skinnedRenderer == null)
                {
                    Debug.LogWarning("mCollider == null");
                    return;
                }
                // Setting extents to 0.5 gives each skinned mesh a fixed 1×1×1 local bounding box
                // around its existing center.
                var bounds = skinnedRenderer.localBounds;
                bounds.extents = new Vector3(0.5f, 0.5f, 0.5f);
                skinnedRenderer.localBounds = bounds;
            }
            // The model must contain a "Mesh" transform with an Animation. The head bone is
            // searched from that transform's parent.
            anim = Util.FindTransformByName(heroModel.gameObject.transform, "Mesh").GetComponent<Animation>();
            mTurnHead = Util.FindTransformByName(anim.gameObject.transform.parent,
                "Bip001 Head");
            // If an Animation sits under "S_actorMeshPosPoint", it becomes Upanim and head turning
            // is disabled. When several match, the last one wins.
            Animation[] childAnimations = anim.gameObject.GetComponentsInChildren<Animation>(true);
            foreach (var childAnim in childAnimations)
            {
                if (childAnim.transform.parent.name == "S_actorMeshPosPoint")
                {
                    mTurnHead = null;
                    Upanim = childAnim;
                }
            }
        }
    }

    /// <summary>
    /// Repeats every 0.5 s and stores the current local position under the user ID, so a later
    /// enable or reload can restore it.
    /// </summary>
    private void fiveSecondRuneverytime()
    {
        if (mPlayerProxy != null && mPlayerProxy.playerBaseInfo != null)
        {
            mMainSelfVector[mPlayerProxy.playerBaseInfo.userID] = gameObject.transform.localPosition;
        }
    }

    #region 状态机

    private IEnumerator AnimationStateMachine()
    {
        isStartAnimationShow = false;
        StartAnimationShow = -1;
        // Each state runs to completion, and the loop then starts whichever state locoState names.
        // Unity stops this coroutine when the object is disabled.
        while (Application.isPlaying)
        {
            yield return StartCoroutine(locoState);
        }
    }

    private IEnumerator Locomotion_Stand()
    {
        // Waits frame by frame until a model with an Animation is installed.
        do
        {
            yield return new WaitForSeconds(0.0f);
        } while (anim == null);
        do
        {
            // Standing keeps head turning off and its timer reset.
            HandLookTimes = 3;
            mTurnHeadSign = false;
            if (isStartAnimationShow)
            {
                animnamenow = AnimationStatename(anim.gameObject);
                // While the show clip plays, this waits until it reaches 90% or a click cancels
                // the show. A completed show returns to Idle and re-arms the idle timer at 0.
                if (animnamenow == UpdateAnimationShowString)
                {
                    do
                    {
                        if (!isStartAnimationShow)
                        {
                            yield return null;
                        }
                        yield return new WaitForSeconds(0.0f);
                    } while (anim[UpdateAnimationShowString].normalizedTime < 0.9f && isStartAnimationShow);

                    if (isStartAnimationShow)
                    {
                        isStartAnimationShow = false;
                        anim.CrossFade("Idle");
                        if (Upanim != null)
                        {
                            Upanim.CrossFade("Idle");
                        }
                        StartAnimationShow = 0;
                        locoState = "Locomotion_Stand";
                    }
                    yield return null;
                }
                else
                {
                    UpdateAnimationBlend();
                }
            }
            else
            {
                UpdateAnimationBlend();
            }
            yield return new WaitForSeconds(0.0f);
        } while (agent.remainingDistance == 0 && !agent.pathPending);

        locoState = "Locomotion_Move";
        // Clears the stop flag that clicks set, so the new path is actually followed.
        agent.isStopped = false;
        yield return null;
    }

    private IEnumerator Locomotion_Move()
    {
        do
        {
            yield return new WaitForSeconds(0.0f);
        } while (anim == null);

        // Moving disarms the idle timer and cancels any show.
        isStartAnimationShow = false;
        StartAnimationShow = -1;
        do
        {
            UpdateAnimationBlend();
            yield return new WaitForSeconds(0.0f);
        } while (agent.remainingDistance != 0);
        // On arrival with no pending path, the path labels are hidden and OpenNPCWnd handles any
        // chosen NPC. The idle timer restarts at 0.
        if (Mathf.Abs(agent.remainingDistance) == 0 && !agent.pathPending)
        {
            CloseAIFindWay();
            begin = false;
            OpenNPCWnd();
            StartAnimationShow = 0;
        }
        locoState = "Locomotion_Stand";
        yield return null;
    }

    //设置播放动画
    private void UpdateAnimationBlend()
    {
        if (anim == null)
        {
            return;
        }
        // Only horizontal agent speed counts, so vertical motion on slopes does not change the
        // animation.
        float speedCurrent = new Vector3(agent.velocity.x, 0, agent.velocity.z).magnitude;
        // During a roll, Run plays at double speed with all other clips stopped, whatever the
        // agent speed.
        if (StartFlySignNum > 0)
        {
            anim["Run"].speed = 2;
            mTurnHeadSign = false;
            anim.CrossFade("Run", 0, PlayMode.StopAll);
            if (Upanim != null)
            {
                Upanim.CrossFade("Run");
            }
        }
        else if (speedCurrent > (walkAnimationSpeed + run2AnimationSpeed)/2)
        {
            // Fast running scales playback by speed / 8 × 1.2. At speed 8 that gives 1.2, and head
            // turning is enabled.
            anim["Run"].speed = speedCurrent/run2AnimationSpeed*1.2f;
            mTurnHeadSign = true;
            anim.CrossFade("Run");
            if (Upanim != null)
            {
                Upanim.CrossFade("Run");
            }
        }
        else if (speedCurrent > speedThreshold)
        {
            // Between 0.1 and 6 the same Run clip is slowed by speed / 4 × 0.5. At speed 4 that
            // gives 0.5. Head turning is left as it was.
            anim["Run"].speed = speedCurrent/walkAnimationSpeed*0.5f;
            anim.CrossFade("Run");
            if (Upanim != null)
            {
                Upanim.CrossFade("Run");
            }
        }
        else
        {
            mTurnHeadSign = false;
            anim.CrossFade("Idle", 0.1f, PlayMode.StopAll);
            if (Upanim != null)
            {
                Upanim.CrossFade("Idle");
            }
        }
    }

    /// <summary>
    /// 检测所有的动画，查找哪一个在播放
    /// </summary>
    /// <param name="obj"></param>目标物体
    /// <returns></returns>string
    public string AnimationStatename(GameObject obj)
    {
        // Enumerates the object's Animation states and returns the first one playing. During a
        // crossfade that is the first in enumeration order. Returns null if none is playing. The
        // object must have an Animation component.
        foreach (AnimationState state in obj.GetComponent<Animation>())
        {
            if (obj.GetComponent<Animation>().IsPlaying(state.name))
            {
                return state.name;
            }
        }
        return null; //没有在播放
    }

    private void TurnHead()
    {
        if (null != mTurnHead && null != HandLookOnce)
        {
            // Copies the look clone's local rotation onto the head bone. It runs only while both
            // the bone and the clone exist.
            mTurnHead.localEulerAngles =
                new Vector3(HandLookOnce.transform.localEulerAngles.x%360,
                    HandLookOnce.transform.localEulerAngles.y%360,
                    HandLookOnce.transform.localEulerAngles.z%360);
        }
    }

    private void SetHandTime()
    {
        // Schedules the next look 4 to 5 s later. The clone destroys itself after 2.5 s, so the
        // head follows it for part of each interval.
        HandLookTimes = UnityEngine.Random.Range(4f, 5f);
        HandLookOnce = Instantiate(HandLook.gameObject) as GameObject;

        HandLookOnce.transform.parent = HandLook.transform.parent;
        HandLookOnce.transform.localScale = HandLook.transform.localScale;
        HandLookOnce.transform.localPosition = HandLook.transform.localPosition;
        HandLookOnce.gameObject.SetActive(true);
        if (HandLookOnce != null)
        {
            Destroy(HandLookOnce, 2.5f);
        }
    }

    ///随机播放动作  一对2
    private void UpdateAnimationShow()
    {
        // IDs 0 and 1 both play SpeIdle immediately with every other clip stopped, and record its
        // name for Locomotion_Stand.
        if (StartAnimationShowId == 0)
        {
            UpdateAnimationShowString = "SpeIdle";
            anim.CrossFade(UpdateAnimationShowString, 0, PlayMode.StopAll);
            if (Upanim != null)
            {
                Upanim.CrossFade("SpeIdle");
            }
        }
        else if (StartAnimationShowId == 1)
        {
            UpdateAnimationShowString = "SpeIdle";
            anim.CrossFade(UpdateAnimationShowString, 0, PlayMode.StopAll);
            if (Upanim != null)
            {
                Upanim.CrossFade("SpeIdle");
            }
        }
        else if (StartAnimationShowId == 2)
        {
            // Plays Attack02 on the main Animation while the secondary Animation plays SpeIdle.
            UpdateAnimationShowString = "Attack02";
            anim.CrossFade(UpdateAnimationShowString, 0, PlayMode.StopAll);
            if (Upanim != null)
            {
                Upanim.CrossFade("SpeIdle");
            }
        }
    }

    ///主角翻滚
    private void PlayerStartFly()
    {
        // Stops the agent each frame so it does not steer while the transform is moved directly.
        SetDestination(transform.position);
        agent.isStopped = true;
        switch (mEnumFly)
        {
            case EnumFly.Null:
                Debug.Log("mEnumFly is Null");
                break;
            case EnumFly.Up:
                // The character turns to face the roll direction and eases toward oldtransform
                // plus the offset with 0.4 s smoothing. Up with Move_dan = -6 faces yaw 180 and
                // heads for z - 6.
                transform.localEulerAngles = new Vector3(0, 180, 0);
                transform.localPosition = new Vector3(transform.localPosition.x,
                transform.localPosition.y,
                    Mathf.SmoothDamp(transform.localPosition.z, oldtransform.z + Move_dan, ref mFlyVelocity, 0.4f));
                break;
            case EnumFly.Down:
                transform.localEulerAngles = new Vector3(0, 0, 0);
                transform.localPosition = new Vector3(transform.localPosition.x,
                    transform.localPosition.y,
                    Mathf.SmoothDamp(transform.localPosition.z, oldtransform.z - Move_dan, ref mFlyVelocity, 0.4f));
                break;
            case EnumFly.Left:
                transform.localEulerAngles = new Vector3(0, 90, 0);
                transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, oldtransform.x - Move_dan, ref mFlyVelocity, 0.4f),
                    transform.localPosition.y,
                    transform.localPosition.z);
                break;
            case EnumFly.Right:
                transform.localEulerAngles = new Vector3(0, 270, 0);
                transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, oldtransform.x + Move_dan, ref mFlyVelocity, 0.4f),
                    transform.localPosition.y,
                    transform.localPosition.z);
                break;
            case EnumFly.LeftUp:
                transform.localEulerAngles = new Vector3(0, 135, 0);
                // Diagonals ease both axes separately with their own velocities. LeftUp with
                // Move_dou = -5 heads for x + 5 and z - 5 at yaw 135.
                transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, oldtransform.x - Move_dou, ref mFlyVelocity, 0.4f),
                    transform.localPosition.y,
                    Mathf.SmoothDamp(transform.localPosition.z, oldtransform.z + Move_dou, ref mFlyVelocity1, 0.4f));
                break;
            case EnumFly.LeftDown:
                transform.localEulerAngles = new Vector3(0, 45, 0);
                transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, oldtransform.x - Move_dou, ref mFlyVelocity, 0.4f),
                    transform.localPosition.y,
                    Mathf.SmoothDamp(transform.localPosition.z, oldtransform.z - Move_dou, ref mFlyVelocity1, 0.4f));
                break;
            case EnumFly.RightUp:
                transform.localEulerAngles = new Vector3(0, 225, 0);
                transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, oldtransform.x + Move_dou, ref mFlyVelocity, 0.4f),
                    transform.localPosition.y,
                    Mathf.SmoothDamp(transform.localPosition.z, oldtransform.z + Move_dou, ref mFlyVelocity1, 0.4f));
                break;
            case EnumFly.RightDown:
                transform.localEulerAngles = new Vector3(0, 315, 0);
                transform.localPosition = new Vector3(Mathf.SmoothDamp(transform.localPosition.x, oldtransform.x + Move_dou, ref mFlyVelocity, 0.4f),
                    transform.localPosition.y,
                    Mathf.SmoothDamp(transform.localPosition.z, oldtransform.z - Move_dou, ref mFlyVelocity1, 0.4f));
                break;
            default:
                Debug.Log("mEnumFly is error" + mEnumFly);
                break;
        }
    }

    #endregion

    public void OpenNPCWnd()
    {
        // Every call ends guide pathing and sends the notification, even when no NPC is chosen.
        var guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
        if (guideProxy != null)
        {
            guideProxy.guidePath = false;
        }
        Facade.Instance.SendNotification(1310729);
        if (NowChooseNPC != EnumNPCChoose.无)
        {
            if (mPlayerProxy == null)
            {
                Debug.LogWarning("PlayerProxy == null");
                return;
            }
            //检查npc是否开启
            var Openfunction = ((DBStore) DBStore.instance).FunctionOpenDic();
            // For every NPC except NPC6, each FunctionOpen row whose NpcKey equals the enum name
            // is checked. The first row whose OpenLevel exceeds the player's level shows its
            // message and stops.
            if (NowChooseNPC != EnumNPCChoose.NPC6)
            {
                foreach (FunctionOpen fun in Openfunction.Values)
                {
                    if (fun.NpcKey.Equals(NowChooseNPC.ToString()))
                    {
                        if (mPlayerProxy.level < fun.OpenLevel)
                        {
                            Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey(fun.Name) + fun.OpenLevel + Game.GetLanguageByKey("IngameUI0034"));
                            return;
                        }
                    }
                }
            }

            // A pending module jump takes priority over the NPC's own window. Returning here
            // leaves NowChooseNPC set.
            if (Game.GetModuleJumpManager().jumpInfo != null)
            {
                ModuleJumpManager.JumpInfo jumpInfo = Game.GetModuleJumpManager().jumpInfo;
                Game.GetModuleJumpManager().JumpToModule(jumpInfo.module, jumpInfo.userData);
                return;
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            switch (NowChooseNPC)
            {
                case EnumNPCChoose.NPC1:
                    PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                    pveProxy.SendReqChapterList(false);
                    //主界面10104界面关闭
                    Game.GetUIManager().CloseWnd(MainSceneWnd.NAME);
                    PlayerProxy playerproxt =
                        Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    // The stored chapter position key is "ChapterCardPos" followed by the user ID.
                    // For user 42 that is "ChapterCardPos42". It is deleted and the selected level
                    // reset to 1 before the PVE window opens.
                    string[] keyParts = new[] { "ChapterCardPos", playerproxt.playerBaseInfo.userID.ToString() };
                    string cardPosKey = string.Join("", keyParts);
                    if (PlayerPrefs.HasKey(cardPosKey))
                    {
                        PlayerPrefs.DeleteKey(cardPosKey);
                    }
                    pveProxy.lastSelectLevel = 1;
                    Game.GetUIManager().OpenWnd(PVEUIWnd.NAME, false, false, null);
                    break;
                case EnumNPCChoose.NPC2:
                    //当前出站阵型设置
                    EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
                    Game.GetUIManager().OpenWnd(ArenaWnd.NAME, true, true);
                    mPlayerProxy.OverServerSytemType(51982u);
                    break;
                case EnumNPCChoose.NPC3:
                    Game.GetUIManager().OpenWnd(TopArenaMainWnd.NAME, true, true);
                    TopArenaProxy.SendReqTopArenaSelfInfo();
                    break;
                case EnumNPCChoose.NPC4:
                    MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
                    mountProxy.SendReqGetMount();
                    MainSceneWnd mainSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    mainSceneWnd.OpenHeroTrial(null);
                    break;
                case EnumNPCChoose.NPC5:
                    HeroRecruitProxy.SendReqGetRecruitInfo();
                    Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, null);
                    break;
                case EnumNPCChoose.NPC6:
                    MainSceneWnd mainSceneWnds = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    mainSceneWnds.OpenMagicalBoxAndTalentChooseCardPanel();
                    break;
                case EnumNPCChoose.NPC7:
                    // Opens nothing if the camp battle window is already open or opening.
                    // Otherwise a camp ID of 0 opens PlayerCampWnd and any other value opens the
                    // camp main window.
                    if (!Game.GetUIManager().IsWndOpen(PlayerCampNewBattleWnd.NAME) &&
                        !Game.GetUIManager().IsWndOpening(PlayerCampNewBattleWnd.NAME))
                    {
                        var campProxy =
                            Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                        if (campProxy != null)
                        {
                            campProxy.SendGetCampDatas();
                        }
                        if (mPlayerProxy.playerBaseInfo.campID == 0)
                        {
                            campProxy.mBianType = false;
                            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, true);
                        }
                        else
                        {
                            Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true);
                        }
                    }
                    else
                    {
                        Debug.LogWarning("正在跳转阵营战界面");
                    }
                    break;
                case EnumNPCChoose.NPC8:
                    var guild = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
                    
                    // A nonzero leagueID opens the guild lobby. Otherwise the guild list window
                    // opens and the list is requested.
                    if (mPlayerProxy.playerBaseInfo.leagueID != 0)
                    {
                        Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME, true, true);
                    }
                    else
                    {
                        Game.GetUIManager().OpenWnd(GuildPreWnd.NAME, true, false);
                        guild.SendReqProGuildList();
                    }
                    break;
                case EnumNPCChoose.NPC9:
                    Game.GetUIManager().OpenWnd(PlayerShopWnd.NAME, true, true);
                    MallProxy mallProxy = Facade.Instance.RetrieveProxy(MallProxy.NAME) as MallProxy;
                    if (mallProxy != null)
                    {
                        mallProxy.isRecvData = false;
                        PlayerShopWnd.mTypeSign = 1;
                        mallProxy.SendShopDatasItems();
                    }
                    break;
                case EnumNPCChoose.NPC10:
                    GetStarProxy getStarProxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
                    getStarProxy.mGetStarNowFloorShow = 0;
                    MainSceneWnd mainSceneWndz = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    mainSceneWndz.OpenGetStar(null);
                    break;
                case EnumNPCChoose.NPC11:
                    Game.GetUIManager().OpenWnd(ActivityWnd.NAME, true, false);
                    ActivityProxy.SendReqActivityList(ActivityProxy.ActType._ACTIVITY);
                    mPlayerProxy.OverServerSytemType(51976u);
                    break;
                case EnumNPCChoose.NPC12:
                    Game.GetUIManager().OpenWnd(PlayerRankingWnd.NAME, true, false);
                    break;
                case EnumNPCChoose.NPC14:
                    TeamPVEProxy teamProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
                    teamProxy.TeamChallenge.SendBasicInfo();
                    Game.GetUIManager().OpenWnd(TeamPVERoomLobbyWnd.NAME, false, false);
                    break;
                case EnumNPCChoose.TopPVP:
                    break;
                case EnumNPCChoose.NPCWoldBoss:
                    Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false);
                    break;
                case EnumNPCChoose.NPC15:
                    Game.GetUIManager().OpenWnd(PlayerShopSpecialWnd.NAME, true, true);
                    break;
                case EnumNPCChoose.NPC16:
                    MainSceneWnd traveSceneWnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
                    traveSceneWnd.OpenTravel(null);
                    break;
                case EnumNPCChoose.NPC13:
                    //烤肉
                    mPlayerProxy.SendReqGetBun();

                    // The two config values are expected as "start,end" pairs of "H:M" times, and
                    // only the hours are used. "8:00,10:00" gives 8 to 10.
                    int nowHour = Game.GetTimeManager().serverDataTime().Hour;
                    string amHours = ((DBStore)DBStore.instance).getRoleBase(139).Value;
                    string pmHours = ((DBStore)DBStore.instance).getRoleBase(140).Value;

                    String[] amBounds = amHours.Split(',');
                    String[] pmBounds = pmHours.Split(',');

                    String[] amStart = amBounds[0].Split(':');
                    String[] amEnd = amBounds[1].Split(':');

                    String[] pmStart = pmBounds[0].Split(':');
                    String[] pmEnd = pmBounds[1].Split(':');

                    int amStartHour = int.Parse(amStart[0]);
                    int amEndHour = int.Parse(amEnd[0]);

                    int pmStartHour = int.Parse(pmStart[0]);
                    int pmEndHour = int.Parse(pmEnd[0]);

                    // The current server hour is placed in one of five bands: before the morning
                    // window, inside it, between the windows, inside the afternoon window, or
                    // after it. The bun state decides messages inside the windows. With windows
                    // 8–10 and 17–19, hour 12 falls between them.
                    if (0 <= nowHour && nowHour < amStartHour)
                    {
                        Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("RecoverSpiritcode1"));
                    }
                    else if (amStartHour <= nowHour && nowHour < amEndHour)
                    {
                        if (mPlayerProxy.bunState.bunStateAM != 0)
                        {
                            Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("RecoverSpiritcode2"));
                        }
                    }
                    else if (amEndHour <= nowHour && nowHour < pmStartHour)
                    {
                        Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("RecoverSpiritcode2"));
                    }
                    else if (pmStartHour <= nowHour && nowHour < pmEndHour)
                    {
                        if (mPlayerProxy.bunState.bunStatePM != 0)
                        {
                            Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("0xD007"));
                        }
                    }
                    else
                    {
                        Facade.Instance.SendNotification(ErrorCodeWnd.ErrorCodeWndCmd, Game.GetLanguageByKey("0xD007"));
                    }

                    break;
                default:
                    break;
            }
            // The choice is cleared after handling, so the next arrival opens nothing unless a new
            // NPC is chosen.
            NowChooseNPC = EnumNPCChoose.无;
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("打开" + NowChooseNPC.ToString());
            }
        }
    }

    /// <summary>
    /// Entry point for other code to walk the character somewhere. It does not call
    /// StopPlayerAction or clear NowChooseNPC.
    /// </summary>
    public void Settarget(Vector3 vec)
    {
        target = vec;
        begin = true;
        SetDestination(target);
    }

    /// <summary>
    /// Every destination passes through NavMesh snapping. The return value is the agent's own
    /// SetDestination result.
    /// </summary>
    public bool SetDestination(Vector3 vec)
    {
        return agent.SetDestination(GetNavMeshHitPoint(vec));
    }

    public Vector3 GetNavMeshHitPoint(Vector3 vec)
    {
        NavMeshHit outHit;
        Vector3 hitPoint = vec;
        // The closest-edge result is used only when sampling within 100 units fails, because a
        // successful SamplePosition overwrites it. If both fail, the input point is returned
        // unchanged.
        if (NavMesh.FindClosestEdge(vec, out outHit, NavMesh.AllAreas))
        {
            hitPoint = outHit.position;
        }
        if (NavMesh.SamplePosition(vec, out outHit, 100.0f, NavMesh.AllAreas))
        {
            hitPoint = outHit.position;
        }
        return hitPoint;
    }

    private void CloseAIFindWay()
    {
        // Hides the path-finding label at both places it may sit under the main scene window.
        var findWayLabel =
            PublicFunction.GetComponentByLocalPath<UILabel>(null,
                "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/" + "UIOtherPlayers/LabelFindway");
        if (findWayLabel != null)
        {
            findWayLabel.gameObject.SetActive(false);
        }
        findWayLabel =
            PublicFunction.GetComponentByLocalPath<UILabel>(null,
                "UIRoot(Clone)/UICamera/Anchor/MainSceneWnd/MainSceneWnd(Clone)_SanguoWnd/LabelFindway");
        if (findWayLabel != null)
        {
            findWayLabel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Roll directions set by MathFandx. Null means the swipe had no movement, and PlayerStartFly
    /// then only logs.
    /// </summary>
    public enum EnumFly
    {
        Null = 0,
        Up = 1,
        Down = 2,
        Left = 3,
        Right = 4,
        LeftUp = 5,
        LeftDown = 6,
        RightUp = 7,
        RightDown = 8
    }

    /// <summary>
    /// Member names must match the object names under "Post", since clicks compare GameObject names
    /// with ToString of each member. 无 (0) means no NPC is chosen.
    /// </summary>
    public enum EnumNPCChoose
    {
        [Description("无")]
        无 = 0,
        [Description("副本")]
        NPC1 = 1,
        [Description("擂台")]
        NPC2 = 2,
        [Description("无双")]
        NPC3 = 3,
        [Description("试炼")]
        NPC4 = 4,
        [Description("招募")]
        NPC5 = 5,
        [Description("神兵")]
        NPC6 = 6,
        [Description("阵营")]
        NPC7 = 7,
        [Description("联盟")]
        NPC8 = 8,
        [Description("商店")]
        NPC9 = 9,
        [Description("天梯")]
        NPC10 = 10,
        [Description("战役")]
        NPC11 = 11,
        [Description("排行榜")]
        NPC12 = 12,
        [Description("烤肉")]
        NPC13 = 13,
        [Description("讨伐")]
        NPC14 = 14,
        [Description("仙缘商人")]
        NPC15 = 15,
        [Description("游历")]
        NPC16 = 16,
        [Description("巅峰对决")]
        TopPVP = 17,
        [Description("世界BOSS")]
        NPCWoldBoss = 18 
    }

    #region 转向

    /// <summary>
    /// Returns, in degrees, the slope angle from self's local x/y position to the hit point. Atan
    /// limits it to −90..90, so opposite directions give the same value. dx = 1, dy = 1 gives 45.
    /// dx = 0 gives ±90, or NaN if dy is also 0.
    /// </summary>
    public double ReturnAtan(GameObject self, RaycastHit other)
    {
        return Math.Atan((double) ((other.point.y - self.transform.localPosition.y)/
                                   (other.point.x - self.transform.localPosition.x)))*
               180/
               Math.PI;
    }

    #endregion


    #region 判断翻滚

    /// <summary>
    /// Classifies a screen swipe. If |y| ≥ 2|x| it is vertical (Up when y ≥ 0). If |x| ≥ 2|y| it is
    /// horizontal. Anything else is the matching diagonal. For example, (100, 30) is Right because
    /// 60 ≤ 100, (100, 80) is RightUp, and (0, −150) is Down. Clauses are tested in order, so
    /// boundary cases take the first match.
    /// </summary>
    private void MathFandx(float x, float y)
    {
        if (MathAbs(x) == 0 && MathAbs(y) == 0)
        {
            if (PublicFunction.ShowLogSign)
            {
                Debug.Log("无动作");
            }
            mEnumFly = EnumFly.Null;
        }
        else if (((x >= 0 && y >= 0 && 2*MathAbs(x) <= MathAbs(y)) || (x <= 0 && y >= 0 && 2*MathAbs(x) <= MathAbs(y))))
        {
            mEnumFly = EnumFly.Up;
        }
        else if (((x <= 0 && y <= 0 && 2*MathAbs(x) <= MathAbs(y)) || (x >= 0 && y <= 0 && 2*MathAbs(x) <= MathAbs(y))))
        {
            mEnumFly = EnumFly.Down;
        }
        else if (((x <= 0 && y <= 0 && 2*MathAbs(y) <= MathAbs(x)) || (x <= 0 && y >= 0 && 2*MathAbs(y) <= MathAbs(x))))
        {
            mEnumFly = EnumFly.Left;
        }
        else if (((x >= 0 && y >= 0 && 2*MathAbs(y) <= MathAbs(x)) || (x >= 0 && y <= 0 && 2*MathAbs(y) <= MathAbs(x))))
        {
            mEnumFly = EnumFly.Right;
        }
        else if ((x <= 0 && y >= 0 && 2*MathAbs(x) >= MathAbs(y) && 2*MathAbs(y) >= MathAbs(x)))
        {
            mEnumFly = EnumFly.LeftUp;
        }
        else if ((x >= 0 && y >= 0 && 2*MathAbs(x) >= MathAbs(y) && 2*MathAbs(y) >= MathAbs(x)))
        {
            mEnumFly = EnumFly.RightUp;
        }
        else if ((x <= 0 && y <= 0 && 2*MathAbs(x) >= MathAbs(y) && 2*MathAbs(y) >= MathAbs(x)))
        {
            mEnumFly = EnumFly.LeftDown;
        }
        else if ((x >= 0 && y <= 0 && 2*MathAbs(x) >= MathAbs(y) && 2*MathAbs(y) >= MathAbs(x)))
        {
            mEnumFly = EnumFly.RightDown;
        }
    }

    private float MathAbs(float abs)
    {
        return Math.Abs(abs);
    }

    #endregion
}
