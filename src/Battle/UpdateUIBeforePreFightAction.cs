/*
 * Puts the battle HUD into its pre-fight layout. It shows the main panel, round counter and hero
 * skill UI, hides the arena and star panels, enables camera rotate and zoom, and sets button
 * visibility from BattleGlobal flags. HudActorIdMgr holds a shared array of 13 ids with a count.
 */
using UnityEngine;

namespace Battle
{
    public class UpdateUIBeforePreFightAction : HudAction
    {
        public UpdateUIBeforePreFightAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.SetUIPanelVisible(true);
            battleHudSys.roundCountUI.SetActive(true);
            battleHudSys.storyLineJumpBtn.SetActive(false);
            battleHudSys.mHeroSkillUI.SetActive(true);
            battleHudSys.mHeroInfoForTopArenaLeft.SetActive(false);
            battleHudSys.mHeroInfoForTopArenaRight.SetActive(false);
            battleHudSys.mProgressForTopArena.SetActive(false);
            battleHudSys.mStarEstimate.SetActive(false);

            battleSceneSys.battleCamera.SetRotateActive(true);
            battleSceneSys.battleCamera.SetCamZoomActive(true);
            if (BattleGlobal.isChoosingMainActorScene)
            {
                //选择主角的时候不显示自动按钮和加速按钮
                battleHudSys.autoSwitchBtn.SetActive(false);
                battleHudSys.speedBtn.SetActive(false);
            }
            else
            {
                //战斗
                battleHudSys.autoSwitchBtn.SetActive(true);
                battleHudSys.speedBtn.SetActive(true);
            }

            battleHudSys.uiHandTip.SetActive(false);

            // In replay mode jump and pause are both shown, but pause is disabled; the local-fight
            // and pause-button flags below are not consulted.
            if (BattleGlobal.isInReplayMode)
            {
                // 播放战报
                battleHudSys.jumpBtn.SetActive(true);
                battleHudSys.pauseBtn.SetActive(true);
                battleHudSys.pauseBtn.Disable();
            }
            else
            {
                //正常闯关
                if (BattleGlobal.isLocalClientFight)
                {
                    battleHudSys.pauseBtn.SetActive(true);
                }
                else
                {
                    battleHudSys.pauseBtn.SetActive(false);
                }

                // One-shot: when isShowPauseBtn is false, the flag is set back to true, so only
                // this run turns off the pause collider and hides its sprite. Later runs skip this
                // block and leave both as they are.
                if (!BattleGlobal.isShowPauseBtn)
                {
                    BattleGlobal.isShowPauseBtn = true;
                    battleHudSys.pauseBtn.GetComponent<BoxCollider>().enabled = false;
                    battleHudSys.pauseBtn.mSprite.gameObject.SetActive(false);
                }

                if (BattleGlobal.isShowJumpBtn)
                {
                    battleHudSys.jumpBtn.SetActive(true);
                }
                else
                {
                    battleHudSys.jumpBtn.SetActive(false);
                }
            }
        }
    }
    public static class HudActorIdMgr
    {
        /// <summary>
        /// Shared static storage with room for 13 ids; the count starts at 0.
        /// </summary>
        public static int[] hudActorCommonIdArr = new int[13];
        public static int hudActorCommonIdCount = 0;
    }
}
