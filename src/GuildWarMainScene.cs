/*
 * The GuildWarMainScene scene as ScenesManager switches it.
 */
public class GuildWarMainScene : SceneBase
{
	public static string NAME = "GuildWarMainScene";
}
