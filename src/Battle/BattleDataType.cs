/*
 * Loads battle effect settings from a packed binary asset and defines the data that describes
 * fighters and their moves. ActorEffectCfgMgr requests the asset once, then reads a count followed
 * by named records. Each record becomes an ActorEffectCfg component on its own persistent
 * GameObject and holds sub-effects that each carry a start config and a destination config. Every
 * Read consumes fields in a fixed order, so the order in the file and in these methods must match
 * exactly. Lookups go through a name mapping and fall back to an empty default config when a name
 * is missing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    [Serializable]
    public class EffectStartConfig : IBinWriteRead
    {
        // 是否永久存在的特效
        public bool isForever;
        // 特效生命周期（单位是秒）（对于长生命周期的，无用）
        public float lifeTime;
        // 绑定到挂载节点的骨骼名字（这样特效也就会跟着骨骼旋转）
        public string bindBoneName;
        // 本地位置
        public Vector3 localPos;
        // 本地朝向
        public Quaternion localRotation;
        // 是否缩放
        public bool isLocalScale;
        // 本地缩放
        public Vector3 scale;
        // 是否跟随母对象移动
        public bool isFollowParent;
        // 播放触发时间（单位是秒）
        public float triggerTime;
        // 播放完毕事件（对象状态切换）（单位是秒）
        public float endEventTime;
       // 播放结束时间（单位是秒）
        public float finishTime;
        // 是否使用固定的场景位置（这时，actorUID, localPos,  都无效了）
        public bool isFixedScenePositionMode;
        // 固定位置的类型
        public FixedScenePosition fixedScenePosition;

        public void Read(BinaryReader br)
        {
            // Reads the fields in declaration order, and the asset must write them in the same
            // order, since nothing marks where one field ends. The enum is read as a raw Int32 and
            // cast, so values the enum does not define pass through unchecked.
            isForever = br.ReadBoolean();
            lifeTime = br.ReadSingle();
            bindBoneName = br.ReadString();
            localPos = Util.ReadVec3(br);
            localRotation = Util.ReadQuaternion(br);
            isLocalScale = br.ReadBoolean();
            scale = Util.ReadVec3(br);
            isFollowParent = br.ReadBoolean();
            triggerTime = br.ReadSingle();
            endEventTime = br.ReadSingle();
            finishTime = br.ReadSingle();
            isFixedScenePositionMode = br.ReadBoolean();
            fixedScenePosition = (FixedScenePosition)br.ReadInt32();
        }
    }

    [Serializable]
    public class EffectDestConfig : IBinWriteRead
    {
        // 是否有目标
        public bool hasDest;
        // 攻击阵位ID
        public int attackId;
        // 命中目标固定位
        public FixedPosition HitDestFixedPos;
        // 命中目标距离
        public float hitDestDistance;
        // 移动方式
        public MoveMode moveMode;
        // 速度
        public float speed;
        // 角度
        public float angle;

        public void Read(BinaryReader br)
        {
            // Read right after the EffectStartConfig of the same sub-effect, in a fixed order,
            // with both enums read as raw Int32 casts. All fields are read even when hasDest is
            // false.
            hasDest = br.ReadBoolean();
            attackId = br.ReadInt32();
            HitDestFixedPos = (FixedPosition)br.ReadInt32();
            hitDestDistance = br.ReadSingle();
            moveMode = (MoveMode)br.ReadInt32();
            speed = br.ReadSingle();
            angle = br.ReadSingle();
        }
    }

    /// <summary>
    /// A MonoBehaviour, so instances come from AddComponent on a GameObject; for that reason the
    /// manager creates one GameObject per record.
    /// </summary>
    public class ActorEffectCfg : MonoBehaviour, IBinWriteRead
    {
        [Serializable]
        public class SubEffectInfo : IBinWriteRead
        {
            // 特效名称
            public string subEffectAssetId;
            // 播放控制策略
            public EffectStartConfig effectStartConfig;
            // 作用位置策略（单体有效类动画才有该参数）
            public EffectDestConfig effectDestConfig;

            public void Read(BinaryReader br)
            {
                // Every sub-effect record is a name, then a full start block, then a full
                // destination block.
                subEffectAssetId = br.ReadString();

                effectStartConfig = new EffectStartConfig();
                effectStartConfig.Read(br);

                effectDestConfig = new EffectDestConfig();
                effectDestConfig.Read(br);
            }
        }


        public SubEffectInfo[] subEffectInfoArr;


        
        public void Read(BinaryReader br)
        {
            // The payload is an Int32 count followed by that many sub-effects; a count of zero
            // gives an empty array.
            int subEffectInfoCount = br.ReadInt32();
            subEffectInfoArr = new SubEffectInfo[subEffectInfoCount];
            for (int i = 0; i < subEffectInfoCount; ++ i)
            {
                subEffectInfoArr[i] = new SubEffectInfo();
                subEffectInfoArr[i].Read(br);

            }
        }
    }

    public class ActorEffectCfgMgr
    {
        /// <summary>
        /// Created on first access to Instance; the private constructor keeps other code from
        /// building a second manager.
        /// </summary>
        private static ActorEffectCfgMgr msEffectCfgMgr = null;

        /// <summary>
        /// Null until loading finishes and again after Unload; Load checks it to decide whether the
        /// asset must be fetched.
        /// </summary>
        private Dictionary<string, ActorEffectCfg> mActorEffectCfgDict = null;
        /// <summary>
        /// An empty config, returned for names that are missing from the dictionary.
        /// </summary>
        private ActorEffectCfg mDefaultActorEffectCfg = null;
        /// <summary>
        /// Persistent root that holds every config object; destroyed by Unload.
        /// </summary>
        private GameObject mActorEffectCfgRoot = null;


        private ActorEffectCfgMgr()
        {
        }

        public static ActorEffectCfgMgr Instance
        {
            get
            {
                if (msEffectCfgMgr == null)
                {
                    msEffectCfgMgr = new ActorEffectCfgMgr();
                }
                return msEffectCfgMgr;
            }
        }

        /// <summary>
        /// Hold the caller's callback and state across the asynchronous load; onLoadFinish calls
        /// them and then clears them. Callers that arrive while the load is in flight wait in
        /// mPendingCallbacks.
        /// </summary>
        private FinishDelegate mTmpDel;
        private System.Object mTmpUserData;
        private bool mIsLoading = false;
        private List<KeyValuePair<FinishDelegate, System.Object>> mPendingCallbacks = new List<KeyValuePair<FinishDelegate, System.Object>>();

        public void Load(FinishDelegate del, System.Object userData)
        {
            // When the configs are already loaded, the callback runs at once and synchronously
            // with the given userData; otherwise it runs from onLoadFinish after the resource
            // arrives.
            if (mActorEffectCfgDict != null)
            {
                if (del != null)
                {
                    del(userData);
                }
                return;
            }

            if (mIsLoading)
            {
                mPendingCallbacks.Add(new KeyValuePair<FinishDelegate, System.Object>(del, userData));
                return;
            }
            mIsLoading = true;

            mTmpDel = del;
            mTmpUserData = userData;

            Game.GetResourceManager().LoadResByKey("ActorEffectCfg", this.onLoadFinish, null);
            
            
        }

        private void onLoadFinish(string key, UnityEngine.Object obj, System.Object userData)
        {
            // Parks all configs under a top-level root and marks them to survive scene loads;
            // SceneResMgr is still created if the scene has none.
            GameObject actorEffectCfgRoot = new GameObject("ActorEffectCfgRoot");
            GameObject sceneResMgrObj = GameObject.Find("SceneResMgr");
            if (sceneResMgrObj == null)
            {
                sceneResMgrObj = new GameObject("SceneResMgr");
            }
            GameObject.DontDestroyOnLoad(actorEffectCfgRoot);
            mActorEffectCfgRoot = actorEffectCfgRoot;
            Transform rootTrans = actorEffectCfgRoot.transform;

            mActorEffectCfgDict = new Dictionary<string, ActorEffectCfg>();
            // The default is built before parsing, so it exists even when the asset holds no
            // records.
            mDefaultActorEffectCfg = CreateDefaultActorEffectCfg(rootTrans);
            TextAsset textAsset = obj as TextAsset;
            byte[] bytes = textAsset.bytes;
            MemoryStream ms = new MemoryStream(bytes);
            BinaryReader br = new BinaryReader(ms);
            {
                   
                // The layout is an Int32 record count, then for each record a string name followed
                // by the ActorEffectCfg payload.
                int actorEffectCfgCount = br.ReadInt32(), u;
                        
                GameObject tmpObj;
                ActorEffectCfg tmpActorEffectCfg;

                for (u = 0; u < actorEffectCfgCount; ++u)
                {
                    tmpObj = new GameObject(br.ReadString());
                    tmpObj.transform.parent = rootTrans;
                    GameObject.DontDestroyOnLoad(tmpObj);

                    tmpActorEffectCfg = tmpObj.AddComponent<ActorEffectCfg>();
                    tmpActorEffectCfg.Read(br);

                    // The record name becomes both the GameObject name and the dictionary key; a
                    // duplicate name makes Dictionary.Add throw an ArgumentException.
                    mActorEffectCfgDict.Add(tmpObj.name, tmpActorEffectCfg);
                }
            }
            // 关闭IO
            br.Close();
            ms.Close();
            // The callback runs only after the whole asset has been parsed.
            mIsLoading = false;
            if (mTmpDel != null)
            {
                mTmpDel(mTmpUserData);
                mTmpDel = null;
                mTmpUserData = null;
            }
            List<KeyValuePair<FinishDelegate, System.Object>> pending = new List<KeyValuePair<FinishDelegate, System.Object>>(mPendingCallbacks);
            mPendingCallbacks.Clear();
            foreach (KeyValuePair<FinishDelegate, System.Object> pair in pending)
            {
                if (pair.Key != null)
                {
                    pair.Key(pair.Value);
                }
            }
        }

        private ActorEffectCfg CreateDefaultActorEffectCfg(Transform parent)
        {
            GameObject tmpObj = new GameObject("DefaultActorEffectCfg");
            tmpObj.transform.parent = parent;
            GameObject.DontDestroyOnLoad(tmpObj);

            ActorEffectCfg tmpActorEffectCfg = tmpObj.AddComponent<ActorEffectCfg>();
            tmpActorEffectCfg.subEffectInfoArr = new ActorEffectCfg.SubEffectInfo[0];

            return tmpActorEffectCfg;
        }


        public void Unload()
        {
            // Destroys every config object and the default, then nulls the dictionary so the next
            // Load fetches and parses the asset again.
            foreach (KeyValuePair<string, ActorEffectCfg> pair in mActorEffectCfgDict)
            {
                GameObject.Destroy(pair.Value.gameObject);
            }
            mActorEffectCfgDict.Clear();
            mActorEffectCfgDict = null;

            GameObject.Destroy(mDefaultActorEffectCfg.gameObject);
            mDefaultActorEffectCfg = null;

            if (mActorEffectCfgRoot != null)
            {
                GameObject.Destroy(mActorEffectCfgRoot);
                mActorEffectCfgRoot = null;
            }
        }

        public ActorEffectCfg GetActorEffectCfg(string actorEffectId)
        {
            // The id is first mapped through BattleGlobal.effectNameAndResNameDic, and an empty
            // mapped name falls back to the resource manager's file name for the key. If both are
            // empty the result is null. A name that was not loaded gives the empty default config,
            // so the caller sees no sub-effects rather than null.
            string realActorEffectId = BattleGlobal.effectNameAndResNameDic[actorEffectId];
            if (string.IsNullOrEmpty(realActorEffectId))
            {
                realActorEffectId = Game.GetResourceManager().GetFileNameByKey(actorEffectId);
            }
            if (string.IsNullOrEmpty(realActorEffectId))
            {
                Debug.LogError(string.Format("ActorEffectCfgMgr.GetActorEffectCfg() , string.IsNullOrEmpty(realActorEffectId) == true , actorEffectId = {0} , realActorEffectId = {1}", actorEffectId, realActorEffectId));
                return null;
            }
            if (mActorEffectCfgDict.ContainsKey(realActorEffectId))
            {
                return mActorEffectCfgDict[realActorEffectId];
            }
            else
            {
                Debug.LogError(string.Format("actorEffectCfg not found! actorEffectId = {0}, realActorEffectId = {1}", actorEffectId, realActorEffectId));
                return mDefaultActorEffectCfg;
            }
        }
    }
}


namespace Battle
{
    /// <summary>
    /// 战斗角色信息
    /// </summary>
    public class ActorInfo
    {
        public string assetId;
        public int id;
        public float scale;

        public bool hasMount;
        public string mountAssetId;
    }
}


namespace Battle
{
    /// <summary>
    /// 战斗角色信息列表
    /// </summary>
    public class ActorListInfo
    {
        /// <summary>
        /// Starts as an empty list, so callers can add entries without creating it.
        /// </summary>
        public List<ActorInfo> actorInfoList = new List<ActorInfo>();
    }
}


namespace Battle
{
    /// <summary>
    /// 战斗角色的移动信息
    /// </summary>
    public class ActorMovingInfo
    {
        // 是否需要碰撞检测（如果表现上要求碰撞的话）
        public bool shouldCheckCollide = false;

        // 是否在移动之前改变朝向（如果表现上要求改变朝向的话）
        public bool changeDirBeforeMove = true;

        // 碰撞检测排除要检测的列表
        public Dictionary<int, int> collideCheckExcludeActorIdDic = new Dictionary<int, int>();
    }
}


namespace Battle
{
    /// <summary>
    /// 战斗角色的移动信息
    /// </summary>
    public class ActorMovingToActorInfo : ActorMovingInfo
    {
        // 要移动的actorId
        public int moveActorId = 0;

        // 是否是为了攻击
        public bool isForAtk = false;

        // 攻击动画名称
        public string atkAnim;

        // 要移动到的目标Actor的Id
        public int destActorId = 0;

        // 指定移动方式
        public ActorMoveMode actorMoveMode = ActorMoveMode.Fast;

        // 移动速度（只有方式为Normal或指定了useMoveSpeed才有效）（单位是 格子每秒，不能大于 BattleConsts.MAX_ACTOR_MOVE_SPEED ，否则“跳跃”会很明显）
        public float moveSpeedOrMoveTime = 1f;

        // 是否使用具体的移动速度，如果不为true，则认为，动画播放都应该是正常的速度，即，都不加速
        public bool useMoveSpeed = false;
    }
}


namespace Battle
{
    /// <summary>
    /// Like ActorMovingToActorInfo, but the target is a slot given by camp and index instead of an
    /// actor. It also carries the ids of the actors hit and what happens after arrival.
    /// </summary>
    public class ActorMovingToSpotInfo : ActorMovingInfo
    {
        // 要移动的actorId
        public int moveActorId = 0;

        // 被攻击的位置阵营
        public Camp destSpotCamp;

        // 被攻击的位置下标
        public int destSpotIdx;

        // 命中的角色的ID们
        public List<int> hitActorIdList = new List<int>();

        // 是否是攻击
        public bool isForAtk = false;

        // 攻击动画
        public string atkAnim;

        // 到达目的点后的移动模式
        public PointActorMoveTo pointActorMoveTo = PointActorMoveTo.NONE;

        // 指定移动方式
        public ActorMoveMode actorMoveMode = ActorMoveMode.Fast;

        // 移动速度（只有方式为Normal或指定了useMoveSpeed才有效）（单位是 格子每秒，不能大于 BattleConsts.MAX_ACTOR_MOVE_SPEED ，否则“跳跃”会很明显）
        public float moveSpeedOrMoveTime = 1f;

        // 是否使用具体的移动速度，如果不为true，则认为，动画播放都应该是正常的速度，即，都不加速
        public bool useMoveSpeed = false;
    }
}
