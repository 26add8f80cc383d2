/*
 * The HeroTrialScene scene as ScenesManager switches it.
 */
public class HeroTrialScene : SceneBase
{
	public static string NAME = "HeroTrialScene";
}
