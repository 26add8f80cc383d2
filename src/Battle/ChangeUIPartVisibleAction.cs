/*
 * Immediate action that shows or hides one battle UI element, picked by battleUIPart, by toggling
 * the matching HUD object or camera control.
 */
using UnityEngine;


namespace Battle
{
public class ChangeUIPartVisibleAction : HudAction
{
  public bool visible;
  public BattleUIPart battleUIPart;
  public UserInputMgr userInputMgr;

  public ChangeUIPartVisibleAction()
  {

  }

  protected override bool IsImmediateEnd()
  {
    return true;
  }

  protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
  {
    // Each case touches only its own element; a BattleUIPart value without a case leaves
    // everything unchanged.
    switch (battleUIPart)
    {
      case BattleUIPart.JumpBtn:
        battleHudSys.jumpBtn.SetActive(visible);
        break;
      case BattleUIPart.SpeedBtn:
        battleHudSys.speedBtn.SetActive(visible);
        break;
      case BattleUIPart.RoundCountUI:
        battleHudSys.roundCountUI.SetActive(visible);
        break;
      case BattleUIPart.StoryLineJumpBtn:
        battleHudSys.storyLineJumpBtn.SetActive(visible);
        break;
      case BattleUIPart.AutoSwitchBtn:
        battleHudSys.autoSwitchBtn.SetActive(visible);
        break;
      case BattleUIPart.HeroSkillUI:
        battleHudSys.mHeroSkillUI.SetActive(visible);
        break;
      case BattleUIPart.PauseBtn:
        battleHudSys.pauseBtn.SetActive(visible);
        break;
      case BattleUIPart.CameraRotate:
        // Camera rotation is switched in two places, the input manager when one was assigned and
        // the battle camera itself, so input handling and camera stay in step.
        if (userInputMgr != null)
        {
            userInputMgr.SetCameraRotActive(visible);
        }
        battleSceneSys.battleCamera.SetRotateActive(visible);
        break;
      case BattleUIPart.CameraZoom:
        // Zoom is switched on the battle camera only; userInputMgr is not consulted.
        battleSceneSys.battleCamera.SetCamZoomActive(visible);
        break;
    }
  }
}
}
