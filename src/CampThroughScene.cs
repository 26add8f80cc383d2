/*
 * The CampThroughScene scene as ScenesManager switches it (the camp main window's campaign card opens
 * NewCampThroughWnd over it). On entering, the level's CampThroughSceneComp loads its cards, effects and
 * the role's model; with the campaign's info already in (CampThroughProxy, asked for by the camp main
 * window), it then shows the campaign on its cards and in the window.
 */
using CALNEREN.Patterns;
using UnityEngine;

public class CampThroughScene : SceneBase
{
	public static string NAME = "CampThroughScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		CampThroughSceneComp sceneComp = GameObject.FindObjectOfType<CampThroughSceneComp>();
		if (sceneComp != null)
		{
			CampThroughProxy proxy = Facade.Instance.RetrieveProxy(CampThroughProxy.NAME) as CampThroughProxy;
			sceneComp.isCampThroughInfoBack = proxy.campThroughInfo != null;
			sceneComp.LoadRes();
		}
	}
}
