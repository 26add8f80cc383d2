/*
 * The MagicalBoxScene scene as ScenesManager switches it.
 */
public class MagicalBoxScene : SceneBase
{
	public static string NAME = "MagicalBoxScene";
}
