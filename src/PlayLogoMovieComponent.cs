/*
 * On iPhone or Android, the first OnGUI call starts a coroutine that destroys this GameObject
 * three seconds later. On other platforms this code never destroys it.
 */
using UnityEngine;
using System.Collections;
public class PlayLogoMovieComponent : MonoBehaviour
{

    private bool isPlaying = false;

    void Start()
    {

    }

    void OnGUI()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // OnGUI can run several times per frame, so the flag ensures only one timer coroutine
            // starts.
            if (!isPlaying)
            {
                isPlaying = true;

                string url = "file:///" + Application.streamingAssetsPath + "/logo.mp4";
				url = "jar:file://"+ Application.dataPath + "!/assets/logo.mp4";
               StartCoroutine(moveTexturePlayEnd(3f));
            }
  
        }
    }

    IEnumerator moveTexturePlayEnd(float duration)
    {

        yield return new WaitForSeconds(duration);
        Destroy(this.gameObject);
    }
}
