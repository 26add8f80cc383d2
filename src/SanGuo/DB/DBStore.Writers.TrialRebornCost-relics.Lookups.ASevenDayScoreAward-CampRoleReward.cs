/*
 * Writes game data tables to disk and looks up single table rows by integer id, all as members of
 * the partial class DBStore. Each SelfSerialize method takes one list from instance.dbStoreList
 * and hands it to CommonFunc.GetMSGStream. It then writes the resulting bytes over a .pro file
 * named after the table, in the directory path returned by CheckDBTempDir. Each get method loads
 * its table lazily: if its own m...Dic dictionary is empty, it calls the matching Load method
 * first. It then looks the id up, logs a Unity warning on a miss and returns null in that case.
 * The writers read only instance.dbStoreList, and the readers read only their dictionaries and
 * Load methods.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using SanGuo.DB;

namespace SanGuo.DB
{
    public partial class DBStore
    {
        /// <summary>
        /// 自己序列化 TrialRebornCost
        /// </summary>
        public void SelfSerializeTrialRebornCost() {
            // CheckDBTempDir is called on every write and its returned directory path is used as
            // the prefix; a returned path P gives the target P + "/TrialRebornCost.pro", with a
            // forward slash inserted here, so P should not already end in one.
            string strTempPath = CheckDBTempDir();
            // FileMode.Create makes the file if it is absent and truncates it if it exists, so an
            // older TrialRebornCost.pro is replaced in full, never appended to. File.Open with
            // only a mode opens for read and write with no sharing, so another open of the same
            // file fails until fs is closed.
            var fs = File.Open(strTempPath + "/TrialRebornCost.pro", FileMode.Create);
            // The try starts only after File.Open has succeeded, so a failed open leaves nothing
            // to close; once the file is open, the finally closes it even if serialization or the
            // write throws.
            try {
            
            // The list comes through instance.dbStoreList rather than this object's own fields, so
            // the bytes reflect whatever the object held in instance contains at call time.
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listTrialRebornCost );
            var buf = stream.ToArray();
            // The whole buffer is written in one call with offset 0 and count buf.Length, so the
            // file length equals the serialized byte count; an empty array leaves a zero-length
            // file.
            fs.Write( buf, 0, buf.Length );
            // The serialization stream is closed here only after buf has been written out, so
            // closing it cannot lose any of the bytes in the file.
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            // By this point fs has been closed by the finally; clearing the local only drops the
            // reference.
            fs = null;
        }
        /// <summary>
        /// 自己序列化 Trialmove
        /// </summary>
        public void SelfSerializeTrialmove() {
            // Same write sequence as the TrialRebornCost writer, applied to listTrialmove and the
            // file Trialmove.pro; note the lower-case "m", which the file name and list name
            // share, so any reader must use that exact spelling.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/Trialmove.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listTrialmove );
            var buf = stream.ToArray();
            // If this write throws, control goes straight to the finally, so the file is closed
            // but may hold a partial payload, since FileMode.Create already truncated it.
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 Upgrade
        /// </summary>
        public void SelfSerializeUpgrade() {
            // Overwrites Upgrade.pro with the serialized listUpgrade; each call rewrites the file
            // from scratch, so calling it twice in a row leaves the same content as calling it
            // once.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/Upgrade.pro", FileMode.Create);
            try {
            
            // Serialization happens only after the file is already open and truncated, so a
            // failure inside GetMSGStream leaves an empty Upgrade.pro behind.
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listUpgrade );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 Vip
        /// </summary>
        public void SelfSerializeVip() {
            // Writes listVip to Vip.pro in the temp directory; the path separator is hard-coded as
            // "/", which .NET file APIs also accept on Windows.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/Vip.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listVip );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 VipBase
        /// </summary>
        public void SelfSerializeVipBase() {
            // Serializes listVipBase into VipBase.pro following the open, serialize, write, close
            // order; the file handle is always released through the finally even when the write
            // fails.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/VipBase.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listVipBase );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 VipCount
        /// </summary>
        public void SelfSerializeVipCount() {
            // Produces VipCount.pro from listVipCount; because the file is opened with no sharing,
            // a second call running at the same moment on the same file would fail at File.Open.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/VipCount.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listVipCount );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 VipGift
        /// </summary>
        public void SelfSerializeVipGift() {
            // Rewrites VipGift.pro from listVipGift; the output name is built by plain string
            // concatenation, so the table name must match the file name other code expects, case
            // included.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/VipGift.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listVipGift );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 VipMounts
        /// </summary>
        public void SelfSerializeVipMounts() {
            // Writes listVipMounts to VipMounts.pro; the byte layout is whatever
            // CommonFunc.GetMSGStream produces, and this method adds no header or length prefix of
            // its own.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/VipMounts.pro", FileMode.Create);
            try {
            
            // The byte array taken from this stream is written unchanged, so the file content is
            // exactly the serialized list and nothing else.
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listVipMounts );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 VipShow
        /// </summary>
        public void SelfSerializeVipShow() {
            // Replaces VipShow.pro with the bytes of listVipShow, using the directory
            // CheckDBTempDir reports at the time of this call.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/VipShow.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listVipShow );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 Weather
        /// </summary>
        public void SelfSerializeWeather() {
            // Serializes listWeather into Weather.pro; nothing here checks the list for null or
            // emptiness, so those cases are left to GetMSGStream.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/Weather.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWeather );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 WorldBoss
        /// </summary>
        public void SelfSerializeWorldBoss() {
            // Writes WorldBoss.pro from listWorldBoss; the open file is closed in the finally,
            // while the serialization stream is closed inside the try after the write.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/WorldBoss.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWorldBoss );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 WorldBossBase
        /// </summary>
        public void SelfSerializeWorldBossBase() {
            // Overwrites WorldBossBase.pro with the serialized listWorldBossBase; the file is
            // truncated on open, so no bytes of an older, longer version remain after a successful
            // write.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/WorldBossBase.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWorldBossBase );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 WorldBossCity
        /// </summary>
        public void SelfSerializeWorldBossCity() {
            // Writes listWorldBossCity to WorldBossCity.pro in the temp directory using the same
            // single-buffer write.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/WorldBossCity.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWorldBossCity );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 WorldBossLevel
        /// </summary>
        public void SelfSerializeWorldBossLevel() {
            // Dumps listWorldBossLevel into WorldBossLevel.pro; the buffer is written with one
            // Write call rather than in chunks, so the whole table sits in memory as one array at
            // that moment.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/WorldBossLevel.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWorldBossLevel );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 WorldBossLevelRewardShow
        /// </summary>
        public void SelfSerializeWorldBossLevelRewardShow() {
            // Serializes listWorldBossLevelRewardShow into WorldBossLevelRewardShow.pro; the
            // method name, list name and file name all carry the same table name.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/WorldBossLevelRewardShow.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWorldBossLevelRewardShow );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 WorldBossRankReward
        /// </summary>
        public void SelfSerializeWorldBossRankReward() {
            // Writes listWorldBossRankReward to WorldBossRankReward.pro; like the other writers it
            // returns nothing and reports failure only by letting an exception escape after the
            // finally has run.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/WorldBossRankReward.pro", FileMode.Create);
            try {
            
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listWorldBossRankReward );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
        /// <summary>
        /// 自己序列化 relics
        /// </summary>
        public void SelfSerializerelics() {
            // The name here is spelled all lower case: the method is SelfSerializerelics, the list
            // is listrelics and the file is relics.pro, so lookups by table name must keep that
            // case.
            string strTempPath = CheckDBTempDir();
            var fs = File.Open(strTempPath + "/relics.pro", FileMode.Create);
            try {
            
            // Same serialization call as the writers above; only the source list and target file
            // differ.
            var stream = CommonFunc.GetMSGStream( instance.dbStoreList.listrelics );
            var buf = stream.ToArray();
            fs.Write( buf, 0, buf.Length );
            stream.Close();
            stream = null;
            } finally {
            fs.Close();
            }
            fs = null;
        }
		/// <summary>
        /// get 最新七天积分宝箱奖励 字段可以查找DB一行，字段类型 ASevenDayScoreAward
		/// </summary>
        /// <param name="id"> Id索引 </param>
        public ASevenDayScoreAward getASevenDayScoreAward(int id)
        {
            // ret starts as null, and that is the value returned whenever the id is not found.
            ASevenDayScoreAward ret = null;
            // An empty dictionary is taken to mean the table has not been loaded, so the first
            // call runs LoadASevenDayScoreAward and later calls skip it. If the table really has
            // no rows, the dictionary stays empty and each call runs the loader again.
            if (mASevenDayScoreAwardDic.Count == 0)
            {
                this.LoadASevenDayScoreAward();
            }
            // TryGetValue sets ret to null on a miss instead of throwing, so an unknown id never
            // raises KeyNotFoundException and no separate ContainsKey check is needed.
            mASevenDayScoreAwardDic.TryGetValue(id, out ret);

            // A miss is reported with Unity's Debug.LogWarning, not an exception; for id 7 the
            // message is "Not find id = 7  in ASevenDayScoreAward", with two spaces before "in".
            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ASevenDayScoreAward", id));
            }

            // The caller receives either the row stored under id or null and must check for null
            // before reading its fields.
            return ret;
        }
		/// <summary>
        /// get 最新七天任务 字段可以查找DB一行，字段类型 ASevenDayTask
		/// </summary>
        /// <param name="id"> id </param>
        public ASevenDayTask getASevenDayTask(int id)
        {
            // Lazy lookup for ASevenDayTask: mASevenDayTaskDic is filled by LoadASevenDayTask only
            // while it has no entries, then id is used directly as the key.
            ASevenDayTask ret = null;
            if (mASevenDayTaskDic.Count == 0)
            {
                this.LoadASevenDayTask();
            }
            mASevenDayTaskDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ASevenDayTask", id));
            }

            return ret;
        }
		/// <summary>
        /// get 最新七天积分任务奖励 字段可以查找DB一行，字段类型 ASevenDayTaskFinishAward
		/// </summary>
        /// <param name="id"> id </param>
        public ASevenDayTaskFinishAward getASevenDayTaskFinishAward(int id)
        {
            // Looks up ASevenDayTaskFinishAward by id; for example, id 3 with an empty dictionary
            // triggers LoadASevenDayTaskFinishAward first, then returns the entry under key 3 or
            // null.
            ASevenDayTaskFinishAward ret = null;
            if (mASevenDayTaskFinishAwardDic.Count == 0)
            {
                this.LoadASevenDayTaskFinishAward();
            }
            mASevenDayTaskFinishAwardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ASevenDayTaskFinishAward", id));
            }

            return ret;
        }
		/// <summary>
        /// get 活跃宝箱 字段可以查找DB一行，字段类型 ActiveReward
		/// </summary>
        /// <param name="id"> 时间总ID </param>
        public ActiveReward getActiveReward(int id)
        {
            // Returns the ActiveReward row for id, loading mActiveRewardDic on first use; a
            // missing id is logged and yields null rather than stopping the caller.
            ActiveReward ret = null;
            if (mActiveRewardDic.Count == 0)
            {
                this.LoadActiveReward();
            }
            mActiveRewardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ActiveReward", id));
            }

            return ret;
        }
		/// <summary>
        /// get 玩法活动类型表 字段可以查找DB一行，字段类型 Activity
		/// </summary>
        /// <param name="id"> 描述 </param>
        public Activity getActivity(int id)
        {
            // Activity lookup; the id is only a dictionary key, so no range check is made and zero
            // or negative ids are simply looked up and logged if absent.
            Activity ret = null;
            if (mActivityDic.Count == 0)
            {
                this.LoadActivity();
            }
            mActivityDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Activity", id));
            }

            return ret;
        }
		/// <summary>
        /// get 玩法活动系统开放 字段可以查找DB一行，字段类型 ActivityBase
		/// </summary>
        /// <param name="id"> id </param>
        public ActivityBase getActivityBase(int id)
        {
            // Fetches an ActivityBase row, calling LoadActivityBase only when mActivityBaseDic is
            // empty at the time of the call.
            ActivityBase ret = null;
            if (mActivityBaseDic.Count == 0)
            {
                this.LoadActivityBase();
            }
            mActivityBaseDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ActivityBase", id));
            }

            return ret;
        }
		/// <summary>
        /// get 玩法活动-战斗 字段可以查找DB一行，字段类型 ActivityFight
		/// </summary>
        /// <param name="id"> ID </param>
        public ActivityFight getActivityFight(int id)
        {
            // Returns the ActivityFight entry keyed by id, or null with a warning naming
            // ActivityFight when no entry exists.
            ActivityFight ret = null;
            if (mActivityFightDic.Count == 0)
            {
                this.LoadActivityFight();
            }
            mActivityFightDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ActivityFight", id));
            }

            return ret;
        }
		/// <summary>
        /// get 玩法活动开放 字段可以查找DB一行，字段类型 ActivityOpen
		/// </summary>
        /// <param name="id"> ID </param>
        public ActivityOpen getActivityOpen(int id)
        {
            // ActivityOpen lookup with the same load-on-empty check against mActivityOpenDic
            // before TryGetValue.
            ActivityOpen ret = null;
            if (mActivityOpenDic.Count == 0)
            {
                this.LoadActivityOpen();
            }
            mActivityOpenDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ActivityOpen", id));
            }

            return ret;
        }
		/// <summary>
        /// get 全服排行 字段可以查找DB一行，字段类型 AllRank
		/// </summary>
        /// <param name="id"> id </param>
        public AllRank getAllRank(int id)
        {
            // Returns the AllRank row for id; after the first successful load, each call is a
            // single dictionary lookup with no file access from this method.
            AllRank ret = null;
            if (mAllRankDic.Count == 0)
            {
                this.LoadAllRank();
            }
            mAllRankDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in AllRank", id));
            }

            return ret;
        }
		/// <summary>
        /// get 竞技场 字段可以查找DB一行，字段类型 Arena
		/// </summary>
        /// <param name="id"> 排名ID </param>
        public Arena getArena(int id)
        {
            // getArena(5) with an empty mArenaDic calls LoadArena, then returns the entry under
            // key 5, or logs "Not find id = 5  in Arena" and returns null.
            Arena ret = null;
            if (mArenaDic.Count == 0)
            {
                this.LoadArena();
            }
            mArenaDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Arena", id));
            }

            return ret;
        }
		/// <summary>
        /// get 竞技场基本数据 字段可以查找DB一行，字段类型 ArenaBase
		/// </summary>
        /// <param name="id"> ID </param>
        public ArenaBase getArenaBase(int id)
        {
            // ArenaBase lookup; the loader runs before the lookup, so even the first call for an
            // id can succeed.
            ArenaBase ret = null;
            if (mArenaBaseDic.Count == 0)
            {
                this.LoadArenaBase();
            }
            mArenaBaseDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArenaBase", id));
            }

            return ret;
        }
		/// <summary>
        /// get 竞技场奖励 字段可以查找DB一行，字段类型 ArenaReward
		/// </summary>
        public ArenaReward getArenaReward(int id)
        {
            // Looks up ArenaReward by id with lazy loading of mArenaRewardDic; the id is used
            // exactly as passed, with no offset or conversion.
            ArenaReward ret = null;
            if (mArenaRewardDic.Count == 0)
            {
                this.LoadArenaReward();
            }
            mArenaRewardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArenaReward", id));
            }

            return ret;
        }
		/// <summary>
        /// get 竞技场前N名 字段可以查找DB一行，字段类型 ArenaTopReward
		/// </summary>
        /// <param name="id"> ArenaTopRewardId </param>
        public ArenaTopReward getArenaTopReward(int id)
        {
            // Returns the ArenaTopReward row keyed by id, or null after logging when the key is
            // absent.
            ArenaTopReward ret = null;
            if (mArenaTopRewardDic.Count == 0)
            {
                this.LoadArenaTopReward();
            }
            mArenaTopRewardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArenaTopReward", id));
            }

            return ret;
        }
		/// <summary>
        /// get 武具基础属性表 字段可以查找DB一行，字段类型 Arms
		/// </summary>
        /// <param name="id"> ID </param>
        public Arms getArms(int id)
        {
            // Arms lookup against mArmsDic, loaded through LoadArms only when the dictionary holds
            // no entries.
            Arms ret = null;
            if (mArmsDic.Count == 0)
            {
                this.LoadArms();
            }
            mArmsDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Arms", id));
            }

            return ret;
        }
		/// <summary>
        /// get 武具道具消耗 字段可以查找DB一行，字段类型 ArmsProp
		/// </summary>
        /// <param name="id"> ID </param>
        public ArmsProp getArmsProp(int id)
        {
            // Fetches an ArmsProp row; a miss does not throw, so callers that need the row must
            // handle null themselves.
            ArmsProp ret = null;
            if (mArmsPropDic.Count == 0)
            {
                this.LoadArmsProp();
            }
            mArmsPropDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsProp", id));
            }

            return ret;
        }
		/// <summary>
        /// get 武具等级和类型 字段可以查找DB一行，字段类型 ArmsRes
		/// </summary>
        /// <param name="id"> 时间总ID </param>
        public ArmsRes getArmsRes(int id)
        {
            // ArmsRes lookup: the dictionary count is checked again on every call, so the loader
            // runs whenever mArmsResDic is empty at that moment.
            ArmsRes ret = null;
            if (mArmsResDic.Count == 0)
            {
                this.LoadArmsRes();
            }
            mArmsResDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsRes", id));
            }

            return ret;
        }
		/// <summary>
        /// get 武具技能表 字段可以查找DB一行，字段类型 ArmsSkill
		/// </summary>
        /// <param name="id"> ID </param>
        public ArmsSkill getArmsSkill(int id)
        {
            // Returns the ArmsSkill entry for id, loading mArmsSkillDic first if it is empty.
            ArmsSkill ret = null;
            if (mArmsSkillDic.Count == 0)
            {
                this.LoadArmsSkill();
            }
            mArmsSkillDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArmsSkill", id));
            }

            return ret;
        }
		/// <summary>
        /// get 神兵 字段可以查找DB一行，字段类型 Artifact
		/// </summary>
        /// <param name="id"> 神兵ID </param>
        public Artifact getArtifact(int id)
        {
            // Artifact lookup; the warning text names the table, so a log line shows which table
            // lacked the id.
            Artifact ret = null;
            if (mArtifactDic.Count == 0)
            {
                this.LoadArtifact();
            }
            mArtifactDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Artifact", id));
            }

            return ret;
        }
		/// <summary>
        /// get 神兵开启条件 字段可以查找DB一行，字段类型 ArtifactSlot
		/// </summary>
        /// <param name="id"> ID </param>
        public ArtifactSlot getArtifactSlot(int id)
        {
            // Returns the ArtifactSlot row for id, with the load-on-empty check followed by
            // TryGetValue.
            ArtifactSlot ret = null;
            if (mArtifactSlotDic.Count == 0)
            {
                this.LoadArtifactSlot();
            }
            mArtifactSlotDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactSlot", id));
            }

            return ret;
        }
		/// <summary>
        /// get 神兵升星 字段可以查找DB一行，字段类型 ArtifactStar
		/// </summary>
        /// <param name="id"> id </param>
        public ArtifactStar getArtifactStar(int id)
        {
            // ArtifactStar lookup keyed by id; unknown ids give null plus one warning per call.
            ArtifactStar ret = null;
            if (mArtifactStarDic.Count == 0)
            {
                this.LoadArtifactStar();
            }
            mArtifactStarDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactStar", id));
            }

            return ret;
        }
		/// <summary>
        /// get 神兵强化 字段可以查找DB一行，字段类型 ArtifactStrengthen
		/// </summary>
        /// <param name="id"> ID </param>
        public ArtifactStrengthen getArtifactStrengthen(int id)
        {
            // Fetches ArtifactStrengthen for id, running LoadArtifactStrengthen only while
            // mArtifactStrengthenDic is empty.
            ArtifactStrengthen ret = null;
            if (mArtifactStrengthenDic.Count == 0)
            {
                this.LoadArtifactStrengthen();
            }
            mArtifactStrengthenDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactStrengthen", id));
            }

            return ret;
        }
		/// <summary>
        /// get 神兵升级 字段可以查找DB一行，字段类型 ArtifactUpgrade
		/// </summary>
        /// <param name="id"> ID </param>
        public ArtifactUpgrade getArtifactUpgrade(int id)
        {
            // ArtifactUpgrade lookup; repeated calls for the same missing id log a warning each
            // time, because misses are not remembered.
            ArtifactUpgrade ret = null;
            if (mArtifactUpgradeDic.Count == 0)
            {
                this.LoadArtifactUpgrade();
            }
            mArtifactUpgradeDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactUpgrade", id));
            }

            return ret;
        }
		/// <summary>
        /// get 神兵洗炼 字段可以查找DB一行，字段类型 ArtifactWash
		/// </summary>
        /// <param name="id"> ID </param>
        public ArtifactWash getArtifactWash(int id)
        {
            // Returns the ArtifactWash row keyed by id, or null with a warning.
            ArtifactWash ret = null;
            if (mArtifactWashDic.Count == 0)
            {
                this.LoadArtifactWash();
            }
            mArtifactWashDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in ArtifactWash", id));
            }

            return ret;
        }
		/// <summary>
        /// get 觉醒 字段可以查找DB一行，字段类型 Awake
		/// </summary>
        /// <param name="id"> ID </param>
        public Awake getAwake(int id)
        {
            // Awake lookup against mAwakeDic, which LoadAwake fills on the first call that finds
            // it empty.
            Awake ret = null;
            if (mAwakeDic.Count == 0)
            {
                this.LoadAwake();
            }
            mAwakeDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Awake", id));
            }

            return ret;
        }
		/// <summary>
        /// get 回归礼包 字段可以查找DB一行，字段类型 BackGift
		/// </summary>
        /// <param name="id"> id </param>
        public BackGift getBackGift(int id)
        {
            // BackGift lookup by id; the returned object is the one stored in the dictionary, not
            // a new instance built here.
            BackGift ret = null;
            if (mBackGiftDic.Count == 0)
            {
                this.LoadBackGift();
            }
            mBackGiftDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackGift", id));
            }

            return ret;
        }
		/// <summary>
        /// get 召回签到 字段可以查找DB一行，字段类型 BackLogin
		/// </summary>
        /// <param name="id"> ID </param>
        public BackLogin getBackLogin(int id)
        {
            // Returns the BackLogin entry for id, lazily loading mBackLoginDic first.
            BackLogin ret = null;
            if (mBackLoginDic.Count == 0)
            {
                this.LoadBackLogin();
            }
            mBackLoginDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackLogin", id));
            }

            return ret;
        }
		/// <summary>
        /// get 召回充值回馈 字段可以查找DB一行，字段类型 BackPay
		/// </summary>
        /// <param name="id"> id </param>
        public BackPay getBackPay(int id)
        {
            // BackPay lookup; on a miss the id appears in the warning exactly as passed.
            BackPay ret = null;
            if (mBackPayDic.Count == 0)
            {
                this.LoadBackPay();
            }
            mBackPayDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BackPay", id));
            }

            return ret;
        }
		/// <summary>
        /// get 野蛮人 字段可以查找DB一行，字段类型 Barbarian
		/// </summary>
        /// <param name="id"> id </param>
        public Barbarian getBarbarian(int id)
        {
            // Fetches the Barbarian row for id using the shared empty-check, load and TryGetValue
            // sequence.
            Barbarian ret = null;
            if (mBarbarianDic.Count == 0)
            {
                this.LoadBarbarian();
            }
            mBarbarianDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in Barbarian", id));
            }

            return ret;
        }
		/// <summary>
        /// get 野蛮人到达 字段可以查找DB一行，字段类型 BarbarianBase
		/// </summary>
        /// <param name="id"> 活动ID </param>
        public BarbarianBase getBarbarianBase(int id)
        {
            // BarbarianBase lookup keyed by id, loading mBarbarianBaseDic on first use.
            BarbarianBase ret = null;
            if (mBarbarianBaseDic.Count == 0)
            {
                this.LoadBarbarianBase();
            }
            mBarbarianBaseDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianBase", id));
            }

            return ret;
        }
		/// <summary>
        /// get 奖励事件 字段可以查找DB一行，字段类型 BarbarianEvent
		/// </summary>
        /// <param name="id"> ID </param>
        public BarbarianEvent getBarbarianEvent(int id)
        {
            // Returns the BarbarianEvent row for id or null, logging the miss under the
            // BarbarianEvent name.
            BarbarianEvent ret = null;
            if (mBarbarianEventDic.Count == 0)
            {
                this.LoadBarbarianEvent();
            }
            mBarbarianEventDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianEvent", id));
            }

            return ret;
        }
		/// <summary>
        /// get 怪物刷新 字段可以查找DB一行，字段类型 BarbarianMonster
		/// </summary>
        /// <param name="id"> 刷新ID </param>
        public BarbarianMonster getBarbarianMonster(int id)
        {
            // BarbarianMonster lookup; getBarbarianMonster(12) returns the entry stored under key
            // 12 once LoadBarbarianMonster has filled the dictionary.
            BarbarianMonster ret = null;
            if (mBarbarianMonsterDic.Count == 0)
            {
                this.LoadBarbarianMonster();
            }
            mBarbarianMonsterDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianMonster", id));
            }

            return ret;
        }
		/// <summary>
        /// get 野蛮人排名 字段可以查找DB一行，字段类型 BarbarianRank
		/// </summary>
        /// <param name="id"> id </param>
        public BarbarianRank getBarbarianRank(int id)
        {
            // BarbarianRank lookup through mBarbarianRankDic, loaded only while empty.
            BarbarianRank ret = null;
            if (mBarbarianRankDic.Count == 0)
            {
                this.LoadBarbarianRank();
            }
            mBarbarianRankDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianRank", id));
            }

            return ret;
        }
		/// <summary>
        /// get 野蛮人奖励次数 字段可以查找DB一行，字段类型 BarbarianTimesAward
		/// </summary>
        /// <param name="id"> id </param>
        public BarbarianTimesAward getBarbarianTimesAward(int id)
        {
            // Returns the BarbarianTimesAward row for id, or null with a warning if it is absent.
            BarbarianTimesAward ret = null;
            if (mBarbarianTimesAwardDic.Count == 0)
            {
                this.LoadBarbarianTimesAward();
            }
            mBarbarianTimesAwardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BarbarianTimesAward", id));
            }

            return ret;
        }
		/// <summary>
        /// get Boss掉落列表 字段可以查找DB一行，字段类型 BossDrop
		/// </summary>
        /// <param name="id"> bossID </param>
        public BossDrop getBossDrop(int id)
        {
            // BossDrop lookup; its dictionary is keyed by the int passed in, so callers must pass
            // the same key the loader stored.
            BossDrop ret = null;
            if (mBossDropDic.Count == 0)
            {
                this.LoadBossDrop();
            }
            mBossDropDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BossDrop", id));
            }

            return ret;
        }
		/// <summary>
        /// get 宝箱 字段可以查找DB一行，字段类型 BoxN
		/// </summary>
        /// <param name="id"> ID </param>
        public BoxN getBoxN(int id)
        {
            // BoxN lookup by id with lazy loading of mBoxNDic.
            BoxN ret = null;
            if (mBoxNDic.Count == 0)
            {
                this.LoadBoxN();
            }
            mBoxNDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BoxN", id));
            }

            return ret;
        }
		/// <summary>
        /// get BUFF初表 字段可以查找DB一行，字段类型 BuffList
		/// </summary>
        /// <param name="id"> ID </param>
        public BuffList getBuffList(int id)
        {
            // Returns the BuffList entry for id; nothing here caches misses, so each lookup of an
            // unknown id goes to the dictionary again.
            BuffList ret = null;
            if (mBuffListDic.Count == 0)
            {
                this.LoadBuffList();
            }
            mBuffListDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in BuffList", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战开放 字段可以查找DB一行，字段类型 CampActOpen
		/// </summary>
        /// <param name="id"> id </param>
        public CampActOpen getCampActOpen(int id)
        {
            // CampActOpen lookup, calling LoadCampActOpen first when mCampActOpenDic is empty.
            CampActOpen ret = null;
            if (mCampActOpenDic.Count == 0)
            {
                this.LoadCampActOpen();
            }
            mCampActOpenDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampActOpen", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战基础 字段可以查找DB一行，字段类型 CampBase
		/// </summary>
        /// <param name="id"> id </param>
        public CampBase getCampBase(int id)
        {
            // Fetches the CampBase row for id, or logs and returns null when no entry exists.
            CampBase ret = null;
            if (mCampBaseDic.Count == 0)
            {
                this.LoadCampBase();
            }
            mCampBaseDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBase", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战个人任务 字段可以查找DB一行，字段类型 CampBattlePersonalTask
		/// </summary>
        /// <param name="id"> 编号 </param>
        public CampBattlePersonalTask getCampBattlePersonalTask(int id)
        {
            // CampBattlePersonalTask lookup; the long type name appears unchanged in the warning
            // text.
            CampBattlePersonalTask ret = null;
            if (mCampBattlePersonalTaskDic.Count == 0)
            {
                this.LoadCampBattlePersonalTask();
            }
            mCampBattlePersonalTaskDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattlePersonalTask", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战粮仓扣活跃度 字段可以查找DB一行，字段类型 CampBattleSlot
		/// </summary>
        /// <param name="id"> id </param>
        public CampBattleSlot getCampBattleSlot(int id)
        {
            // Returns the CampBattleSlot row for id after making sure mCampBattleSlotDic has been
            // loaded.
            CampBattleSlot ret = null;
            if (mCampBattleSlotDic.Count == 0)
            {
                this.LoadCampBattleSlot();
            }
            mCampBattleSlotDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSlot", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战据点 字段可以查找DB一行，字段类型 CampBattleSpot
		/// </summary>
        /// <param name="id"> 编号 </param>
        public CampBattleSpot getCampBattleSpot(int id)
        {
            // CampBattleSpot lookup keyed by id, with null on a miss.
            CampBattleSpot ret = null;
            if (mCampBattleSpotDic.Count == 0)
            {
                this.LoadCampBattleSpot();
            }
            mCampBattleSpotDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSpot", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战连线 字段可以查找DB一行，字段类型 CampBattleSpotLine
		/// </summary>
        /// <param name="id"> 编号 </param>
        public CampBattleSpotLine getCampBattleSpotLine(int id)
        {
            // CampBattleSpotLine lookup through its own dictionary; it is loaded separately from
            // CampBattleSpot, so loading one table does not fill the other.
            CampBattleSpotLine ret = null;
            if (mCampBattleSpotLineDic.Count == 0)
            {
                this.LoadCampBattleSpotLine();
            }
            mCampBattleSpotLineDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleSpotLine", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战军团任务 字段可以查找DB一行，字段类型 CampBattleTask
		/// </summary>
        /// <param name="id"> 编号 </param>
        public CampBattleTask getCampBattleTask(int id)
        {
            // Returns the CampBattleTask entry for id, loading mCampBattleTaskDic when it is
            // empty.
            CampBattleTask ret = null;
            if (mCampBattleTaskDic.Count == 0)
            {
                this.LoadCampBattleTask();
            }
            mCampBattleTaskDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleTask", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战军团任务开始条件 字段可以查找DB一行，字段类型 CampBattleTaskOpen
		/// </summary>
        /// <param name="id"> 编号 </param>
        public CampBattleTaskOpen getCampBattleTaskOpen(int id)
        {
            // CampBattleTaskOpen lookup; an id missing from this table is logged even if the same
            // id exists in CampBattleTask.
            CampBattleTaskOpen ret = null;
            if (mCampBattleTaskOpenDic.Count == 0)
            {
                this.LoadCampBattleTaskOpen();
            }
            mCampBattleTaskOpenDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampBattleTaskOpen", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战粮仓上限 字段可以查找DB一行，字段类型 CampGrain
		/// </summary>
        /// <param name="id"> id </param>
        public CampGrain getCampGrain(int id)
        {
            // Fetches the CampGrain row for id via the load-on-empty then TryGetValue sequence.
            CampGrain ret = null;
            if (mCampGrainDic.Count == 0)
            {
                this.LoadCampGrain();
            }
            mCampGrainDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampGrain", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营矿 字段可以查找DB一行，字段类型 CampMine
		/// </summary>
        /// <param name="id"> id </param>
        public CampMine getCampMine(int id)
        {
            // CampMine lookup keyed by id, loaded through LoadCampMine on first use.
            CampMine ret = null;
            if (mCampMineDic.Count == 0)
            {
                this.LoadCampMine();
            }
            mCampMineDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMine", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营矿产量 字段可以查找DB一行，字段类型 CampMineProduction
		/// </summary>
        /// <param name="id"> id </param>
        public CampMineProduction getCampMineProduction(int id)
        {
            // Returns the CampMineProduction row for id, or null after a warning.
            CampMineProduction ret = null;
            if (mCampMineProductionDic.Count == 0)
            {
                this.LoadCampMineProduction();
            }
            mCampMineProductionDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineProduction", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营矿解锁 字段可以查找DB一行，字段类型 CampMineUnlock
		/// </summary>
        /// <param name="id"> id </param>
        public CampMineUnlock getCampMineUnlock(int id)
        {
            // CampMineUnlock lookup against mCampMineUnlockDic, loaded only when it holds no
            // entries.
            CampMineUnlock ret = null;
            if (mCampMineUnlockDic.Count == 0)
            {
                this.LoadCampMineUnlock();
            }
            mCampMineUnlockDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineUnlock", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营矿升级 字段可以查找DB一行，字段类型 CampMineUpgrade
		/// </summary>
        /// <param name="id"> id </param>
        public CampMineUpgrade getCampMineUpgrade(int id)
        {
            // CampMineUpgrade lookup by id; each Camp table here has its own dictionary and
            // loader.
            CampMineUpgrade ret = null;
            if (mCampMineUpgradeDic.Count == 0)
            {
                this.LoadCampMineUpgrade();
            }
            mCampMineUpgradeDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampMineUpgrade", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营职位排名 字段可以查找DB一行，字段类型 CampOfficeRank
		/// </summary>
        /// <param name="id"> ID </param>
        public CampOfficeRank getCampOfficeRank(int id)
        {
            // Returns the CampOfficeRank entry for id, lazily loading its dictionary first.
            CampOfficeRank ret = null;
            if (mCampOfficeRankDic.Count == 0)
            {
                this.LoadCampOfficeRank();
            }
            mCampOfficeRankDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampOfficeRank", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营职位权限 字段可以查找DB一行，字段类型 CampOfficeRight
		/// </summary>
        /// <param name="id"> id </param>
        public CampOfficeRight getCampOfficeRight(int id)
        {
            // CampOfficeRight lookup; a miss gives null and a warning naming CampOfficeRight.
            CampOfficeRight ret = null;
            if (mCampOfficeRightDic.Count == 0)
            {
                this.LoadCampOfficeRight();
            }
            mCampOfficeRightDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampOfficeRight", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营奖励 字段可以查找DB一行，字段类型 CampReward
		/// </summary>
        /// <param name="id"> ID </param>
        public CampReward getCampReward(int id)
        {
            // Fetches the CampReward row keyed by id using the same lazy pattern.
            CampReward ret = null;
            if (mCampRewardDic.Count == 0)
            {
                this.LoadCampReward();
            }
            mCampRewardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampReward", id));
            }

            return ret;
        }
		/// <summary>
        /// get 阵营战个人阵营奖励 字段可以查找DB一行，字段类型 CampRoleReward
		/// </summary>
        /// <param name="id"> 等级ID </param>
        public CampRoleReward getCampRoleReward(int id)
        {
            // CampRoleReward lookup: getCampRoleReward(2) with an empty mCampRoleRewardDic calls
            // LoadCampRoleReward, then returns the entry under key 2, or logs and returns null.
            CampRoleReward ret = null;
            if (mCampRoleRewardDic.Count == 0)
            {
                this.LoadCampRoleReward();
            }
            mCampRoleRewardDic.TryGetValue(id, out ret);

            if (ret == null)
            {
                Debug.LogWarning(string.Format("Not find id = {0}  in CampRoleReward", id));
            }

            return ret;
        }
    }
}
