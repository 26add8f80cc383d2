/*
 * The travel scene as ScenesManager switches it. Its level changes with the travel group reached:
 * SceneNameMain holds the level of the current group and SetScene makes it the level to load.
 * On entering it opens the travel window, whose component asks TravelProxy for the travel's info.
 */
public class TravelScene : SceneBase
{
	public static string NAME = "TravelScene";
	public static string SceneNameMain = string.Empty;

	public void SetScene(string levelName)
	{
		if (!string.IsNullOrEmpty(levelName))
		{
			LevelName = levelName;
		}
	}

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		Game.GetUIManager().OpenWnd(PlayerTravelWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
}
