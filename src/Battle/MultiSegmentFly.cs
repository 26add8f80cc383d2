using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Flight of a fly word in segments. A style (a loaded config object) gives the start offset,
    /// scale and alpha and the segments; each segment moves offset, scale and alpha from where the
    /// last one ended to its own values in its time. The offsets are added to a base NGUI position,
    /// which SetNewBaseOffset moves while the word follows its actor. When the last segment ends the
    /// flight is over and the callback runs.
    /// </summary>
    public class MultiSegmentFly : MonoBehaviour
    {
        [Serializable]
        public class Segment
        {
            public float time;
            public Vector2 offset;
            public float scale = 1f;
            public float alpha = 1f;
        }

        public delegate void FlyOverDelegate();

        /// <summary>
        /// Point of the actor the word starts from.
        /// </summary>
        public FixedPosition actorDummyPoint = FixedPosition.ActorHeadTop;
        public float startScale = 1f;
        public Vector2 startOffset;
        public float startAlpha = 1f;
        public List<Segment> segmentList = new List<Segment>();

        private Transform mTrans;
        private UIRect mRect;
        private bool mFlying;
        private int mSegmentIdx;
        private float mSegmentElapsed;
        private Vector2 mBasePos;
        private Vector2 mFromOffset;
        private float mFromScale;
        private float mFromAlpha;
        private Vector2 mCurOffset;
        private float mCurScale;
        private float mCurAlpha;
        private FlyOverDelegate mFlyOverDelegate;

        public void Init()
        {
            mTrans = transform;
            mRect = GetComponent<UIRect>();
            mFlying = false;
        }

        public void Restore()
        {
            mFlying = false;
            mFlyOverDelegate = null;
            mSegmentIdx = 0;
            mSegmentElapsed = 0f;
        }

        public bool IsFlying()
        {
            return mFlying;
        }

        public void Fly(Vector2 basePos, FlyOverDelegate del)
        {
            if (mTrans == null)
            {
                Init();
            }
            mBasePos = basePos;
            mFlyOverDelegate = del;
            mCurOffset = startOffset;
            mCurScale = startScale;
            mCurAlpha = startAlpha;
            mSegmentIdx = 0;
            BeginSegment();
            mFlying = true;
            Apply();
            if (segmentList == null || segmentList.Count == 0)
            {
                Finish();
            }
        }

        public void SetNewBaseOffset(Vector2 basePos)
        {
            mBasePos = basePos;
            Apply();
        }

        private void BeginSegment()
        {
            mSegmentElapsed = 0f;
            mFromOffset = mCurOffset;
            mFromScale = mCurScale;
            mFromAlpha = mCurAlpha;
        }

        private void Apply()
        {
            if (mTrans == null)
            {
                return;
            }
            mTrans.localPosition = new Vector3(mBasePos.x + mCurOffset.x, mBasePos.y + mCurOffset.y, 0f);
            mTrans.localScale = new Vector3(mCurScale, mCurScale, mCurScale);
            if (mRect != null)
            {
                mRect.alpha = mCurAlpha;
            }
        }

        private void Finish()
        {
            mFlying = false;
            FlyOverDelegate del = mFlyOverDelegate;
            mFlyOverDelegate = null;
            if (del != null)
            {
                del();
            }
        }

        void Update()
        {
            if (!mFlying)
            {
                return;
            }
            Segment seg = segmentList[mSegmentIdx];
            mSegmentElapsed += Time.deltaTime;
            float t = seg.time > 0f ? Mathf.Clamp01(mSegmentElapsed / seg.time) : 1f;
            mCurOffset = Vector2.Lerp(mFromOffset, seg.offset, t);
            mCurScale = Mathf.Lerp(mFromScale, seg.scale, t);
            mCurAlpha = Mathf.Lerp(mFromAlpha, seg.alpha, t);
            Apply();
            if (t >= 1f)
            {
                mSegmentIdx++;
                if (mSegmentIdx >= segmentList.Count)
                {
                    Finish();
                }
                else
                {
                    BeginSegment();
                }
            }
        }
    }
}
