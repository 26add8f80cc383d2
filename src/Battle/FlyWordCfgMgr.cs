/*
 * Lazily created singleton that loads a fixed set of fly-word style prefabs once and serves their
 * MultiSegmentFly settings by name. Load asks the resource manager for all keys. Callers that
 * arrive before the load finishes are queued; callers that arrive after it are answered at once.
 * onLoadFinish builds the lookup and runs the first caller's callback and then every queued one.
 * Unload destroys the prefabs and nulls the lookup, so a later Load fetches them again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class FlyWordCfgMgr
    {
        private static FlyWordCfgMgr msInstance = null;
        public static FlyWordCfgMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new FlyWordCfgMgr();
                }
                return msInstance;
            }
        }

        private Dictionary<string, MultiSegmentFly> mMultiSegmentFlyDict;

        private FlyWordCfgMgr()
        {
        }

        private FinishDelegate mLoadFinishDel;
        private object mLoadFinishUserData;
        private bool mIsLoading = false;
        private List<KeyValuePair<FinishDelegate, object>> mPendingCallbacks = new List<KeyValuePair<FinishDelegate, object>>();

        public void Load(FinishDelegate del, object userData)
        {
            // Already loaded: the callback runs synchronously, before Load returns.
            if (mMultiSegmentFlyDict != null)
            {
                if (del != null)
                {
                    del(userData);
                }
                return;
            }

            // A load is in flight, so this caller waits in the pending list instead of starting a
            // second request.
            if (mIsLoading)
            {
                mPendingCallbacks.Add(new KeyValuePair<FinishDelegate, object>(del, userData));
                return;
            }
            mIsLoading = true;

            mLoadFinishDel = del;
            mLoadFinishUserData = userData;
            // Fourteen style resources; the lookup is keyed by each loaded object's name, not by
            // these keys.
            var resKeyList = new List<string>();
            resKeyList.Add("FlyWordCfg_1");
            resKeyList.Add("FlyWordCfg_2");
            resKeyList.Add("FlyWordCfg_3");
            resKeyList.Add("FlyWordCfg_4");
            resKeyList.Add("FlyWordCfg_5");
            resKeyList.Add("FlyWordCfg_6");
            resKeyList.Add("FlyWordCfg_Crit");
            resKeyList.Add("FlyWordCfg_Dodge_CounterAtk");
            resKeyList.Add("FlyWordCfg_DoubleHitBigTexture");
            resKeyList.Add("FlyWordCfg_DoubleHitCount");
            resKeyList.Add("FlyWordCfg_DoubleHitTotalHurt");
            resKeyList.Add("FlyWordCfg_multiAtk");
            resKeyList.Add("FlyWordCfg_NormalHp");
            resKeyList.Add("FlyWordCfg_std");
            Game.GetResourceManager().LoadResListByKeys(resKeyList, onLoadFinish, null);
        }

        private void onLoadFinish(Dictionary<string, Object> objDic, object userData)
        {
            // Keys come from GameObject names, so two objects with the same name make Add throw.
            mMultiSegmentFlyDict = new Dictionary<string, MultiSegmentFly>();
            foreach (var iter in objDic)
            {
                var gameObj = iter.Value as GameObject;
                var multiSegmentFly = gameObj.GetComponent<MultiSegmentFly>();
                // The configuration objects are kept across scene loads until Unload destroys
                // them.
                GameObject.DontDestroyOnLoad(gameObj);
                mMultiSegmentFlyDict.Add(gameObj.name, multiSegmentFly);
            }

            mIsLoading = false;
            if (mLoadFinishDel != null)
            {
                mLoadFinishDel(mLoadFinishUserData);
                mLoadFinishDel = null;
                mLoadFinishUserData = null;
            }
            // Iterates a copy, so callbacks that touch the pending list cannot disturb the loop.
            var pending = new List<KeyValuePair<FinishDelegate, object>>(mPendingCallbacks);
            mPendingCallbacks.Clear();
            foreach (var pair in pending)
            {
                if (pair.Key != null)
                {
                    pair.Key(pair.Value);
                }
            }
        }

        /// <summary>
        /// Needs a completed load, since the lookup is null before loading and after an earlier
        /// Unload.
        /// </summary>
        public void Unload()
        {
            foreach (var iter in mMultiSegmentFlyDict)
            {
                GameObject.Destroy(iter.Value.gameObject);
            }
            mMultiSegmentFlyDict.Clear();
            mMultiSegmentFlyDict = null;
        }

        public MultiSegmentFly GetMultiSegmentFly(string flyWordStyle)
        {
            MultiSegmentFly multiSegmentFly;
            // Needs a completed load; an unknown style throws with its name in the message.
            if (mMultiSegmentFlyDict.TryGetValue(flyWordStyle, out multiSegmentFly))
            {
                return multiSegmentFly;
            }
            else
            {
                throw new UnityException("FlyWordCfg not found! FlyWordStyle = " + flyWordStyle);
            }
        }
    }
}
