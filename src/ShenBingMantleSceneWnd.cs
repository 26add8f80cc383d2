/*
 * The artifact (神兵) screen as the artifact guide drives it: GoToArtifactWnd shows its artifact
 * panel, which the guide's hand follows (GetGuideComponent); uiArtifactReplace holds the level
 * button the guide points at.
 */
using UnityEngine;

public class ShenBingMantleSceneWnd : BaseWnd
{
    public static string NAME = "ShenBingMantleSceneWnd";

    public ShenBingMantleSceneWndComponent mMainSceneWndComp;

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<ShenBingMantleSceneWndComponent>();
    }

    public void GoToArtifactWnd()
    {
        if (mMainSceneWndComp != null && mMainSceneWndComp.uiArtifact != null)
        {
            mMainSceneWndComp.uiArtifact.SetActive(true);
        }
    }

    /// <summary>The part the hand follows for the sub-step: the artifact panel.</summary>
    public UI_GuideHandTips.IGuideComponent GetGuideComponent(int subGuideID)
    {
        return mMainSceneWndComp;
    }
}

/// <summary>
/// Root component of the artifact screen: the artifact panel and its level-up part.
/// </summary>
public class ShenBingMantleSceneWndComponent : MonoBehaviour, UI_GuideHandTips.IGuideComponent
{
    public GameObject uiArtifact;
    public GameObject uiArtifactReplace;
}
