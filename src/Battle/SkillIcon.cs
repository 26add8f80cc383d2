/*
 * One scalable skill icon whose width its list uses for layout. StartScale records a start time
 * and the start and target scales. Update then linearly interpolates localScale over the duration,
 * snapping to the target and calling the finish callback with its user data at the end. SetScale
 * jumps instantly and cancels any running scale. Init must run first, since it caches the
 * transform every other method uses.
 */
using UnityEngine;

namespace Battle
{
    public class SkillIcon : MonoBehaviour
    {
        public delegate void ScaleFinishDelegate(object userData);
        private ScaleFinishDelegate mScaleFinishDel;

        public UISprite bkgSprite;
        public UISprite iconSprite;

        private float mStartScaleTime;
        private float mScaleTotalTime;
        private float mStartScale;
        private float mDestScale;
        private bool mIsScaling;
        private object mScaleUserData;
        private Transform mCachedTrans;

        /// <summary>
        /// Cached width is the x scale times the background sprite width. GetWidth recomputes it
        /// lazily when mRecordWidthDirty is set.
        /// </summary>
        private float mRecordWidth;
        private bool mRecordWidthDirty;

        /// <summary>
        /// Scratch vector reused by every transform write.
        /// </summary>
        private Vector3 mTmpVec3;

        #region Function

        public void Init()
        {
            mCachedTrans = transform;
            mIsScaling = false;

            RecordWidth();
            mRecordWidthDirty = false;
        }

        private void RecordWidth()
        {
            mRecordWidth = mCachedTrans.localScale.x * bkgSprite.width;
        }

        void Update()
        {

            if (mIsScaling)
            {
                // Marked dirty on every scaling frame so GetWidth reflects the current scale.
                mRecordWidthDirty = true;

                // For example, 0.1s into a 0.2s scale from 1.0 to 1.5 gives timePercent 0.5 and
                // scale 1.25. A zero time yields infinity or NaN, neither of which is below 1, so
                // it goes straight to the snap branch.
                float timePercent = (Time.time - mStartScaleTime) / mScaleTotalTime;
                if(timePercent < 1.0f)
                {
                    float destScale = (mDestScale - mStartScale) * timePercent + mStartScale;
                    mTmpVec3.Set(destScale, destScale, 1.0f);
                    mCachedTrans.localScale = mTmpVec3;

                }
                else
                {
                    // The last frame snaps exactly to the target, so lerp rounding never leaves a
                    // residue.
                    mTmpVec3.Set(mDestScale, mDestScale, 1.0f);
                    mCachedTrans.localScale = mTmpVec3;
                    mIsScaling = false;

                    // mIsScaling is cleared before the callback, so the callback may start a new
                    // scale.
                    if(mScaleFinishDel != null)
                    {
                        mScaleFinishDel(mScaleUserData);
                    }
                }
            }
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void SetIcon(string icon)
        {
            UIAtlas iconAtlas = Game.GetResourceManager().GetIconAtlasByKey(icon);
            if (iconAtlas != null)
            {
                iconSprite.atlas = iconAtlas;
                iconSprite.spriteName = icon;
            }
        }

        public void SetScale(float scale)
        {
            mTmpVec3.Set(scale, scale, 1.0f);
            mCachedTrans.localScale = mTmpVec3;
            mRecordWidthDirty = true;
            // Cancels any scale in progress, so its finish callback will not fire.
            mIsScaling = false;
        }

        public void StartScale(float destScale, float time, ScaleFinishDelegate del, object userData)
        {
            mScaleFinishDel = del;

            mStartScaleTime = Time.time;
            mScaleTotalTime = time;
            mStartScale = mCachedTrans.localScale.x;
            mDestScale = destScale;

            mScaleFinishDel = del;
            mScaleUserData = userData;

            mIsScaling = true;
        }

        public float GetWidth()
        {
            if (mRecordWidthDirty)
            {
                RecordWidth();
                mRecordWidthDirty = false;
            }

            return mRecordWidth;
        }

        /// <summary>
        /// Resets y and z to 0, keeping only the horizontal placement.
        /// </summary>
        public void SetPosX(float posX)
        {
            mTmpVec3.Set(posX, 0.0f, 0.0f);
            mCachedTrans.localPosition = mTmpVec3;
        }
        #endregion
    }

}
