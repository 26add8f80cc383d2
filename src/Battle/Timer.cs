using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Delayed calls of the battle: StartDelay returns an id that StopDelay cancels. A delay that
    /// is affected by the time scale runs on game time, otherwise on real time. The timer lives on
    /// its own object, created on first use, and checks its delays every frame.
    /// </summary>
    public class Timer : MonoBehaviour
    {
        public delegate void DelayFinishDelegate(object userData);

        private class Delay
        {
            public int id;
            public float remain;
            public bool effectByTimeScale;
            public DelayFinishDelegate callback;
            public object userData;
        }

        private static Timer sInstance;

        public static Timer Instance
        {
            get
            {
                if (sInstance == null)
                {
                    GameObject go = new GameObject("BattleTimer");
                    Object.DontDestroyOnLoad(go);
                    sInstance = go.AddComponent<Timer>();
                }
                return sInstance;
            }
        }

        private int mNextId = 1;
        private List<Delay> mDelays = new List<Delay>();

        public int StartDelay(float time, DelayFinishDelegate callback, object userData)
        {
            return StartDelay(time, true, callback, userData);
        }

        public int StartDelay(float time, bool effectByTimeScale, DelayFinishDelegate callback, object userData = null)
        {
            Delay delay = new Delay();
            delay.id = mNextId++;
            delay.remain = time;
            delay.effectByTimeScale = effectByTimeScale;
            delay.callback = callback;
            delay.userData = userData;
            mDelays.Add(delay);
            return delay.id;
        }

        public void StopDelay(int id)
        {
            for (int i = 0; i < mDelays.Count; i++)
            {
                if (mDelays[i].id == id)
                {
                    mDelays.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Drops every pending delay, as when the battle they belong to is left.
        /// </summary>
        public void StopAll()
        {
            mDelays.Clear();
        }

        void Update()
        {
            if (mDelays.Count == 0)
            {
                return;
            }
            List<Delay> finished = null;
            for (int i = mDelays.Count - 1; i >= 0; i--)
            {
                Delay delay = mDelays[i];
                delay.remain -= delay.effectByTimeScale ? Time.deltaTime : Time.unscaledDeltaTime;
                if (delay.remain <= 0f)
                {
                    mDelays.RemoveAt(i);
                    if (finished == null)
                    {
                        finished = new List<Delay>();
                    }
                    finished.Insert(0, delay);
                }
            }
            if (finished == null)
            {
                return;
            }
            for (int i = 0; i < finished.Count; i++)
            {
                if (finished[i].callback != null)
                {
                    finished[i].callback(finished[i].userData);
                }
            }
        }
    }
}
