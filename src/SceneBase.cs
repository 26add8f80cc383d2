/*
 * One logical scene of the client (login, main city, travel, camp modes, battle …) as ScenesManager
 * switches them. SceneName is the logical name callers compare with each scene's NAME; LevelName is
 * the engine scene loaded for it, the same unless a scene chooses another (TravelScene.SetScene).
 * LevelRoots are the root objects the level's load brought in.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneBase : MonoBehaviour
{
	public string SceneName = string.Empty;
	public string LevelName = string.Empty;
	public bool IsLoaded = false;
	public List<GameObject> LevelRoots = new List<GameObject>();

	/// <summary>
	/// Switches to the named scene through ScenesManager; the scenes call it with their own NAME.
	/// </summary>
	public virtual void EnterScene(string sceneName)
	{
		Game.GetScenesManager().ChangeScene(sceneName);
	}

	/// <summary>Called once the scene's level has loaded, with the parameter given to ChangeScene.</summary>
	public virtual void OnEnterScene(object param)
	{
	}

	/// <summary>Called when another scene replaces this one.</summary>
	public virtual void OnLeaveScene()
	{
	}
}
