/*
 * Handles the battle skip button. A click clears SceneInfoAction.NewBattleSign, hides a NewBoot
 * child of the button's great-grandparent if one exists, and hides the button. It may also enter
 * an intercommand step, then plays a UI sound and raises jumpEvent.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;

namespace Battle
{
    // 跳过按钮
    public class JumpBtn : MonoBehaviour
    {
        public delegate void JumpDelegate();
        public event JumpDelegate jumpEvent;

        public UIEventListener jumpBtnEvtListener;
        void Start()
        {
            // The listener must be assigned in the inspector, or this line throws a
            // NullReferenceException.
            jumpBtnEvtListener.onClick = onJumpBtnClick;
        }

        // 跳过按钮点击
        public void onJumpBtnClick(GameObject go)
        {
            SceneInfoAction.NewBattleSign = false;
            // The path lookup runs twice, once to test and once to deactivate, both relative to
            // transform.parent.parent.parent.
            if (PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.parent.parent.gameObject, "NewBoot") != null)
            {
                PublicFunction.GetComponentByLocalPath<Transform>(transform.parent.parent.parent.gameObject, "NewBoot").gameObject.SetActive(false);
            }
            SetActive(false);
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // Only players at level 5 or below trigger InterCmdCtrl.EnterOneAction.
            if (playerProxy.level <= 5)
            {
                InterCmdCtrl.sInstance.EnterOneAction();            
            }
            Game.GetAudioManager().PlayUIAudio(1001);
            // Subscribers are notified last, after the button has already been hidden.
            if (jumpEvent != null)
            {
                jumpEvent();
            }
        }

        public void SetActive(bool active)
        {
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("gameObject set = " + active);
            }
            gameObject.SetActive(active);
        }
    }

}
