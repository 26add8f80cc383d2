/*
 * Runs the registered guide triggers every frame, checking and running each one against its own
 * type. Removal requests are queued and applied after that frame's pass.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace Battle
{
    public class GuideMgr : MonoBehaviour
    {
        public static GuideMgr sInstance = null;
        private void Awake()
        {
            sInstance = this;
        }

        private Dictionary<TriggerType, ITrigger> mTriggerMap = new Dictionary<TriggerType, ITrigger>();
        private Stack<TriggerType> mRemoveTriggerStack = new Stack<TriggerType>();
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            foreach (var pair in mTriggerMap)
            {
                if (pair.Value.CheckCondition(pair.Key))
                    pair.Value.Run(pair.Key);
            }

            // Removal waits until here because changing the dictionary while the foreach above
            // enumerates it would throw; a trigger removed mid-pass still ran in that pass.
            while (mRemoveTriggerStack.Count > 0)
            {
                var type = mRemoveTriggerStack.Pop();
                mTriggerMap.Remove(type);
            }
        }

        /// <summary>
        /// A second registration for the same type is rejected with an error, and the first trigger
        /// stays in place.
        /// </summary>
        public void RegisterTrigger(TriggerType type, ITrigger trigger)
        {
            if (!mTriggerMap.ContainsKey(type))
                mTriggerMap.Add(type, trigger);
            else
                Debug.LogError("the Trigger has Registered:" + type);
        }

        public void RemoveTrigger(TriggerType type)
        {
            mRemoveTriggerStack.Push(type);
        }
    }
}
