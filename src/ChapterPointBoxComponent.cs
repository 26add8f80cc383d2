/*
 * Drives one reward-chest button on the chapter map. The chest is either a scene's extra box or a
 * star-milestone prize box, and its icon, tint, looping shake and glow backdrop are chosen from
 * whether it is locked, claimable or claimed. A caller sets it up through ShowSceneBox or
 * ShowPrizeBox. Each caches the box data in fields and binds a click on the whole GameObject to
 * OnClickOpenBoxBtn. That click shows the shared reward popup and passes it the stored scene and
 * its rewards, or the stored prize-box index and info. The looping iTween shake calls back into
 * OnFinishShake after each pass.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;

public class ChapterPointBoxComponent : MonoBehaviour
{
    public UIButton openBoxBtn;
    public UILabel starCount;

    /// <summary>
    /// Reward popup shared by the boxes. ShowPrizeBox always replaces it, while ShowSceneBox
    /// replaces it only when given a non-null one, so the inspector value otherwise stays.
    /// </summary>
    public GameObject mBoxRewardWnd;

    /// <summary>
    /// Optional glow backdrop, shown only while the box can be claimed; every use checks it for
    /// null first.
    /// </summary>
    public UISprite boxBGSprite;

    private List<IDCount> mReward;

    /// <summary>
    /// Set by ShowPrizeBox and handed to the popup on click; ShowPrizeBox may also move its
    /// openSate from OPEN to PASS in place.
    /// </summary>
    private PVEProxy.ChapterPrizeBox mBoxInfo = null;

    private PVEProxy.ChapterScene mScene = null;

    private bool isSceneBox = false;

    /// <summary>
    /// One-based slot of the prize box in the chapter's milestone row; the popup uses it to pick
    /// the box sprite and shift its highlight 90 pixels per slot.
    /// </summary>
    private int mPrizeBoxIndex;

    void Start()
    {
    }

    /// <summary>
    /// Shows the box last configured here: a scene box with the scene and rewards ShowSceneBox
    /// stored, a prize box with the index and info ShowPrizeBox stored.
    /// </summary>
    public void OnClickOpenBoxBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        mBoxRewardWnd.SetActive(true);
        if (isSceneBox)
        {
            mBoxRewardWnd.GetComponent<ChapterPointBoxWndComponent>().ShowSceneReward(mScene, mReward, this);
        }
        else
        {
            mBoxRewardWnd.GetComponent<ChapterPointBoxWndComponent>().ShowReward(mPrizeBoxIndex, mBoxInfo);
        }
    }

    public void ShowSceneBox(
        PVEProxy.ChapterScene scene,
        GameObject boxRewardWnd = null)
    {
        if (null != boxRewardWnd)
        {
            mBoxRewardWnd = boxRewardWnd;
        }
        
        isSceneBox = true;
        mScene = scene;

        // An ExBox of zero means the scene has no extra box and only the button is hidden; a
        // nonzero id missing from the dropbox table hides this whole GameObject instead.
        if (mScene.scene.ExBox != 0)
        {
            openBoxBtn.gameObject.SetActive(true);
            Dropbox reward_box = DBStore.instance.getDropbox(mScene.scene.ExBox);
            if (null == reward_box)
            {
                this.gameObject.SetActive(false);
                return;
            }
            mReward = reward_box.Items;

            // The scene box draws on a child named bigpointIcon and always uses the "_1" sprite
            // variants.
            UISprite boxIcon= openBoxBtn.transform.Find("bigpointIcon").GetComponent<UISprite>();
            if (null != boxIcon)
            {
                #region 箱子的旋转动画
                // A box that was claimable may still carry a looping shake. Removing the iTween
                // component and zeroing the rotation keeps that motion from carrying into the new
                // state.
                iTween mShake = boxIcon.gameObject.GetComponent<iTween>();
                if (mShake != null)
                {
                    GameObject.Destroy(mShake);
                }
                boxIcon.transform.localEulerAngles = new Vector3(0, 0, 0);
                #endregion

                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // State 0 means no stars earned in the scene. State 1 means stars earned and ExBox
                // still in the proxy's chapterAndSceneBoxs set. State 2 means stars earned but
                // ExBox absent from it. For example, curStar 2 with ExBox not in the set gives 2.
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
                switch(boxState)
                {
                    case 0:
                        boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox1_1";
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        // The locked box is tinted opaque black to show a silhouette; the other
                        // states reset the tint to white.
                        boxIcon.color = new Color(0, 0, 0, 1);
                        break;
                    case 1:
                        boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox2_1";
                        // Rocks the icon up to 15 degrees about z for 0.4 s after a 0.8 s delay,
                        // looping; OnFinishShake on this GameObject receives the icon after each
                        // pass.
                        Hashtable ht = new Hashtable();
                        ht.Add("amount", new Vector3(0, 0, 15));
                        ht.Add("time", 0.4f);
                        ht.Add("delay", 0.8f);
                        ht.Add("oncomplete", "OnFinishShake");
                        ht.Add("oncompletetarget", this.gameObject);
                        ht.Add("oncompleteparams", boxIcon.gameObject);
                        ht.Add("looptype", iTween.LoopType.loop);
                        iTween.ShakeRotation(boxIcon.gameObject, ht);
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(true);
                        }
                        boxIcon.color = new Color(1, 1, 1, 1);
                        break;
                    case 2:
                        boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox3_1";
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        boxIcon.color = new Color(1, 1, 1, 1);
                        break;
                }
                // Sizes the widget to the pixel size of whichever atlas sprite was just chosen.
                boxIcon.width = boxIcon.GetAtlasSprite().width;
                boxIcon.height = boxIcon.GetAtlasSprite().height;
            }

            // The click is bound on this GameObject, so tapping anywhere on it opens the popup,
            // not only the button.
            UIEventListener.Get(this.gameObject).onClick = OnClickOpenBoxBtn;
        }
        else
        {
            openBoxBtn.gameObject.SetActive(false);
        }
    }

    public void ShowPrizeBox(
        int prizeBoxIndex,
        PVEProxy.ChapterPrizeBox boxInfo,
        GameObject boxRewardWnd)
    {
        mPrizeBoxIndex = prizeBoxIndex;

        isSceneBox = false;
        mBoxRewardWnd = boxRewardWnd;
        mBoxInfo = boxInfo;
        // Role-base entry 200 holds a list of star counts. It must split into exactly three
        // values, and each value selects one chest artwork: iconbox1, iconbox2 or iconbox3.
        RoleBase battlePointBoxStar = DBStore.instance.getRoleBase(200);
        //宝箱显示星级
        List<int> starList = new List<int>();
        CommonFunc.StringSplitListValue(battlePointBoxStar.Value, starList);
        if ((null != boxInfo.box) && (3 == starList.Count))
        {
            openBoxBtn.gameObject.SetActive(true);
            mReward = boxInfo.box.Items;
            starCount.text = boxInfo.needStar.ToString();

            // Here the icon is the button's Background child, unlike the scene box.
            UISprite boxIcon = openBoxBtn.transform.Find("Background").GetComponent<UISprite>();
            if (null != boxIcon)
            {
                #region 箱子的旋转动画
                iTween mShake = boxIcon.gameObject.GetComponent<iTween>();
                if (mShake != null)
                {
                    GameObject.Destroy(mShake);
                }
                boxIcon.transform.localEulerAngles = new Vector3(0, 0, 0);
                #endregion

                PVEProxy pveProxy = Facade.Instance.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
                // Only downgrades: an OPEN box whose DropboxID is no longer in chapterAndSceneBoxs
                // becomes PASS. This is written into the shared boxInfo, so the popup later reads
                // the same state. CLOSE and PASS are never promoted.
                if (boxInfo.openSate == PVEProxy.ChapterPrizeBox.OpenSate.OPEN)
                {
                    //状态由OPEN改为PASS
                    if (!pveProxy.chapterAndSceneBoxs.Contains((uint)(boxInfo.box.DropboxID)))
                    {
                        boxInfo.openSate = PVEProxy.ChapterPrizeBox.OpenSate.PASS;
                    }
                }
                switch (boxInfo.openSate)
                {
                    case PVEProxy.ChapterPrizeBox.OpenSate.CLOSE:
                        // If needStar matches none of the three thresholds, the sprite keeps its
                        // previous name; if two thresholds are equal, the later check wins.
                        if (boxInfo.needStar == starList[0])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox1";
                        }
                        if (boxInfo.needStar == starList[1])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox2";
                        }
                        if (boxInfo.needStar == starList[2])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox3";
                        }
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        break;
                    case PVEProxy.ChapterPrizeBox.OpenSate.OPEN:
                        if (boxInfo.needStar == starList[0])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox1";
                        }
                        if (boxInfo.needStar == starList[1])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox2";
                        }
                        if (boxInfo.needStar == starList[2])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox3";
                        }
                        // Same looping shake as the scene box, started only for claimable boxes.
                        Hashtable ht = new Hashtable();
                        ht.Add("amount", new Vector3(0, 0, 15));
                        ht.Add("time", 0.4f);
                        ht.Add("delay", 0.8f);
                        ht.Add("oncomplete", "OnFinishShake");
                        ht.Add("oncompletetarget", this.gameObject);
                        ht.Add("oncompleteparams", boxIcon.gameObject);
                        ht.Add("looptype", iTween.LoopType.loop);
                        iTween.ShakeRotation(boxIcon.gameObject, ht);
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(true);
                        }
                        break;
                    // Claimed boxes use the "_1" variant of the matching artwork.
                    case PVEProxy.ChapterPrizeBox.OpenSate.PASS:
                        if (boxInfo.needStar == starList[0])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox1_1";
                        }
                        if (boxInfo.needStar == starList[1])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox2_1";
                        }
                        if (boxInfo.needStar == starList[2])
                        {
                            boxIcon.spriteName = "Sanguo_UI_BFuben_iconbox3_1";
                        }
                        if (boxBGSprite != null)
                        {
                            boxBGSprite.gameObject.SetActive(false);
                        }
                        break;
                }
                if (boxIcon != null)
                {
                    // A missing atlas sprite leaves the widget size as it was rather than reading
                    // a null.
                    UISpriteData tempSprite = boxIcon.GetAtlasSprite();
                    if (tempSprite != null)
                    {
                        boxIcon.width = tempSprite.width;
                        boxIcon.height = tempSprite.height;
                    }
                }
            }
            UIEventListener.Get(this.gameObject).onClick = OnClickOpenBoxBtn;
        }
        else
        {
            openBoxBtn.gameObject.SetActive(false);
        }

    }

    public void OnFinishShake(GameObject go)
    {
        // Runs as the shake's oncomplete, so every loop ends with the icon upright.
        go.transform.localEulerAngles = new Vector3(0, 0, 0);
    }
}
