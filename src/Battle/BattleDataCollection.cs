/*
 * Plain data holder describing one battle before it starts: scene, which side the player takes,
 * guide switches, music, exit-button state and the callbacks the battle raises when a fight is
 * settled, when the whole battle ends and when the battle screen closes. It has no methods.
 * Callers fill its public fields and pass the object on, and each field stays false, zero or null
 * until set. Several fields share their names with static fields in BattleGlobal.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Battle
{
    public class BattleDataCollection
    {
        //回调定义
        public BattleResLoadingDelegate battleResLoadingEvent = null;
        public delegate void AllFightEndDelegate(bool win);//整场战斗结束回调
        public delegate void CalculateAccountDelegate(bool win, FightStats fightStats, bool allEnd);//计算战斗结果回调 allEnd:是否是最后战斗结束回调 
        public delegate void ExitBattleDelegate();          //退出战斗回调

        //数据部分定义
        public bool needPlot = false;                           //需要战斗入场动画
        public int sceneID = 0;                                 //战斗场景ID 对应const_battle_scene表的ID
        public bool selfIsAttacker = true;                      //是攻击者还是防守者
        public bool needAjustFormation = false;                 //是否需要调整阵法

        public bool isChoosingMainActorScene = false;       //是否需要在进入战斗时进行角色主角选择 --  是否需要选择出场的主角
        /// <summary>
        /// This has no initializer, so it stays null until a caller assigns a list. Check it for
        /// null before iterating.
        /// </summary>
        public List<string> choosingMainActorSceneEffectList;//整个战斗流程的背景特效  

        //战报相关
        public bool isLocalClientFight = false;                  //是本地客户端模式的战斗吗？只在战斗设置中需要知道
        public bool hasGuide = false;                                  //此场战斗是否具有战斗技能指导呢
        public bool hasAutoGuide = false;                              //是否能自动战斗引导
        public bool hasSpeed2Guide = false;
        public bool hasSpeed3Guide = false;
        public int guideSkillIndex;                                    //此场战斗本地指导模式指导的怒技索引--由代码自己来增加
        public BattleGuideType guideType;                              //战斗指导类型
        public bool showJumpBtn = false;                                            //关卡战斗中判断是否含有主角，如果有则显示跳过按钮

        /// <summary>
        /// This starts as null rather than an empty list, so a battle with no upgraded or promoted
        /// actors can leave it unset. Readers must check it for null.
        /// </summary>
        public List<uint> upgradeActorTidList = null;      //玩家升级、突破的武将TIDList,在竞技场中升级、突破武将时需要设置此值，战斗界面可以据此显示相关武将
        public int fightMusicId = 0;                        //战斗音乐ID
        public bool guideSpeedBtn = false;					//是否指导点击加速按钮战斗技能
        public bool fightAgainstCityDoor = false;			//是否是是需要打城门的战斗(副本所有关卡设置的1是，其余是0)
        public AllFightEndDelegate allFightEndDel = null;   //整场战斗战斗结束回调
        public CalculateAccountDelegate calculateAccountDel = null; //说明:1.选择单个战场时每场战斗结束要结算战斗,这时主要回调:计算战斗结果 2.选择全部战场时，最后一场战斗结束才对战斗结果计算/最后一场战斗结束播放结果图标特效之前需要回调计算战斗结果
        public ExitBattleDelegate exitBattleDel = null;     //战斗界面关闭回调
        public bool disableExitBtn = false;					//关卡中是否关闭退出按钮
    }
}
