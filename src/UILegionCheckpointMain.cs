/*
 * Drives the guild dungeon checkpoint map. Start scales the whole screen so the map's left sprite
 * fills the UI root height. InitData reads everything from the parent window's proxy: it fills the
 * star total and progress bar, the stars on each spot, the boss tip, the scroll position and the
 * reset button. It then calls OpenBossShow, which requests the boss model; one of two callbacks
 * places the model under a camera node. The static LegionCheckpointProxy.nowMove carries the map
 * scroll position across visits. It is saved when a spot or the boss is clicked and restored on
 * the next InitData.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class UILegionCheckpointMain : MonoBehaviour
{

	HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;
	GameObject mBossTip;//Boss说明
	GameObject mBossObj;//Boss显示

	/// <summary>
	/// Local position for the loaded boss model. OpenBossShow sets it before requesting the model,
	/// and both load callbacks read it; its z comes from the boss row's CameraDepth.
	/// </summary>
	private Vector3 bossvec;
	/// <summary>
	/// Boss table row for the proxy's current bossid, looked up again on every OpenBossShow.
	/// </summary>
	private GuildDungeonBoss mbossdatadic;
	/// <summary>
	/// Camera node under Boss/HeroModel that parents the boss model; its children are destroyed
	/// before each new model is attached.
	/// </summary>
	private GameObject heroModel1;
	private GameObject heroModel;
	// Use this for initialization
	void Start()
	{
		// The scale is the UI root height divided by the left map sprite's atlas height. For
		// example, 720 / 640 gives 1.125, applied evenly on all three axes.
		Vector2 winsize = Game.GetUIRootSize();
		float maxscale = winsize.y / PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "MapScrollView/leftSprite").GetAtlasSprite().height;
		transform.localScale = new Vector3(maxscale, maxscale, maxscale);
		if (PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject, "MapScrollView") != null)
		{
			// The clip width and height are divided by the scale so that, once scaled, the panel
			// shows exactly one screen. For example, 1280 / 1.125 ≈ 1137.8.
			Vector4 vmax = PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject, "MapScrollView").panel.baseClipRegion;
			PublicFunction.GetComponentByLocalPath<UIScrollView>(gameObject, "MapScrollView").panel.baseClipRegion = new Vector4(vmax.x, vmax.y, winsize.x / maxscale, winsize.y / maxscale);
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void InitData()
	{
		// Requires this object to sit under the checkpoint window component. Every later step
		// reads that component's proxy, so InitData must run before anything else.
		mHRSceneLegionCheckpointWndComponent = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
		BoxCollider[] bc = gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach (BoxCollider boxc in bc)
		{
			// Every collider, inactive ones included, is routed to DealClickUIButton, which
			// dispatches on the GameObject name. Renaming a button in the prefab therefore
			// silently disconnects it.
			UIEventListener.Get(boxc.gameObject).onClick = DealClickUIButton;
		}



		List<TPVEBossSpot> allSpot = mHRSceneLegionCheckpointWndComponent.proxy.GetTPVEBossSpotList();
		GuildDungeon GD = DBStore.instance.GuildDungeonDic()[(int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().pvebosslv];
		uint MaxStar = 0;

		// Sums the stars of all spots. For example, spots with 3, 2 and 0 stars give MaxStar = 5.
		allSpot.ForEach(
			delegate (TPVEBossSpot tBossSpot)
			{
				MaxStar += tBossSpot.stars;
			}
			);

		// The remaining count is the guild base value keyed 112 minus the proxy's savecount, shown
		// next to that base value.
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopLeft/Label").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00008"), int.Parse(DBStore.instance.getGuildBase(112).Value) - mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().savecount, int.Parse(DBStore.instance.getGuildBase(112).Value));
		// The label and the slider both use 120 as the total. For example, 45 stars shows "45/120"
		// and a slider value of 0.375.
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Top/Tips").text = string.Format("[b]{0}/{1}", MaxStar, 120);
		PublicFunction.GetComponentByLocalPath<UISlider>(gameObject, "Top/Schedule").value = (float)MaxStar / 120;
		// Places the threshold marker at GD.SpotDes's share of 300 units. For example, SpotDes 60
		// puts it at x = 150.
		PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Top/Schedule/Foreground").localPosition = new Vector3(300 * (GD.SpotDes / 120f), 0, 0);
		UISprite FormationProp = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Top/Schedule/Foreground/Foreground");

		heroModel1 = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MapScrollView/Boss/HeroModel/Camera").gameObject;
		mBossObj = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MapScrollView/Boss").gameObject;
		Transform BGd = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "MapScrollView/nineState");


		// Each child of nineState must be named with its spot index. int.Parse throws on any other
		// name, and the number indexes the proxy's spot list.
		for (int i = 0; i < BGd.childCount; i++)
		{
			GameObject chobj = BGd.GetChild(i).gameObject;
			InitOneLevel(chobj, int.Parse(chobj.name));
		}

		// A living boss keeps the marker's colour tween running. It also overwrites any scroll
		// position saved by an earlier click, so the restore below uses the forced value.
		if (mHRSceneLegionCheckpointWndComponent.mNGAckPvebossBaseInfo.bosshp > 0)
		{
			FormationProp.GetComponent<TweenColor>().enabled = true;
			LegionCheckpointProxy.nowMove = new Vector3(-1572, 0, 0);//直接移动到最右边
		}
		else
		{
			// With no living boss, the tween is stopped. Once the star total reaches SpotDes, the
			// marker is also turned black.
			if (MaxStar < GD.SpotDes)
			{
				FormationProp.GetComponent<TweenColor>().enabled = false;
			}
			else
			{
				FormationProp.color = new Color(0, 0, 0);
				FormationProp.GetComponent<TweenColor>().enabled = false;
			}
		}

		mBossTip = PublicFunction.GetComponentByLocalPath<Transform>(mHRSceneLegionCheckpointWndComponent.gameObject, "BossTip").gameObject;

		//弹出击杀播报，第一次进这个界面才弹出
		if (!mHRSceneLegionCheckpointWndComponent.proxy.IsShowBossType && mHRSceneLegionCheckpointWndComponent.mNGAckPvebossBaseInfo.bossid != 0 && mHRSceneLegionCheckpointWndComponent.mNGAckPvebossBaseInfo.bosshp > 0)
		{
			// The flag lives on the proxy, so the kill notice appears once per proxy, not once per
			// opening of this screen.
			mHRSceneLegionCheckpointWndComponent.proxy.IsShowBossType = true;
			PublicFunction.GetComponentByLocalPath<UILabel>(mBossTip.gameObject, "Tip").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00016"), Game.GetLanguageByKey(DBStore.instance.getGuildDungeonBoss((int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid).Name));
			mBossTip.gameObject.SetActive(true);
		}

		UIEventListener.Get(PublicFunction.GetComponentByLocalPath<Transform>(mBossTip.gameObject, "Close").gameObject).onClick = DealClickUIButton;

		// NGUI keeps clip offset and panel position opposite each other. For example, nowMove.x =
		// -1572 gives clipOffset.x = 1572, so the content lines up with the moved panel.
		PublicFunction.GetComponentByLocalPath<UIPanel>(gameObject, "MapScrollView").clipOffset = new Vector2(-LegionCheckpointProxy.nowMove.x, 0);
		PublicFunction.GetComponentByLocalPath<UIPanel>(gameObject, "MapScrollView").gameObject.transform.localPosition = LegionCheckpointProxy.nowMove;


		// Must come after mBossObj and heroModel1 are assigned above, because OpenBossShow and its
		// callbacks use both.
		OpenBossShow();


		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
		// The reset button is shown to the colonel, or otherwise only when permission entry 3 is
		// set.
		if (guildProxy.lobbyGuildInfo.colonel)
		{
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TopRight/BtnReset").gameObject.SetActive(true);
		}
		else
		{
			//检查权限
			if (guildProxy.lobbyGuildInfo.tleaderPermissionDic[3])
			{
				PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TopRight/BtnReset").gameObject.SetActive(true);
			}
			else
			{
				PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TopRight/BtnReset").gameObject.SetActive(false);
			}
		}


		// Remaining resets are the guild base value keyed 121 minus resetusedcount. At zero or
		// below, the collider is disabled and the button blackened, but the label still shows the
		// number.
		int lastresetNum = int.Parse(DBStore.instance.getGuildBase(121).Value) - (int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().resetusedcount;
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "TopRight/BtnReset/Less").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00019"), lastresetNum);

		if (lastresetNum <= 0)
		{
			PublicFunction.GetComponentByLocalPath<BoxCollider>(gameObject, "TopRight/BtnReset").enabled = false;
			PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "TopRight/BtnReset").color = new Color(0, 0, 0);
		}
	}

	void InitOneLevel(GameObject obj, int index)
	{
		// The index comes from the child's name. The spot's spotid then selects the table row that
		// supplies the description text.
		TPVEBossSpot spotOne = mHRSceneLegionCheckpointWndComponent.proxy.GetTPVEBossSpotList()[index];
		GuildDungeonSpot GDS = DBStore.instance.getGuildDungeonSpot((int)spotOne.spotid);
		PublicFunction.GetComponentByLocalPath<UILabel>(obj.gameObject, "Label2").text = Game.GetLanguageByKey(GDS.SpotDes2);

		// Each star is lit when the spot has at least that many. For example, 2 stars lights Star1
		// and Star2 and leaves Star3 black.
		SetStar(PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Star/Star1"), spotOne.stars >= 1);
		SetStar(PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Star/Star2"), spotOne.stars >= 2);
		SetStar(PublicFunction.GetComponentByLocalPath<UISprite>(obj.gameObject, "Star/Star3"), spotOne.stars >= 3);
	}

	void SetStar(UISprite spr, bool bol)
	{
		// White leaves the sprite at its own colours, while black tints it fully dark.
		if (bol)
		{
			spr.color = new Color(1, 1, 1);
		}
		else
		{
			spr.color = new Color(0, 0, 0);
		}
	}

	/// <summary>
	/// 打开Boss显示
	/// </summary>
	public void OpenBossShow()
	{
		// With no boss id, the boss block is hidden and no model is requested.
		if (mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid <= 0)
		{
			mBossObj.SetActive(false);
			Debug.LogWarning("Boss未开启");
			return;
		}
		// A defeated boss still shows its name and description, but StateSprite2 is hidden so the
		// boss panel can't be opened. The model loads through SetHeroModeldie for the dizzy pose.
		if (mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bosshp <= 0)
		{
			mBossObj.SetActive(false);
			Debug.LogWarning("Boss已被击杀");
			PublicFunction.GetComponentByLocalPath<Transform>(mBossObj.gameObject, "StateSprite2").gameObject.SetActive(false);

			mbossdatadic = DBStore.instance.getGuildDungeonBoss((int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid);

			PublicFunction.GetComponentByLocalPath<UILabel>(mBossObj.gameObject, "Name").text = Game.GetLanguageByKey(mbossdatadic.Name);
			PublicFunction.GetComponentByLocalPath<UILabel>(mBossObj.gameObject, "Des").text = Game.GetLanguageByKey(mbossdatadic.FightDes);
			mBossObj.SetActive(true);

			// float.Parse throws if CameraDepth is not numeric, so a bad table value stops the
			// boss display here.
			bossvec = new Vector3(0f, -300f, float.Parse(mbossdatadic.CameraDepth));
			Game.GetResourceManager().LoadResByKey(mbossdatadic.Model, SetHeroModeldie);
			return;
		}

		// Living boss: same name, description and position as above, but the model loads through
		// SetHeroModel and StateSprite2 is left as the prefab has it.
		mbossdatadic = DBStore.instance.getGuildDungeonBoss((int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().bossid);

		PublicFunction.GetComponentByLocalPath<UILabel>(mBossObj.gameObject, "Name").text = Game.GetLanguageByKey(mbossdatadic.Name);
		PublicFunction.GetComponentByLocalPath<UILabel>(mBossObj.gameObject, "Des").text = Game.GetLanguageByKey(mbossdatadic.FightDes);
		mBossObj.SetActive(true);


		bossvec = new Vector3(0f, -300f, float.Parse(mbossdatadic.CameraDepth));
		Game.GetResourceManager().LoadResByKey(mbossdatadic.Model, SetHeroModel);


	}


	/// <summary>
	/// Clearing heroModel1 first keeps repeated OpenBossShow calls from stacking models. The new
	/// model is scaled to 320 and turned to -135 degrees.
	/// </summary>
	private void SetHeroModel(string id, UnityEngine.Object obj, object userData = null)
	{
		// Unity's == reports a destroyed object as null, so a load that completes after the
		// camera node is gone does nothing.
		if (this == null || heroModel1 == null)
		{
			return;
		}
		PublicFunction.DestoryTargeAllChildren(heroModel1);

		if (obj != null)
		{
			GameObject go = Instantiate(obj) as GameObject;

			float scr = go.transform.localScale.x;
			float scA = 320;

			go.transform.parent = heroModel1.transform;
			go.transform.localEulerAngles = new Vector3(0, -135f, 0);
			go.transform.localScale = new Vector3(scA, scA, scA);
			go.transform.localPosition = bossvec;
			heroModel = go;
		}
		else
		{
			Debug.LogWarning("Obj is null !  id = " + id);
		}
	}


	private void SetHeroModeldie(string id, UnityEngine.Object obj, object userData = null)
	{
		// Unity's == reports a destroyed object as null, so a load that completes after this
		// screen is gone does nothing.
		if (gameObject == null)
		{
			return;
		}
		PublicFunction.DestoryTargeAllChildren(heroModel1);

		if (obj != null)
		{
			GameObject go = Instantiate(obj) as GameObject;

			float scr = go.transform.localScale.x;
			float scA = 320;

			go.transform.parent = heroModel1.transform;
			// Faces 150 degrees instead of the -135 used for the living boss.
			go.transform.localEulerAngles = new Vector3(0, 150, 0);
			go.transform.localScale = new Vector3(scA, scA, scA);
			go.transform.localPosition = bossvec;
			heroModel = go;

			// The model needs a Mesh child with an Animation that has a clip named Dizzy.
			// CrossFade starts it, and setting it as the default clip makes it the clip that plays
			// by default.
			Animation hheroAnimation = PublicFunction.GetComponentByLocalPath<Animation>(heroModel.gameObject, "Mesh");
			hheroAnimation.CrossFade("Dizzy");
			hheroAnimation.clip = hheroAnimation.GetClip("Dizzy");


		}
		else
		{
			Debug.LogWarning("Obj is null !  id = " + id);
		}
	}

	void DealClickUIButton(GameObject clickBtn)
	{

		// Closing returns to the main scene and guild lobby. It also empties the pending gift list
		// and closes the gift window so no reward popup is left behind.
		if (clickBtn.name.Equals("CloseMain"))
		{
			Game.GetAudioManager().PlayUIAudio(700007);
			Game.GetUIManager().CloseWnd(PlayerLegionCheckpointWnd.NAME);

			Game.GetUIManager().OpenWnd(MainSceneWnd.NAME);
			Game.GetUIManager().OpenWnd(GuildPreLobbyWnd.NAME);

			PlayerBagProxy bagData = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
			bagData.mShowGiftList.Clear();
			Game.GetUIManager().CloseWnd(PlayerShowGetGiftAllWnd.NAME);
		}
		else if (clickBtn.name.Equals("RuleButton"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.GuildPVE);
		}
		else if (clickBtn.name.Equals("RankingButton1"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().OpenWnd(GuildWarRankWnd.NAME, true, true);
			LegionCheckpointProxy.SendReqDamangeRank();
		}
		else if (clickBtn.name.Equals("RankingButton2"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			Game.GetUIManager().OpenWnd(TopPVPRecordWnd.NAME, true, true, 2);
			LegionCheckpointProxy.SendReqFigthSpotLog();
		}
		else if (clickBtn.name.Equals("StateSprite1"))
		{
			// Saves the current scroll position so the next InitData restores it. The spot id
			// comes from the parent's name, and TryParse leaves 0 if that name is not a number.
			LegionCheckpointProxy.nowMove = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MapScrollView").localPosition;
			Game.GetAudioManager().PlayUIAudio(1001);
			int idid = 0;
			int.TryParse(clickBtn.transform.parent.name, out idid);
			mHRSceneLegionCheckpointWndComponent.mUILegionCheckpointBattleReadyPanel.gameObject.SetActive(true);
			mHRSceneLegionCheckpointWndComponent.mUILegionCheckpointBattleReadyPanel.InitData(idid);
		}
		else if (clickBtn.name.Equals("StateSprite2"))
		{
			// Saves the scroll position the same way before showing the boss panel.
			LegionCheckpointProxy.nowMove = PublicFunction.GetComponentByLocalPath<Transform>(this.gameObject, "MapScrollView").localPosition;
			Game.GetAudioManager().PlayUIAudio(1001);
			mHRSceneLegionCheckpointWndComponent.mUILegionCheckpointBossPanel.gameObject.SetActive(true);
			mHRSceneLegionCheckpointWndComponent.mUILegionCheckpointBossPanel.InitData();
		}
		else if (clickBtn.name.Equals("Close"))//击杀
		{
			Game.GetAudioManager().PlayUIAudio(1001);
			mBossTip.gameObject.SetActive(false);
		}
		else if (clickBtn.name.Equals("BtnReset"))//重置
		{
			// The reset request is sent only through the confirmation callback, so cancelling the
			// dialog sends nothing.
			Game.GetAudioManager().PlayUIAudio(1001);
			//弹出确认框，并返回结果
			ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("GuildDungeonTitle00014"), SendAckResetLPVEBoss);

		}
	}

	/// <summary>
	/// Adapts the proxy call to the parameterless callback the confirmation dialog expects.
	/// </summary>
	void SendAckResetLPVEBoss()
	{
		mHRSceneLegionCheckpointWndComponent.proxy.SendAckResetLPVEBoss();
	}


}
