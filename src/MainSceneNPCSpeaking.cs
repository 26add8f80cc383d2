/*
 * Hides an NPC speech bubble by shrinking its sprite and label to zero scale, disabling the
 * typewriter effect, then deactivating this component's whole game object.
 */
using UnityEngine;

public class MainSceneNPCSpeaking : MonoBehaviour {
    public UILabel talkLabel;
    public UISprite talkSprite;
    public TypewriterEffect typewriterEffectScript;
    public float hideTime;

    public void ShowSpeaking() {
    }

    void hide() {
        talkSprite.gameObject.transform.localScale = Vector3.zero;
        talkLabel.gameObject.transform.localScale = Vector3.zero;
        typewriterEffectScript.enabled = false;
        base.gameObject.SetActive(false);
    }
}
