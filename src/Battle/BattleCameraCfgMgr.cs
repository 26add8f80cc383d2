/*
 * Loads battle camera setups once and keeps them by integer id until Unload. Load reads a
 * comma-separated id list from a text asset, turns each distinct id into a resource key and loads
 * all of them. The loaded GameObjects are kept across scene loads, indexed by the number in their
 * name, and each CameraCfg builds its action tree template before the caller's callback fires.
 * GetCameraCfg needs Load to have finished; after Unload the next Load starts over.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    public class BattleCameraCfgMgr
    {
        static BattleCameraCfgMgr msInstance = null;
        public static BattleCameraCfgMgr Instance
        {
            get
            {
                if (msInstance == null)
                {
                    msInstance = new BattleCameraCfgMgr();
                }
                return msInstance;
            }
        }

		/// <summary>
		/// Null until the first load finishes and again after Unload, which is how Load tells
		/// whether loading is needed.
		/// </summary>
		Dictionary<int, CameraCfg> mCamCfgDict;
		FinishDelegate mLoadFinishDel;
        object mLoadFinishUserData;
		bool mLoading = false;
		List<FinishDelegate> mPendingDels = new List<FinishDelegate>();
		List<object> mPendingUserData = new List<object>();

		private BattleCameraCfgMgr ()
		{

		}
		
        /// <summary>
        /// When the configs are already loaded the callback runs at once, synchronously, with the
        /// given userData.
        /// </summary>
        public void Load(FinishDelegate del, object userData)
		{
			if(mCamCfgDict!=null)
			{
                if (del != null)
                    del(userData);
				return;
			}
			
			if(mLoading)
			{
				mPendingDels.Add(del);
				mPendingUserData.Add(userData);
				return;
			}
			mLoading = true;
			mLoadFinishDel = del;
            mLoadFinishUserData = userData;
			Game.GetResourceManager().LoadResByKey("BattleCamCfgList", onLoadCfgListTextFinish, null);
		}

		private void onLoadCfgListTextFinish(string key, Object obj, object userData)
		{
			TextAsset txt = obj as TextAsset;
			// For example, text "1,2,1" yields the keys BattleCamCfg_1 and BattleCamCfg_2, with
			// the repeated 1 skipped.
			string[] strArr = txt.text.Split(',');
			List<string> keyList = new List<string>();
			Dictionary<string, int> containDic = new Dictionary<string, int>();
            for (int i = 0, imax = strArr.Length; i < imax; i++)
			{
				if(!containDic.ContainsKey(strArr[i]))
				{
					keyList.Add("BattleCamCfg_"+strArr[i]);
					containDic.Add(strArr[i], 0);
				}
			}
			Game.GetResourceManager().LoadResListByKeys(keyList, onLoadFinish, null);
		}

		private void onLoadFinish(Dictionary<string, Object> objDic, object userData)
		{
			mCamCfgDict = new Dictionary<int, CameraCfg>();
			mLoading = false;
			foreach(var pair in objDic)
			{  
				GameObject go = pair.Value as GameObject;

				// The id comes from the GameObject's name, which must parse as an integer or
				// int.Parse throws.
				int id = int.Parse(go.name);
				if(!mCamCfgDict.ContainsKey(id))
				{
                    CameraCfg cfg = go.GetComponent<CameraCfg>();
                    // DontDestroyOnLoad keeps the config alive across scene changes until Unload
                    // destroys it.
                    GameObject.DontDestroyOnLoad(go);
					cfg.CreateActionTreeTemplate();
					mCamCfgDict.Add(id, cfg);
				}
			}
			
			if(mLoadFinishDel!=null)
            {
                mLoadFinishDel(mLoadFinishUserData);
                // The stored callback and userData are cleared after one use, so each Load gets
                // one notification.
                mLoadFinishDel = null;
                mLoadFinishUserData = null;
            }

			List<FinishDelegate> pendingDels = new List<FinishDelegate>(mPendingDels);
			List<object> pendingUserData = new List<object>(mPendingUserData);
			mPendingDels.Clear();
			mPendingUserData.Clear();
			for (int i = 0; i < pendingDels.Count; i++)
			{
				if (pendingDels[i] != null)
					pendingDels[i](pendingUserData[i]);
			}
		}

		/// <summary>
		/// Destroys every kept config object and sets the dictionary to null, so GetCameraCfg fails
		/// until the next Load.
		/// </summary>
		public void Unload()
		{
			foreach(var pair in mCamCfgDict )
			{
				GameObject.Destroy( pair.Value.gameObject );
			}
			mCamCfgDict.Clear();
			mCamCfgDict = null;
		}

		/// <summary>
		/// Throws a UnityException naming the id when no config has it.
		/// </summary>
		public CameraCfg GetCameraCfg(int id)
		{
			CameraCfg cfg;
			if(mCamCfgDict.TryGetValue(id, out cfg))
			{
				return cfg;
			}
			else
			{
				throw new UnityException("CameraCfg not found! CameraCfg Id = "+id.ToString());
			}
		}
    }
}
