/*
 * View of TeamPVERewardsWnd: shows the team challenge award waiting in the proxy (the first-pass
 * award when there is one, else the team award) as item icons, and on the claim answer plays the
 * collect animation of those icons and closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;
using static ErrorCodeWnd;

public class TeamPVERewardsWndComponent : MonoBehaviour
{
    public UIGrid gridItemSet;
    public GameObject closeBtn;

    /// <summary>
    /// Reward icons are shown at 60% scale inside the grid.
    /// </summary>
    private Vector3 itemLocalScale = new Vector3(0.6f, 0.6f, 0.6f);
    /// <summary>
    /// Index i of mRewards and index i of rewardGameList describe the same reward, and
    /// ShowGetRewardAnim pairs them by that index.
    /// </summary>
    private List<IDCount> mRewards = new List<IDCount>();
    private List<GameObject> rewardGameList = new List<GameObject>();

    void Start()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
    }

    void OnClickCloseBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TeamPVERewardsWnd.NAME, false);
    }

    public void refreshRewardsPanel()
    {
        TeamPVEProxy proxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        PlayerTeamChallenge challenge = proxy.TeamChallenge;
        mRewards = new List<IDCount>();
        // The first-pass award takes precedence: the team award is shown only when the first award
        // is empty, and its tid and count are converted into IDCount.
        if (challenge.FirstAward.Count > 0)
        {
            for (int i = 0; i < challenge.FirstAward.Count; i++)
            {
                mRewards.Add(new IDCount { id = challenge.FirstAward[i].tid, count = (int)challenge.FirstAward[i].count });
            }
        }
        else if (challenge.TeamReward != null)
        {
            mRewards.AddRange(challenge.TeamReward.Reward);
        }

        // The icon list is emptied even when the grid is missing, so a later ShowGetRewardAnim
        // finds nothing and just closes the window.
        rewardGameList.Clear();
        if (gridItemSet == null)
            return;
        List<Transform> theChilds = gridItemSet.GetChildList();
        foreach (Transform child in theChilds)
        {
            // The old icons are detached before Destroy, which only takes effect at the end of the
            // frame, so Reposition below lays out the new icons alone.
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
        for (int i = 0; i < mRewards.Count; i++)
        {
            GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
            iconObj.transform.parent = gridItemSet.transform;
            iconObj.transform.localPosition = Vector3.zero;
            iconObj.transform.localScale = itemLocalScale;
            iconObj.SetActive(true);
            iconObj.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
            iconObj.name = mRewards[i].id.ToString();
            rewardGameList.Add(iconObj);
        }
        gridItemSet.Reposition();
    }

    public void ShowGetRewardAnim()
    {
        // With no icons there is no collect animation, but the window still closes.
        if (rewardGameList.Count > 0)
        {
            ItemCoinCollect item = new ItemCoinCollect();
            item.collects = new List<ItemCoinCollectInfo>();
            item.useItemPos = true;
            item.bagAnchor = POSANCHOR.RIGHT;
            item.playItemScale = false;
            for (int i = 0; i < mRewards.Count && i < rewardGameList.Count; i++)
            {
                ItemCoinCollectInfo rewardItem = new ItemCoinCollectInfo();
                // Items use type 0 and coins type 1; an id found in neither table is left out of
                // the animation.
                if (DBStore.instance.getItem(mRewards[i].id) != null) { rewardItem.type = 0; }
                else if (DBStore.instance.getCoin(mRewards[i].id) != null) { rewardItem.type = 1; }
                else { continue; }
                rewardItem.tid = (uint)mRewards[i].id;
                rewardItem.count = mRewards[i].count;
                // The flight starts from each icon's world position and scale on screen.
                rewardItem.pos = rewardGameList[i].transform.position;
                rewardItem.localScale = rewardGameList[i].transform.localScale;
                item.collects.Add(rewardItem);
            }
            Facade.Instance.SendNotification(TaskWindowNotify.ShowGetAwardAnim, item);
        }
        Game.GetUIManager().CloseWnd(TeamPVERewardsWnd.NAME, false);
    }
}
