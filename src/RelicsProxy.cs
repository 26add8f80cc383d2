/*
 * Keeps the client copy of the player's relics in step with game-server replies and turns it into
 * menu prompts and hero stats. HandleMSG receives four reply types: a full list is copied into
 * serverBase and rebuilt into one RelicsData per relic, while strengthen, advance and unlock
 * replies patch the matching RelicsData and, for advance and unlock, the matching serverBase
 * entry. Each RelicsData reads its config rows from DBStore, checks the player's coins, bag,
 * level, VIP level and heroes to decide whether it can be unlocked, strengthened or advanced, and
 * sums its stat bonuses through CalculateProperty. After each change the proxy recalculates every
 * hero, rewrites the relic prompt flag in PlayerProxy and re-sends the reply ID as a notification.
 * SaveRelicsInfo serializes the current state back into the full-list reply shape for the client
 * cache, and the static Send methods issue the requests.
 */
using UnityEngine;
using System.Collections;
using SanGuo.DB;
using SanGuo.Protocol;
using System.IO;
using System.Collections.Generic;
using Assets.Scripts.View.UI.Hero;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

[System.Serializable]
public class RelicsProxy : NetProxy
{
    /// <summary>
    /// Key under which this proxy is registered with the facade; TaskRelicsIDAndLevel and
    /// TaskRelicsIDAndLevelNum use it to fetch this same proxy from inside RelicsData.
    /// </summary>
    public static string NAME = "RelicsProxy";
    /// <summary>
    /// Holds one RelicsData per serverBase entry, in the same order. DealAckRelicsBaseInfo clears
    /// and rebuilds it, and the reply handlers find entries in it by relic ID.
    /// </summary>
    private List<RelicsData> relicsList=new List<RelicsData>();
    
    public List<RelicsData.StrengthProperty> AddProperty
    {
        get { return addProperty; }
    }

    public List<RelicsData> RelicsList
    {
        get { return relicsList; }
    }

