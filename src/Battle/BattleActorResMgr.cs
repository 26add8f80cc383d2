/*
 * Caches the battle assets for characters, mounts and the character shadow, and hands them out by
 * asset id. LoadActorRes and LoadMountRes request only ids that are not already cached, and the
 * resource manager calls back once the batch arrives. A character batch then starts the shadow
 * load, so the caller's delegate runs only after both stages finish. For each character, the
 * prefab's dead-body flag is recorded next to its asset. UnloadAsset empties every cache, so later
 * lookups throw or return null until the assets are loaded again.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class BattleActorResInfo
    {
        public string assetID;
        public string name;
    }

    //----------------------戦闘キャラモデル管理成分---------------
    public class BattleActorResMgr
    {
        public delegate void ResLoadFinishDelegate();
        /// <summary>
        /// Keyed by asset id. Entries stay until UnloadAsset and are never replaced, because loads
        /// skip ids that are already cached.
        /// </summary>
        Dictionary<string, Object> mActorAssetDict = new Dictionary<string, Object>();
        Dictionary<string, Object> mMountAssetDict = new Dictionary<string, Object>();
        /// <summary>
        /// Filled in step with mActorAssetDict, so every cached character id also has a flag here.
        /// </summary>
        Dictionary<string, bool> mActorAssetHasDeadBodyDict = new Dictionary<string, bool>();

        Object mShadowAsset = null;
        Material mCharBodyCollideMat = null;

        //ユニットのロード完了次第、呼び出し
        void onActorAssetListLoadFinish(Dictionary<string, Object> objDic, object userData)
        {
            foreach (KeyValuePair<string, Object> pair in objDic)
            {
                GameObject gameObj = pair.Value as GameObject;
                if (gameObj == null)
                    throw new UnityException(string.Format("key = {0} , gameObj == null", pair.Key));

                BattleActor battleActor = gameObj.GetComponent<BattleActor>();
                // InitOnRes runs on the loaded prefab itself before hasDeadBody is read, so the
                // stored flag is the value after that setup.
                battleActor.InitOnRes();
                
                // Dictionary.Add throws on a key that is already present, and that exception
                // aborts the rest of the batch and the shadow load.
                mActorAssetHasDeadBodyDict.Add(pair.Key, battleActor.hasDeadBody);
                mActorAssetDict.Add(pair.Key, pair.Value);
            }

            // The caller's delegate is passed on as userData, so it fires only after the shadow
            // asset arrives. Every character load fetches the shadow again and overwrites
            // mShadowAsset.
            Game.GetResourceManager().LoadResByKey("ActorShadow", onActorShadowAssetLoadFinish, userData);
        }

        //影素材ロード完了結果の処理
        void onActorShadowAssetLoadFinish(string key, Object asset, object userData)
        {
            mShadowAsset = asset;

            // userData is the ResLoadFinishDelegate given to LoadActorRes or LoadMountRes. A null
            // delegate is allowed and is simply skipped.
            var del = (ResLoadFinishDelegate)userData;
            if (del != null)
                del();
        }
		
        //マウントのロード完了次第、呼び出し
        void onMountListLoadFinish(Dictionary<string, Object> objDic, object userData)
        {
            foreach (KeyValuePair<string, Object> pair in objDic)
            {
                mMountAssetDict.Add(pair.Key, pair.Value);
            }

            var del = (ResLoadFinishDelegate)userData;
            if (del != null)
                del();
        }

        //マウントをロード開始
        public void LoadMountRes(List<string> mountResIdList, ResLoadFinishDelegate del)
        {
            List<string> resKeyListNeedLoad = new List<string>(mountResIdList.Count);
            // Used as a set, so each id is requested once. Example: ids ["a","b","a"] with "b"
            // already cached gives the request ["a"].
            Dictionary<string, int> checkDupDic = new Dictionary<string, int>();
            foreach (string mountResId in mountResIdList)
            {
                if (!mMountAssetDict.ContainsKey(mountResId) && !checkDupDic.ContainsKey(mountResId))
                {
                    resKeyListNeedLoad.Add(mountResId);
                    checkDupDic.Add(mountResId, 0);
                }
            }
			
            Game.GetResourceManager().LoadResListByKeys(resKeyListNeedLoad, onMountListLoadFinish, del);
        }

        //ユニットをロード開始
        public void LoadActorRes(List<BattleActorResInfo> battleActorResInfoList, ResLoadFinishDelegate del)
        {
            List<string> resKeyListNeedLoad = new List<string>(battleActorResInfoList.Count);
            Dictionary<string, int> checkDupDic = new Dictionary<string, int>();
            foreach (BattleActorResInfo pos in battleActorResInfoList)
            {
                if (!mActorAssetDict.ContainsKey(pos.assetID) && !checkDupDic.ContainsKey(pos.assetID))
                {
                    resKeyListNeedLoad.Add(pos.assetID);
                    checkDupDic.Add(pos.assetID, 0);
                }
            }
			
            Game.GetResourceManager().LoadResListByKeys(resKeyListNeedLoad, onActorAssetListLoadFinish, del);
        }

        //ロードしたリソースを破棄
        public void UnloadAsset()
        {
            mShadowAsset = null;
            mActorAssetDict.Clear();
            mActorAssetHasDeadBodyDict.Clear();
            mMountAssetDict.Clear();
        }

        public Object GetActorAsset(string assetId)
        {
            // A null or empty id returns null without logging. An unknown id logs an error and
            // also returns null, whereas GetMountAsset throws for an unknown id.
            if (string.IsNullOrEmpty(assetId))
                return null;
            Object asset = null;
            if (mActorAssetDict.TryGetValue(assetId, out asset))
                return asset;
            Debug.LogError(string.Format("角色资源 {0} 不存在!!!", assetId));
            return null;
        }

        public Object GetMountAsset(string assetId)
        {
            Object asset = null;
            if (mMountAssetDict.TryGetValue(assetId, out asset))
                return asset;
            throw new UnityException(string.Format("{0} is not found", assetId));
        }

        public Object GetShadowAsset()
        {
            return mShadowAsset;
        }

        public Material GetActorCollideMat()
        {
            return mCharBodyCollideMat;
        }

        //ユニットにときどき死体がないですか
        public bool IsActorAssetHasDeadBody(string assetId)
        {
	        bool hasDeadBody = false;
	        // Throws for any id not loaded through LoadActorRes since the last UnloadAsset.
	        if (mActorAssetHasDeadBodyDict.TryGetValue(assetId, out hasDeadBody))
                return hasDeadBody;
	        else
                throw new UnityException(string.Format("mActorAssetHasDeadBodyDict 中不存在 {0}", assetId));
        }
    }
}
