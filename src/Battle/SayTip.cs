/*
 * Shows one speech bubble over a followed transform. Show sets the text, activates the object and
 * starts a timer delay of timeSpan, while LateUpdate keeps the bubble at the transform's screen
 * point plus offset. When the delay ends the bubble hides and passes its id to the delegate once;
 * Hide cancels it without calling the delegate.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// One speech bubble over an actor: it follows its transform on screen and shows its text for
    /// its time, then hides and reports its id.
    /// </summary>
    public class SayTip : MonoBehaviour
    {
        public delegate void ShowFinishDelegate(int id);

        public UILabel textLabel;
        private int mId;
        private Camera mCam;
        private Transform mFollowTrans;
        private Vector2 mOffset;
        private ShowFinishDelegate mShowFinishDel;
        /// <summary>
        /// -1 means no pending delay; isShowing reads it, so a bubble counts as free once hidden or
        /// finished.
        /// </summary>
        private int mDelayId = -1;

        public bool isShowing
        {
            get { return mDelayId >= 0; }
        }

        public void Show(int id, string text, float timeSpan, Camera cam, Transform followTrans, Vector2 offset, ShowFinishDelegate del)
        {
            mId = id;
            mCam = cam;
            mFollowTrans = followTrans;
            mOffset = offset;
            mShowFinishDel = del;
            if (textLabel != null)
            {
                textLabel.text = text;
            }
            gameObject.SetActive(true);
            Follow();
            // The delay runs on game time, affected by the time scale.
            mDelayId = Timer.Instance.StartDelay(timeSpan, true, onShowFinish);
        }

        public void Hide()
        {
            if (mDelayId >= 0)
            {
                Timer.Instance.StopDelay(mDelayId);
                mDelayId = -1;
            }
            // With the delay stopped and the delegate dropped, a bubble hidden this way never
            // reports its id.
            mShowFinishDel = null;
            gameObject.SetActive(false);
        }

        void LateUpdate()
        {
            Follow();
        }

        private void Follow()
        {
            if (mCam == null || mFollowTrans == null)
            {
                return;
            }
            // Screen pixels are used as the local position as they are: a head at screen (400,
            // 300) with offset (0, 60) puts the bubble at (400, 360).
            Vector3 screenPos = mCam.WorldToScreenPoint(mFollowTrans.position);
            transform.localPosition = new Vector3(screenPos.x + mOffset.x, screenPos.y + mOffset.y, 0f);
        }

        private void onShowFinish(object userData)
        {
            mDelayId = -1;
            gameObject.SetActive(false);
            // The delegate is cleared before it is called, so a callback that shows this bubble
            // again keeps its new delegate.
            ShowFinishDelegate del = mShowFinishDel;
            mShowFinishDel = null;
            if (del != null)
            {
                del(mId);
            }
        }
    }
}
