/*
 * Shows the battle scene name on two labels and drives a color tween. Reset restarts the tween
 * forward, and OnTweenColorFinish, when invoked, plays it in reverse.
 */
using UnityEngine;
using CALNEREN.Patterns;

namespace Battle
{
    public class SceneInfo : MonoBehaviour
    {
        public UILabel mSceneName;
        public UILabel mSceneName1;
        public TweenColor mTweenColor;
        private EventDelegate mEvent;

        public void SetSceneInfo(string value,string value1)
        {
            mSceneName.text = value;
            // When the main name equals the localized Name20000001 text, the second label is
            // cleared instead of showing value1.
            if (value == Game.GetLanguageByKey("Name20000001"))
            {
                mSceneName1.text = null;
            }
            else
            {
                mSceneName1.text = value1;
            }
        }

        public void Reset()
        {
            mTweenColor.ResetToBeginning();
            mTweenColor.PlayForward();
        }

        public void OnTweenColorFinish()
        {
            mTweenColor.PlayReverse();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }

}
