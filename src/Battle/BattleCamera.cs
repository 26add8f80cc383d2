/*
 * Drives the battle camera. Init caches the camera, sets the field of view on it and its child
 * cameras, and hangs it under a "CameraParent" pivot. The pivot sits where the camera's view ray
 * meets the plane of constant z through the battle center, so yawing the pivot orbits the camera
 * around that point. Outside special mode, DoUpdate eases or drags the pivot's yaw (mAngle, with
 * momentum and a springy overshoot), runs timed pose changes and scripted turns, and hands idle
 * frames to the zoom or shake helpers. DoLateUpdate handles special mode only: there the camera is
 * detached and can trace a target, play a keyed move clip and turn toward a focus. Neither update
 * does anything until SetCameraActive(true), and most timed actions report their end through a
 * finish delegate.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class BattleCamera : MonoBehaviour
    {
        //delegate
        public delegate void CameraActionFinishDelegate();
        public delegate void CameraShakeFinishDelegate();
        /// <summary>
        /// Receives the camera itself and the userData given to ChangeTransform; the fight-end
        /// animation passes null as userData.
        /// </summary>
        public delegate void ChangeCamTransFinishDelegate(BattleCamera battleCam, System.Object userData);
        public delegate void RotateNormCamFinishDelegate();
        //
        private Transform mCachedTrans;
        /// <summary>
        /// World pose passed to Init; Restore puts the camera back at this pose between battles.
        /// </summary>
        private Vector3 mInitPos;
        private Quaternion mInitRot;
        private GameObject mCachedGameObj;  
        private Camera cachedCamera;
        //
        private Vector3 mCameraFocusPoint;
        /// <summary>
        /// Pivot rotation captured in Init; every yaw is applied as this base times a rotation of
        /// mAngle degrees about the up axis.
        /// </summary>
        private Quaternion mBaseQuat;
        /// <summary>
        /// Current yaw offset in degrees. Normal dragging keeps it in [-mCameraAngleLimit, 0], and
        /// the overshoot path lets it reach 10 degrees past either end. RotateBattleCamera aims for
        /// a different range that uses mCameraAngleLimity.
        /// </summary>
        private float mAngle;
        private float mCameraAngleLimit;
        private float mCameraAngleLimity;
        private bool mIsRotateActive;
        /// <summary>
        /// True while the momentum or bounce pass in DoUpdate still has work. When it is false and
        /// nothing else runs, DoUpdate gives the frame to the zoom helper instead.
        /// </summary>
        private bool mCameraNeedUpdateInRotateMode;
        private Vector3 mUpVec3;
        /// <summary>
        /// Pivot placed at mCameraFocusPoint; rotating it swings the camera around that point.
        /// </summary>
        private Transform mCameraParentTrans;
        //shake
        private CameraShake mCameraShake;
        //
        private bool mIsInSpecialMode;
        //used to play animation
        private Animation mCachedCameraAnim;
        //anim state for some auxiliary operation
        private AnimationState mCamAnimState;
        //
        private CameraActionFinishDelegate mChangePosFinishDel;
        //focus trans
        private bool mIsInFocusMode;
        private BattleCameraChangeFocusMode mFocusChangeMode;
        private bool mIsInFocusSwitchingPhase;
        /// <summary>
        /// Transform the camera turns toward in focus mode; a point focus is held in
        /// mTempFocusTrans.
        /// </summary>
        private Transform mFocusTrans;
        private float mFocusHeightOffset;
        /// <summary>
        /// Camera rotation when a gradual focus change began; DoLateUpdate slerps from it.
        /// </summary>
        private Quaternion mChangeFocusStartRot;
        /// <summary>
        /// Start time in Time.unscaledTime, so focus turns ignore the time scale.
        /// </summary>
        private float mChangeFocusStartTime;
        private float mChangeFocusTotalTime;
        private Transform mTempFocusTrans;
        private CameraActionFinishDelegate mChangeFocusFinishDel;
        //trace transform
        private bool mIsInTraceMode;
        private Transform mTraceTrans;
        /// <summary>
        /// Empty object the camera is parented to while tracing; DoLateUpdate copies the traced
        /// position onto it.
        /// </summary>
        private Transform mParentTraceTrans;
        /// <summary>
        /// World pose saved by EnterSpecialMode and restored by ExitSpecialMode.
        /// </summary>
        private Vector3 mOrgCamPos;
        private Quaternion mOrgCamRot;
        //change trans
        private bool mIsChangingTrans;
        private Vector3 mChangeTransStartPos;
        private Quaternion mChangeTransStartRot;
        private Vector3 mChangeTransDestPos;
        private Quaternion mChangeTransDestRot;
        /// <summary>
        /// Duration in seconds of Time.time; 0 makes DoUpdate finish the change on its next call.
        /// </summary>
        private float mChangeTransTotalTime;
        private float mChangeTransStartTime;
        private ChangeCamTransFinishDelegate mChangeTransormFinishDel;
        private System.Object mChangeCamTransUserData;
        //
        private CameraZoom mCamZoom;
        /// <summary>
        /// Gate for DoUpdate and DoLateUpdate, kept in step with the GameObject's active state by
        /// SetCameraActive.
        /// </summary>
        private bool mActive;
        //
        private bool mIsRotating;
        private float mDestAngle;
        private float mRotStartTime;
        /// <summary>
        /// Length of a scripted turn in seconds, computed by RotateCameraGradually as angle
        /// distance over speed.
        /// </summary>
        private float mRotTime;
        private RotateNormCamFinishDelegate mRotateNormCamFinishDel;
        //screen effect
        private BattleMotionBlur mMotionBlur;
        //use a light camera as a backup
        public GameObject brightCamGameObj;
        //fade effect
        public GameObject darkQuad;
        /// <summary>
        /// Per-renderer material instance whose alpha is the fade level behind darkValue.
        /// </summary>
        private Material mDarkQuadMat;
        /// <summary>
        /// Reads or writes the alpha of the dark quad's material; Init and Restore reset it to 0.
        /// </summary>
        public float darkValue
        {
            get
            {
                return mDarkQuadMat.color.a;
            }
            set
            {
                Color col = mDarkQuadMat.color;
                col.a = value;
                mDarkQuadMat.color = col;
            }
        }

        //use to store the active state of rot and zoom before cloning the camera used to store the background of my character
        private bool mBackupRotActive;
        private bool mBackupZoomActive;
        //used to store the background of my character
        private GameObject mClonedCamUsedForResultBkg;

        //we will cache the animation used in the end of fighting and play it in this component
        private iTweenEvent[] mFightEndAnimItweenEvtArr;
        private ChangeCamTransFinishDelegate mFightEndAnimFinishDel;

        #region audio

        private AudioListener mAudioListener;

        #endregion

        #region rotate battle camera
        private bool mRotateBattleCamera = false;
        /// <summary>
        /// Yaw that UpdateBattleCamera eases mAngle toward; written by RotateBattleCamera,
        /// OnMouseUp and CaculateCamAngleLimit.
        /// </summary>
        private float mTargetAngle = 0;
        /// <summary>
        /// Velocity carried between SmoothDampAngle calls; it must persist across frames for the
        /// easing to be smooth.
        /// </summary>
        private float mRotateBattleVelocity = 0;
        /// <summary>
        /// Smooth time in seconds for SmoothDampAngle.
        /// </summary>
        private float mRotateBattleSmooth = 0.1f;
        private float mFadeValue = 0;
        private Vector3 mTmpVec3UP = Vector3.up;
        /// <summary>
        /// Extra degrees RotateBattleCamera may go past -mCameraAngleLimit (min) and past
        /// mCameraAngleLimity (max) before OnMouseUp pulls the target back.
        /// </summary>
        public float mMinCameraAdjustAngle = 45;
        public float mMaxCameraAdjustAngle = 45;
        #endregion

        /// <summary>
        /// Degrees added to mAngle per DoUpdate in the drag and momentum path; each step clamps it
        /// to ±2.
        /// </summary>
        private float mNewRotateSpeed;
        /// <summary>
        /// Set when a drag projects mAngle past 0 or -mCameraAngleLimit.
        /// </summary>
        private bool mIsInBounceStatus;
        /// <summary>
        /// Set by ReleaseBounce; only then does DoUpdate add mBounceAcc to the speed.
        /// </summary>
        private bool mIsInReleaseStatus;
        /// <summary>
        /// Per-frame change to mNewRotateSpeed during release, proportional to the overshoot at the
        /// last drag and pointing back into range.
        /// </summary>
        private float mBounceAcc;
        /// <summary>
        /// Factor turning overshoot degrees into mBounceAcc; Init sets 0.03, so a 5 degree
        /// overshoot gives -0.15 per frame.
        /// </summary>
        private float mHuKeVal;
        #region cached temp variable
        /// <summary>
        /// Scratch vector for the focus height offset.
        /// </summary>
        private Vector3 mTmpPos;
        #endregion
        //
        private void SetRotate()
        {
            // When both CameraParent and BattleCameraLarger1.5 exist, the camera's world pose is
            // overwritten with the latter's. Wherever this runs after a pivot rotation, that
            // object's pose wins over the computed orbit.
            GameObject findObj = GameObject.Find("CameraParent");
            GameObject largerCamera = GameObject.Find("BattleCameraLarger1.5");
            if (largerCamera != null && findObj != null)
            {
                transform.position = largerCamera.transform.position;
                transform.rotation = largerCamera.transform.rotation;
            }
        }
        /// <summary>
        /// Must run before any other member because it fills every cached reference. Find returns
        /// null for a missing TerrainCamera, DepthCamera, BrightCamera or ResultCamera child (or
        /// ResultCamera's own children), and the GetComponent call on it then throws.
        /// </summary>
        public void Init(Vector3 pos, Quaternion rot, Vector3 centerPoint, float fieldOfView)
        {
            gameObject.SetActive(true);
            mCachedTrans = transform;
            mCachedTrans.position = pos;
            mCachedTrans.rotation = rot;

            mInitPos = pos;
            mInitRot = rot;

            mCachedGameObj = gameObject;
            cachedCamera = GetComponent<Camera>();
            cachedCamera.fieldOfView = fieldOfView;
            mCachedTrans.Find("TerrainCamera").GetComponent<Camera>().fieldOfView = fieldOfView;
            mCachedTrans.Find("DepthCamera").GetComponent<Camera>().fieldOfView = fieldOfView;
            mCachedTrans.Find("BrightCamera").GetComponent<Camera>().fieldOfView = fieldOfView;
            {
                Transform resultCamTrans = mCachedTrans.Find("ResultCamera");
                resultCamTrans.GetComponent<Camera>().fieldOfView = fieldOfView;
                resultCamTrans.Find("ResultDepthCamera").GetComponent<Camera>().fieldOfView = fieldOfView;
                resultCamTrans.Find("ResultTerrainCamera").GetComponent<Camera>().fieldOfView = fieldOfView;
            }
            // Computed from pos and rot before any reparenting, so the pivot lands where the
            // initial view ray crosses the plane through centerPoint.
            CalculateCameraFocusPoint(centerPoint);

            GameObject findObj = GameObject.Find("CameraParent");
            // A fresh pivot is made under the camera's old parent at the focus point, and the
            // camera is moved under it; Unity keeps the camera's world pose while reparenting.
            if (findObj == null)
            {
                GameObject cameraParentObj = new GameObject("CameraParent");
                cameraParentObj.SetActive(true);
                mCameraParentTrans = cameraParentObj.transform;
                mCameraParentTrans.parent = mCachedTrans.parent;
                mCameraParentTrans.position = mCameraFocusPoint;
                mCameraParentTrans.localRotation = Quaternion.identity;
                mCameraParentTrans.localScale = Vector3.one;
                mCachedTrans.parent = mCameraParentTrans;
            }
            else
            {
                // An existing pivot is reused and reset, but the camera is not reparented in this
                // branch, and SetRotate may snap the camera to the override pose.
                mCameraParentTrans = findObj.transform;
                mCameraParentTrans.position = mCameraFocusPoint;
                mCameraParentTrans.localRotation = Quaternion.identity;
                mCameraParentTrans.localScale = Vector3.one;
                SetRotate();
            }
            // Identity here, because both branches just set the pivot's local rotation to
            // identity.
            mBaseQuat = mCameraParentTrans.localRotation;
            mAngle = 0.0f;
            mIsRotateActive = true;
            mUpVec3.Set(0.0f, 1.0f, 0.0f);

            mCameraShake = GetComponent<CameraShake>();

            // An empty MoveAnimClip is added so that later Stop, GetClip and RemoveClip calls by
            // that name find a clip.
            mCachedCameraAnim = cachedCamera.gameObject.GetComponent<Animation>();
            if (mCachedCameraAnim == null)
            {
                mCachedCameraAnim = cachedCamera.gameObject.AddComponent<Animation>();
                AnimationClip clip = new AnimationClip();
                mCachedCameraAnim.AddClip(clip, "MoveAnimClip");
            }
            mIsInSpecialMode = false;
            mIsInFocusMode = false;
            mIsInFocusSwitchingPhase = false;
            GameObject sceneResMgr = GameObject.Find("SceneResMgr");
            // Helper objects go under SceneResMgr when that object exists, otherwise they stay at
            // the scene root.
            mTempFocusTrans = new GameObject("TempFocusTrans").transform;
            if (sceneResMgr != null)
            {
                mTempFocusTrans.parent = sceneResMgr.transform;
            }

            mTraceTrans = null;
            mParentTraceTrans = new GameObject("CameraParentTrace").transform;
            if (sceneResMgr != null)
            {
                mParentTraceTrans.parent = sceneResMgr.transform;
            }
            mCameraNeedUpdateInRotateMode = true;

            mIsChangingTrans = false;
            // Zoom helper built around this camera and started. Rotation, shakes, pose changes and
            // special mode stop it and reopen it when they end.
            mCamZoom = CameraZoom.CreateGameObj(sceneResMgr != null ? sceneResMgr.transform : null, mCachedTrans, 10.0f, 9.0f, 15.0f);
            mCamZoom.Open();

            mIsRotating = false;

            mMotionBlur = mCachedGameObj.GetComponent<BattleMotionBlur>();
            mMotionBlur.enabled = false;
            // The camera finishes Init inactive; SetCameraActive(true) is needed before the update
            // methods do anything.
            mActive = false;
            mCachedGameObj.SetActive(false);

            // Reading renderer.material gives this renderer its own material instance, so alpha
            // changes leave the shared asset alone.
            mDarkQuadMat = darkQuad.GetComponent<Renderer>().material;
            Color col = mDarkQuadMat.color;
            col.a = 0.0f;
            mDarkQuadMat.color = col;

            // Fight-end iTween events are gathered once; PlayFightEndCamAnim plays them and
            // Restore stops them.
            mFightEndAnimItweenEvtArr = GetComponents<iTweenEvent>();

            mAudioListener = mCachedGameObj.GetComponent<AudioListener>();
            // With no listener on this object, music is stopped and the audio manager's listener
            // switched off before a listener is added here.
            if (mAudioListener == null)
            {
                Game.GetAudioManager().SetMusicStop();
                Game.GetAudioManager().EnableAudioListener(false);

                mAudioListener = mCachedGameObj.AddComponent<AudioListener>();
            }

            mNewRotateSpeed = 0.0f;
            mIsInBounceStatus = false;
            mIsInReleaseStatus = false;
            mBounceAcc = 0.0f;
            mHuKeVal = 0.03f;
        }
        /// <summary>
        /// Returns the camera to its Init state between battles without rebuilding the pivot or
        /// trace objects. Momentum, special mode, focus, trace and pending pose changes are cleared
        /// without calling their delegates.
        /// </summary>
        public void Restore()
        {
            mAngle = 0.0f;
            mIsRotateActive = true;
            mCameraNeedUpdateInRotateMode = true;

            mCameraShake.Restore();

            mIsInSpecialMode = false;
            // The move clip is swapped for a fresh empty one so curves from the last battle cannot
            // replay.
            mCachedCameraAnim.Stop("MoveAnimClip");
            if (mCachedCameraAnim.GetClip("MoveAnimClip") != null)
            {
                mCachedCameraAnim.RemoveClip("MoveAnimClip");
            }
            AnimationClip animationClip = new AnimationClip();
            mCachedCameraAnim.AddClip(animationClip, "MoveAnimClip");
            mCamAnimState = null;
            mChangePosFinishDel = null;
            mIsInFocusMode = false;
            mIsInFocusSwitchingPhase = false;
            mChangeFocusFinishDel = null;
            mIsInTraceMode = false;
            mTraceTrans = null;
            mIsChangingTrans = false;
            mChangeTransormFinishDel = null;
            mChangeCamTransUserData = null;

            #region _CameraZoom_
            // The zoom helper is destroyed and rebuilt rather than reset; the rebuild happens only
            // when SceneResMgr is found.
            mCamZoom.Stop();
            Destroy(mCamZoom.gameObject);
            GameObject sceneResMgr = GameObject.Find("SceneResMgr");
            if (sceneResMgr != null)
            {
                mCamZoom = CameraZoom.CreateGameObj(sceneResMgr.transform, mCachedTrans, 10.0f, 9.0f, 15.0f);
                mCamZoom.Open();
            }
            #endregion

            // Pivot yaw goes back to identity, matching mAngle = 0 above, and the camera returns
            // under the pivot at its Init pose.
            mCameraParentTrans.localRotation = Quaternion.identity;
            mParentTraceTrans.position = Util.zeroVec3;
            mCachedTrans.parent = mCameraParentTrans;
            mCachedTrans.position = mInitPos;
            mCachedTrans.rotation = mInitRot;
            SetRotate();
            mIsRotating = false;

            // On Android the blur flag is left untouched; SetScreenEffectActive likewise never
            // changes it there.
            if (Application.platform != RuntimePlatform.Android)
            {
                mMotionBlur.enabled = false;
            }
            mActive = false;
            mCachedGameObj.SetActive(false);
            brightCamGameObj.SetActive(false);

            darkQuad.SetActive(false);
            Color col = mDarkQuadMat.color;
            col.a = 0.0f;
            mDarkQuadMat.color = col;

            //we need to restore these itween animations for the next battle
            iTweenEvent[] itweenEvtArr = mFightEndAnimItweenEvtArr;
            for (int i = 0; i < itweenEvtArr.Length; ++i)
            {
                itweenEvtArr[i].Stop();
            }
        }
        #region clone camera for result background
        /// <summary>
        /// Copies the ResultCamera child as a root object at Camera.main's pose. While a clone
        /// exists, further calls do nothing, so DestoryClonedCamUsedForResult must run before a new
        /// clone is made.
        /// </summary>
        public void CloneCamForResult()
        {
            if (mClonedCamUsedForResultBkg == null)
            {
                mClonedCamUsedForResultBkg = Object.Instantiate(mCachedTrans.Find("ResultCamera").gameObject) as GameObject;
                mClonedCamUsedForResultBkg.SetActive(true);
                Transform maintrans = Camera.main.transform;
                Transform mytrans = mClonedCamUsedForResultBkg.transform;

                mytrans.position = maintrans.position;
                mytrans.rotation = maintrans.rotation;
                mytrans.localScale = maintrans.localScale;

                mytrans.parent = null;
            }
        }
        /// <summary>
        /// Destroys the clone and clears the reference so CloneCamForResult can make another.
        /// </summary>
        public void DestoryClonedCamUsedForResult()
        {
            Object.Destroy(mClonedCamUsedForResultBkg);
            mClonedCamUsedForResultBkg = null;
        }
        #endregion
        #region calculate camera focusing center
        /// <summary>
        /// Intersects the camera's forward ray with the plane of constant z through centerPt.
        /// Example: camera at (0,10,-20) looking along (0,-0.6,0.8) with centerPt z = 0 gives a
        /// distance of 25 and a focus of (0,-5,0). The Raycast result flag is not checked; for a
        /// ray parallel to the plane Unity reports 0, which puts the focus at the camera.
        /// </summary>
        private void CalculateCameraFocusPoint(Vector3 centerPt)
        {
            Plane horiPlane = new Plane(new Vector3(0.0f, 0.0f, -1.0f), centerPt);
            Ray camRay = new Ray(mCachedTrans.position, mCachedTrans.forward);
            float enterTime;
            horiPlane.Raycast(camRay, out enterTime);
            mCameraFocusPoint = camRay.GetPoint(enterTime);
        }
        #endregion

        #region cam state management
        //cam zoom state
        public void SetCamZoomActive(bool active)
        {
            // Open starts the zoom helper and Stop halts it; RecoverCamRotAndZoomActive replays
            // the saved flag through here.
            if (active)
            {
                mCamZoom.Open();
            }
            else
            {
                mCamZoom.Stop();
            }
        }
        //rotate camera
        public void CaculateCamAngleLimit()
        {
            // Default limit is the angle between the camera's horizontal offset from the focus
            // point and +X. For example, an offset of (-1,0,-1) gives 135 degrees. The other side
            // defaults to 10 degrees.
            Vector3 vec = mCachedTrans.position - mCameraFocusPoint;
            vec.y = 0.0f;
            vec.Normalize();
            mCameraAngleLimit = Vector3.Angle(vec, Vector3.right);
            mCameraAngleLimity = 10.0f;
            GameObject maxAngleObj = GameObject.Find("CameraRotateMax");
            if (maxAngleObj != null)
            {
                // Unity reports these angles in [0,360), and each one at or above 180 is shifted
                // down by 360. So x = 330 becomes -30, and the limit becomes 30. The y limit is
                // read from the unshifted angle.
                Vector3 euler = maxAngleObj.transform.localEulerAngles;
                if (euler.x >= 180) euler -= new Vector3(360.0f, 0, 0);
                if (euler.y >= 180) euler -= new Vector3(0, 360.0f, 0);
                if (euler.z >= 180) euler -= new Vector3(0, 0, 360.0f);
                mCameraAngleLimit = -euler.x;
                mCameraAngleLimity = maxAngleObj.transform.localEulerAngles.y;
            }
            // Pulls the eased target and the pivot's current yaw inside the new range. DeltaAngle
            // maps a stored yaw like 350 to -10 before clamping.
            mTargetAngle = Mathf.Clamp(mAngle, -mCameraAngleLimit, mCameraAngleLimity);
            transform.parent.localEulerAngles = new Vector3(transform.parent.localEulerAngles.x,
                Mathf.Clamp(Mathf.DeltaAngle(0.0f, transform.parent.localEulerAngles.y), -mCameraAngleLimit, mCameraAngleLimity),
                transform.parent.localEulerAngles.z);
        }
        /// <summary>
        /// The camera is detached while the pivot rotation is reset, so its world pose does not
        /// swing along; after reattaching it keeps that pose with a new local offset. Clearing the
        /// update flag drops any pending momentum.
        /// </summary>
        public void SetParentAngleToZero()
        {
            mAngle = 0.0f;
            mCachedTrans.parent = null;
            mCameraParentTrans.localRotation = mBaseQuat;
            mCachedTrans.parent = mCameraParentTrans;
            mCameraNeedUpdateInRotateMode = false;
            SetRotate();
        }
        public Vector3 ScreenToViewportPoint(Vector3 screenPt)
        {
            return cachedCamera.ScreenToViewportPoint(screenPt);
        }
        //
        public void BackupCamRotAndZoomActive()
        {
            mBackupRotActive = mIsRotateActive;
            mBackupZoomActive = mCamZoom.isActive;
        }
        public void RecoverCamRotAndZoomActive()
        {
            SetRotateActive(mBackupRotActive);
            SetCamZoomActive(mBackupZoomActive);
        }
        /// <summary>
        /// Reports false during special mode or a pose change even when the flag is set;
        /// GetRotateActive returns the raw flag.
        /// </summary>
        public bool IsRotateActive()
        {
            if (mIsInSpecialMode)
            {
                return false;
            }
            if (mIsChangingTrans)
            {
                return false;
            }
            return mIsRotateActive;
        }
        public bool GetRotateActive()
        {
            return mIsRotateActive;
        }
        public void SetRotateActive(bool active)
        {
            mIsRotateActive = active;
        }
        /// <summary>
        /// Called when a drag ends. If mAngle is already inside [-mCameraAngleLimit, 0], the bounce
        /// ends. Either way release turns on and speed drops to 0, so DoUpdate either springs back
        /// using mBounceAcc or stops on its next pass.
        /// </summary>
        public void ReleaseBounce()
        {
            if (!(mAngle > 0.0f) && !(mAngle < -mCameraAngleLimit))
            {
                mIsInBounceStatus = false;
            }
            mIsInReleaseStatus = true;
            mNewRotateSpeed = 0.0f;
            mCameraNeedUpdateInRotateMode = true;
        }
        public bool IsInBounceStatus()
        {
            // True while the flag is set, and also whenever mAngle sits outside
            // [-mCameraAngleLimit, 0] even after the flag was cleared.
            return mIsInBounceStatus || (mAngle > 0.0f || mAngle < -mCameraAngleLimit);
        }
        /// <summary>
        /// Sets the eased target relative to the current angle, with extra room on both sides. With
        /// limit 30, limity 10 and both adjust angles at 45, the target stays within [-75, 55].
        /// </summary>
        public void RotateBattleCamera(float angle)
        {
            mTargetAngle = angle + mAngle;
            mTargetAngle = Mathf.Clamp(mTargetAngle, -mCameraAngleLimit - mMinCameraAdjustAngle, mMaxCameraAdjustAngle + mCameraAngleLimity);
        }
        /// <summary>
        /// Pulls the target back into [-mCameraAngleLimit, mCameraAngleLimity]; UpdateBattleCamera
        /// then eases mAngle there.
        /// </summary>
        public void OnMouseUp()
        {
            mTargetAngle = Mathf.Clamp(mAngle, -mCameraAngleLimit, mCameraAngleLimity);
        }
        /// <summary>
        /// Eases mAngle toward mTargetAngle with SmoothDampAngle and applies it to the camera's
        /// current parent. Gaps under 0.0001 degree are skipped, so a settled pivot is not
        /// rewritten.
        /// </summary>
        public void UpdateBattleCamera()
        {
            if (Mathf.Abs(mTargetAngle - mAngle) >= 0.0001f)
            {
                mAngle = Mathf.SmoothDampAngle(mAngle, mTargetAngle, ref mRotateBattleVelocity, mRotateBattleSmooth);
                Quaternion quat = Quaternion.AngleAxis(mAngle, Util.upVec3);

                transform.parent.localRotation = mBaseQuat * quat;
            }
        }
        /// <summary>
        /// Drag input in degrees. It is ignored in special mode, during a pose change, or while
        /// rotation is disabled.
        /// </summary>
        public void RotateCamera(float angle, bool instant = false)
        {
            if (mIsInSpecialMode)
            {
                return;
            }
            if (mIsChangingTrans)
            {
                return;
            }
            if (!mIsRotateActive)
            {
                return;
            }
            // Instant: the angle is applied at once and clamped to [-limit, 0]. The eased target
            // is synced and momentum dropped, so neither DoUpdate path moves the pivot afterwards.
            if (instant)
            {
                mNewRotateSpeed = 0.0f;
                mAngle += angle;
                if (mAngle > 0.0f)
                {
                    mAngle = 0.0f;
                }
                else if (mAngle < -mCameraAngleLimit)
                {
                    mAngle = -mCameraAngleLimit;
                }
                mTargetAngle = mAngle;
                mCameraNeedUpdateInRotateMode = false;
                Quaternion quat = Quaternion.AngleAxis(mAngle, Util.upVec3);
                mCameraParentTrans.localRotation = mBaseQuat * quat;
                SetRotate();
            }
            else
            {
                // Otherwise the delta becomes DoUpdate's per-frame speed, and the projected angle
                // (capped 10 degrees past either end) decides the bounce. Example: mAngle -2 plus
                // 7 gives 5, which is past 0, so mBounceAcc = -5 × 0.03 = -0.15.
                float tmpAngle = angle + mAngle;
                if (tmpAngle > 10.0f)
                {
                    tmpAngle = 10.0f;
                }
                else if (tmpAngle < -mCameraAngleLimit - 10)
                {
                    tmpAngle = -mCameraAngleLimit - 10;
                }
                if (tmpAngle > 0.0f)
                {
                    mIsInBounceStatus = true;
                    mIsInReleaseStatus = false;
                    mBounceAcc = (0.0f - tmpAngle) * mHuKeVal;
                }
                else if (tmpAngle < -mCameraAngleLimit)
                {
                    mIsInBounceStatus = true;
                    mIsInReleaseStatus = false;
                    mBounceAcc = (-mCameraAngleLimit - tmpAngle) * mHuKeVal;
                }
                mNewRotateSpeed = angle;
                mCameraNeedUpdateInRotateMode = true;

                // Zoom stays stopped during manual rotation; the momentum pass in DoUpdate reopens
                // it when no shake runs.
                mCamZoom.Stop();
            }
        }
        /// <summary>
        /// Starts a linear scripted turn to destAngle, clamped to [-mCameraAngleLimit, 0], first
        /// baking any pending momentum into the pivot. Duration is |dest - current| / rotSpeed, so
        /// turning from 0 to -30 at 60 takes 0.5 s. Rotation input is switched off and stays off
        /// after the turn ends.
        /// </summary>
        public void RotateCameraGradually(float destAngle, float rotSpeed, RotateNormCamFinishDelegate del)
        {
            if (mCameraNeedUpdateInRotateMode)
            {
                Quaternion quat = Quaternion.AngleAxis(mAngle, Util.upVec3);
                mCameraParentTrans.localRotation = mBaseQuat * quat;
                mCameraNeedUpdateInRotateMode = false;
                SetRotate();
            }
            SetRotateActive(false);
            mDestAngle = destAngle;
            if (mDestAngle > 0.0f)
            {
                mDestAngle = 0.0f;
            }
            else if (mDestAngle < -mCameraAngleLimit)
            {
                mDestAngle = -mCameraAngleLimit;
            }
            float angleDelta = mDestAngle - mAngle;
            mRotTime = angleDelta / rotSpeed;
            if (mRotTime < 0.0f)
            {
                mRotTime = -mRotTime;
            }
            mRotStartTime = Time.time;
            mRotateNormCamFinishDel = del;
            mIsRotating = true;
        }
        #endregion
        //
        #region update
        public void DoUpdate()
        {
            // Nothing runs while inactive, and special mode skips this method's body; DoLateUpdate
            // drives that mode.
            if (!mActive)
            {
                return;
            }
            //
            if (!mIsInSpecialMode)
            {
                // Runs every frame before the branches below. Those branches also write the
                // pivot's rotation, so when one of them runs in the same frame, its value is the
                // one that stays.
                UpdateBattleCamera();

                if (mIsChangingTrans)
                {
                    // Pose change in scaled time: position is lerped and rotation slerped, so 0.5
                    // s into a 2 s change gives percent 0.25. At the end the pose snaps exactly,
                    // zoom reopens and the delegate fires. Scripted turns and momentum wait
                    // meanwhile.
                    float deltaTime = Time.time - mChangeTransStartTime;
                    if (deltaTime < mChangeTransTotalTime)
                    {
                        float percent = deltaTime / mChangeTransTotalTime;
                        mCachedTrans.position = Vector3.Lerp(mChangeTransStartPos, mChangeTransDestPos, percent);
                        mCachedTrans.rotation = Quaternion.Slerp(mChangeTransStartRot, mChangeTransDestRot, percent);
                    }
                    else
                    {
                        mIsChangingTrans = false;
                        mCachedTrans.position = mChangeTransDestPos;
                        mCachedTrans.rotation = mChangeTransDestRot;
                        mCamZoom.Open();
                        if (mChangeTransormFinishDel != null)
                        {
                            mChangeTransormFinishDel(this, mChangeCamTransUserData);
                        }
                    }
                }
                else
                {
                    if (mIsRotating)
                    {
                        // mAngle keeps its start value until the turn ends, so tmpAngle is a
                        // straight lerp from start to mDestAngle; mRotTime 0 finishes on the first
                        // pass.
                        float angleDelta = mDestAngle - mAngle;
                        float deltaTime = Time.time - mRotStartTime;
                        if (deltaTime < mRotTime)
                        {
                            float tmpTime = deltaTime / mRotTime;
                            float tmpAngle = mAngle + angleDelta * tmpTime;
                            Quaternion quat = Quaternion.AngleAxis(tmpAngle, Util.upVec3);
                            mCameraParentTrans.localRotation = mBaseQuat * quat;
                        }
                        else
                        {
                            Quaternion quat = Quaternion.AngleAxis(mDestAngle, Util.upVec3);
                            mCameraParentTrans.localRotation = mBaseQuat * quat;
                            mAngle = mDestAngle;
                            mIsRotating = false;
                            if (mRotateNormCamFinishDel != null)
                            {
                                mRotateNormCamFinishDel();
                            }
                        }
                        // Re-applies the override pose, if present, after each turn step.
                        SetRotate();
                    }
                    else if (mCameraNeedUpdateInRotateMode)
                    {
                        #region rotate camera
                        if (IsInBounceStatus())
                        {
                            if (mIsInReleaseStatus)
                            {
                                // Release: speed grows by mBounceAcc each frame. Once mAngle is
                                // back inside [-limit, 0] it snaps to the nearer end. With limit
                                // 30, an mAngle of -0.3 is 0.3 from 0 and 29.7 from -30, so it
                                // snaps to 0 and the bounce ends.
                                mNewRotateSpeed += mBounceAcc;
                                mAngle += mNewRotateSpeed;
                                if (!(mAngle > 0.0f) && !(mAngle < -mCameraAngleLimit))
                                {
                                    if (0.0f - mAngle > mAngle + mCameraAngleLimit)
                                    {
                                        mAngle = -mCameraAngleLimit;
                                    }
                                    else
                                    {
                                        mAngle = 0.0f;
                                    }
                                    mNewRotateSpeed = 0.0f;
                                    mIsInReleaseStatus = false;
                                    mIsInBounceStatus = false;
                                }
                            }
                            else
                            {
                                // Still dragging past the range: move once by the clamped speed
                                // and cap at 10 degrees beyond either end. The next move waits for
                                // another RotateCamera call to set the update flag again.
                                if (mNewRotateSpeed < -2.0f)
                                {
                                    mNewRotateSpeed = -2.0f;
                                }
                                else if (mNewRotateSpeed > 2.0f)
                                {
                                    mNewRotateSpeed = 2.0f;
                                }
                                mAngle += mNewRotateSpeed;
                                if (mAngle > 10.0f)
                                {
                                    mAngle = 10.0f;
                                    mNewRotateSpeed = 0.0f;
                                }
                                else if (mAngle < -mCameraAngleLimit - 10)
                                {
                                    mAngle = -mCameraAngleLimit - 10;
                                    mNewRotateSpeed = 0.0f;
                                }
                                mCameraNeedUpdateInRotateMode = false;
                            }
                        }
                        else
                        {
                            // Inside the range: speed is clamped to ±2 degrees per frame and the
                            // angle to [-limit, 0], and hitting an end kills momentum. Otherwise
                            // speed decays by 0.1 per frame, so a speed of 1.5 coasts 1.5, 1.4 and
                            // so on for about 15 frames.
                            if (mNewRotateSpeed < -2.0f)
                            {
                                mNewRotateSpeed = -2.0f;
                            }
                            else if (mNewRotateSpeed > 2.0f)
                            {
                                mNewRotateSpeed = 2.0f;
                            }
                            mAngle += mNewRotateSpeed;                         
                            if (mAngle > 0.0f)
                            {
                                mAngle = 0.0f;
                                mNewRotateSpeed = 0.0f;
                            }
                            else if (mAngle < -mCameraAngleLimit)
                            {
                                mAngle = -mCameraAngleLimit;
                                mNewRotateSpeed = 0.0f;
                            }
                            else if (mNewRotateSpeed < -0.01f)
                            {
                                mNewRotateSpeed += 0.1f;
                                if (mNewRotateSpeed > -0.01f)
                                {
                                    mNewRotateSpeed = 0.0f;
                                }
                            }
                            else if (mNewRotateSpeed > 0.01f)
                            {
                                mNewRotateSpeed -= 0.1f;
                                if (mNewRotateSpeed < 0.01f)
                                {
                                    mNewRotateSpeed = 0.0f;
                                }
                            }
                            // Once speed is within ±0.01 the momentum pass ends, and later frames
                            // go to the zoom helper.
                            if (mNewRotateSpeed < 0.01f && mNewRotateSpeed > -0.01f)
                            {
                                mCameraNeedUpdateInRotateMode = false;
                            }
                        }

                        Quaternion quat = Quaternion.AngleAxis(mAngle, Util.upVec3);
                        mCameraParentTrans.localRotation = mBaseQuat * quat;
                        SetRotate();

                        // Zoom is reopened here only when no shake is running.
                        if (!mCameraShake.isShaking && !mCamZoom.isActive)
                        {
                            mCamZoom.Open();
                        }
                        #endregion
                    }
                    else if (!mCameraShake.isShaking)
                    {
                        mCamZoom.DoCameraUpdate();
                    }

                    if (mCameraShake.isShaking)
                    {
                        mCameraShake.DoUpdate();
                    }
                }
            }
        }
        public void DoLateUpdate()
        {
            if (!mActive)
            {
                return;
            }
            #region special mode
            // Special mode only. Keeps the move clip at real-time speed (a timeScale of 0.5 gives
            // speed 2), moves the trace parent onto its target and turns toward the focus.
            if (mIsInSpecialMode)
            {
                if (mCamAnimState != null)
                {
                    mCamAnimState.speed = 1.0f / Time.timeScale;
                }

                // The camera keeps its offset from the trace parent, so it follows the target's
                // position but not its rotation.
                if (mIsInTraceMode && null != mTraceTrans)
                {
                    mParentTraceTrans.position = mTraceTrans.position; 
                }

                if (mIsInFocusMode)
                {
                    mTmpPos.Set(0.0f, mFocusHeightOffset, 0.0f);
                    // LookAt runs first every frame, so while switching, the slerp blends from the
                    // start rotation toward the current look rotation and follows a moving target.
                    mCachedTrans.LookAt(mFocusTrans.position + mTmpPos);

                    if (mIsInFocusSwitchingPhase)
                    {
                        // Progress uses unscaled time. Constant is linear; EaseInEaseOut gives
                        // 0.125 at 0.25 and 0.875 at 0.75; EaseOut gives 0.75 at 0.5. Any other
                        // mode throws.
                        float deltaTime = (Time.unscaledTime - mChangeFocusStartTime) / mChangeFocusTotalTime;
                        if (deltaTime < 1.0f)
                        {
                            float realtime;
                            switch (mFocusChangeMode)
                            {
                                case BattleCameraChangeFocusMode.Constant:
                                    realtime = deltaTime;
                                    break;
                                case BattleCameraChangeFocusMode.EaseInEaseOut:
                                    if (deltaTime < 0.5f)
                                    {
                                        realtime = 2.0f * deltaTime * deltaTime;
                                    }
                                    else
                                    {
                                        realtime = deltaTime * (-2.0f * deltaTime + 4.0f) - 1.0f;
                                    }
                                    break;
                                case BattleCameraChangeFocusMode.EaseOut:
                                    realtime = deltaTime * (2.0f - deltaTime);
                                    break;
                                default:
                                    throw new UnityException("wrong!");
                            }
                            Quaternion quat = mCachedTrans.rotation;
                            mCachedTrans.rotation = Quaternion.Slerp(mChangeFocusStartRot, quat, realtime);
                        }
                        else
                        {
                            // At progress 1 or more the plain LookAt above remains, and the switch
                            // delegate fires once.
                            mIsInFocusSwitchingPhase = false;
                            if (mChangeFocusFinishDel != null) mChangeFocusFinishDel();
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        #region cameara action
        #region waitings
        /// <summary>
        /// Jumps pending actions to their end state: pose change, scripted turn, shake (passed to
        /// CameraShake with the same flag), momentum (baked at the current angle without coasting)
        /// and the focus turn. Delegates fire only when callDelegate is true. The flags are cleared
        /// either way, so DoUpdate will not fire them later.
        /// </summary>
        public void StopAllWaitings(bool callDelegate)
        {
            if (mIsChangingTrans)
            {
                mIsChangingTrans = false;
                mCachedTrans.position = mChangeTransDestPos;
                mCachedTrans.rotation = mChangeTransDestRot;
                mCamZoom.Open();
                if (callDelegate && mChangeTransormFinishDel != null)
                {
                    mChangeTransormFinishDel(this, mChangeCamTransUserData);
                }
            }
            if (mIsRotating)
            {
                Quaternion quat = Quaternion.AngleAxis(mDestAngle, Util.upVec3);
                mCameraParentTrans.localRotation = mBaseQuat * quat;
                mAngle = mDestAngle;
                mIsRotating = false;
                if (callDelegate && mRotateNormCamFinishDel != null)
                {
                    mRotateNormCamFinishDel();
                }
            }
            mCameraShake.StopAllWaitings(callDelegate);
            if (mCameraNeedUpdateInRotateMode)
            {
                Quaternion quat = Quaternion.AngleAxis(mAngle, Util.upVec3);
                mCameraParentTrans.localRotation = mBaseQuat * quat;
                mCameraNeedUpdateInRotateMode = false;
                mCamZoom.Open();
            }
            SetRotate();

            if (mIsInFocusMode)
            {
                mTmpPos.Set(0.0f, mFocusHeightOffset, 0.0f);
                mCachedTrans.LookAt(mFocusTrans.position + mTmpPos);
                if (mIsInFocusSwitchingPhase)
                {
                    mIsInFocusSwitchingPhase = false;
                    if (callDelegate && mChangeFocusFinishDel != null) mChangeFocusFinishDel();
                }
            }
        }
        #endregion
        #region special mode
        public bool isInSpecialMode
        {
            get
            {
                return mIsInSpecialMode;
            }
        }
        /// <summary>
        /// Saves the world pose and detaches the camera, so pivot yaw, zoom and the normal updates
        /// no longer move it; focus and trace start off. A second call keeps the first saved pose.
        /// </summary>
        public void EnterSpecialMode()
        {
            if (mIsInSpecialMode)
            {
                return;
            }
            mIsInSpecialMode = true;
            mIsInFocusMode = false;
            mIsInFocusSwitchingPhase = false;
            mIsInTraceMode = false;

            mOrgCamPos = mCachedTrans.position;
            mOrgCamRot = mCachedTrans.rotation;
            mCachedTrans.parent = null;
            mCamZoom.Stop();
        }
        /// <summary>
        /// Reattaches the camera and restores the saved pose, ends trace and focus (firing a
        /// pending focus delegate) and stops the move clip. It then calls mChangePosFinishDel
        /// without clearing it; onMoveAnimFinish later finds the match and only clears it.
        /// </summary>
        public void ExitSpecialMode()
        {
            if (!mIsInSpecialMode)
            {
                return;
            }
            mIsInSpecialMode = false;
            mCachedTrans.parent = mCameraParentTrans;
            mCachedTrans.position = mOrgCamPos;
            mCachedTrans.rotation = mOrgCamRot;

            #region SO not important
            mIsInTraceMode = false;
            if (mIsInFocusMode)
            {
                mIsInFocusMode = false;
                if (mIsInFocusSwitchingPhase)
                {
                    mIsInFocusSwitchingPhase = false;
                    if (mChangeFocusFinishDel != null) mChangeFocusFinishDel();
                }
            }
            #endregion
            if (mCachedCameraAnim.IsPlaying("MoveAnimClip"))
            {
                mCachedCameraAnim.Stop("MoveAnimClip");
            }
            mCamZoom.Open();
            if (mChangePosFinishDel != null)
            {
                mChangePosFinishDel();
            }
        }
        /// <summary>
        /// Timer callback from ModifyAndExecuteMoveAnim with the delegate as userData. Outside
        /// special mode, a delegate still equal to mChangePosFinishDel has already been run by
        /// ExitSpecialMode, so it is only cleared, while any other is called. In special mode the
        /// clip stops and the delegate is cleared and called.
        /// </summary>
        private void onMoveAnimFinish(System.Object userData)
        {
            if (!mIsInSpecialMode)
            {
                CameraActionFinishDelegate cameraActionFinishDelegate = userData as CameraActionFinishDelegate;
                if (cameraActionFinishDelegate != null && cameraActionFinishDelegate == mChangePosFinishDel)
                {
                    mChangePosFinishDel = null;
                    return;
                }
                if (cameraActionFinishDelegate != null)
                {
                    cameraActionFinishDelegate();
                }
                return;
            }

            if (mCachedCameraAnim.IsPlaying("MoveAnimClip"))
            {
                mCachedCameraAnim.Stop("MoveAnimClip");
            }
            mCamAnimState = null;

            CameraActionFinishDelegate cameraActionFinishDel = userData as CameraActionFinishDelegate;
            if (cameraActionFinishDel != null && cameraActionFinishDel == mChangePosFinishDel)
            {
                mChangePosFinishDel = null;
            }
            if (cameraActionFinishDel != null)
            {
                cameraActionFinishDel();
            }
        }
        #region some methods used only in special mode
        #region trace transform
        /// <summary>
        /// Works only in special mode. A null target stops tracing and leaves the camera unparented
        /// at its world pose. Otherwise the camera is detached before the trace parent jumps onto
        /// the target, so the jump does not drag it, and is then reattached.
        /// </summary>
        public void ChangeTraceEnt(Transform traceTrans)
        {
            if (!mIsInSpecialMode)
            {
                return;
            }
            mTraceTrans = traceTrans;
            if (null == traceTrans)
            {
                mIsInTraceMode = false;
                mCachedTrans.parent = null;
            }
            else
            {
                mIsInTraceMode = true;
                mCachedTrans.parent = null;
                mParentTraceTrans.position = traceTrans.position;
                mCachedTrans.parent = mParentTraceTrans;
            }
        }
        #endregion
        #region change focus trans
        /// <summary>
        /// Point focus. Outside special mode del runs at once and nothing changes, and a pending
        /// focus turn completes first with its delegate fired. The point goes into mTempFocusTrans
        /// with no height offset, so DoLateUpdate treats it like a Transform target. Instant mode
        /// looks at it and calls del; otherwise the turn runs over changeTime unscaled seconds.
        /// </summary>
        public void ChangeFocus(Vector3 focusCenter, bool isInstant, float changeTime, BattleCameraChangeFocusMode changeMode, CameraActionFinishDelegate del)
        {
            if (!mIsInSpecialMode)
            {
                if (del != null) del();
                return;
            }

            if (mIsInFocusSwitchingPhase)
            {
                mIsInFocusSwitchingPhase = false;
                if (mChangeFocusFinishDel != null) mChangeFocusFinishDel();
            }

            #region _vise
            mIsInFocusMode = true;
            mTempFocusTrans.position = focusCenter;
            mFocusTrans = mTempFocusTrans;
            mFocusHeightOffset = 0.0f;
            #endregion
            if (isInstant)
            {
                mIsInFocusSwitchingPhase = false;
                mCachedTrans.LookAt(focusCenter);
                if (del != null) del();

            }
            else
            {
                #region jinhua gif
                mChangeFocusTotalTime = changeTime;
                mChangeFocusStartTime = Time.unscaledTime;
                mChangeFocusStartRot = mCachedTrans.rotation;
                mIsInFocusSwitchingPhase = true;
                mFocusChangeMode = changeMode;
                mChangeFocusFinishDel = del;
                #endregion
            }
        }
        /// <summary>
        /// Transform focus, with heightOffset added along world Y to the target's position. A null
        /// transform leaves focus mode and calls del. Instant mode sets the rotation directly;
        /// otherwise DoLateUpdate blends it in.
        /// </summary>
        public void ChangeFocus(Transform focusTrans, float heightOffset, bool isInstant, float changeTime, BattleCameraChangeFocusMode changeMode, CameraActionFinishDelegate del)
        {
            if (!mIsInSpecialMode)
            {
                if (del != null) del();
                return;
            }
            if (mIsInFocusSwitchingPhase)
            {
                mIsInFocusSwitchingPhase = false;
                if (mChangeFocusFinishDel != null) mChangeFocusFinishDel();
            }
            if (null == focusTrans)
            {
                mIsInFocusMode = false;
                mIsInFocusSwitchingPhase = false;
                if (del != null) del();
            }
            else
            {
                mIsInFocusMode = true;
                mFocusTrans = focusTrans;
                mFocusHeightOffset = heightOffset;
                if (isInstant)
                {
                    mIsInFocusSwitchingPhase = false;
                    mTmpPos.Set(0.0f, mFocusHeightOffset, 0.0f);
                    mCachedTrans.rotation = Quaternion.LookRotation(focusTrans.position + mTmpPos - mCachedTrans.position);
                    if (del != null) del();
                }
                else
                {
                    mChangeFocusTotalTime = changeTime;
                    mChangeFocusStartTime = Time.unscaledTime;
                    mChangeFocusStartRot = mCachedTrans.rotation;
                    mIsInFocusSwitchingPhase = true;
                    mFocusChangeMode = changeMode;
                    mChangeFocusFinishDel = del;
                }
            }
        }
        #endregion
        #region modify pos & execute moving animation
        /// <summary>
        /// Works only in special mode; tracing is stopped so the camera stays at pos instead of
        /// following a target.
        /// </summary>
        public void ModifyPos(Vector3 pos)
        {
            if (!mIsInSpecialMode)
            {
                return;
            }            
            ChangeTraceEnt(null);
            mCachedTrans.position = pos;    
        }
        /// <summary>
        /// Builds a clip from keyed positions and plays it on localPosition; since tracing stops
        /// and the camera is unparented, local equals world. ClampForever holds the last key. The
        /// largest key time sets when Timer calls onMoveAnimFinish, so keys at 0, 1.5 and 3 give 3
        /// s. Outside special mode del runs at once.
        /// </summary>
        public void ModifyAndExecuteMoveAnim(List<AnimCurvePos> animCurvePosList, CameraActionFinishDelegate del)
        {
            if (!mIsInSpecialMode)
            {
                if (del != null) del();
                return;
            }

            ChangeTraceEnt(null);
            AnimationCurve xCurve = new AnimationCurve();
            AnimationCurve yCurve = new AnimationCurve();
            AnimationCurve zCurve = new AnimationCurve();
            float finalTime = 0.0f;
            {
                int count = animCurvePosList.Count;
                for (int i = 0; i < count; ++i)
                {
                    AnimCurvePos animCurvePos = animCurvePosList[i];
                    xCurve.AddKey(animCurvePos.time, animCurvePos.pos.x);
                    yCurve.AddKey(animCurvePos.time, animCurvePos.pos.y);
                    zCurve.AddKey(animCurvePos.time, animCurvePos.pos.z);
                    if (animCurvePos.time > finalTime)
                    {
                        finalTime = animCurvePos.time;
                    }
                }
            }
            AnimationClip animationClip = new AnimationClip();
            animationClip.wrapMode = WrapMode.ClampForever;
            animationClip.SetCurve("", typeof(Transform), "localPosition.x", xCurve);
            animationClip.SetCurve("", typeof(Transform), "localPosition.y", yCurve);
            animationClip.SetCurve("", typeof(Transform), "localPosition.z", zCurve);

            mCachedCameraAnim.RemoveClip("MoveAnimClip");
            mCachedCameraAnim.AddClip(animationClip, "MoveAnimClip");

            mCamAnimState = mCachedCameraAnim["MoveAnimClip"];
            // Speed 1/timeScale keeps playback in real time; DoLateUpdate repeats this each frame
            // as the time scale changes.
            mCamAnimState.speed = 1.0f / Time.timeScale;
            mCachedCameraAnim.Play("MoveAnimClip");
            mChangePosFinishDel = del;
            Timer.Instance.StartDelay(finalTime, false, onMoveAnimFinish, del);
        }
        #endregion
        #endregion
        #endregion
        #region cam shake
        /// <summary>
        /// Refused during special mode or a pose change, with del run at once. Otherwise zoom stops
        /// and del travels as userData so OnShakeFinish can call it.
        /// </summary>
        public void DoShake(float maxAmplitude, float cycleTime, int cycleCount, CameraShakeFinishDelegate del)
        {
            if (mIsInSpecialMode || mIsChangingTrans)
            {
                if (del != null) del();
                return;
            }
            mCamZoom.Stop();
            System.Object userData = del;
            mCameraShake.DoShake(maxAmplitude, cycleTime, cycleCount, OnShakeFinish, userData);
        }

        /// <summary>
        /// Zoom reopens here only when no momentum pass is pending; that pass reopens zoom itself
        /// once no shake runs.
        /// </summary>
        private void OnShakeFinish(System.Object userData)
        {
            if (!mCameraNeedUpdateInRotateMode)
            {
                mCamZoom.Open();
            }
            CameraShakeFinishDelegate cameraShakeFinishDelegate = userData as CameraShakeFinishDelegate;
            if (cameraShakeFinishDelegate != null)
            {
                cameraShakeFinishDelegate();
            }
        }
        #endregion
        #region change trans
        /// <summary>
        /// Starts a timed move to the world pose pos/rot over time seconds of Time.time, stepped by
        /// DoUpdate outside special mode. A change already in progress snaps to its end and fires
        /// its delegate first. Zoom stays stopped, and RotateCamera and DoShake are refused, until
        /// the change ends.
        /// </summary>
        public void ChangeTransform(Vector3 pos, Quaternion rot, float time, ChangeCamTransFinishDelegate del, System.Object userData)
        {
            if (mIsChangingTrans)
            {
                mIsChangingTrans = false;
                mCachedTrans.position = mChangeTransDestPos;
                mCachedTrans.rotation = mChangeTransDestRot;
                if (mChangeTransormFinishDel != null)
                {
                    mChangeTransormFinishDel(this, mChangeCamTransUserData);
                }
            }
            mIsChangingTrans = true;
            mChangeTransStartPos = mCachedTrans.position;
            mChangeTransStartRot = mCachedTrans.rotation;
            mChangeTransDestPos = pos;
            mChangeTransDestRot = rot;
            mChangeTransTotalTime = time;
            mChangeTransStartTime = Time.time;
            mChangeTransormFinishDel = del;
            mChangeCamTransUserData = userData;
            mCamZoom.Stop();
        }
        #endregion
        #endregion
        #region misc
        /// <summary>
        /// Toggles the GameObject and the update gate together; a call with the current value does
        /// nothing.
        /// </summary>
        public void SetCameraActive(bool active)
        {
            if (mActive != active)
            {
                mActive = active;
                mCachedGameObj.SetActive(active);
            }
        }
        public bool IsCameraActive()
        {
            return mActive;
        }
        /// <summary>
        /// Never changes the blur component on Android, and skips the write when the value already
        /// matches.
        /// </summary>
        public void SetScreenEffectActive(bool active)
        {
            if (Application.platform != RuntimePlatform.Android && mMotionBlur.enabled != active)
            {
                mMotionBlur.enabled = active;
            }
        }
        #endregion

        #region fight end cam anim
        /// <summary>
        /// Reports the end of the fight-end animation to the delegate stored by
        /// PlayFightEndCamAnim, with null userData.
        /// </summary>
        private void onFightEndCamAnimFinish()
        {
            if (mFightEndAnimFinishDel != null)
            {
                mFightEndAnimFinishDel(this, null);
            }
        }
        /// <summary>
        /// Stores del, then starts every cached iTween event at the same moment.
        /// </summary>
        public void PlayFightEndCamAnim(ChangeCamTransFinishDelegate del)
        {
            mFightEndAnimFinishDel = del;
            iTweenEvent[] itweenEvtArr = mFightEndAnimItweenEvtArr;
            for (int i = 0; i < itweenEvtArr.Length; ++i)
            {
                itweenEvtArr[i].Play();
            }
        }
        #endregion

        #region get something
        public Vector3 GetPosition()
        {
            return mCachedTrans.position ;
        }
        #endregion
    }
}
