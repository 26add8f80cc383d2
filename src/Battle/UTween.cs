using UnityEngine;

namespace Battle
{
    /// <summary>
    /// A value change over time that its owner drives: Start begins it, each Update moves
    /// current on by the elapsed game (or real) time, CheckFinish ends it once the time is up and
    /// calls the finish delegate. FinishChanging ends it at once, at the target or where it is.
    /// </summary>
    public abstract class UTween
    {
        public enum TweenMode
        {
            Linear,
        }

        public delegate void ChangeFinishDelegate(object userData);

        protected float mDuration;
        protected float mElapsed;
        protected bool mEffectByTimeScale;
        protected TweenMode mMode;
        protected bool mIsChanging;
        private ChangeFinishDelegate mFinishDelegate;
        private object mUserData;

        public bool IsChanging()
        {
            return mIsChanging;
        }

        public void Start(float duration, bool effectByTimeScale = true, TweenMode mode = TweenMode.Linear, ChangeFinishDelegate del = null, object userData = null)
        {
            mDuration = duration;
            mElapsed = 0f;
            mEffectByTimeScale = effectByTimeScale;
            mMode = mode;
            mFinishDelegate = del;
            mUserData = userData;
            mIsChanging = true;
            Apply(mDuration > 0f ? 0f : 1f);
        }

        public void Update()
        {
            if (!mIsChanging)
            {
                return;
            }
            mElapsed += mEffectByTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
            Apply(mDuration > 0f ? Mathf.Clamp01(mElapsed / mDuration) : 1f);
        }

        public void CheckFinish()
        {
            if (mIsChanging && mElapsed >= mDuration)
            {
                FinishChanging(true, true);
            }
        }

        /// <summary>
        /// Ends the change; with toEnd the value jumps to the target, otherwise it stays where it
        /// is. The finish delegate runs only when callDelegate is set.
        /// </summary>
        public void FinishChanging(bool toEnd = true, bool callDelegate = false)
        {
            if (!mIsChanging)
            {
                return;
            }
            mIsChanging = false;
            if (toEnd)
            {
                Apply(1f);
            }
            ChangeFinishDelegate del = mFinishDelegate;
            mFinishDelegate = null;
            if (callDelegate && del != null)
            {
                del(mUserData);
            }
        }

        /// <summary>
        /// Sets the value for progress t (0 to 1) of the change.
        /// </summary>
        protected abstract void Apply(float t);
    }

    public class UTweenFloat : UTween
    {
        public float from;
        public float to;
        public float current;

        protected override void Apply(float t)
        {
            switch (mMode)
            {
                default:
                    current = Mathf.Lerp(from, to, t);
                    break;
            }
        }
    }
}
