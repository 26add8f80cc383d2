/*
 * Keeps a UI object over a 3D target each frame. The target position plus offSet is projected to
 * viewport coordinates with the main camera, then turned back into world space with the UI camera.
 * The child widgets are switched off while the target is off screen. The object destroys itself
 * once its target is gone.
 */
using UnityEngine;

/// <summary>
/// 添加在UI上的物体跟随目标
/// </summary>
/// <remarks>
/// 将此脚本挂在与3D场景物体血条相关的3D UNITY物体上
/// </remarks>

public class AddHUDToTarget : MonoBehaviour
{

    public Transform target;//跟随的目标
    /// <summary>
    /// Added to the target's world x and y before projecting; z is not offset.
    /// </summary>
    public Vector2 offSet = Vector2.one;//偏移量

    public bool updateWithTarget = true;//目标进入屏幕时更新坐标

    private Transform mTrans;
    private UnityEngine.Camera mGameCam;
    private UnityEngine.Camera mUICam;

    private Vector3 mPos;

    private bool mVisible = true;

    void Start()
    {

        if (target == null)
        {

            Destroy(gameObject);
            return;
        }

        mTrans = transform;
        mGameCam = UnityEngine.Camera.main;
        mUICam = Game.GetUIManager().GetUICamera();

        UpdatePos();

    }

    void Update()
    {

        // When updateWithTarget is false, the position is set once in Start; UpdatePos can still
        // be called by hand.
        if (!updateWithTarget) { return; }
        UpdatePos();

    }

    public void UpdatePos()
    {
        if (target == null)
        {

            Destroy(gameObject);
            return;
        }

        if (mGameCam == null)
        {

            // Camera.main is looked up again because it may be null at first, for example before
            // the scene camera exists.
            mGameCam = UnityEngine.Camera.main;
        }
        if (mGameCam == null)
        {

            return;
        }

        //将目标的世界坐标转换为视口坐标
        mPos = mGameCam.WorldToViewportPoint(target.position + new Vector3(offSet.x, offSet.y, 0));
        //在Game摄像机范围内
        bool inCameraView = mPos.z > 0f && mPos.x > 0f && mPos.x < 1f && mPos.y > 0f && mPos.y < 1f;

        // Widgets are toggled only when visibility changes. mVisible starts true, so the first
        // off-screen frame disables them.
        if (mVisible != inCameraView)
        {

            mVisible = inCameraView;

            UIWidget[] widgets = gameObject.GetComponentsInChildren<UIWidget>();
            foreach (UIWidget w in widgets)
            {

                w.enabled = mVisible;
            }
        }

        if (!float.IsNaN(mPos.x) && !float.IsNaN(mPos.y))
        {

            //将视口坐标转换为UI世界坐标
            mPos = mUICam.ViewportToWorldPoint(mPos);
            // The depth is dropped after conversion so the UI object stays on the UI plane.
            mPos.z = 0f;

            mTrans.position = mPos;
        }
    }
}
