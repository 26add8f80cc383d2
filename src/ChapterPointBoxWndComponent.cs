/*
 * A popup that lists a chest's rewards and lets the player claim them. ShowReward (prize boxes)
 * and ShowSceneReward (scene boxes) empty the item grid, build one icon per reward, and choose
 * among a claim button, a claimed marker or a locked hint based on the box state. The claim button
 * sends the box's DropboxID through PVEProxy.SendOpenChapterBox. ShowGetRewardAnim sends each
 * icon's position and scale in notification 1114119 so the items fly to the bag, then marks the
 * prize box PASS and closes the popup. Tapping the backdrop closes it, and tapping a reward icon
 * opens its tip.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class ChapterPointBoxWndComponent : MonoBehaviour
{
    /// <summary>
    /// Emptied and repositioned at the start of every Show call before new icons are added.
    /// </summary>
    public UIGrid gridItemSet;

    public GameObject getBtn;

    public UILabel getLabel;
    public GameObject hasGetObj;

    /// <summary>
    /// Full-screen backdrop that closes the popup on tap; ShowReward also sets a 90 by 90 clip
    /// window in it over the tapped box.
    /// </summary>
    public UISprite bgSprite;

    public UILabel titleLabel;

    public UISprite boxSprite;

    public GameObject prizeInfoObj;

    /// <summary>
    /// Pops in from 0.2 scale through its TweenScale and is anchored beside the tapped box.
    /// </summary>
    public GameObject scaleObj;

    private PVEProxy.ChapterPrizeBox mBoxInfo = null;

    private bool isSceneBox = false;

    private PVEProxy.ChapterScene mScene = null;

    /// <summary>
    /// Rewards in grid order; ShowGetRewardAnim pairs entry i with rewardGameList[i].
    /// </summary>
    private List<IDCount> mRewards;

    private ChapterPointBoxComponent mPointBoxComp;

    /// <summary>
    /// Icons built for the current box, in the same order as mRewards; cleared together with the
    /// grid.
    /// </summary>
    private List<GameObject> rewardGameList = new List<GameObject>();

    private Vector3 itemLocalScale = new Vector3(0.6f, 0.6f, 0.6f);

    void Start()
    {
        UIEventListener.Get(bgSprite.gameObject).onClick = OnClickCloseBtn;
    }

    void Update()
    {
    }

    public void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        this.gameObject.SetActive(false);
    }

    public void OnClickGetBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Uses the box stored by ShowSceneReward or ShowReward, whichever ran last.
        uint dropboxId = isSceneBox ? (uint)mScene.scene.ExBox : (uint)mBoxInfo.box.DropboxID;
        pveProxy.SendOpenChapterBox(dropboxId);
    }

    /// <summary>
    /// Each reward with an icon is looked up in the tables: an item becomes type 0, a coin becomes
    /// type 1, and an id found in neither is skipped. The icon's world position and scale become
    /// the start point of the fly-out toward the bag on the right. If there are no icons or neither
    /// box field is set, nothing is sent, but the prize box is still marked PASS and the popup
    /// still closes.
    /// </summary>
    public void ShowGetRewardAnim()
    {
        if (rewardGameList.Count > 0)
        {
            if (null != mBoxInfo || null != mScene)
            {
                ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
                itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
                itemCoinCollect.useItemPos = true;
                itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
                itemCoinCollect.playItemScale = false;

                for (int i = 0; i < mRewards.Count; i++)
                {
                    // Guards against a shorter icon list; for example, 3 rewards and 2 icons send
                    // only the first two.
                    if (i < rewardGameList.Count)
                    {
                        ErrorCodeWnd.ItemCoinCollectInfo itemCoin = new ErrorCodeWnd.ItemCoinCollectInfo();

                        IDCount itemReward = mRewards[i];
                        if (null != DBStore.instance.getItem(itemReward.id))
                        {
                            itemCoin.type = 0;
                        }
                        else if (null != DBStore.instance.getCoin(itemReward.id))
                        {
                            itemCoin.type = 1;
                        }
                        else
                        {
                            continue;
                        }
                        itemCoin.tid = (uint)itemReward.id;
                        itemCoin.count = itemReward.count;
                        itemCoin.pos = rewardGameList[i].transform.position;
                        itemCoin.localScale = rewardGameList[i].transform.localScale;
                        itemCoinCollect.collects.Add(itemCoin);
                    }
                }
                Facade.Instance.SendNotification(NotifyID.MAINPLCOLLECT_REFRESH, itemCoinCollect);
            }
        }
        if (!isSceneBox && null != mBoxInfo)
        {
            // Writing PASS into the shared ChapterPrizeBox makes the map chest draw as claimed the
            // next time ShowPrizeBox runs for it.
            mBoxInfo.openSate = PVEProxy.ChapterPrizeBox.OpenSate.PASS;
        }
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Scene-box variant: the title comes from CarbonName through the ExboxReward key, and icons
    /// get no name or click handler, so tapping them shows no tip.
    /// </summary>
    public void ShowSceneReward(
        PVEProxy.ChapterScene scene,
        List<IDCount> rewards,
        ChapterPointBoxComponent pointBoxComp)
    {
        mScene = scene;
        isSceneBox = true;
        mRewards = rewards;
        mPointBoxComp = pointBoxComp;

        List<Transform> children = gridItemSet.GetChildList();
        foreach (Transform child in children)
        {
            // Detaching before Destroy pulls the child out of the grid at once, since Destroy only
            // takes effect at frame end and Reposition would otherwise still lay it out.
            child.parent = null;
            Destroy(child.gameObject);
        }
        gridItemSet.Reposition();
        rewardGameList.Clear();
        //title
        titleLabel.text = Game.GetLanguageByKeyValue("ExboxReward", Game.GetLanguageByKey(mScene.scene.CarbonName));
        PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        // Same 0, 1 and 2 derivation as ChapterPointBoxComponent.ShowSceneBox, so the popup and
        // the map chest agree.
        int boxState = 0;
        if (scene.curStar != 0)
        {
            if (pveProxy.chapterAndSceneBoxs.Contains((uint)(mScene.scene.ExBox)))
            {
                boxState = 1;
            }
            else
            {
                boxState = 2;
            }
        }
        // With null rewards the grid stays empty and the button, marker and label keep their
        // earlier states.
        if (null != mRewards)
        {
            for (int i = 0; i < mRewards.Count; i++)
            {
                GameObject rewardIcon = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
                rewardIcon.transform.parent = gridItemSet.transform;
                rewardIcon.transform.localPosition = Vector3.zero;
                rewardIcon.transform.localScale = itemLocalScale;
                rewardIcon.SetActive(true);
                rewardIcon.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
                rewardIcon.GetComponent<UIIconManager>().ActiveIconName(false);
                rewardGameList.Add(rewardIcon);
            }
            gridItemSet.Reposition();
            getLabel.gameObject.SetActive(true);

            switch(boxState)
            {
                case 2:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(true);
                    getLabel.text = string.Empty;
                    break;
                case 1:
                    // Assigning onClick replaces any earlier handler rather than adding another.
                    UIEventListener.Get(getBtn).onClick = OnClickGetBtn;
                    getBtn.gameObject.SetActive(true);
                    hasGetObj.SetActive(false);
                    getLabel.text = string.Empty;
                    break;
                case 0:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(false);
                    getLabel.text = Game.GetLanguageByKey("CustomsPointUI00000015");
                    break;
            }
        }
    }

    public void OnClickRewardIcon(GameObject go)
    {
        int itemTId = 0;
        // ShowReward names each icon with its reward id, so parsing the name recovers it; a name
        // that is not a positive integer does nothing.
        int.TryParse(go.name, out itemTId);
        if (itemTId > 0)
        {
            VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
            if (null != vipProxy)
            {
                Game.GetAudioManager().PlayUIAudio(1001);
                vipProxy.OpenTipById(itemTId);
            }
        }
    }

    public void ShowReward(
        int prizeBoxIndex,
        PVEProxy.ChapterPrizeBox boxInfo)
    {
        //修改boxIcon和Bg的箭头
        if (null != boxSprite)
        {
            // prizeBoxIndex is one-based: slot 1 puts the clip centre 140 pixels in from the
            // root's left edge and the popup offset at 100, and each later slot adds 90. For a
            // 1280 by 720 root and slot 3, the clip centre is x = -640 + 140 + 180 = -320 and y =
            // -360 + 50 = -310.
            boxSprite.spriteName = "Sanguo_UI_BFuben_iconbox" + prizeBoxIndex.ToString();
        }
        Vector2 sceneRoot = Game.GetUIManager().GetUIRootSize();
        bgSprite.mClipCenterSize = new Vector2(90, 90);
        bgSprite.mClipCenterPos = new Vector2(-sceneRoot.x / 2 + 140 + (prizeBoxIndex - 1) * 90, -sceneRoot.y / 2 + 50);
        if (null != scaleObj)
        {
            // Resetting the scale and rewinding the tween makes the pop-in replay each time the
            // popup opens.
            scaleObj.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            TweenScale tweenScale = scaleObj.GetComponent<TweenScale>();
            if (null != tweenScale)
            {
                tweenScale.ResetToBeginning();
                tweenScale.PlayForward();
            }
            scaleObj.GetComponent<UIAnchor>().pixelOffset = new Vector2(100 + (prizeBoxIndex - 1) * 90, 100);
            scaleObj.GetComponent<UIAnchor>().enabled = true;
        }

        mBoxInfo = boxInfo;
        isSceneBox = false;
        List<Transform> children = gridItemSet.GetChildList();
        foreach (Transform child in children)
        {
            child.parent = null;
            Destroy(child.gameObject);
        }
        gridItemSet.Reposition();
        rewardGameList.Clear();
        titleLabel.text = Game.GetLanguageByKeyValue("CustomsPointUI00000100",boxInfo.needStar);
        // A null box leaves the grid empty and the buttons untouched, but the title is still set.
        if (null != mBoxInfo.box)
        {
            mRewards = mBoxInfo.box.Items;
            for (int i = 0; i < mRewards.Count; i++)
            {
                GameObject rewardIcon = IconManager.GetInstance().GetIconByKey(null, mRewards[i].id, IconType.ItemIcon, 10, IconSize.Fine);
                rewardIcon.transform.parent = gridItemSet.transform;
                rewardIcon.transform.localPosition = Vector3.zero;
                rewardIcon.transform.localScale = itemLocalScale;
                rewardIcon.SetActive(true);
                rewardIcon.GetComponent<UIIconManager>().SetIconCount(mRewards[i].count);
                rewardIcon.GetComponent<UIIconManager>().SetIconQuantity(mRewards[i].count.ToString());
                rewardIcon.GetComponent<UIIconManager>().ActiveIconName(false);
                // The id stored as the name is what OnClickRewardIcon reads back.
                rewardIcon.name = mRewards[i].id.ToString();
                UIEventListener.Get(rewardIcon).onClick = OnClickRewardIcon;
                rewardGameList.Add(rewardIcon);
            }
            gridItemSet.Reposition();
            getLabel.gameObject.SetActive(true);

            // State comes straight from openSate, which ShowPrizeBox may already have downgraded
            // from OPEN to PASS.
            switch (mBoxInfo.openSate)
            {
                case PVEProxy.ChapterPrizeBox.OpenSate.PASS:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(true);
                    getLabel.text = string.Empty;
                    break;
                case PVEProxy.ChapterPrizeBox.OpenSate.OPEN:
                    UIEventListener.Get(getBtn).onClick = OnClickGetBtn;
                    getBtn.gameObject.SetActive(true);
                    hasGetObj.SetActive(false);
                    getLabel.text = string.Empty;
                    break;
                case PVEProxy.ChapterPrizeBox.OpenSate.CLOSE:
                    getBtn.gameObject.SetActive(false);
                    hasGetObj.SetActive(false);
                    getLabel.text = Game.GetLanguageByKey("CustomsPointUI00000015");
                    break;
            }
        }
    }
}
