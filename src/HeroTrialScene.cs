/*
 * The HeroTrialScene scene as ScenesManager switches it. On entering it opens the trial window and
 * asks HeroTrialProxy for the trial stage and the player's own trial heroes; HeroTrialWnd leaves it
 * for the main scene again.
 */
using CALNEREN.Patterns;

public class HeroTrialScene : SceneBase
{
	public static string NAME = "HeroTrialScene";

	public override void OnEnterScene(object param)
	{
		base.OnEnterScene(param);
		Game.GetUIManager().OpenWnd(HeroTrialWnd.NAME, true, false, null, EUILayer.MaxLayer);
		HeroTrialProxy.SendReqHeroTrials(1);
		PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		HeroTrialProxy.SendReqTrialsStoreData(playerProxy.playerBaseInfo.userID);
	}
}
