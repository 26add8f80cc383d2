/*
 * Button that skips a story scene. On click it hides itself, plays a UI sound and raises jumpEvent
 * for whoever subscribed.
 */
namespace Battle
{
    using UnityEngine;
    using SanGuo.DB;

    public class StoryLineJumpBtn : MonoBehaviour
    {
        public UIEventListener jumpBtnEvtListener;

        public delegate void StoryLineJumpDelegate();
        public event StoryLineJumpDelegate jumpEvent;

	    // Use this for initialization
	    void Start () 
	    {
            jumpBtnEvtListener.onClick = onJumpBtnClick;
	    }

        public void onJumpBtnClick(GameObject go)
        {
            // The button hides itself before the event is raised, so a handler that shows it again
            // is not overridden afterwards.
            SetActive(false);
            Game.GetAudioManager().PlayUIAudio(1001);
            // With no subscribers, the click only hides the button and plays the sound.
            if (jumpEvent != null)
            {
                jumpEvent();
            }
        }

        public void SetActive(bool active)
        {
            gameObject.SetActive(active); 
        }
    }
}
