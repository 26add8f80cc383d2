using System.Collections.Generic;

namespace Battle
{
    public class ForeverActorEffectIdRecorder
    {
        //key:actorId, value:actorEffectId list
        private Dictionary<int, List<string>> mData = new Dictionary<int, List<string>>();

        private static ForeverActorEffectIdRecorder msInstance = null;
        public static ForeverActorEffectIdRecorder Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new ForeverActorEffectIdRecorder();
                }

                return msInstance;
            }
        }

        public void Clear()
        {
            mData.Clear();
        }

        public void Record(int actorId, string actorEffectId)
        {
            List<string> list;
            if (mData.TryGetValue(actorId, out list))
            {
                list.Add(actorEffectId);
            }
            else
            {
                list = new List<string>();
                list.Add(actorEffectId);
                mData.Add(actorId, list);
            }
        }

        public void Remove(int actorId, string actorEffectId)
        {
            List<string> list;
            if (mData.TryGetValue(actorId, out list))
            {
                list.Remove(actorEffectId);
            }
        }

        public List<string> GetActorEffectIdList(int actorId)
        {
            List<string> list;
            if (mData.TryGetValue(actorId, out list))
            {
                return list;
            }

            return null;
        }
    }
}
