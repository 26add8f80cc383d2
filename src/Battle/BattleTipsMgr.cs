/*
 * Keeps a list of buff IDs for each UID as buffs are added and removed, so callers can query by
 * UID. A UID's list is created on its first add and stays in the dictionary even when emptied,
 * until Clear drops everything.
 */
using System.Collections.Generic;
using SanGuo.DB;

namespace Battle
{
    /// <summary>
    /// Tips缓存数据
    /// </summary>
    class BattleTipsMgr
    {
        /// <summary>
        /// Maps each UID to its buff IDs in insertion order; a list may hold the same ID more than
        /// once.
        /// </summary>
        private Dictionary<uint, List<uint>> mBuffDict = new Dictionary<uint, List<uint>>();
        public static BattleTipsMgr Instance = null;

        public BattleTipsMgr()
        {
        }

        /// <summary>
        /// 添加一个Buff
        /// </summary>
        /// <param name="UID">UID</param>
        /// <param name="buffID">BuffID</param>
        public void AddBuff(uint UID, uint buffID)
        {
            if (mBuffDict.ContainsKey(UID))
            {
                // Duplicates are kept, so adding the same buff twice makes it count twice.
                mBuffDict[UID].Add(buffID);
            }
            else
            {
                List<uint> bufflist = new List<uint>();
                bufflist.Add(buffID);
                mBuffDict.Add(UID, bufflist);
            }
        }

        /// <summary>
        /// 移除Buff
        /// </summary>
        /// <param name="UID"></param>
        /// <param name="buffID"></param>
        public void RemoveBuff(uint UID, uint buffID)
        {
            if (mBuffDict.ContainsKey(UID))
            {
                // List.Remove drops only the first matching entry, so one of two duplicates
                // survives; an unknown UID is ignored.
                mBuffDict[UID].Remove(buffID);
            }
        }

        /// <summary>
        /// 获取UID身上Buff个数
        /// </summary>
        /// <param name="UID"></param>
        /// <returns></returns>
        public int GetBuffCountByUID(uint UID)
        {
            if (mBuffDict.ContainsKey(UID))
            {
                return mBuffDict[UID].Count;
            }
            return 0;
        }

        /// <summary>
        /// 返回UID身上Buff列表
        /// </summary>
        /// <param name="UID"></param>
        /// <returns></returns>
        public List<uint> GetBuffListByUID(uint UID)
        {
            if (mBuffDict.ContainsKey(UID))
            {
                // Returns the stored list object itself, so a caller that changes it changes this
                // manager's state.
                return mBuffDict[UID];
            }
            // An unknown UID gives null, while a known UID whose buffs were all removed gives an
            // empty list.
            return null;
        }

        /// <summary>
        /// 清空
        /// </summary>
        public void Clear()
        {
            mBuffDict.Clear();
        }
    }
}
