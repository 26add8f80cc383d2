/*
 * The GetStarScene scene (the tower) as ScenesManager switches it. On entering it opens the tower
 * window, whose component asks GetStarProxy for the tower's base info; the window's back button
 * leaves it for the main scene again.
 */
public class GetStarScene : SceneBase
{
	public static string NAME = "GetStarScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		Game.GetUIManager().OpenWnd(PlayerGetStarWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
}
