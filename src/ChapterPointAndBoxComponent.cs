/*
 * Passes one chapter scene to two optional display parts: point info gets the chapter id and
 * highlight sprite, and the box gets the reward window.
 */
using UnityEngine;

public class ChapterPointAndBoxComponent : MonoBehaviour {

    public ChapterPointInfoComponent pointInfoComp;

    public ChapterPointBoxComponent pointBoxComp;
	
	public void ShowPointInfo(PVEProxy.ChapterScene sceneInfo, int chapterId, UISprite pointLightSprite, GameObject boxRewardWnd)
    {
        // Each part is null-checked on its own, so either may stay unassigned while the other
        // still shows.
        if (pointInfoComp != null)
        {
            pointInfoComp.ShowPointInfo(sceneInfo, chapterId, pointLightSprite);
        }

        if (pointBoxComp != null)
        {
            pointBoxComp.ShowSceneBox(sceneInfo, boxRewardWnd);
        }
    }
}
