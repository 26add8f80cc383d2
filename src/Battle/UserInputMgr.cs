/*
 * Handles battle input each frame. With a single touch it rotates the battle camera by horizontal
 * drag, and holding a press opens the battle tips panel, which the next press closes. InitInput
 * forces Unity to treat touches as mouse input and saves the previous setting, and RestoreInput
 * puts that setting back, so the two should be called as a pair. UpdateInput must run after
 * InitInput, because it uses mBattleHudSys without a null check.
 */
using UnityEngine;

namespace Battle
{
    public class UserInputMgr
    {
        public delegate void SaveReportDelegate();
        bool mRecordedSimulateMouseWithTouches;
        int mPreTouchCount;
        Vector3 mPreTouchPos;
        BattleSceneSys mBattleSceneSys;
        BattleHudSys mBattleHudSys;
        bool mCameraRotActive;
        JumpBtn.JumpDelegate mJumpDelegate;
        SaveReportDelegate mSaveReportDel;
        private bool mHasPress = false;
        private float mCurrTime = 0;
        private bool inTips = false;

        public void InitInput(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys, JumpBtn.JumpDelegate jumpDelegate, SaveReportDelegate saveReportDel)
        {
            // The previous setting is saved so RestoreInput can undo the change.
            mRecordedSimulateMouseWithTouches = Input.simulateMouseWithTouches;
            Input.simulateMouseWithTouches = true;
            mPreTouchCount = 0;

            mBattleSceneSys = battleSceneSys;
            mBattleHudSys = battleHudSys;

            mCameraRotActive = true;
            mJumpDelegate = jumpDelegate;
            mSaveReportDel = saveReportDel;
        }

        public void Restore()
        {
            mPreTouchCount = 0;
            mCameraRotActive = true;
        }

        public void SetCameraRotActive(bool active)
        {
            mCameraRotActive = active;
        }

        /// <summary>
        /// Camera rotation and the tips timer both read the same mouse button, so one press can
        /// rotate the camera and then open tips.
        /// </summary>
        public void UpdateInput()
        {
            if (mCameraRotActive)
            {
                if (Input.GetMouseButtonDown(0))  //只能转屏，不能去点任何东西
                {
                    // A press is ignored for rotation during the celebration or when more than one
                    // finger is down.
                    if (!BattleGlobal.isInCelebrate && Input.touchCount == 1)
                    {
                        mPreTouchPos = Input.mousePosition;
                    }
                }
                else if (Input.GetMouseButton(0))
                {
                    if (Input.touchCount == 1 && mBattleSceneSys != null)
                    {
                        BattleCamera bc = mBattleSceneSys.battleCamera;
                        if (bc.IsRotateActive())
                        {
                            // The rotation comes from the "Mouse X" axis delta times 2, not from
                            // the recorded position.
                            float rotDgr = Input.GetAxis("Mouse X");

                            mBattleSceneSys.battleCamera.RotateBattleCamera(rotDgr * 2);
                            mPreTouchPos = Input.mousePosition;
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0))
                {
                    if (mBattleSceneSys != null)
                    {
                        BattleCamera bc = mBattleSceneSys.battleCamera;
                        if (bc.IsRotateActive())
                        {
                            mBattleSceneSys.battleCamera.OnMouseUp();
                        }
                    }
                }
            }

            // With tips hidden, a press starts a timer based on RealTime.time, which does not
            // change with Time.timeScale. If the button is still held 0.1 s later, the tips open
            // at the pointer.
            if (!mBattleHudSys.mBattleTips.gameObject.activeSelf)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    inTips = true;
                    mCurrTime = RealTime.time;
                }

                if (Input.GetMouseButton(0))
                {
                    if(RealTime.time-mCurrTime>=0.1f&&inTips)
                    {
                        // Clearing inTips lets the tips open only once per press.
                        inTips = false;
                        mBattleHudSys.ShowBattleTips(Input.mousePosition);
                    }

                }
            }
            else
            {
                // With tips showing, any new press hides them. That press's down event goes to
                // this branch, so holding it does not reopen the tips.
                if (Input.GetMouseButtonDown(0))
                {
                    mBattleHudSys.HideBattleTips();
                }
            }
        }

        public void RestoreInput()
        {
            Input.simulateMouseWithTouches = mRecordedSimulateMouseWithTouches;
        }
    }
}
