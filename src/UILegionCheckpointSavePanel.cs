/*
 * Shows the choice to save the star result of the latest spot battle, which is held in the proxy's
 * CommitCommPveBattleData. InitData shows the remaining save count, the spot name, and the new and
 * stored stars as sprite widths. Yes sends the save request along with itemCoinCollect and clears
 * the battle data. No clears the data and hides the panel. itemCoinCollect is filled by
 * RecyclingListRef and passed along with the save request.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class UILegionCheckpointSavePanel : MonoBehaviour
{

	HRSceneLegionCheckpointWndComponent mHRSceneLegionCheckpointWndComponent;
	/// <summary>
	/// Table row for the battle's spot; InitItemData reads its AwardReview rewards.
	/// </summary>
	GuildDungeonSpot mGuildDungeonSpot;
	/// <summary>
	/// Reused across fills; RecyclingListRef clears its list before adding new entries.
	/// </summary>
	ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void InitData()
	{
		mHRSceneLegionCheckpointWndComponent = transform.parent.GetComponent<HRSceneLegionCheckpointWndComponent>();
		BoxCollider[] colliders = gameObject.GetComponentsInChildren<BoxCollider>(true);
		foreach (BoxCollider boxCollider in colliders)
		{
			UIEventListener.Get(boxCollider.gameObject).onClick = DealClickUIButton;
		}

		// Kept for the comparison inside the delegate below.
		uint spotid = mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData.spotid;

		mGuildDungeonSpot = DBStore.instance.getGuildDungeonSpot((int)mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData.spotid);

		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/LessTime").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00008"), int.Parse(DBStore.instance.getGuildBase(112).Value) - mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().savecount, int.Parse(DBStore.instance.getGuildBase(112).Value));
		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/Tip1").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00005"), Game.GetLanguageByKey(mGuildDungeonSpot.SpotName));
		// Each star is 65 units wide. For example, 3 new stars give a width of 195. Star1 is first
		// reset to width 1 so it stays nearly empty when no stored spot matches.
		PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/Star").SetDimensions((int)mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData.stars * 65, 62);
		PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "PanelBg/Star1").SetDimensions(1, 62);



		PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "PanelBg/TipLess").text = string.Format(Game.GetLanguageByKey("GuildDungeonTitle00008"), int.Parse(DBStore.instance.getGuildBase(112).Value) - mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().savecount, int.Parse(DBStore.instance.getGuildBase(112).Value));

		// Finds the stored entry for this spot and widens Star1 to its star count. If several
		// entries matched, the last one would set the width.
		mHRSceneLegionCheckpointWndComponent.proxy.GetTPVEBossSpotList().ForEach(
		delegate (TPVEBossSpot tBossSpot)
		{
			if (tBossSpot.spotid == spotid)
			{
				PublicFunction.GetComponentByLocalPath<UISprite>(this.gameObject, "PanelBg/Star1").SetDimensions((int)tBossSpot.stars * 65, 62);
			}
		}
		);


	}

	/// <summary>
	/// The label shows the index. The reward icon at that index is set only when the current
	/// dungeon level exists in the table.
	/// </summary>
	void InitItemData(GameObject item, int index)
	{
		item.GetComponent<UILabel>().text = index.ToString();



		GameObject go = PublicFunction.GetComponentByLocalPath<Transform>(item.gameObject, "Icon").gameObject;

		if (DBStore.instance.GuildDungeonDic().ContainsKey((int)mHRSceneLegionCheckpointWndComponent.proxy.GetNGAckPvebossBaseInfo().pvebosslv))
		{
			SetPic(go, mGuildDungeonSpot.AwardReview[index].id, mGuildDungeonSpot.AwardReview[index].count, 25, IconType.ItemIcon);
		}



	}

	/// <summary>
	/// Reuses a child named BtnIcon when one exists and renames the result to BtnIcon. Later calls
	/// then find it again, and clicks route to the icon tip branch. The count is shown only when it
	/// is positive.
	/// </summary>
	GameObject SetPic(GameObject objs, int id, int num, int ph, IconType icon)
	{
		bool isFind = false;
		GameObject re = null;
		Transform tran = objs.transform;
		for (int i = 0; i < tran.childCount; i++)
		{
			GameObject xx = tran.GetChild(i).gameObject;
			if (xx.name == "BtnIcon")
			{
				re = Game.GetResourceManager().GetIconByKey(xx, id, icon, ph, IconSize.Fine);
				isFind = true;
			}
		}
		if (!isFind)
			re = Game.GetResourceManager().GetIconByKey(re, id, icon, ph, IconSize.Fine);

		re.transform.parent = objs.transform;
		re.transform.localPosition = new Vector3(0, 0, 0);
		re.transform.localScale = new Vector3(1, 1, 1);
		re.name = "BtnIcon";
		re.GetComponent<BoxCollider>().enabled = true;


		if (num > 0)
		{
			re.GetComponent<UIIconManager>().SetIconCount(num);
		}

		UIEventListener.Get(re.gameObject).onClick = DealClickUIButton;

		return re;
	}


	/// <summary>
	/// Pairs WinAward[i] with obj[i] for position and scale, so obj must have at least as many
	/// entries as WinAward.
	/// </summary>
	void RecyclingListRef(List<IDCount> WinAward, List<GameObject> obj)
	{
		//展示动画icon
		itemCoinCollect.collects.Clear();
		for (int i = 0; i < WinAward.Count; i++)
		{
			ErrorCodeWnd.ItemCoinCollectInfo tmpInfo = new ErrorCodeWnd.ItemCoinCollectInfo();

			tmpInfo.tid = (uint)WinAward[i].id;

			tmpInfo.pos = obj[i].transform.position;
			tmpInfo.localScale = obj[i].transform.localScale;
			tmpInfo.type = 0;
			tmpInfo.count = WinAward[i].count;
			itemCoinCollect.collects.Add(tmpInfo);
		}

		// Animates from each item's own position without scaling, ending at the bag anchor on the
		// right.
		itemCoinCollect.useItemPos = true;
		itemCoinCollect.playItemScale = false;
		itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;

	}

	void DealClickUIButton(GameObject clickBtn)
	{

		if (clickBtn.name.Equals("BtnSaveNo"))
		{
			// Discards the pending battle result before hiding the panel.
			mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData = null;
			Game.GetAudioManager().PlayUIAudio(700007);
			this.gameObject.SetActive(false);
		}
		else if (clickBtn.name.Equals("BtnSaveYes"))
		{
			Game.GetAudioManager().PlayUIAudio(1001);

			// The spot id and stars are read before the data is nulled on the next line, so this
			// order must stay. This branch does not hide the panel itself.
			mHRSceneLegionCheckpointWndComponent.proxy.SendReqSaveSpotStars(mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData.spotid, mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData.stars, itemCoinCollect);
			mHRSceneLegionCheckpointWndComponent.proxy.CommitCommPveBattleData = null;
		}
		else if (clickBtn.name.Equals("BtnIcon"))
		{

			VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			// Opens the item tip for the icon's tid.
			int id = clickBtn.GetComponent<UIIconManager>().tid;

			Game.GetAudioManager().PlayUIAudio(1001);
			vipProxy.OpenTipById(id);
		}
	}


}
