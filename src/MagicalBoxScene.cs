/*
 * The MagicalBoxScene scene as ScenesManager switches it. On entering it asks HeroRecruitProxy for
 * the box info, has the level's MagicalBoxSceneComp load its boxes and role model and opens the box
 * window, which shows its main view once the info and the models are in; the window's close button
 * leaves it for the main scene again.
 */
using UnityEngine;

public class MagicalBoxScene : SceneBase
{
	public static string NAME = "MagicalBoxScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		HeroRecruitProxy.SendReqMagicalBoxInfo();
		MagicalBoxSceneComp sceneComp = GameObject.FindObjectOfType<MagicalBoxSceneComp>();
		if (sceneComp != null)
		{
			sceneComp.LoadRes();
		}
		Game.GetUIManager().OpenWnd(MagicalBoxWnd.NAME, true, false, null, EUILayer.MaxLayer);
	}
}
