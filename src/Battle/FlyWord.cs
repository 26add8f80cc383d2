/*
 * Base for all flying HUD words. Fly stores the camera, follow target, screen offset and finish
 * callback, converts the target to an NGUI screen position, and copies the named style's settings
 * from FlyWordCfgMgr into multiSegmentFly before starting it. FlyWordCfgMgr must have finished
 * loading, or the lookup fails. While flying, or always when alwaysFollow is set, Update
 * recomputes the position so the word tracks a moving target.
 */
using UnityEngine;

namespace Battle
{
    public class FlyWord : EntBase
    {
        public MultiSegmentFly multiSegmentFly;
        private FlyOverDelegate mFlyOverDelegate;
        public delegate void FlyOverDelegate(FlyWord flyWord);
        private Camera mCam;
        private Transform mFollowTrans;
        private bool mAlwaysFollow;
        private Vector2 mOffset;
        private Vector2 mTmpNguiPos;

        protected override void onInit()
        {
            mAlwaysFollow = false;
            multiSegmentFly.Init();
        }

        /// <summary>
        /// Clears follow state so a pooled instance stops tracking its old target; Update reads
        /// mFollowTrans again once alwaysFollow is set.
        /// </summary>
        public void Restore()
        {
            mAlwaysFollow = false;
            mFollowTrans = null;
            multiSegmentFly.Restore();
        }

        protected override void onRelease()
        {
        }

        private void FlyOverCB()
        {
            if (mFlyOverDelegate != null)
            {
                mFlyOverDelegate(this);
            }
        }

        protected void Fly(Camera cam, Transform followTrans, Vector2 offset, string flyWordStyle, bool alwaysFollow, FlyOverDelegate del)
        {
            mCam = cam;
            mFollowTrans = followTrans;
            mAlwaysFollow = alwaysFollow;
            mOffset = offset;
            mFlyOverDelegate = del;

            // Screen position of the follow target plus offset, scaled to the NGUI screen height;
            // the segmented flight is laid out relative to this base.
            mTmpNguiPos = Util.CaculateNguiPos(cam, followTrans, offset, BattleGlobal.nguiScreenHeight);

            // Throws if the style name is not among the loaded configuration objects.
            var cfg = FlyWordCfgMgr.Instance.GetMultiSegmentFly(flyWordStyle);
            multiSegmentFly.actorDummyPoint = cfg.actorDummyPoint;
            multiSegmentFly.startScale = cfg.startScale;
            multiSegmentFly.startOffset = cfg.startOffset;
            multiSegmentFly.startAlpha = cfg.startAlpha;
            multiSegmentFly.segmentList = cfg.segmentList;

            // FlyOverCB wraps the caller's delegate so that it receives this FlyWord.
            multiSegmentFly.Fly(mTmpNguiPos, FlyOverCB);
        }

        private void Update()
        {
            // Recomputing every frame keeps the word on the target even after the camera or target
            // moves.
            if (mAlwaysFollow || multiSegmentFly.IsFlying())
            {
                multiSegmentFly.SetNewBaseOffset(Util.CaculateNguiPos(mCam, mFollowTrans, mOffset, BattleGlobal.nguiScreenHeight));
            }
        }
    }
}
