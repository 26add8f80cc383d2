/*
 * The talent (gem) screen as the talent guide drives it: GoToGemWnd shows its level-up part,
 * which the guide's hand follows (GetGuideComponent) and whose level button it then shows.
 */
using UnityEngine;

public class GemSceneWnd : BaseWnd
{
    public static string NAME = "GemSceneWnd";

    public GemGuideComponent mUiGuideComponent;

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mUiGuideComponent = WndRootGameobject.GetComponentInChildren<GemGuideComponent>();
    }

    public void GoToGemWnd()
    {
        if (mUiGuideComponent != null)
        {
            mUiGuideComponent.gameObject.SetActive(true);
        }
    }

    /// <summary>The part the hand follows for the sub-step: the level-up part.</summary>
    public UI_GuideHandTips.IGuideComponent GetGuideComponent(int subGuideID)
    {
        return mUiGuideComponent;
    }
}

/// <summary>
/// The level-up part of the talent screen: ButtonLevel raises the level.
/// </summary>
public class GemGuideComponent : MonoBehaviour, UI_GuideHandTips.IGuideComponent
{
    public GameObject ButtonLevel;
}
