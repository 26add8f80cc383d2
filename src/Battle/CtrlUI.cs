using UnityEngine;

namespace Battle
{
    /// <summary>
    /// The battle's control panel (opened from the pause button): going on with the battle, or
    /// leaving it through the battle data's exit callback.
    /// </summary>
    public class CtrlUI : MonoBehaviour
    {
        public GameObject continueBtn;
        public GameObject exitBtn;

        public void Init()
        {
            if (continueBtn != null)
            {
                UIEventListener.Get(continueBtn).onClick = delegate (GameObject go) { SetActive(false); };
            }
            if (exitBtn != null)
            {
                UIEventListener.Get(exitBtn).onClick = delegate (GameObject go) { onExitBtnClick(); };
            }
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active);
        }

        public void onExitBtnClick()
        {
            SetActive(false);
            BattleDataCollection data = InterCmdCtrl.sInstance != null ? InterCmdCtrl.sInstance.GetBattleData() : null;
            if (data != null && data.exitBattleDel != null)
            {
                data.exitBattleDel();
            }
        }
    }
}
