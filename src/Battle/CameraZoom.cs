using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Lets the player zoom the battle camera along its view direction with the scroll wheel,
    /// keeping its distance to the focus between the given limits. It lives on its own object
    /// under the scene; while open, DoCameraUpdate applies the player's input.
    /// </summary>
    public class CameraZoom : MonoBehaviour
    {
        public float zoomSpeed = 5f;
        private Transform mCamTrans;
        private float mDistance;
        private float mMinDistance;
        private float mMaxDistance;
        private bool mIsActive;

        public bool isActive
        {
            get { return mIsActive; }
        }

        public static CameraZoom CreateGameObj(Transform parent, Transform camTrans, float distance, float minDistance, float maxDistance)
        {
            GameObject go = new GameObject("CameraZoom");
            go.transform.parent = parent;
            CameraZoom zoom = go.AddComponent<CameraZoom>();
            zoom.mCamTrans = camTrans;
            zoom.mDistance = distance;
            zoom.mMinDistance = minDistance;
            zoom.mMaxDistance = maxDistance;
            return zoom;
        }

        public void Open()
        {
            mIsActive = true;
        }

        public void Stop()
        {
            mIsActive = false;
        }

        public void DoCameraUpdate()
        {
            if (!mIsActive || mCamTrans == null)
            {
                return;
            }
            float scroll = Input.GetAxis("Mouse ScrollWheel");
            if (scroll == 0f)
            {
                return;
            }
            float dest = Mathf.Clamp(mDistance - scroll * zoomSpeed, mMinDistance, mMaxDistance);
            mCamTrans.position += mCamTrans.forward * (mDistance - dest);
            mDistance = dest;
        }
    }
}
