/*
 * Shows the social-share reward panel and later flies its reward icons into the bag. ShowReward
 * reads the reward list, title and description from share config rows, sets the buttons by the
 * server's share status, wires the clicks to the share proxy and rebuilds the icon grid. mRewards
 * and rewardGameList are filled in the same order, so entry i of one matches entry i of the other.
 * ShowGetRewardAnim relies on that order when it pairs each reward with its icon's position and
 * scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class FBShareWndComponent : MonoBehaviour
{
	public GameObject closeBtn;
	public GameObject shareBtn;
	public GameObject getBtn;
	public GameObject bgSprite;
	List<GameObject> rewardGameList = new List<GameObject>();

	public UIGrid gridItemSet;
	public UILabel hasGetLabel;

	Vector3 itemLocalScale = new Vector3(0.8f, 0.8f, 1.0f);

	List<IDCount> mRewards = new List<IDCount>();

	private string shareTitle = string.Empty;
	private string shareDes = string.Empty;

	public void ShowGetRewardAnim()
	{
		// Does nothing until ShowReward has built icons. Each entry starts from its icon's world
		// position and scale. A reward found in neither the item table nor the coin table is
		// skipped, so the batch can be shorter than mRewards.
		if (rewardGameList.Count > 0)
		{
			ErrorCodeWnd.ItemCoinCollect ftItemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
			ftItemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
			ftItemCoinCollect.useItemPos = true;
			ftItemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
			ftItemCoinCollect.playItemScale = false;
			for (int i = 0; i < mRewards.Count; ++i)
			{
				if (i < rewardGameList.Count)
				{
					ErrorCodeWnd.ItemCoinCollectInfo ftItemCoinCollectInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
					IDCount reward = mRewards[i];
					if (DBStore.instance.getItem(reward.id) != null)
					{
						ftItemCoinCollectInfo.type = 0;
					}
					else if (DBStore.instance.getCoin(reward.id) != null)
					{
						ftItemCoinCollectInfo.type = 1;
					}
					else
					{
						continue;
					}
					ftItemCoinCollectInfo.tid = (uint)reward.id;
					ftItemCoinCollectInfo.count = reward.count;
					ftItemCoinCollectInfo.pos = rewardGameList[i].transform.position;
					ftItemCoinCollectInfo.localScale = rewardGameList[i].transform.localScale;
					ftItemCoinCollect.collects.Add(ftItemCoinCollectInfo);
				}
			}
			Facade.Instance.SendNotification(1114119, ftItemCoinCollect);
		}
	}

	public void ShowReward(NGAckShareInfo shareInfo)
	{
		mRewards.Clear();

		// A missing config row leaves the old value in place. The title and description then keep
		// whatever an earlier call set, while the reward list stays empty because it was just
		// cleared.
		ShareBase rewardBase = DBStore.instance.getShareBase(1);
		if (rewardBase != null)
		{
			DBStore.StringSplitIDCountListValue(rewardBase.Value, mRewards);
		}

		rewardBase = DBStore.instance.getShareBase(3);
		if (rewardBase != null)
		{
			shareTitle = rewardBase.Value;
		}

		rewardBase = DBStore.instance.getShareBase(4);
		if (rewardBase != null)
		{
			shareDes = rewardBase.Value;
		}

		FBShareProxy fbShareProxy = Facade.Instance.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;

		if (hasGetLabel != null)
		{
			hasGetLabel.gameObject.SetActive(false);
		}

		// Status 0 shows the share button, 1 the claim button, and 2 neither, plus the claimed
		// label. Any other value leaves both buttons as they were.
		if (shareInfo.shareStatus == 0)
		{
			shareBtn.SetActive(true);
			getBtn.SetActive(false);
		}
		if (shareInfo.shareStatus == 1)
		{
			shareBtn.SetActive(false);
			getBtn.SetActive(true);
		}
		if (shareInfo.shareStatus == 2)
		{
			shareBtn.SetActive(false);
			getBtn.SetActive(false);
			if (hasGetLabel != null)
			{
				hasGetLabel.gameObject.SetActive(true);
			}
		}

		// Handlers are assigned rather than added, so calling ShowReward again replaces them
		// instead of stacking them. The share is reported to the server only when the SDK callback
		// reports success.
		UIEventListener.Get(shareBtn).onClick = delegate(GameObject go)
		{
			PlayerProxy playerPorxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			if (playerPorxy != null)
			{
				Game.GetSDKProxy().ShowThridShare(playerPorxy.playerBaseInfo.name, Game.GetLanguageByKey(shareTitle), Game.GetLanguageByKey(shareDes), delegate(bool success)
				{
					if (success)
					{
						fbShareProxy.SendReqShareReport();
					}
				});
			}
		};

		UIEventListener.Get(closeBtn).onClick = delegate(GameObject go)
		{
			Game.GetUIManager().CloseWnd(FBShareWnd.NAME);
		};

		if (bgSprite != null)
		{
			UIEventListener.Get(bgSprite).onClick = delegate(GameObject go)
			{
				Game.GetUIManager().CloseWnd(FBShareWnd.NAME);
			};
		}

		UIEventListener.Get(getBtn).onClick = delegate(GameObject go)
		{
			fbShareProxy.SendShareReward();
		};

		List<Transform> tempChildList = gridItemSet.GetChildList();
		foreach (Transform t in tempChildList)
		{
			// Detaching first matters because Destroy takes effect at the end of the frame.
			// Without it, the Reposition below would still lay out the old icons.
			t.parent = null;
			GameObject.Destroy(t.gameObject);
		}
		gridItemSet.Reposition();

		rewardGameList.Clear();
		for (int i = 0; i < mRewards.Count; ++i)
		{
			GameObject gameItem = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
			gameItem.transform.parent = gridItemSet.transform;
			gameItem.transform.localPosition = Vector3.zero;
			gameItem.transform.localScale = itemLocalScale;
			gameItem.SetActive(true);
			gameItem.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
			gameItem.GetComponent<UIIconManager>().ActiveIconName(false);
			// The name holds the reward id so OnClickRewardIcon can read it back.
			gameItem.name = (mRewards[i].id).ToString();
			UIEventListener.Get(gameItem).onClick = OnClickRewardIcon;
			rewardGameList.Add(gameItem);
		}
		gridItemSet.Reposition();
	}
	
	public void OnClickRewardIcon(GameObject go)
	{
		int templateId = 0;
		// A name that is not a positive number opens no tip; a failed parse leaves 0.
		int.TryParse(go.name, out templateId);
		if (templateId > 0)
		{
			VIPProxy vp = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			if (vp != null)
			{
				Game.GetAudioManager().PlayUIAudio(1001);
				vp.OpenTipById(templateId);
			}
		}
	}
}
