/*
 * Loads battle sound clips and their volumes by integer sound id and serves them from one shared
 * instance. Load looks each id up in the sound database, records its volume at once, and groups
 * ids by resource key so each asset is requested only once. The resource manager then calls
 * onLoadFinish, which gives every id in a group the loaded clip and fires the caller's callback.
 * GetAudioClip and GetVolume read the two dictionaries afterwards, and Release empties them while
 * the instance stays alive.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class BattleSoundMgr
    {
        /// <summary>
        /// Created on first access to Instance and never replaced, so data left after Release stays
        /// in the same object.
        /// </summary>
        static BattleSoundMgr msInstance = null;
        public static BattleSoundMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleSoundMgr();
                }
                return msInstance;
            }
        }

        public delegate void LoadFinishDelegate();
        private LoadFinishDelegate mLoadFinishDel;
        private Dictionary<Dictionary<string, List<int>>, LoadFinishDelegate> mLoadFinishDelDic = new Dictionary<Dictionary<string, List<int>>, LoadFinishDelegate>();

        private Dictionary<int, AudioClip> mSoundAssetDic;
        /// <summary>
        /// Filled during Load itself, before any asset arrives, so an id's volume is known while
        /// its clip is still loading.
        /// </summary>
        private Dictionary<int, float> mSoundVolumeDic;

        private BattleSoundMgr()
        {
            mSoundAssetDic = new Dictionary<int, AudioClip>();
            mSoundVolumeDic = new Dictionary<int, float>();
        }

        public void Load(List<int> audioIdList, LoadFinishDelegate loadFinishDel)
        {
            SanGuo.DB.Sound soundInfo;
            List<string> keyList = new List<string>();
            Dictionary<string, List<int>> keyIdListDic = new Dictionary<string, List<int>>();
            // Used only as a set, to skip ids that repeat in audioIdList.
            Dictionary<int, int> containDic = new Dictionary<int, int>();

            List<int> idList;
            foreach (int id in audioIdList)
            {
                if (!containDic.ContainsKey(id))
                {
                    containDic.Add(id, 0);
                    soundInfo = SanGuo.DB.DBStore.instance.getSound(id);
                    // An id with no database entry is marked as seen but gets neither a volume nor
                    // a clip.
                    if (soundInfo != null)
                    {
                        // Ids sharing a key join one list; for example, ids 3 and 5 with the same
                        // key put that key into keyList once and map it to [3, 5] in keyIdListDic.
                        if (keyIdListDic.TryGetValue(soundInfo.Key, out idList))
                        {
                            idList.Add(id);
                        }
                        else
                        {
                            idList = new List<int>();
                            idList.Add(id);
                            keyIdListDic.Add(soundInfo.Key, idList);
                            keyList.Add(soundInfo.Key);
                        }
                        mSoundVolumeDic[id] = soundInfo.Volume;
                    }

                }
            }

            // With no known ids the callback runs at once, synchronously, and no load is started.
            if (keyList.Count > 0)
            {
                mLoadFinishDelDic[keyIdListDic] = loadFinishDel;
                // keyIdListDic travels as userData so onLoadFinish can fan each loaded asset back
                // out to its ids.
                Game.GetResourceManager().LoadResListByKeys(keyList, onLoadFinish, keyIdListDic);
            }
            else
            {
                if (loadFinishDel != null)
                    loadFinishDel();
            }
        }
        private void onLoadFinish(Dictionary<string, Object> objDic, object userData)
        {
            Dictionary<string, List<int>> resultDic = userData as Dictionary<string, List<int>>;

            List<int> idList;
            string key;
            Object o;
            AudioClip clip;
            foreach (KeyValuePair<string, Object> pair in objDic)
            {
                key = pair.Key;
                o = pair.Value;
                // An asset that isn't an AudioClip is still stored for its ids, as null.
                clip = o as AudioClip;
                if (resultDic.TryGetValue(key, out idList))
                {
                    foreach (int id in idList)
                    {
                        mSoundAssetDic[id] = clip;
                    }
                }
            }

            if (mLoadFinishDelDic.TryGetValue(resultDic, out mLoadFinishDel))
            {
                mLoadFinishDelDic.Remove(resultDic);
                if (mLoadFinishDel != null)
                    mLoadFinishDel();
            }
        }

        /// <summary>
        /// Returns null for ids whose clip hasn't been loaded or that had no database entry.
        /// </summary>
        public AudioClip GetAudioClip(int id)
        {
            AudioClip clip;
            if (mSoundAssetDic.TryGetValue(id, out clip))
            {
                return clip;
            }
            else
                return null;
        }

        /// <summary>
        /// An unknown id logs a warning and falls back to full volume, 1.
        /// </summary>
        public float GetVolume(int id)
        {
            float volume;
            if (mSoundVolumeDic.TryGetValue(id, out volume))
            {
                return volume;
            }
            else
            {
                Debug.LogWarning("Id not found!!!");
                return 1;
            }
        }

        public void Release()
        {
            mSoundAssetDic.Clear();
            mSoundVolumeDic.Clear();
        }
    }
}