    /// <summary>
    /// Returns 1 as soon as any relic has its advance, strengthen or activate flag set, and 0
    /// otherwise, including when the list is empty. Unlike ShowRecruitRelicsPrompt, it does not
    /// check whether the relic is open before reading IsActivate.
    /// </summary>
    public int RelicsOperation()
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                if (relicsList[i].IsGrade|| relicsList[i].IsUpgrade||relicsList[i].IsActivate)
                {
                    return 1;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Raw entries from the last full reply. The list is a copy, but the TRelicsBase objects are
    /// shared with the message, and the advance and unlock handlers change their grade and state in
    /// place. The strengthen handler leaves their slot lists as they were.
    /// </summary>
    private List<TRelicsBase> serverBase;

    public List<TRelicsBase> ServerBase
    {
        get { return serverBase; }
    }
   
    private int relicsOperation;
    /// <summary>
    /// Cleared at the start of every strengthen reply.
    /// </summary>
    private List<RelicsData.StrengthProperty> addProperty = new List<RelicsData.StrengthProperty>();
    #region Relics Class
    /// <summary>
    /// Per-relic state built from a TRelicsBase: config rows, slot levels, the three action flags
    /// and the summed stat bonuses. Every path that changes slots or grade ends by re-running
    /// JudgeGrade, JudgeUpgrade and CalculateAllProperty, so the flags and properties match the
    /// slots.
    /// </summary>
    [System.Serializable]
    public class RelicsData
    {
        public bool IsGrade
        {
            get { return isGrade; }
        }

        public bool IsUpgrade
        {
            get { return isUpgrade; }
        }

        public bool IsActivate
        {
            get { return isActivate; }
        }

        public bool IsOpen
        {
            get { return isOpen; }
        }

        public Dictionary<CommonDefine.HeroProperty, int> AllProperty
        {
            get { return allProperty; }
        }
        public List<StrengthProperty> StrengthProList
        {
            get { return strengthProList; }
        }

        private int relicsID;
        public int RelicsID
        {
            get { return relicsID; }
        }
        /// <summary>
        /// Current advance grade. It stays 0 for a locked relic and is reset to 0 on unlock.
        /// </summary>
        private uint relicsGrade = 0;
        private bool isOpen = false;
        private bool isActivate = false;
        private bool isUpgrade = false;
        private bool isGrade = false;
        private relics relicsDB = new relics();
        public RelicsUpgrade RelicsUpgradeDB
        {
            get { return relicsUpgrade; }
        }
        public relics RelicsDB
        {
            get { return relicsDB; }
        }
        /// <summary>
        /// Config row for the current grade. For a relic that was locked at Init, this stays a
        /// default object until RelicsUnlock or RelicsGrade loads the real row.
        /// </summary>
        private RelicsUpgrade relicsUpgrade = new RelicsUpgrade();
        private List<StrengthProperty> strengthProList = new List<StrengthProperty>();
        private Dictionary<CommonDefine.HeroProperty, int> gradeProperty = new Dictionary<CommonDefine.HeroProperty, int>();
        private Dictionary<CommonDefine.HeroProperty, int> upgradeProperty = new Dictionary<CommonDefine.HeroProperty, int>();
        private Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int>();
        /// <summary>
        /// Per-property result from CalculateAllRelicsProperty; allProperty is the flat integer
        /// form derived from it in CalculateAllProperty.
        /// </summary>
        private Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> newAllProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
        public Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> NewAllProperty
        {
            get { return newAllProperty; }
            set { newAllProperty = value; }
        }
        /// <summary>
        /// A locked relic (state 0) only gets its activation flag, so its slot list stays empty and
        /// its properties are not computed. An open relic copies its slots from the server, sorts
        /// them by slot type, loads the upgrade row for its grade, then sets the flags and
        /// properties.
        /// </summary>
        public void Init(TRelicsBase relicsBase)
        {
            relicsID = (int)relicsBase.relicsid;
            strengthProList.Clear();
            relicsDB = ((DBStore)DBStore.instance).getrelics((int)relicsBase.relicsid);
            if (relicsBase.state == 0)
            {
                isOpen = false;
                isActivate = JudgeActivite(relicsDB);
            }
            else
            {
                isOpen = true;
                relicsGrade = relicsBase.grade;
                if (relicsBase.relicsSubList.Count > 0)
                {
                    for (int i = 0; i < relicsBase.relicsSubList.Count; i++)
                    {
                        StrengthProperty pro = new StrengthProperty();
                        pro.type = relicsBase.relicsSubList[i].relicsSlotID;
                        pro.level = relicsBase.relicsSubList[i].level;
                        pro.need = relicsBase.relicsSubList[i].curexp;
                        strengthProList.Add(pro);
                    }
                }
                // Sorting keeps the slots in ascending slot-type order no matter what order the
                // server sends them in.
                strengthProList.Sort(SortPro);
                relicsUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsDB.RelicsId, (int)relicsGrade);
                isGrade = JudgeGrade(strengthProList, relicsUpgrade);
                isUpgrade = JudgeUpgrade(strengthProList);
                CalculateAllProperty();
            }
        }
        /// <summary>
        /// Subtracts the unsigned types and casts the result to int. For example, types 3 and 1
        /// give 2, and 1 and 3 give the wrapped value 4294967294, which casts to -2, so the order
        /// comes out ascending.
        /// </summary>
        private int SortPro(StrengthProperty a,StrengthProperty b)
        {
            return (int)(a.type - b.type);
        }
        /// <summary>
        /// Re-checks the advance and strengthen flags against the player's current coins and items
        /// without touching slots or grade.
        /// </summary>
        public void RefreshCost()
        {
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade( strengthProList);
        }
        /// <summary>
        /// The activation check only runs for locked relics; the flag of an open relic is left as
        /// it was.
        /// </summary>
        public void RefreshActivate()
        {
            if (isOpen== false)
            {
                isActivate = JudgeActivite(relicsDB);
            }
        }
        /// <summary>
        /// Called when an unlock reply is applied: one slot per configured element at level 1 with
        /// 0 exp, in the order of relicsDB.Elements and not sorted. The grade goes back to 0, and
        /// the grade-0 upgrade row is loaded before the flags and properties are computed.
        /// </summary>
        public void RelicsUnlock()
        {
            isOpen = true;
            isActivate = false;
            strengthProList.Clear();
            if (relicsDB.Elements.Count>0)
            {
                for (int i = 0; i < relicsDB.Elements.Count; i++)
		        {
                    StrengthProperty pro = new StrengthProperty();
                    pro.level = 1;
                    pro.need =0;
                    pro.type = (uint)relicsDB.Elements[i];
                    strengthProList.Add(pro);
		        }
            }

            relicsGrade = 0;
            relicsUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsID, (int)relicsGrade);
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade( strengthProList);
            CalculateAllProperty();
        }
        /// <summary>
        /// Swaps in the upgrade row for the new grade; slots are unchanged, but the flags and
        /// properties are recalculated because both depend on that row.
        /// </summary>
        public void RelicsGrade(uint grade)
        {
            relicsGrade = grade;
            relicsUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsID, (int)grade);
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade(strengthProList);
            CalculateAllProperty();
        }
        /// <summary>
        /// Merges a strengthen reply into the slot list. Each slot in the reply either updates the
        /// slot with the same type or is added as a new one. Besides storing the new level and exp,
        /// it records in addNeed and addLevel how much exp and how many levels the slot gained.
        /// Slots missing from the reply keep their previous addNeed and addLevel.
        /// </summary>
        public void RelicsUpgrade(List<TRelicsSub> sub)
        {
            if (sub.Count > 0)
            {
                for (int i = 0; i < sub.Count; i++)
                {
                    if (strengthProList.Count > 0)
                    {
                        // This local hides the isUpgrade field inside the loop; the field itself
                        // is only assigned after the loop.
                        bool isUpgrade = false;
                        for (int j = 0; j < strengthProList.Count; j++)
                        {
                            if (strengthProList[j].type == sub[i].relicsSlotID)
                            {
                                isUpgrade = true;
                                // Same level: the gain is just the exp difference, in unsigned
                                // arithmetic.
                                if (strengthProList[j].level == sub[i].level)
                                {                      
                                    strengthProList[j].addNeed = sub[i].curexp - strengthProList[j].need;
                                    strengthProList[j].addLevel = 0;
                                }
                                else
                                {
                                    // Level changed: the gain is the rest of the old level plus
                                    // any whole levels skipped plus the new exp. For example,
                                    // level 2 with 30 exp going to level 4 with 10 exp, where the
                                    // level-3 ExpNeed is 100 and the level-4 ExpNeed is 150: gainedExp
                                    // starts at 100 - 30 + 10 = 80, and CalculateRelics adds 150
                                    // to give addNeed 230 with addLevel 2.
                                    RelicsStrength nextStrength = ((DBStore)DBStore.instance).getRelicsStrengthbyTypeAndLevel((int)sub[i].relicsSlotID,(int)strengthProList[j].level+1);

                                    int gainedExp = nextStrength.ExpNeed - (int)(strengthProList[j].need);
                                    gainedExp += (int)sub[i].curexp;
                                    // The long cast stops the unsigned subtraction from wrapping.
                                    // When the new level is below or equal to the old one, the
                                    // difference is at most 0 and the extra levels are not added.
                                    if ((int)(sub[i].level) - (long)strengthProList[j].level > 1)
                                    {
                                        
                                       gainedExp = CalculateRelics((int)sub[i].relicsSlotID, (int)strengthProList[j].level + 2,
                                                               (int)sub[i].level, gainedExp);
                                    }
                                    strengthProList[j].addNeed = (uint)gainedExp;
                                    strengthProList[j].addLevel = sub[i].level - strengthProList[j].level;
                                }
                                strengthProList[j].level = sub[i].level;
                                strengthProList[j].need = sub[i].curexp;
                            }
                        }
                        // No slot of this type existed yet, so everything the slot holds counts as
                        // gain.
                        if (!isUpgrade)
                        {
                            StrengthProperty pro = new StrengthProperty();
                            pro.type = sub[i].relicsSlotID;
                            pro.level = sub[i].level;
                            pro.need = sub[i].curexp;
                            pro.addNeed = sub[i].curexp;
                            pro.addLevel = sub[i].level;
                            strengthProList.Add(pro);
                        }
                    }
                    else
                    {
                        StrengthProperty pro = new StrengthProperty();
                        pro.type = sub[i].relicsSlotID;
                        pro.level = sub[i].level;
                        pro.need = sub[i].curexp;
                        pro.addNeed = sub[i].curexp;
                        pro.addLevel = sub[i].level;
                        strengthProList.Add(pro);
                    }
                }
            }
            // These run even for an empty reply, which refreshes the flags and properties anyway.
            isGrade = JudgeGrade(strengthProList, relicsUpgrade);
            isUpgrade = JudgeUpgrade(strengthProList);
            CalculateAllProperty();
        }
        /// <summary>
        /// Recursively adds the ExpNeed of every level from level to maxLevel, both included, to
        /// exp. For example, level 4 and maxLevel 5 with ExpNeed 150 and 200 turn 80 into 430. The
        /// caller always passes a level no higher than maxLevel, so the recursion ends.
        /// </summary>
        private int CalculateRelics(int index,int level,int maxLevel,int exp)
        {
            RelicsStrength relicsStrength = ((DBStore)DBStore.instance).getRelicsStrengthbyTypeAndLevel(index,level);
            exp += relicsStrength.ExpNeed;
            if (level>=maxLevel)
            {
                return exp;
            }
            else
            {
                exp = CalculateRelics(index, level + 1,
                                                    maxLevel, exp);

                return exp;
            }
        }
        /// <summary>
        /// Two steps whose order matters: first the per-property bonuses from the current upgrade
        /// row and slots, then their flat integer totals. allProperty depends on the newAllProperty
        /// computed just before it.
        /// </summary>
        private void CalculateAllProperty()
        {
            newAllProperty = CalculateProperty.GetInstance().CalculateAllRelicsProperty(relicsUpgrade, strengthProList);
            allProperty = CalculateProperty.GetInstance().CalculateHeroProperty(newAllProperty);
        }
        /// <summary>
        /// Advancing is possible only below AdvanceMax, when the next grade's row exists, when
        /// every coin and item cost of that row is covered, and when every configured element has a
        /// slot at least at the next row's UpgradeCondition level. Any failed check returns false
        /// at once.
        /// </summary>
        private bool JudgeGrade(List<StrengthProperty> strengthProList,RelicsUpgrade relicsUpgrade)
        {
            RelicsUpgrade nextUpgrade = ((DBStore)DBStore.instance).getRelicsUpgradebyRelicsIdAndRelicsLevel(relicsUpgrade.RelicsId, relicsUpgrade.RelicsLevel + 1);
            if (relicsUpgrade.RelicsLevel>=relicsDB.AdvanceMax)
            {
                return false;
            }
            else
            {
                // A missing next row means the relic cannot advance, so nextUpgrade is never null
                // in the element loop below.
                if (nextUpgrade!=null)
                {
                    if (nextUpgrade.LevelUpCost.Count>0)
                    {
                        for (int i = 0; i < nextUpgrade.LevelUpCost.Count; i++)
                        {
                            if (!ErrorCodeWnd.PlayerInfoCoin(nextUpgrade.LevelUpCost[i].id, nextUpgrade.LevelUpCost[i].count, false))
                            {
                                return false;
                            }
                        }
                    }

                    if (nextUpgrade.ItemCost.Count>0)
                    {
                        for (int i = 0; i < nextUpgrade.ItemCost.Count; i++)
                        {
                            if (!ErrorCodeWnd.PlayerBagCheck(nextUpgrade.ItemCost[i].id, nextUpgrade.ItemCost[i].count))
                            {
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    return false;
                }
            }

            // An element with no matching slot also blocks advancing, as does one whose slot is
            // below the required level. With no configured elements, only the cost checks apply.
            if (relicsDB.Elements.Count>0)
            {
                for (int i = 0; i < relicsDB.Elements.Count; i++)
                {
                    bool isElementsActivate = false;
                    for (int j = 0; j < strengthProList.Count; j++)
                    {
                        if (relicsDB.Elements[i] ==  strengthProList[j].type)
                        {
                            isElementsActivate = true;
                            if (strengthProList[j].level< nextUpgrade.UpgradeCondition)
                            {
                                return false;
                            }
                        }
                    }
                    if (!isElementsActivate)
                    {
                        return false;
                    }
                }
            }
           
            return true;
        }
        /// <summary>
        /// Strengthening is possible when at least one slot is below LevelMax and every coin and
        /// item cost in the relic's config is covered. An empty slot list returns false.
        /// </summary>
        private bool JudgeUpgrade( List<StrengthProperty> strengthProList)
        {
            bool isUpgrade = false;
            if (strengthProList.Count>0)
            {
                for (int i = 0; i < strengthProList.Count; i++)
                    {
                        if (strengthProList[i].level < relicsDB.LevelMax)
                        {
                            isUpgrade  =true;
                        }
                    }
            }

            if (isUpgrade == false)
            {
                return false;
            }
            else
            {
                if (relicsDB.Cost.Count>0)
                {
                    for (int i = 0; i < relicsDB.Cost.Count; i++)
                    {
                        if (!ErrorCodeWnd.PlayerInfoCoin(relicsDB.Cost[i].id,relicsDB.Cost[i].count,true))
                        {
                            return false;
                        }
                    } 
                }

                if (relicsDB.ItemCost.Count>0)
                {
                    for (int i = 0; i < relicsDB.ItemCost.Count; i++)
                    {
                        if (!ErrorCodeWnd.PlayerBagCheck(relicsDB.ItemCost[i].id,relicsDB.ItemCost[i].count))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// With no task rows configured, the relic is never activatable. UnlockType 0 needs every
        /// task that can be found to be met; any other value needs just one. Task IDs with no row
        /// are skipped, so under type 0 a relic whose tasks are all missing counts as activatable.
        /// </summary>
        private bool JudgeActivite(relics relic)
        {
            if (relic.RelicsLevel.Count>0)
            {
                if (relic.UnlockType == 0)
                {
                    for (int i = 0; i < relic.RelicsLevel.Count; i++)
                    {
                        RelicsTask sightTask = ((DBStore)DBStore.instance).getRelicsTask(relic.RelicsLevel[i]);
                        if (sightTask != null)
                        {
                            if (!TaskCondition(sightTask))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
                else
                {
                    for (int i = 0; i < relic.RelicsLevel.Count; i++)
                    {
                        RelicsTask sightTask = ((DBStore)DBStore.instance).getRelicsTask(relic.RelicsLevel[i]);
                        if (sightTask != null)
                        {
                            if (TaskCondition(sightTask))
                            {
                                return true;
                            }
                        }
                    }
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Values of RelicsTask.CompleteType that TaskCondition and TaskNum handle; any other value
        /// makes TaskCondition return false and TaskNum return null.
        /// </summary>
        enum TaskType
        {
            HeroLevel = 1,
            VIPLevel = 2,
            RelicsIDAndLevel = 3,
            HeroNumAndStarAndJob = 4,
        }
        /// <summary>
        /// Sends the task to its checker with the row's Value1 to Value3 as parameters; a null row
        /// returns false.
        /// </summary>
        public bool TaskCondition(RelicsTask type)
        {
            if (type != null)
            {
                switch (type.CompleteType)
                {
                    case (int)TaskType.HeroLevel:
                        return TaskHeroLevel(type.Value1);
                    case (int)TaskType.HeroNumAndStarAndJob:
                        return TaskHeroNumAndStarAndJob(type.Value1, type.Value2, type.Value3);
                    case (int)TaskType.RelicsIDAndLevel:
                        return TaskRelicsIDAndLevel(type.Value1, type.Value2);
                    case (int)TaskType.VIPLevel:
                        return TaskVIPLevel(type.Value1);
                }
            } 
            return false;
        }
        /// <summary>
        /// Returns a pair of current progress and required target for display, e.g. [player level,
        /// Value1]. Unlike TaskCondition, a null row is not checked here.
        /// </summary>
        public List<int> TaskNum(RelicsTask type)
        {
            switch (type.CompleteType)
            {
                case (int)TaskType.HeroLevel:
                    PlayerProxy playerPro = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    List<int> playerTask = new List<int>();
                    playerTask.Add(playerPro.level);
                    playerTask.Add(type.Value1);
                    return playerTask;
                case (int)TaskType.HeroNumAndStarAndJob:
                    return TaskHeroNumAndStarAndJobNum(type.Value1, type.Value2, type.Value3);
                case (int)TaskType.RelicsIDAndLevel:
                    return TaskRelicsIDAndLevelNum(type.Value1, type.Value2);
                case (int)TaskType.VIPLevel:
                    PlayerProxy playerPro1 = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    playerTask = new List<int>();
                    playerTask.Add(playerPro1.vipLevel);
                    playerTask.Add(type.Value1);
                    return playerTask;
            }
            return null;
        }
        /// <summary>
        /// Met when the named relic is unlocked (state 1) in serverBase with a grade at least
        /// level; a locked or absent relic fails.
        /// </summary>
        private bool TaskRelicsIDAndLevel(int relics, int level)
        {
            RelicsProxy relicsProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
            if (relicsProxy.ServerBase.Count >0)
            {
                for (int i = 0; i < relicsProxy.ServerBase.Count; i++)
                {
                    if (relicsProxy.ServerBase[i].state == 1 && (long)relicsProxy.ServerBase[i].relicsid == relics && relicsProxy.ServerBase[i].grade >= level)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns the unlocked relic's grade and the target; 0 is used as progress when the relic
        /// is locked or absent.
        /// </summary>
        private List<int> TaskRelicsIDAndLevelNum(int relics, int level)
        {
            RelicsProxy relicsProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
            if (relicsProxy.ServerBase.Count > 0)
            {
                for (int i = 0; i < relicsProxy.ServerBase.Count; i++)
                {
                    if (relicsProxy.ServerBase[i].state == 1 && (long)relicsProxy.ServerBase[i].relicsid == relics)
                    {
                        List<int> task= new List<int>();
                        task.Add((int)relicsProxy.ServerBase[i].grade);
                        task.Add(level);
                        return task;
                    }
                }
            }
            List<int> task1 = new List<int>();
            task1.Add(0);
            task1.Add(level);
            return task1;
        }
        private bool TaskHeroLevel(int taskLevel)
        {
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (playerProxy.level>=taskLevel)
            {
                return true;
            }
            return false;
        }
        private bool TaskVIPLevel(int viplevel)
        {
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (playerProxy.vipLevel>=viplevel)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Counts heroes whose star is at least star and, if job is not 0, whose job equals job;
        /// job 0 accepts any job. For example, needCount 3, star 5, job 0 needs three heroes of five
        /// stars or more.
        /// </summary>
        private bool TaskHeroNumAndStarAndJob(int needCount, int star, int job)
        {
            HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            List<HeroBaseInfo> heroList = new List<HeroBaseInfo>(heroProxy.heroBaseInfo.Values);
            int heroNum = 0;
            if (heroList.Count>0)
            {
                for (int i = 0; i < heroList.Count; i++)
                {
                    if (heroList[i].Star>=star)
                    {
                        if (job != 0)
                        {
                            if (heroList[i].heroData.Job == job)
                            {
                                heroNum++;
                            }
                        }
                        else
                        {
                            heroNum++;
                        }
                        
                    }
                }
            }
            if (heroNum >= needCount)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Uses the same count as TaskHeroNumAndStarAndJob but returns [count, needCount] for display
        /// rather than a yes or no.
        /// </summary>
        private List<int> TaskHeroNumAndStarAndJobNum(int needCount, int star, int job)
        {
            HeroProxy heroProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            List<HeroBaseInfo> heroList = new List<HeroBaseInfo>(heroProxy.heroBaseInfo.Values);
            int heroNum = 0;
            if (heroList.Count > 0)
            {
                for (int i = 0; i < heroList.Count; i++)
                {
                    if (heroList[i].Star >= star)
                    {
                        if (job != 0)
                        {
                            if (heroList[i].heroData.Job == job)
                            {
                                heroNum++;
                            }
                        }
                        else
                        {
                            heroNum++;
                        }
                    }
                }
            }

            List<int> task = new List<int>();
            task.Add(heroNum);
            task.Add(needCount);
            return task;
        }
        /// <summary>
        /// One strengthen slot. type is the slot ID and need is the current exp within the level,
        /// which maps to TRelicsSub.curexp. addNeed and addLevel hold the gain from the last
        /// strengthen reply and are zero on slots built by Init or RelicsUnlock.
        /// </summary>
        [System.Serializable]
        public class StrengthProperty
        {
            public uint type;
            public uint level;
            public uint need;
            public uint addNeed;
            public uint addLevel;
        }
    }
    #endregion
    #region 添加RelicsProxy规定的数据处理方法

    private List<int> mListMSGInitersts = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckRelicsInfo, (int)NET_ID_DEFINE.ID.AckRelicsStrong, (int)NET_ID_DEFINE.ID.AckRelicsGrade,
        (int)NET_ID_DEFINE.ID.AckRelicsUnlock
    };
    public override IList<int> ListMSGInterests()
    {
         
        return mListMSGInitersts;
    }
    #endregion

    #region Server Client 
    /// <summary>
    /// Recomputes the relic prompt and stores it in PlayerProxy's main-prompt table, adding the key
    /// on first use, then notifies listeners which system changed.
    /// </summary>
    public void SetHeroPromot() 
    {
        PlayerProxy mProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (mProxy.ShowMainPrompt.ContainsKey(UpdateSytemType.UI_RELICS))
            mProxy.ShowMainPrompt[UpdateSytemType.UI_RELICS] = ShowRelicsPrompt();
        else { mProxy.ShowMainPrompt.Add(UpdateSytemType.UI_RELICS, ShowRelicsPrompt()); }
        SendNotification(1179655, UpdateSytemType.UI_RELICS);
    }

    bool ShowRelicsPrompt()
    {
        if (ShowRecruitRelicsPrompt())
            return true;
        return false;
    }

    /// <summary>
    /// A locked relic prompts only when activatable; an open one prompts when it can advance or be
    /// strengthened.
    /// </summary>
    bool ShowRecruitRelicsPrompt()
    {
        if (relicsList.Count>0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                if (!relicsList[i].IsOpen)
                {
                    if (relicsList[i].IsActivate)
                    {
                        return true;
                    }
                }
                else
                {
                    if (relicsList[i].IsGrade)
                    {
                        return true;
                    }
                    if (relicsList[i].IsUpgrade)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Builds a cache item keyed by the same ID that HandleMSG treats as the full-list reply,
    /// holding the current state serialized as NGAckRelicsBaseInfo, the type DealAckRelicsBaseInfo
    /// consumes. ServerRelics never returns null, so data is always filled.
    /// </summary>
    public ClientWriteCacheDataItem SaveRelicsInfo()
    {
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = 62978u;
        NGAckRelicsBaseInfo rel = ServerRelics();
        if (rel != null)
        {
            MemoryStream ms = CommonFunc.GetMSGStream<NGAckRelicsBaseInfo>(rel);
            // The stream is rewound before reading, because Read starts at the current position.
            ms.Seek(0, SeekOrigin.Begin);
            byte[] buf = new byte[ms.Length];
            ms.Read(buf, 0, buf.Length);
            item.len = (ushort)buf.Length;
            item.data = buf;
        }
        return item;
    }

    /// <summary>
    /// Rebuilds the full-list message from relicsList, not from serverBase, so it carries the
    /// strengthen results too. The grade comes from the loaded upgrade row's RelicsLevel, and the
    /// state is 1 for open relics and 0 for locked ones.
    /// </summary>
    public NGAckRelicsBaseInfo ServerRelics()
    {
        NGAckRelicsBaseInfo info = new NGAckRelicsBaseInfo();
        if (relicsList.Count>0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                TRelicsBase _base = new TRelicsBase();
                _base.relicsid = (uint)relicsList[i].RelicsID;
                _base.grade = (uint)relicsList[i].RelicsUpgradeDB.RelicsLevel;
                _base.state = relicsList[i].IsOpen == true ? (uint)1 : (uint)0;
                if (relicsList[i].StrengthProList.Count > 0)
                {
                    for (int j = 0; j < relicsList[i].StrengthProList.Count; j++)
                    {
                        _base.relicsSubList.Add(ServerRelicsSub(relicsList[i].StrengthProList[j]));
                    }
                }
                info.relicsBaseList.Add(_base);
            }
        }
        return info;
    }

    TRelicsSub ServerRelicsSub(RelicsData.StrengthProperty value)
    {
        TRelicsSub sub = new TRelicsSub();
        sub.curexp = value.need;
        sub.level = value.level;
        sub.relicsSlotID = value.type;
        return sub;
    }
    /// <summary>
    /// The full-list reply checks its error code inside ServerRelicsInfo. The other three replies
    /// are applied only when the error code is 0. In each case the state is applied first, then the
    /// prompt is updated, then the same ID is re-sent so that listeners read state that is already
    /// updated.
    /// </summary>
    public override void HandleMSG(INotification notification)
    {
        base.HandleMSG(notification);
        NetEventData data = notification.Body as NetEventData;
        switch (notification.ID)
        {
            case (int)NET_ID_DEFINE.ID.AckRelicsInfo:
                ServerRelicsInfo(data);
                break;
            case (int)NET_ID_DEFINE.ID.AckRelicsStrong:
                if (data.head.uMsgErrno == 0)
                {
                    ServerRelicsStrong(data);
                    SetHeroPromot();
                    SendNotification((int)NET_ID_DEFINE.ID.AckRelicsStrong);
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckRelicsGrade:
                if (data.head.uMsgErrno == 0)
                {
                    ServerRelicsGrade(data);
                    SetHeroPromot();
                    SendNotification((int)NET_ID_DEFINE.ID.AckRelicsGrade);
                }
                break;
            case (int)NET_ID_DEFINE.ID.AckRelicsUnlock:
                if (data.head.uMsgErrno == 0)
                {
                    ServerRelicsUnLock(data);
                    SetHeroPromot();
                    SendNotification((int)NET_ID_DEFINE.ID.AckRelicsUnlock);
                }
                break;
        }
    }
    /// <summary>
    /// Re-runs the cost and activation checks for every relic, updates the prompt, then sends a
    /// notification.
    /// </summary>
    public void RefreshCost()
    {
        if (relicsList.Count>0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                relicsList[i].RefreshCost();
                relicsList[i].RefreshActivate();
            }
        }
        SetHeroPromot();
        SendNotification(2097187);
    }
    /// <summary>
    /// Re-runs only the cost checks, not the activation check, and updates the prompt without
    /// sending the extra notification.
    /// </summary>
    public void RefreshActivate()
    {
        if (relicsList.Count > 0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                relicsList[i].RefreshCost();
            }
        }
        SetHeroPromot();
    }
    /// <summary>
    /// Every hero's stats are recalculated before the embattle power is computed, so the power
    /// reflects the new relic bonuses.
    /// </summary>
    private void CalculateHeroProperty()
    {
         HeroProxy herPro = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy; foreach (var item in herPro.HeroDataDic)
        {
            item.Value.CalculateAllHeroProperty();
        }
         herPro.EmbattlePower();
    }
    /// <summary>
    /// Marks the relic module as received, replaces serverBase and rebuilds every RelicsData from
    /// scratch. Only after that does it recalculate heroes, prompts and notify, since those read
    /// relicsList.
    /// </summary>
    public void DealAckRelicsBaseInfo(NGAckRelicsBaseInfo msg)
    {
        HeroProxy.CultivateModuleBL[UpdateSytemType.UI_RELICS] = true;
        serverBase = new List<TRelicsBase>(msg.relicsBaseList);
        relicsList.Clear();
        for (int i = 0; i < serverBase.Count; i++)
        {
            RelicsData data = new RelicsData();
            data.Init(serverBase[i]);
            relicsList.Add(data);
        }
        CalculateHeroProperty();
        SetHeroPromot();
        SendNotification((int)NET_ID_DEFINE.ID.AckRelicsInfo);
    }
    /// <summary>
    /// On an error reply the module is still marked as received, but the relic state is left
    /// untouched.
    /// </summary>
    private void ServerRelicsInfo(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
        {
            HeroProxy.CultivateModuleBL[UpdateSytemType.UI_RELICS] = true;
            return;
        }
        NGAckRelicsBaseInfo msg = new NGAckRelicsBaseInfo();
        CommonFunc.ReadMSGByStream<NGAckRelicsBaseInfo>(msg, data.buf);
        DealAckRelicsBaseInfo(msg);
    }
    /// <summary>
    /// Linear search by relic ID; returns null when the ID is absent, and every caller checks for
    /// that.
    /// </summary>
    private TRelicsBase TRelicsBaseInRelicsID(int relicsID)
    {
        if (serverBase.Count >0)
        {
            for (int i = 0; i < serverBase.Count; i++)
            {
                if ((int)serverBase[i].relicsid == relicsID)
                {
                    return serverBase[i];
                }
            }
        }
        return null;
    }
    private RelicsData RelicsBaseInRelicsID(int relicsID)
    {
        if (relicsList.Count>0)
        {
            for (int i = 0; i < relicsList.Count; i++)
            {
                if (relicsList[i].RelicsID == relicsID)
                    return relicsList[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Replies with an empty slot list or an unknown relic ID change nothing, but hero stats are
    /// still recalculated.
    /// </summary>
    private void ServerRelicsStrong(NetEventData data)
    {
       
        addProperty.Clear();
        NGAckRelicsStrong msg = new NGAckRelicsStrong();
        CommonFunc.ReadMSGByStream<NGAckRelicsStrong>(msg, data.buf);
        if (msg.relicsSubList.Count>0)
        {
            if (RelicsBaseInRelicsID((int)msg.relicsid) !=null)
            {
                RelicsBaseInRelicsID((int)msg.relicsid).RelicsUpgrade(msg.relicsSubList);
            }
        }  
        CalculateHeroProperty();
    }
    /// <summary>
    /// Updates the raw entry as well, because TaskRelicsIDAndLevel reads the grade from serverBase,
    /// and then reloads the RelicsData for the new grade.
    /// </summary>
    private void ServerRelicsGrade(NetEventData data)
    {
        NGAckRelicsGrade msg = new NGAckRelicsGrade();
        CommonFunc.ReadMSGByStream<NGAckRelicsGrade>(msg, data.buf);
        if (TRelicsBaseInRelicsID((int)msg.relicsid)!=null)
        {
            TRelicsBaseInRelicsID((int)msg.relicsid).grade = msg.curgrade;
        }

        if (RelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            RelicsBaseInRelicsID((int)msg.relicsid).RelicsGrade(msg.curgrade);
        } 
        CalculateHeroProperty();
    }
    /// <summary>
    /// Setting state 1 in serverBase makes relic-unlock tasks see the relic as open; RelicsUnlock
    /// then gives it level-1 slots.
    /// </summary>
    private void ServerRelicsUnLock(NetEventData data)
    {
        NGAckRelicsUnlock msg = new NGAckRelicsUnlock();
        CommonFunc.ReadMSGByStream<NGAckRelicsUnlock>(msg, data.buf);
        if (TRelicsBaseInRelicsID((int)msg.relicsid)!=null)
        {
            TRelicsBaseInRelicsID((int)msg.relicsid).state =1;
        }

        if (RelicsBaseInRelicsID((int)msg.relicsid) != null)
        {
            RelicsBaseInRelicsID((int)msg.relicsid).RelicsUnlock();
        }
        CalculateHeroProperty();
    }
    #endregion
    #region Send

    /// <summary>
    /// The request has no body; the reply arrives in HandleMSG and is passed to ServerRelicsInfo.
    /// </summary>
    public static void SendReqRelicsInfo()
    {
        Game.GetNetManager().SendProtocolToGS(null, (ushort)NET_ID_DEFINE.ID.ReqRelicsInfo, 4);
    }

    /// <summary>
    /// Sends the relic ID and count; the reply's slot list is merged through
    /// RelicsData.RelicsUpgrade.
    /// </summary>
    public static void SendReqRelicsStrong(uint relicsID,uint count)
    {

        NGReqRelicsStrond msg = new NGReqRelicsStrond();
        msg.relicsid = relicsID;
        msg.count = count; 
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqRelicsStrond>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqRelicsStrong, 4);
        msg = null;
        ms = null;
    }

    public static void SendReqRelicsGrade(uint relicsID)
    {

        NGReqRelicsGrade msg = new NGReqRelicsGrade();
        msg.relicsid = relicsID; 
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqRelicsGrade>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqRelicsGrade, 4);
        msg = null;
        ms = null;
    }

    public static void SendReqRelicsUnlock(uint relicsID)
    {
        NGReqRelicsUnlock msg = new NGReqRelicsUnlock();
        msg.relicsid = relicsID; 
        MemoryStream ms = CommonFunc.GetMSGStream<NGReqRelicsUnlock>(msg);
        Game.GetNetManager().SendProtocolToGS(ms, (ushort)NET_ID_DEFINE.ID.ReqRelicsUnlock, 4);

        msg = null;
        ms = null;
    }
    #endregion
}
