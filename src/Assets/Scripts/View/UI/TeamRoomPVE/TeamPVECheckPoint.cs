/*
 * Holds the state of one team boss stage: its stage record, the reward rows per team size, the
 * chosen level limit and a list of MonsterData built from the stage's monster group. SetTeamDB
 * loads the record and rebuilds the monster list, the reward list and the level limit from it, so
 * it must run before the monster and reward methods have anything to work on. Server messages then
 * update monsters by ID: lock, release, HP and death each copy the matching struct, change some
 * fields and write the copy back. Lookups return a default MonsterData, or index 0, when no ID
 * matches.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    public class TeamPVECheckPoint 
    {   
        private TeamChallengeLevel m_teamChallengeLevelDB;                  //单签关卡
        private List<MonsterData> m_monsterList = new List<MonsterData>();  //关卡怪物
        /// <summary>
        /// Stays 0 until SetChallengeLevelLimit accepts a value from TeamDBLevelLimit.
        /// </summary>
        private int levelLimit;                                             //关卡等级限制
        /// <summary>
        /// Null until SetRewardList finds rewards for the stage.
        /// </summary>
        private List<TeamChallengeReward> rewardList;                       //战斗奖励表
        /// <summary>
        /// Last reward matched by GetRewardListInNum, kept between calls.
        /// </summary>
        private TeamChallengeReward rewardDB;                               //战斗奖励

        /// <summary>
        /// Leaves every field unset; monsters and rewards exist only after SetTeamDB.
        /// </summary>
        public TeamPVECheckPoint()
        { }

        /// <summary>
        /// Loads the stage, then sets the limit to the first entry of TeamDBLevelLimit, which is
        /// the stage's RequiredLevel, the same value SetTeamDB already set. An unknown id leaves
        /// the limit at 0.
        /// </summary>
        public TeamPVECheckPoint(int id) 
        {
            SetTeamDB(id);
            if (TeamDBLevelLimit().Count > 0)
            {
                SetChallengeLevelLimit(TeamDBLevelLimit()[0]);
            }
        }

        /// <summary>
        /// Returns the live list, so changes made by callers reach this stage's state.
        /// </summary>
        public List<MonsterData> MonsterList
        {
            get { return m_monsterList; }
        }
        /// <summary>
        /// 获取关卡级别限制
        /// </summary>
        public int LevelLimit
        {
            get { return levelLimit; }
        }

        /// <summary>
        /// 获取数据库
        /// </summary>
        public TeamChallengeLevel teamDB
        {
            get { return m_teamChallengeLevelDB; }

        }

        /// <summary>
        /// 获取关卡id
        /// </summary>
        /// <returns></returns>
        public int BossID 
        {
            get
            {
                // Returns 0 when no stage is loaded.
                if (m_teamChallengeLevelDB != null)
                {
                    return m_teamChallengeLevelDB.Id;
                }
                return 0;
            }
        }

        /// <summary>
        /// 设置关卡级别
        /// </summary>
        /// <param name="level"></param>
        public void SetChallengeLevelLimit(int level) 
        {
            // Accepts only a level the stage offers, either RequiredLevel or one in LevelChoose;
            // any other value leaves the previous limit. Example: RequiredLevel 30 with
            // LevelChoose 40 and 50 allows 30, 40 or 50, and 45 is ignored.
            if (TeamDBLevelLimit().Count > 0)
            {
                if (TeamDBLevelLimit().Contains(level))
                {
                    levelLimit = level;
                }
            }
        }

        /// <summary>
        /// 设置单前关卡
        /// </summary>
        /// <param name="id">设置单前关键的id</param>
        /// <returns>返回单前关卡信息</returns>
        public TeamChallengeLevel SetTeamDB(int id)
        {
            // An unknown id changes nothing and returns the record already held, or null if none
            // was loaded. A known id reloads monsters, rewards and limit in that order, and the
            // limit resets to RequiredLevel.
            if (DBStore.instance.TeamChallengeLevelDic().ContainsKey(id))
            {
                m_teamChallengeLevelDB = DBStore.instance.getTeamChallengeLevel(id);
                SetMonster(m_teamChallengeLevelDB);
                SetRewardList(m_teamChallengeLevelDB.Id);
                SetChallengeLevelLimit(m_teamChallengeLevelDB.RequiredLevel);
            }
            return m_teamChallengeLevelDB;
        }
        /// <summary>
        /// 根据关卡ID查找奖励
        /// </summary>
        /// <param name="challengeID"></param>
        private void SetRewardList(int challengeID)
        {
            // Without rewards for this stage, the previous list is kept.
            if (DBStore.instance.TeamChallengeRewardDic().ContainsKey(challengeID))
            {
                rewardList = new List<TeamChallengeReward>(DBStore.instance.getTeamChallengeRewardDicByLevelId(challengeID).Values);
            }
        }

        /// <summary>
        /// 获取相应人数奖励
        /// </summary>
        /// <param name="playerNum"></param>
        /// <returns></returns>
        public TeamChallengeReward GetRewardListInNum(int playerNum)
        {
            // Scans every row, so when several rows share a PlayerNum the last one wins. With no
            // match, the reward from an earlier call is returned, or null.
            if (rewardList != null && rewardList.Count > 0)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    if (rewardList[i].PlayerNum == playerNum)
                    {
                        rewardDB = rewardList[i];
                    }
                }
            }
            return rewardDB;
        }

        /// <summary>
        /// 设置怪兽
        /// </summary>
        /// <param name="teamlevel"></param>
        private void SetMonster(TeamChallengeLevel teamlevel)
        {
            // Rebuilds the list from scratch with one entry per ID in MonsterGroup, in the same
            // order, so indexes from GetMonsterIDInIndex follow that order.
            if (teamlevel != null)
            {
                m_monsterList.Clear();
                if (teamlevel.MonsterGroup.Count > 0)
                {
                    for (int i = 0; i < teamlevel.MonsterGroup.Count; i++)
                    {
                        MonsterData data = new MonsterData();
                        data.MonsetID = teamlevel.MonsterGroup[i];
                        data.AttackUID = 0;
                        data.DieBl = false;
                        // Each monster starts at 10 of 10 HP, unlocked and alive, until
                        // SetMonsterHP or the other updates overwrite it.
                        data.HP = 10;
                        data.MAXHP = 10;
                        data.LockBl = false;
                        data.AttackName = string.Empty;
                        m_monsterList.Add(data);
                    }
                }
            }
        }

        //初始化怪兽
        public void SetInitMonster(List<MonsterLock> mosterLocks, List<MonsterDead> mosterDead, List<MonsterHP> mosterhp)
        {
            // Order matters: a dead entry clears a lock that a lock entry set. HP entries come
            // last, so an HP value for a dead monster replaces the 0 that SetMonsterDead wrote.
            InitMosterLockS(mosterLocks);
            InitMosterDeadS(mosterDead);
            InitMosterHPS(mosterhp);

        }

        private void InitMosterLockS(List<MonsterLock> mosterLocks)
        {
            // An empty list changes nothing; each entry goes through the matching single-monster
            // update.
            if (mosterLocks.Count > 0)
            {
                for (int i = 0; i < mosterLocks.Count; i++)
                {
                    SetMonsterLock(mosterLocks[i]);
                }
            }
        }

        private void InitMosterDeadS(List<MonsterDead> dead)
        {
            if (dead.Count > 0)
            {
                for (int i = 0; i < dead.Count; i++)
                {
                    SetMonsterDead(dead[i]);
                }
            }
        }

        private void InitMosterHPS(List<MonsterHP> mosterhp)
        {
            if (mosterhp.Count > 0)
            {
                for (int i = 0; i < mosterhp.Count; i++)
                {
                    SetMonsterHP(mosterhp[i]);
                }
            }
        }

        //锁定怪兽(战奏UDP)
        public void SetMonsterLock(NGAckLockTarget mosterLock, string attackName)
        {
            // MonsterData is a struct, so the list indexer hands back a copy. Each update edits
            // that copy and must store it back at the same index, or the change is lost.
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == mosterLock.monsterID)
                    {
                        MonsterData data = m_monsterList[i];
                        data.HP = m_monsterList[i].HP;
                        data.AttackPic = (int)mosterLock.pic;
                        data.AttackUID = (int)mosterLock.uid;
                        data.DieBl = m_monsterList[i].DieBl;
                        data.LockBl = true;
                        data.MAXHP = m_monsterList[i].MAXHP;
                        data.MonsetID = m_monsterList[i].MonsetID;
                        // Unlike the other lock update, this one takes the attacker's name from
                        // the caller; LockTime comes from the message.
                        data.AttackName = attackName;
                        data.LockTime = mosterLock.lockTime;
                        m_monsterList[i] = data;
                    }
                }
            }
        }

        //锁定怪兽(TCP)
        public void SetMonsterLock(MonsterLock mosterLock)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == mosterLock.monsterID)
                    {
                        MonsterData data = m_monsterList[i];
                        data.HP = m_monsterList[i].HP;
                        data.AttackPic = (int)mosterLock.pic;
                        data.AttackUID = (int)mosterLock.uid;
                        data.DieBl = m_monsterList[i].DieBl;
                        data.LockBl = true;
                        data.MAXHP = m_monsterList[i].MAXHP;
                        data.MonsetID = m_monsterList[i].MonsetID;
                        // Keeps the stored attacker name, since this message supplies none.
                        data.AttackName = m_monsterList[i].AttackName;
                        data.LockTime = mosterLock.lockTime;
                        m_monsterList[i] = data;
                    }
                }
            }
        }

        //释放怪兽
        public void SetMonsterRelease(NGAckReleaseTarget monsterRelease)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterRelease.monsterID)
                    {
                        MonsterData data = m_monsterList[i];
                        data.HP = m_monsterList[i].HP;
                        data.AttackPic = m_monsterList[i].AttackPic;
                        data.AttackUID = (int)monsterRelease.uid;
                        // A nonzero win marks the monster dead with HP 0 and records the releasing
                        // uid as attacker. A zero win leaves it alive and clears the attacker's
                        // uid and picture. Either way the lock is cleared, while LockTime and
                        // AttackName stay as they were.
                        data.DieBl = monsterRelease.win == 0 ? false : true;
                        if (monsterRelease.win != 0)
                        {
                            data.HP = 0;
                        }
                        else
                        {
                            data.AttackPic = 0;
                            data.AttackUID = 0;
                        }
                        data.LockBl = false;
                        data.MAXHP = m_monsterList[i].MAXHP;
                        data.MonsetID = m_monsterList[i].MonsetID;
                        data.AttackName = m_monsterList[i].AttackName;
                        m_monsterList[i] = data;
                    }
                }
            }
        }

        //设置单个怪兽的血量
        public void SetMonsterHP(MonsterHP monsterHp)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterHp.monsterID)
                    {
                        MonsterData data = m_monsterList[i];
                        // Only HP and MAXHP change, taken from the message and narrowed to int;
                        // the lock and death flags stay.
                        data.HP = (int)monsterHp.hp;
                        data.AttackPic = m_monsterList[i].AttackPic;
                        data.AttackUID = m_monsterList[i].AttackUID;
                        data.DieBl = m_monsterList[i].DieBl;
                        data.LockBl = m_monsterList[i].LockBl;
                        data.MAXHP = (int)monsterHp.maxHp;
                        data.MonsetID = m_monsterList[i].MonsetID;
                        data.AttackName = m_monsterList[i].AttackName;
                        m_monsterList[i] = data;
                    }
                }
            }
        }

        /// <summary>
        /// 设置死亡怪兽
        /// </summary>
        /// <param name="dead"></param>
        public void SetMonsterDead(MonsterDead dead)
        {
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == dead.monsterID)
                    {
                        MonsterData data = m_monsterList[i];
                        // Death forces HP to 0 and clears the lock; the message supplies the
                        // attacker's uid, picture and name.
                        data.HP = 0;
                        data.AttackPic = (int)dead.pic;
                        data.AttackUID = (int)dead.uid;
                        data.DieBl = true;
                        data.LockBl = false;
                        data.MAXHP = m_monsterList[i].MAXHP;
                        data.MonsetID = m_monsterList[i].MonsetID;
                        data.AttackName = dead.attackName;
                        m_monsterList[i] = data;
                    }
                }
            }
        }


        /// <summary>
        /// 获取指定的怪兽
        /// </summary>
        /// <param name="monsterID"></param>
        /// <returns></returns>
        public MonsterData GetMonsterInID(int monsterID)
        {
            // With no match, the result is a default MonsterData: ID and HP 0, not dead, name
            // null. A match is returned as a copy, so editing it does not change the list.
            MonsterData monster = new MonsterData();
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterID)
                    {
                        return m_monsterList[i];
                    }
                }
            }
            return monster;
        }


        /// <summary>
        /// 得到怪兽对应的索引值
        /// </summary>
        /// <param name="monsterID"></param>
        /// <returns></returns>
        public int GetMonsterIDInIndex(int monsterID)
        {
            // An unmatched ID also gives 0.
            if (m_monsterList.Count > 0)
            {
                for (int i = 0; i < m_monsterList.Count; i++)
                {
                    if (m_monsterList[i].MonsetID == monsterID)
                    {
                        return i;
                    }
                }
            }
            return 0;
        }




        /// <summary>
        /// 获取当前数据库等级限制
        /// </summary>
        /// <returns></returns>
        public List<int> TeamDBLevelLimit()
        {
            // Builds a fresh list on each call, with RequiredLevel first and then LevelChoose in
            // order. The list is empty when no stage is loaded, which makes SetChallengeLevelLimit
            // ignore every level.
            List<int> levelLimitList = new List<int>();
            if (m_teamChallengeLevelDB != null)
            {
                levelLimitList.Add(m_teamChallengeLevelDB.RequiredLevel);
                if (m_teamChallengeLevelDB.LevelChoose.Count > 0)
                {
                    for (int i = 0; i < m_teamChallengeLevelDB.LevelChoose.Count; i++)
                    {
                        levelLimitList.Add(m_teamChallengeLevelDB.LevelChoose[i]);
                    }
                }
            }
            return levelLimitList;
        }

        public void SetTeamDBPlayerLevel(int level)
        {
            // Replaces only the stage record; monsters, rewards and level limit keep their values
            // from the last SetTeamDB.
            m_teamChallengeLevelDB = ChallengePlayerLevel(level);
        }

        //获取一个匹配玩家等级的关卡信息
        public TeamChallengeLevel ChallengePlayerLevel(int level)
        {
            // Picks the stage with the highest RequiredLevel not above level. Example: stages
            // needing 10, 20 and 30 with level 25 give the 20 stage. If no stage qualifies, null
            // is returned.
            TeamChallengeLevel maxLevel = null;
            foreach (var pair in DBStore.instance.TeamChallengeLevelDic())
            {
                if (maxLevel == null)
                {
                    if (pair.Value.RequiredLevel <= level)
                    {
                        maxLevel = pair.Value;
                    }
                }
                else
                {
                    if (maxLevel.RequiredLevel < pair.Value.RequiredLevel)
                    {
                        if (pair.Value.RequiredLevel <= level)
                        {
                            maxLevel = pair.Value;
                        }
                    }
                }
            }
            return maxLevel;
        }

        //打BOSS怪的数据结构
        [System.Serializable]
        public struct MonsterData
        {
            /// <summary>
            /// As a value type, every copy is independent, which is why the update methods write
            /// entries back into the list.
            /// </summary>
            private int monsterID;      //怪物ID
            private int hp;             //体力
            private int maxHP;          //最大体力
            private int attackUID;      //攻击的人
            private int attackPic;      //攻击人的头像
            private bool dieBl;         //死亡
            private bool lockBl;        //锁定
            private string attackName;  //攻击人的名字
            /// <summary>
            /// Lock countdown as sent with the lock message; a release keeps the old value.
            /// </summary>
            private uint lockTime;      //倒计时时间

            public uint LockTime
            {
                get { return lockTime; }
                set { lockTime = value; }
            }
            public string AttackName
            {
                get { return attackName; }
                set { attackName = value; }
            }
            public int AttackPic
            {
                get { return attackPic; }
                set { attackPic = value; }
            }

            /// <summary>
            /// MonsetID exposes monsterID and is the key every update and lookup matches on.
            /// </summary>
            public int MonsetID
            {
                get { return monsterID; }
                set { monsterID = value; }
            }

            public int HP
            {
                get { return hp; }
                set { hp = value; }
            }
            public int MAXHP
            {
                get { return maxHP; }
                set { maxHP = value; }
            }
            public int AttackUID
            {
                get { return attackUID; }
                set { attackUID = value; }
            }
            public bool DieBl
            {
                get { return dieBl; }
                set { dieBl = value; }
            }
            public bool LockBl
            {
                get { return lockBl; }
                set { lockBl = value; }
            }
        }

    }
}
