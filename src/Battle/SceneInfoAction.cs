/*
 * Shows the scene name on the HUD, then rebuilds static fight-guide tables for the current battle.
 * It keeps only guides whose FightSetID matches the scene's entry for the current report index. It
 * sorts them by GuideType into an opening list, an end guide and dictionaries keyed by Para1. The
 * static fields are shared with other code and are overwritten on every run; NewBattleSign ends up
 * true only when an opening guide was found.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;

namespace Battle
{
    public class SceneInfoAction : HudAction
    {
        public string value;
        public string value1;

        /// <summary>
        /// Opening guides for this scene's current fight set; rebuilt on each run.
        /// </summary>
        public static List<FightGuide> mFightGuideListMain = new List<FightGuide>();

        public static bool NewBattleSign = false;

        /// <summary>
        /// These kill and low-HP flags and the guide fields below are only reset in this file,
        /// never set to a found value.
        /// </summary>
        public static bool NewBattleKillSign = false;
        public static bool NewBattleKillSign1 = false;
        public static bool NewBattleKillSignBy = false;

        public static bool NewBattleHpLessSign = false;
        public static FightGuide NewBattleHpLessSignId = null;

        public static Dictionary<int, FightGuide> mFightGuideDicUseEq = new Dictionary<int, FightGuide>();
        public static Dictionary<int, FightGuide> mFightGuideDicHpless = new Dictionary<int, FightGuide>();
        public static Dictionary<int, FightGuide> mFightGuideDicHpnone = new Dictionary<int, FightGuide>();
        public static Dictionary<int, FightGuide> mFightGuideDicHpnoneBy = new Dictionary<int, FightGuide>();
        public static FightGuide mFightGuideKill = null;

        public static FightGuide mFightGuideKillBy = null;
        public static FightGuide mFightGuideEnd = null;

        public SceneInfoAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (null != battleHudSys)
            {
                battleHudSys.ShowSceneInfo(value, value1);
            }

            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("飘关卡名字=" + value);
            }


            // Battle data is read even when no HUD system is given, so the guide tables are still
            // rebuilt.
            BattleDataCollection mBattleData = InterCmdCtrl.sInstance.GetBattleData();

            if (DBStore.instance.SceneDic().ContainsKey(mBattleData.sceneID))
            {

                // All shared guide state is reset before filling. When the scene has no entry,
                // this reset is skipped and only NewBattleSign is cleared, so the earlier tables
                // remain.
                mFightGuideListMain.Clear();

                NewBattleKillSign = false;
                NewBattleKillSign1 = false;
                NewBattleKillSignBy = false;

                NewBattleHpLessSign = false;
                NewBattleHpLessSignId = null;

                mFightGuideKill = null;
                mFightGuideKillBy = null;
                mFightGuideEnd = null;

                mFightGuideDicUseEq.Clear();
                mFightGuideDicHpless.Clear();
                mFightGuideDicHpnone.Clear();
                mFightGuideDicHpnoneBy.Clear();

                foreach (FightGuide mFightGuideInfo in DBStore.instance.FightGuideDic().Values)
                {
                    // The length check guards the index: with curReportIdx 2 the scene needs at
                    // least three FightSetID entries, otherwise no guide matches.
                    if (DBStore.instance.SceneDic()[mBattleData.sceneID].FightSetID.Count > BattleGlobal.curReportIdx && DBStore.instance.SceneDic()[mBattleData.sceneID].FightSetID[BattleGlobal.curReportIdx] == mFightGuideInfo.FightSetID)
                    {
                        // Order 1 with GuideType 2 counts as an opening guide; a type 2 guide with
                        // any other order goes to mFightGuideDicUseEq instead.
                        if (mFightGuideInfo.Order == 1 && mFightGuideInfo.GuideType == 2)
                        {
                            //开场剧情条目
                            mFightGuideListMain.Add(mFightGuideInfo);
                        }
                        else
                        {
                            if (mFightGuideInfo.GuideType == 1)
                            {
                                // Only one end guide is kept; a later matching type 1 guide
                                // replaces an earlier one.
                                mFightGuideEnd = mFightGuideInfo;
                            }
                            // Types 2 to 5 go into dictionaries keyed by Para1; when two guides
                            // share a Para1 value, the one iterated last wins.
                            if (mFightGuideInfo.GuideType == 2)
                            {
                                //换装--记录在字典中
                                mFightGuideDicUseEq[mFightGuideInfo.Para1] = mFightGuideInfo;
                            }
                            if (mFightGuideInfo.GuideType == 3)
                            {
                                //英雄血量低--记录在字典中
                                mFightGuideDicHpless[mFightGuideInfo.Para1] = mFightGuideInfo;
                            }
                            if (mFightGuideInfo.GuideType == 4)
                            {
                                //英雄我方被击杀--记录在字典中
                                mFightGuideDicHpnone[mFightGuideInfo.Para1] = mFightGuideInfo;
                            }
                            if (mFightGuideInfo.GuideType == 5)
                            {
                                //英雄我方击杀敌人--记录在字典中
                                mFightGuideDicHpnoneBy[mFightGuideInfo.Para1] = mFightGuideInfo;
                            }
                        }
                    }
                }

                if (mFightGuideListMain.Count > 0)
                {
                    //有开场剧情
                    if (BattleHudSys.BattleDebugSign)
                    {
                        Debug.Log("开场剧情，=" + value);
                    }
                    NewBattleSign = true;
                }
                else
                {
                    //没有开场剧情
                    if (BattleHudSys.BattleDebugSign)
                    {
                        Debug.Log("该场景没有开场剧情，=" + mBattleData.sceneID);
                    }
                    NewBattleSign = false;
                }
            }
            else
            {
                //没有任何剧情
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log("该地图没有开场剧情，=" + mBattleData.sceneID);
                }
                NewBattleSign = false;
            }
        }
    }
}
