/*
 * Moves a transform straight up after a pause, as a two-phase timer driven by Update. Fly places
 * the object and enters Stay. Once stayDuration has passed it switches to Fly and rises speed
 * units per second from mStartLocalPos. After duration seconds it returns to NONE and raises
 * flyOverEvent once. UpdateNewStartLocalPos can move the base while the object rises.
 */
using UnityEngine;

namespace Battle
{
    public class FlyUp : EntBase
    {
        public delegate void FlyOverDelegate();
        public event FlyOverDelegate flyOverEvent;

        private enum Status
        {
            NONE = 0,
            Stay,
            Fly,
        }

        private Status mStatus;

        public float stayDuration;
        public float speed;
        public float duration;

        private float mStartTime;
        private Vector3 mStartLocalPos;
        private Vector3 mTmpVec3;

        /// <summary>
        /// Initialises itself on Start, so no external Init call is needed before Fly.
        /// </summary>
        private void Start()
        {
            Init();
        }

        protected override void onInit()
        {
            mStatus = Status.NONE;
        }

        protected override void onRelease()
        {
        }

        public void Fly(Vector3 localPos)
        {
			mStatus = Status.Stay;
            mStartTime = Time.time;
            cachedTransform.localPosition = localPos;
            mStartLocalPos = localPos;
        }

        public void UpdateNewStartLocalPos(Vector3 localPos)
        {
            mStartLocalPos = localPos;
        }

        public bool IsFlying()
        {
            return mStatus != Status.NONE;
        }


        private void Update()
        {
            if (mStatus == Status.Stay)
            {
                var curTime = Time.time;
                var deltaTime = curTime - mStartTime;
                if (deltaTime > stayDuration)
                {
                    mStatus = Status.Fly;
                    // The time overshoot carries into the flight. With stayDuration 0.5 and a
                    // frame at 0.6, mStartTime becomes now minus 0.1, so this same frame already
                    // rises by 0.1 times speed.
                    mStartTime = curTime - (deltaTime - stayDuration);
                }
            }

            if (mStatus == Status.Fly)
            {
                // duration counts from the end of the stay, not from the Fly call.
                var deltaTime = Time.time - mStartTime;
                if (deltaTime < duration)
                {
                    mTmpVec3.Set(0f, deltaTime * speed, 0f);
                    cachedTransform.localPosition = mStartLocalPos + mTmpVec3;
                }
                else
                {
                    // The status is cleared before the event fires, so a handler can call Fly
                    // again and start a new cycle.
                    mStatus = Status.NONE;
                    if (flyOverEvent != null)
                    {
                        flyOverEvent();
                    }
                }
            }
        }
    }
}
