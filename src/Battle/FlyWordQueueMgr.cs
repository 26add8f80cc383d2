/*
 * Lazily created singleton that keeps one FlyWordQueue per integer key, creating it on first
 * request. Init and UnInit both drop every queue, so keys start fresh afterwards.
 */
using System.Collections.Generic;

namespace Battle
{
    public class FlyWordQueueMgr
    {
        private static FlyWordQueueMgr msInstance = null;
        public static FlyWordQueueMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new FlyWordQueueMgr();
                }
                return msInstance;
            }
        }

        private Dictionary<int, FlyWordQueue> mFlyWordQueueDic = new Dictionary<int, FlyWordQueue>();

        private FlyWordQueueMgr()
        {
        }

        public void Init()
        {
            // Queues dropped here can still finish any poll chain they had already scheduled.
            mFlyWordQueueDic.Clear();
        }

        public void UnInit()
        {
            mFlyWordQueueDic.Clear();
        }

        public FlyWordQueue GetFlyWordQueue(int key)
        {
            FlyWordQueue queue;
            if (mFlyWordQueueDic.TryGetValue(key, out queue))
            {
                return queue;
            }
            else
            {
                // An unknown key gets a new, idle queue that is kept for later lookups.
                queue = new FlyWordQueue();
                mFlyWordQueueDic.Add(key, queue);
                return queue;
            }
        }
    }
}
