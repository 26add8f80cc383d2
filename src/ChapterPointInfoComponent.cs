/*
 * Shows one scene point on the chapter map: keeps the scene and chapter it stands for, shows the
 * highlight sprite over the point while the scene is the open (next to fight) one and hides it
 * otherwise.
 */
using UnityEngine;

public class ChapterPointInfoComponent : MonoBehaviour
{
    private PVEProxy.ChapterScene mScene;
    private int mChapterId;

    public void ShowPointInfo(PVEProxy.ChapterScene sceneInfo, int chapterId, UISprite pointLightSprite)
    {
        mScene = sceneInfo;
        mChapterId = chapterId;
        if (pointLightSprite == null)
        {
            return;
        }
        bool open = sceneInfo != null && sceneInfo.openSate == PVEProxy.ChapterScene.OpenSate.OPEN;
        if (open)
        {
            pointLightSprite.transform.position = transform.position;
        }
        NGUITools.SetActive(pointLightSprite.gameObject, open);
    }
}
