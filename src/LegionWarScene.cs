/*
 * The legion war scene as ScenesManager switches it; mBol is the camera flight stage its views set
 * (1 when entering, 3 once the flight has ended). On entering it opens the window of that stage: the
 * gate's window at 1 (its user list asked for by the city info's answer), the inner city's at 3;
 * at 2 (the gate fallen, the inner city next) the level's flight (LegionCameraMove, its object
 * LegionCamera) starts, whose end opens the inner city's window. Its windows close as it is left.
 */
using UnityEngine;

public class LegionWarScene : SceneBase
{
	public static string NAME = "LegionWarScene";
	public static int mBol = 0;

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		Game.GetUIManager().CloseAllWndExceptTop();
		if (mBol == 1)
		{
			Game.GetUIManager().OpenWnd(LeagueCityWnd.NAME, false, false, null, EUILayer.MaxLayer);
		}
		else if (mBol == 3)
		{
			Game.GetUIManager().OpenWnd(PlayerLegionCityBattleWnd.NAME, false, false, null, EUILayer.MaxLayer);
		}
		else if (mBol == 2)
		{
			foreach (GameObject root in LevelRoots)
			{
				Transform flight = root.transform.Find("LegionCamera");
				if (flight != null)
				{
					flight.gameObject.SetActive(true);
				}
			}
		}
	}

	public override void OnLeaveScene()
	{
		base.OnLeaveScene();
		Game.GetUIManager().CloseWnd(LeagueCityWnd.NAME, false);
		Game.GetUIManager().CloseWnd(PlayerLegionCityBattleWnd.NAME, false);
	}
}
