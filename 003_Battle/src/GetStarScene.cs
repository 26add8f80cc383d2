/*
 * The GetStarScene scene as ScenesManager switches it.
 */
public class GetStarScene : SceneBase
{
	public static string NAME = "GetStarScene";
}
