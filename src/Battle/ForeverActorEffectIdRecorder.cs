/*
 * Keeps a list of effect ids for each actor id in one shared instance, created on first access.
 * Callers add ids to it, remove them, query it and clear it between uses.
 */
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

        /// <summary>
        /// Duplicates are kept: recording the same id twice for one actor leaves two entries, and a
        /// single Remove call drops only the first of them.
        /// </summary>
        public void Record(int actorId, string actorEffectId)
        {
            List<string> effectIds;
            if (mData.TryGetValue(actorId, out effectIds))
            {
                effectIds.Add(actorEffectId);
            }
            else
            {
                effectIds = new List<string>();
                effectIds.Add(actorEffectId);
                mData.Add(actorId, effectIds);
            }
        }

        /// <summary>
        /// Unknown actors are ignored, and a list that becomes empty stays in the map under its
        /// actor id.
        /// </summary>
        public void Remove(int actorId, string actorEffectId)
        {
            List<string> effectIds;
            if (mData.TryGetValue(actorId, out effectIds))
            {
                effectIds.Remove(actorEffectId);
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes the caller makes show up in the recorder;
        /// null means nothing was ever recorded for that actor.
        /// </summary>
        public List<string> GetActorEffectIdList(int actorId)
        {
            List<string> effectIds;
            if (mData.TryGetValue(actorId, out effectIds))
            {
                return effectIds;
            }

            return null;
        }
    }
}
