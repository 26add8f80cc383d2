/*
 * The CampGrainScene scene as ScenesManager switches it. On entering it opens the convoy window,
 * whose view asks CampGrainProxy for the carts; CampGrainWnd leaves it for the main scene again.
 */
public class CampGrainScene : SceneBase
{
	public static string NAME = "CampGrainScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		Game.GetUIManager().OpenWnd(CampGrainWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
}
