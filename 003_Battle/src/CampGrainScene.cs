/*
 * The CampGrainScene scene as ScenesManager switches it.
 */
public class CampGrainScene : SceneBase
{
	public static string NAME = "CampGrainScene";
}
