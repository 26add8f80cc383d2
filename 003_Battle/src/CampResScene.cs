/*
 * The CampResScene scene as ScenesManager switches it.
 */
public class CampResScene : SceneBase
{
	public static string NAME = "CampResScene";
}
