/*
 * Static state shared across the battle system: UI switches, replay and story flags, report
 * counters, skill-forbid rules, effect name mappings and a lightmap index table. Init builds the
 * dictionaries and must run before Reset or Release, which reuse them. Reset clears per-fight
 * flags and the running-action record. Release also clears the report counters, the effect names
 * and the debug scene id. Each of the three reseeds the allowed-action set with key -1, and the
 * lightmap helpers track where each original lightmap index sits after swaps.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using UnityEngine;


namespace Battle
{
    public static class BattleGlobal
    {
        //这个配置数组用于显隐各个界面元素
        public static bool isShowPauseBtn = true;           //暂停按钮是否显示
        //////////////////////////////////////////////////////////////////////////
        public static float screenNguiWidth;                //计算后前显示高度
        public static bool isInReplayMode = false;          //是在回放模式吗？
        public static bool isInCelebrate = false;           //是在战斗结束时的胜利表演状态下吗？
        public static bool isInStoryLine = false;           //剧情状态下
        public static bool isExitingStoryLine = false;      //剧情状态下退出
        public static bool isLocalClientFight;              //是本地客户端模式的战斗吗？只在战斗设置中需要知道

        public static bool isShowJumpBtn = false;           //本场战斗是否具有跳过按钮(只在关卡中配置有备战人员，并且还要配置具有主角)

        public static bool isChoosingMainActorScene = false;//本场战斗是否是主角选择场景

        /// <summary>
        /// None and FightSpeedNone both equal 0, so FightSpeedLV1 is 1, FightSpeedLV2 is 2 and Max
        /// is 3.
        /// </summary>
        public enum FightSpeedType
        {                       //战斗加速时的速度类型
            None,
            FightSpeedNone = 0,
            FightSpeedLV1,      //第一级
            FightSpeedLV2,      //第二级
            Max,
        }

        //数据类型结构
        public class SkillElemBigSmallType : IComparable<SkillElemBigSmallType>
        {
            public int bigType;
            public int smallType;

            public SkillElemBigSmallType()
            {

            }

            public SkillElemBigSmallType(int theBigType, int theSmallType)
            {
                bigType = theBigType;
                smallType = theSmallType;
            }

            /// <summary>
            /// Orders by bigType first and then by smallType, so (2,1) sorts before (2,2), which
            /// sorts before (2,3), and equal pairs compare as 0. SortedDictionary relies on this
            /// comparison, so two keys holding the same pair count as one key.
            /// </summary>
            public int CompareTo(SkillElemBigSmallType other)
            {
                if (bigType == other.bigType)
                {
                    return smallType - other.smallType;
                }
                else
                {
                    return bigType - other.bigType;
                }
            }
        }

        public class ForbidSkillInfo
        {
            public ForbidSkillInfo(bool isForbidNormSkill, bool isForbidAngerSkill)
            {
                forbidNormSkill = isForbidNormSkill;
                forbidAngerSkill = isForbidAngerSkill;
            }
            public bool forbidNormSkill;
            public bool forbidAngerSkill;
        }

        //与系统UI界面之间切换相关
        public static Dictionary<uint, int> propTypeThatShowPercentDic = null;//属性类型是否显示的百分比
        //属性飘字样式
        public static string flyWordStyle_normalHurtHp = "5";
        public static string flyWordStyle_critHurtHp = "Crit";
        public static string flyWordStyle_normalBloodHp = "5";
        public static string flyWordStyle_critBloodHp = "Crit";
        public static string flyWordStyle_Status = "6";
        //////////////////////////////////////////////////////////////////////////
        /// 
        public static int plotIdx;			                                //入场动画Idx
        /// <summary>
        /// Only the keys of this dictionary matter; every value stored in it is 0.
        /// </summary>
        private static Dictionary<int, int> msAllowActionFlagDic = null;		//可行动意图的flag字典:1. 策划指定可以显示特定按钮 2.接受特殊消息事件显示特定按钮 3.暂停后不能开始显示
        public static SortedDictionary<SkillElemBigSmallType, ForbidSkillInfo> skillElemThatForbidMainActorSkillDic = null;    //技能元素：禁止主角 禁止战技|主动技
        public static StringDictionary effectNameAndResNameDic;//战斗用到的特效的名称和他的资源路径的对应关系

        /// <summary>
        /// 战报个数
        /// </summary>
        public static int reportCount = 0;
        /// <summary>
        /// 当前战报的序号
        /// </summary>
        public static int curReportIdx = 0;

        public static int enemyRemainCountInLastReport = 0;//是上一个战报的剩余数量，为什么这样做两个战报都有相同的actorId出现
        public static int selfRemainCount = 0;
        public static string debugSceneId;
        public static int RoundIndex;
        public static int SceneID;
        public static bool FightEnd = false;
        //需要作弊按钮的Hud标记列表
        public static Dictionary<string, int> battleFontCloseToDic = new Dictionary<string, int>();
        //0.5s后有待移除的角色列表
        public static List<int> willRemoveActorList = new List<int>();
        //要加入到战报解析过程中的Action的集合
        public static Dictionary<int, Action> runningActionsDic = null;
        public static bool recordRunningActions = false;//是否要记录运行中的Action
        public static bool debug_JumpBtnClicked = false;

        //本机战斗模式只能够遵循控制方向给出的命令
        public static SkillOperatorMode startSelectSkillModeWhenLocalClientFight;
        public static int attackerNumber = 0;//这场战斗中双方的总人数
        public static FightSpeedType mFightSpeed = FightSpeedType.None;				//战斗速度
        public static List<int> lightMapInitIdxArr = null;  //原始光照索引数组

        public static float nguiScreenHeight;			//Ngui自身尺寸

        public static bool fightAgainstCityDoor = false;	//是否是需要攻打城门的战斗(副本所有关卡设置的1是，其余是0)

        public static bool guideSpeedBtn = false;			//是否指导点击加速按钮技能
        public static bool disableExitBtn = false;			//关卡中是否关闭退出按钮

        public static string battleCameraId;				//战斗相机Id
        public static string battleSpotGrpId;				//战斗位置Id

        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 相关内容初始化
        /// </summary>
	    public static void Init()
        {
            // This dictionary is built only on the first Init and kept afterwards. Each of the
            // seven property types maps to 0.
            if(null == propTypeThatShowPercentDic)
            {
                propTypeThatShowPercentDic = new Dictionary<uint, int>();
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.CurHp, 0);
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.MaxHp, 0);
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.Speed, 0);
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.Attack, 0);
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.Defense, 0);
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.Critic, 0);
                propTypeThatShowPercentDic.Add((uint)PropertyTypeEnum.Uncritic, 0);
            }

            // This is the width in a virtual screen 640 units high. A 1920×1080 screen gives 640 ×
            // 1.777… ≈ 1137.8.
            screenNguiWidth = 640f * ((float)Screen.width / (float)Screen.height);
            isInReplayMode = false;
            isInCelebrate = false;
            isInStoryLine = false;
            isExitingStoryLine = false;
            isLocalClientFight = true;

            plotIdx = -1;
            reportCount = 0;
            curReportIdx = 0;
            enemyRemainCountInLastReport = 0;
            selfRemainCount = 0;

            // This is replaced with a fresh dictionary seeded with key -1, the same starting state
            // that Reset and Release restore.
            msAllowActionFlagDic = new Dictionary<int, int>();
            msAllowActionFlagDic.Add(-1, 0);

            // The dictionary is rebuilt on every Init, so these three Add calls never meet an
            // existing key, which SortedDictionary.Add would reject with an exception.
            skillElemThatForbidMainActorSkillDic = new SortedDictionary<SkillElemBigSmallType, ForbidSkillInfo>();
            skillElemThatForbidMainActorSkillDic.Add(new SkillElemBigSmallType(2, 1), new ForbidSkillInfo(true, true));       //禁止所有技能
            skillElemThatForbidMainActorSkillDic.Add(new SkillElemBigSmallType(2,2), new ForbidSkillInfo(true, false));       //禁止战技
            skillElemThatForbidMainActorSkillDic.Add(new SkillElemBigSmallType(2,3), new ForbidSkillInfo(false, true));       //禁止主动技

            effectNameAndResNameDic = new StringDictionary();       //战斗中用到的特效名字映射至全路径

            // This dictionary is created once along with the class and survives across Init calls.
            // It is cleared first because adding the same keys again would throw.
            battleFontCloseToDic.Clear();
            battleFontCloseToDic.Add("HurtCrit", 4);
            battleFontCloseToDic.Add("Hurt", 4);
            battleFontCloseToDic.Add("CureCrit", 4);
            battleFontCloseToDic.Add("Cure", 4);

            willRemoveActorList.Clear();

            runningActionsDic = new Dictionary<int, Action>();
            recordRunningActions = false;

            startSelectSkillModeWhenLocalClientFight = SkillOperatorMode.Manual;
            // Each Init replaces the skill manager and the tips manager with new instances.
            HeroSkillMgr.Instance = new HeroSkillMgr();
            BattleTipsMgr.Instance = new BattleTipsMgr();
            attackerNumber = 0;
        }
        /// <summary>
        /// 战斗内容重置
        /// </summary>
        public static void Reset()
        {
            // Reset depends on Init having run, because it clears runningActionsDic and
            // msAllowActionFlagDic, which start out null.
            FightEnd = false;
            isInReplayMode = false;
            isInCelebrate = false;
            isInStoryLine = false;
            isExitingStoryLine = false;

            plotIdx = -1;
            msAllowActionFlagDic.Clear();
            msAllowActionFlagDic.Add(-1, 0);

            willRemoveActorList.Clear();

            runningActionsDic.Clear();
            recordRunningActions = false;

            debug_JumpBtnClicked = false;
        }
        /// <summary>
        /// 战斗内容释放
        /// </summary>
	    public static void Release()
        {
            // Unlike Reset, Release leaves FightEnd, runningActionsDic and the jump-button debug
            // flag untouched. It zeroes the report counters and empties the effect name map
            // instead.
            isInReplayMode = false;
            isInCelebrate = false;
            isInStoryLine = false;
            isExitingStoryLine = false;
            plotIdx = -1;

            reportCount = 0;
            curReportIdx = 0;
            enemyRemainCountInLastReport = 0;
            selfRemainCount = 0;

            msAllowActionFlagDic.Clear();
            msAllowActionFlagDic.Add(-1, 0);

            effectNameAndResNameDic.Clear();

            debugSceneId = string.Empty;

            willRemoveActorList.Clear();
        }

	    public static bool IsActionFlagAllowed(int actionFlag)
        {
            // A flag counts as allowed when its key is present. The -1 entry seeded by Init, Reset
            // and Release stays in place until it is removed.
            return msAllowActionFlagDic.ContainsKey(actionFlag);
        }

        /// <summary>
        /// 设置一种意图，继而显示相应的按钮
        /// </summary>
        /// <param name="actionFlag">0=自动战斗</param>
        public static void AddActionFlagAllowed(int actionFlag)
        {
            // Adding a flag that is already present does nothing, so repeated calls leave the set
            // unchanged.
            if (!msAllowActionFlagDic.ContainsKey(actionFlag))
            {
                msAllowActionFlagDic.Add(actionFlag, 0);
            }
        }

        public static void RemoveActionFlagAllowed(int actionFlag)
        {
            // Dictionary.Remove returns false for a missing key, so removing a flag that is not
            // present does nothing.
            msAllowActionFlagDic.Remove(actionFlag);
        }

        public static void InitLightMapIdxArr()
        {
            int curLightMapCount = LightmapSettings.lightmaps.Length;
            // With no lightmaps loaded, the list is left as it was, which may be null or a table
            // from an earlier scene.
            if (curLightMapCount > 0)
            {
                lightMapInitIdxArr = new List<int>(curLightMapCount);
                for (int i = 0; i < curLightMapCount; ++i)
                {
                    lightMapInitIdxArr.Add(i);
                }
            }
        }

        public static void SwapLightMapIdx(int curIdx0, int curIdx1)
        {
            // Swaps the original indices stored at two current positions. Starting from [0,1,2],
            // SwapLightMapIdx(0,2) gives [2,1,0].
            int initIdx = lightMapInitIdxArr[curIdx0];
            lightMapInitIdxArr[curIdx0] = lightMapInitIdxArr[curIdx1];
            lightMapInitIdxArr[curIdx1] = initIdx;
        }

        public static int GetCurLightMapIdxAccordingInitIdx(int initIdx)
        {
            // Returns the current position that holds the original index; after the swap above,
            // looking up original 2 returns 0. An index that is not in the list also returns 0.
            for (int i = 0; i < lightMapInitIdxArr.Count; ++i)
            {
                if (lightMapInitIdxArr[i] == initIdx)
                {
                    return i;
                }
            }
            return 0;
        }
    }
}
