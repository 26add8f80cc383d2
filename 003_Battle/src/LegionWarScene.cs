/*
 * The legion war scene as ScenesManager switches it; mBol is the camera flight stage its views set
 * (1 when entering, 3 once the flight has ended).
 */
public class LegionWarScene : SceneBase
{
	public static string NAME = "LegionWarScene";
	public static int mBol = 0;
}
