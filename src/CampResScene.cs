/*
 * The CampResScene scene as ScenesManager switches it. On entering it closes the windows below the
 * top ones and opens the camp resource window, whose view asks CampResProxy for the mines.
 */
public class CampResScene : SceneBase
{
	public static string NAME = "CampResScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		Game.GetUIManager().CloseAllWndExceptTop();
		Game.GetUIManager().OpenWnd(CampResWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
}
