/*
 * Models of the main city that change with the player's data. MajorCreateMount shows the mount
 * skin's model (Skin.Model) on the city's mount object, the model named procedure_need_mount
 * that MajorCityClick opens the mount window from; a new skin replaces the model shown before.
 * Without the city loaded the model is not placed.
 */
using UnityEngine;
using SanGuo.DB;

public static class MajorDynamicModelMgr
{
	const string MountModelName = "procedure_need_mount";

	static GameObject mountObj = null;

	public static void MajorCreateMount(int skinID)
	{
		Skin skin = DBStore.instance.getSkin(skinID);
		if (skin == null || string.IsNullOrEmpty(skin.Model))
		{
			return;
		}
		Game.GetResourceManager().LoadResByKey(skin.Model, OnMountLoaded);
	}

	static void OnMountLoaded(string key, Object obj, object userData = null)
	{
		GameObject parent = GameObject.Find(MountModelName);
		if (parent == null || obj == null)
		{
			return;
		}
		if (mountObj != null)
		{
			Object.Destroy(mountObj);
		}
		mountObj = Object.Instantiate(obj) as GameObject;
		if (mountObj != null)
		{
			mountObj.transform.parent = parent.transform;
			mountObj.transform.localPosition = Vector3.zero;
			mountObj.transform.localEulerAngles = Vector3.zero;
			mountObj.layer = parent.layer;
		}
	}
}
