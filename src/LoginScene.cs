/*
 * The Lobby scene as ScenesManager switches it.
 */
public class LoginScene : SceneBase
{
	public static string NAME = "Lobby";
}
