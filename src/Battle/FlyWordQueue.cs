/*
 * Spaces out deferred actions, such as fly-word spawns, by running them one at a time from a
 * priority queue on a timer. The first Enqueue while idle starts polling after 0.08 seconds. Each
 * poll runs one item and schedules the next poll 0.45 seconds later, until the queue is empty and
 * polling stops.
 */
using System.Collections.Generic;

namespace Battle
{
    public class FlyWordQueue
    {
        public delegate void ExecuteDelegate();

        private class QueueItem
        {
            public static QueueItem.ItemComparer comparer = new ItemComparer();
            public class ItemComparer : IComparer<QueueItem>
            {
                public int Compare(QueueItem x, QueueItem y)
                {
                    // Compare returns y minus x, so the higher priority sorts first: priorities 5
                    // and 2 give 2 - 5 = -3, putting 5 ahead.
                    return y.priority - x.priority;
                }
            }

            public ExecuteDelegate del;
            public int priority;
        }

        private bool mIsInPollingStatus;
        private PriorityQueue<QueueItem> mQueue = new PriorityQueue<QueueItem>(QueueItem.comparer);

        private void Poll(object userData)
        {
            if (mIsInPollingStatus)
            {
                if (mQueue.Count > 0)
                {
                    // Items are taken at poll time, so an item pushed while waiting with a higher
                    // priority overtakes earlier ones.
                    var item = mQueue.Pop();
                    if (item.del != null)
                    {
                        item.del();
                    }
                    // The next poll is scheduled even when this one ran an item, so an empty check
                    // follows 0.45 seconds after the last item.
                    Timer.Instance.StartDelay(0.45f, Poll, null);
                }
                else
                {
                    mIsInPollingStatus = false;
                }
            }
        }

        public void Enqueue(ExecuteDelegate del, int priority)
        {
            var item = new QueueItem();
            item.del = del;
            item.priority = priority;
            // Only the idle-to-polling transition starts a timer. This keeps one poll chain per
            // queue, with items added meanwhile riding the existing chain.
            if (mIsInPollingStatus)
            {
                mQueue.Push(item);
            }
            else
            {
                mQueue.Push(item);
                mIsInPollingStatus = true;
                Timer.Instance.StartDelay(0.08f, Poll, null);
            }
        }
    }
}
