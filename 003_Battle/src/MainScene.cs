/*
 * The main city scene as ScenesManager switches it. Full-screen windows hide its level objects
 * while they are open (ShowMainSceneNode).
 */
using UnityEngine;

public class MainScene : SceneBase
{
	public static string NAME = "MainScene";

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
