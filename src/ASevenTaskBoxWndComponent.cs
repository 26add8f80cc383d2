/*
 * Shows one milestone chest of the seven-day event as a popup: its reward icons, a title, and a
 * chest sprite and controls chosen by the chest's state in TaskProxy. ShowReward is the entry
 * point and must run before a claim click, because it stores the level, fetches the proxy and
 * wires the get button. Claiming sends a request with the stored level. ShowGetRewardAnim turns
 * the shown icons into a collect animation, hides the popup and rebuilds it from the proxy's
 * current data. Tapping a reward icon opens an item tip through VIPProxy.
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

public class ASevenTaskBoxWndComponent : MonoBehaviour {

    public UIGrid gridItemSet;
    public GameObject getBtn;
    public UILabel getLabel;
    public GameObject hasGetObj;
    public UISprite bgSprite;
    public UILabel titleLabel;
    public UISprite boxSprite;
    public GameObject prizeInfoObj;
    public GameObject scaleObj;

    /// <summary>
    /// Chest level: the id searched in the proxy's box list, the key into its reward table and the
    /// value sent with the claim request.
    /// </summary>
    private int mRewardLevel = 0;
    /// <summary>
    /// Chest sprite number, e.g. 3 gives Sanguo_UI_BFuben_iconbox3.
    /// </summary>
    private int mIndex = 1;
    private Vector3 itemLocalScale = new Vector3(0.6f, 0.6f, 0.6f);
    private TaskProxy taskProxy = null;
    private List<IDCount> mRewards = null;
    /// <summary>
    /// Icons built by ShowReward in the same order as mRewards, so index i in both lists refers to
    /// the same reward.
    /// </summary>
    private List<GameObject> rewardGameList = new List<GameObject>();
	void Start () {
        UIEventListener.Get(bgSprite.gameObject).onClick = OnClickCloseBtn;
	}
	void Update () {
	    
	}

    public void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }

    public void OnClickGetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        taskProxy.SendReqASevenTaskReward((uint)mRewardLevel);
    }

    /// <summary>
    /// Reads the icons' current world positions and scales, so it has to run before ShowReward
    /// below destroys those icons.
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
            // A reward is skipped when its id is in neither the item nor the coin table, and also
            // when it has no matching icon.
            for (int i = 0; i < mRewards.Count; i++)
            {
                if (i < rewardGameList.Count)
                {
                    ItemCoinCollectInfo rewardItem = new ItemCoinCollectInfo();
                    IDCount idCount = mRewards[i];
                    if (DBStore.instance.getItem(idCount.id) != null) { rewardItem.type = 0; }
                    else if (DBStore.instance.getCoin(idCount.id) != null) { rewardItem.type = 1; }
                    else { continue; }
                    rewardItem.tid = (uint)idCount.id;
                    rewardItem.count = idCount.count;
                    rewardItem.pos = rewardGameList[i].transform.position;
                    rewardItem.localScale = rewardGameList[i].transform.localScale;
                    item.collects.Add(rewardItem);
                }
            }
            Facade.Instance.SendNotification(TaskWindowNotify.ShowGetAwardAnim, item);
        }

        // Hides the popup, then rebuilds it with the same level and index from the proxy's current
        // data.
        gameObject.SetActive(false);
        ShowReward(mRewardLevel,mIndex);
    }

    public void ShowReward(int rewardLevel,int index)
    {
        mRewardLevel = rewardLevel;
        mIndex = index;
        taskProxy = (TaskProxy)Facade.Instance.RetrieveProxy("TaskProxy") as TaskProxy;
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
        titleLabel.text = Game.GetLanguageByKey("ASevenTaskBoxLabel",mRewardLevel);
        // Stays 0 when no box has this level's id; if several boxes match, the last one wins.
        int boxState = 0;
        for (int i = 0; i < taskProxy.aSevenBaseInfo.taskBoxs.Count; i++)
        {
            if ((long)taskProxy.aSevenBaseInfo.taskBoxs[i].id == mRewardLevel)
            {
                boxState = (int)(taskProxy.aSevenBaseInfo.taskBoxs[i].count);
            }
        }
       
        mRewards = null;
        if(taskProxy.aSevenTaskReward.ContainsKey(mRewardLevel))
        {
            mRewards = taskProxy.aSevenTaskReward[mRewardLevel];
        }
        
        if (mRewards != null)
        {
            for (int i = 0; i < mRewards.Count; i++)
            {
                // Each icon's name is set to its reward id below, and OnClickRewardIcon parses it
                // back.
                GameObject iconObj = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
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

            getLabel.gameObject.SetActive(true);
            // With mIndex 2: state 2 hides the button, shows hasGetObj and uses
            // Sanguo_UI_BFuben_iconbox2_1; state 1 shows the get button; state 0 shows the
            // Activity1000 text instead. Any other value leaves the widgets as they were.
            switch (boxState)
            {
                case 2:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(true);
                    getLabel.text = string.Empty;
                    boxSprite.spriteName = string.Format("Sanguo_UI_BFuben_iconbox{0}_1", mIndex.ToString());
                    break;
                case 1:
                    // The handler is attached only here, so the get button works only after a
                    // state-1 display.
                    UIEventListener.Get(getBtn).onClick = OnClickGetBtn;
                    getBtn.gameObject.SetActive(true);
                    hasGetObj.SetActive(false);
                    getLabel.text = string.Empty;
                    boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox" + mIndex.ToString();
                    break;
                case 0:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(false);
                    getLabel.text = Game.GetLanguageByKey("Activity1000");
                    boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox" + mIndex.ToString();
                    break;
            }
        }
    }

    public void OnClickRewardIcon(GameObject go)
    {
        // A name that is not a number parses to 0, and the click is ignored.
        int itemId = 0;
        int.TryParse(go.name,out itemId);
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
