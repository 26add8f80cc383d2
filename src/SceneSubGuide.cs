/*
 * A click guide step picked for the scene the player is in (GuideWnd's subGuideBySceneID): Tag
 * names what GuideWnd.ClickGuide does for it.
 */
public class SceneSubGuide
{
    public GuideTag Tag;
}
