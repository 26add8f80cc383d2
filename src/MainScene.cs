/*
 * The main city scene as ScenesManager switches it. Full-screen windows hide its level objects
 * while they are open (ShowMainSceneNode). Entered from the login's game-loading bar
 * (LoginWnd.ShowGameLoadingBar), the loading ends with the level: the login window closes and the
 * main window, opened hidden under it, shows.
 */
using UnityEngine;

public class MainScene : SceneBase
{
	public static string NAME = "MainScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		if (Game.GetUIManager().IsWndOpen(LoginWnd.NAME))
		{
			Game.GetUIManager().CloseWnd(LoginWnd.NAME);
			Game.GetUIManager().VisibleAllWndExceptTop(true);
		}
	}

	public void ShowMainSceneNode(bool show)
	{
		for (int i = 0; i < LevelRoots.Count; i++)
		{
			if (LevelRoots[i] != null)
			{
				LevelRoots[i].SetActive(show);
			}
		}
	}
}
