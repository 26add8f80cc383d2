/*
 * Shows the seven-day event's spending reward panel: a progress bar of current against total
 * spending, the reward icons, and one of three controls chosen by the claim state in TaskProxy.
 * ShowReward rebuilds everything from the proxy and attaches the button handlers. The get button
 * sends a claim request. The go button closes the event window and opens the VIP recharge window.
 * ShowGetRewardAnim turns the shown icons into a collect animation, hides the panel and rebuilds
 * it. Tapping an icon opens its item tip through VIPProxy.
 */
using System;
using System.Collections.Generic;


using UnityEngine;

using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Security.Cryptography;
using SanGuo.Protocol;
using SanGuo.DB;
using static ErrorCodeWnd;

public class ASevenTaskQianJinWndComponent : MonoBehaviour {

    public UIGrid gridItemSet;
    public GameObject getBtn;
    public GameObject goBtn;
    public GameObject hasGetObj;
    public UISprite bgSprite;
    public GameObject prizeInfoObj;
    public GameObject scaleObj;
    public GameObject closeBtn;
    public UILabel progressLabel;
    public UISlider progress;
    public UILabel titleLabel;
    private Vector3 itemLocalScale = new Vector3(0.6f, 0.6f, 0.6f);
    private TaskProxy taskProxy = null;
    private List<IdCount> mRewards = null;
    /// <summary>
    /// Built by ShowReward in the same order as mRewards, so index i in both lists refers to the
    /// same reward.
    /// </summary>
    private List<GameObject> rewardGameList = new List<GameObject>();
    void Start () 
    {
        // The close button is optional; without it, this code attaches no close handler.
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        }
	}
    public void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }

    public void OnClickGetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        taskProxy.SendReqASevenTaskQianJin();
    }

    public void OnClickGoBtn(GameObject obj)
    {
        Game.GetUIManager().CloseWnd(ASevenTaskWnd.NAME, false);
        // The static flag is set before the open call, so it is already in place while the VIP
        // window opens.
        VIPProxy.mPanelRechargeSign = true;
        Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
    }


    /// <summary>
    /// Reads the icons' world positions and scales before ShowReward below destroys them.
    /// </summary>
    public void ShowGetRewardAnim()
    {
        if (rewardGameList.Count > 0)
        {
            ItemCoinCollect item = new ItemCoinCollect();
            item.collects = new List<ItemCoinCollectInfo>();
            item.useItemPos = true;
            item.bagAnchor = POSANCHOR.RIGHT;
            item.playItemScale = false;
            for (int i = 0; i < mRewards.Count; i++)
            {
                if (i < rewardGameList.Count)
                {
                    ItemCoinCollectInfo rewardItem = new ItemCoinCollectInfo();
                    IdCount idCount = mRewards[i];
                    // A reward is skipped when its id is in neither the item nor the coin table,
                    // and also when it has no matching icon.
                    if (DBStore.instance.getItem((int)idCount.id) != null) { rewardItem.type = 0; }
                    else if (DBStore.instance.getCoin((int)idCount.id) != null) { rewardItem.type = 1; }
                    else { continue; }
                    rewardItem.tid = idCount.id;
                    rewardItem.count = (int)idCount.count;
                    rewardItem.pos = rewardGameList[i].transform.position;
                    rewardItem.localScale = rewardGameList[i].transform.localScale;
                    item.collects.Add(rewardItem);
                }
            }
            Facade.Instance.SendNotification(TaskWindowNotify.ShowGetAwardAnim, item);
        }

        // Hides the panel, then rebuilds it from the proxy's current spending and claim state.
        gameObject.SetActive(false);
        ShowReward();
    }

    public void ShowReward()
    {
        taskProxy = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy");
        // Children are detached before Destroy, which Unity defers to the end of the frame, so the
        // Reposition call below no longer counts them.
        List<Transform> theChilds = gridItemSet.GetChildList();
        foreach (Transform child in theChilds)
        {
            child.parent = null;
            UnityEngine.Object.Destroy(child.gameObject);
        }
        gridItemSet.Reposition();
        rewardGameList.Clear();

        // Fraction of the target reached, capped at 1 for the slider: 300 of 200 gives 1.5 and is
        // stored as 1, while the label still reads 300/200.
        float per = (float)taskProxy.aSevenBaseInfo.curYuanBao * 1f / (float)taskProxy.aSevenBaseInfo.totalYuanBao;

        if (per > 1)
            per = 1;

        progress.value = per;
        progressLabel.text = string.Format("[b]{0}/{1}", taskProxy.aSevenBaseInfo.curYuanBao, taskProxy.aSevenBaseInfo.totalYuanBao);
        if (titleLabel != null)
        {
            titleLabel.text = Game.GetLanguageByKeyValue("ASevenTaskTitle002", taskProxy.aSevenBaseInfo.totalYuanBao);
        }


        // Read again on every call, so a rebuild after a claim shows the state the proxy holds at
        // that moment.
        int getState = taskProxy.aSevenBaseInfo.qianJinState;
        mRewards = taskProxy.aSevenBaseInfo.qianJinRewards;

        if (mRewards != null)
        {
            for (int i = 0; i < mRewards.Count; i++)
            {
                GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, (int)mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
                iconObj.transform.parent = gridItemSet.transform;
                iconObj.transform.localPosition = Vector3.zero;
                iconObj.transform.localScale = itemLocalScale;
                iconObj.SetActive(true);
                iconObj.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
                iconObj.GetComponent<UIIconManager>().ActiveIconName(false);
                iconObj.name = mRewards[i].id.ToString();
                UIEventListener.Get(iconObj).onClick = OnClickRewardIcon;
                rewardGameList.Add(iconObj);

            }
            gridItemSet.Reposition();

            // State 2 shows only hasGetObj; 1 shows the get button; 0 shows the go button that
            // leads to recharge. Any other value keeps the widgets as they were.
            switch (getState)
            {
                case 2:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(true);
                    goBtn.SetActive(false);
                    break;
                case 1:
                    UIEventListener.Get(getBtn).onClick = OnClickGetBtn;
                    getBtn.gameObject.SetActive(true);
                    hasGetObj.SetActive(false);
                    goBtn.SetActive(false);
                    break;
                case 0:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(false);
                    goBtn.SetActive(true);
                    UIEventListener.Get(goBtn).onClick = OnClickGoBtn;
                    break;
            }
        }
    }

    public void OnClickRewardIcon(GameObject go)
    {
        int itemId = 0;
        // A name that is not a number parses to 0, and the click is ignored.
        int.TryParse(go.name, out itemId);

        if (itemId > 0)
        {
            VIPProxy vipProxy = (VIPProxy)Facade.Instance.RetrieveProxy(VIPProxy.NAME);
            if (vipProxy != null)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                vipProxy.OpenTipById(itemId);
            }
        }
    }
}
