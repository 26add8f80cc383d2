/*
 * The CampThroughScene scene as ScenesManager switches it.
 */
public class CampThroughScene : SceneBase
{
	public static string NAME = "CampThroughScene";
}
