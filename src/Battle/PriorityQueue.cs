/*
 * Queue ordered by a comparer: Pop takes out the item that compares greatest, the earliest
 * pushed among equals. FlyWordQueue orders its items by priority this way.
 */
using System.Collections.Generic;

namespace Battle
{
    public class PriorityQueue<T>
    {
        private readonly List<T> mItems = new List<T>();
        private readonly IComparer<T> mComparer;

        public PriorityQueue(IComparer<T> comparer)
        {
            mComparer = comparer;
        }

        public int Count
        {
            get { return mItems.Count; }
        }

        public void Push(T item)
        {
            mItems.Add(item);
        }

        public T Pop()
        {
            int best = 0;
            for (int i = 1; i < mItems.Count; i++)
            {
                if (mComparer.Compare(mItems[i], mItems[best]) > 0)
                {
                    best = i;
                }
            }
            T item = mItems[best];
            mItems.RemoveAt(best);
            return item;
        }
    }
}
