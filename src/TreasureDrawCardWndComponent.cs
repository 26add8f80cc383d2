/*
 * Drives the treasure chest screen. Start wires the three buttons, shows the coin balance and the
 * per-draw cost, and sizes the background to the UI root. Pressing open sends one box-open
 * request, and isSend blocks repeats until the reveal starts or a one-second check clears it. The
 * result reaches refreshTreasure, which flattens the awards and plays a chest animation;
 * ShowAnimOpenEnd then hands the list to TreasureOpenItemComponent, which later calls CloseOpenBox
 * to restore the closed chest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class TreasureDrawCardWndComponent : MonoBehaviour {

    public GameObject closeBtn;
    public GameObject smeltingBtn;
    public GameObject openBtn;
    public UILabel treasureCoin;
    public UILabel needTreasureCoin;
    public UISprite treasureState;
    public GameObject treasureAnimObj;
    public TreasureOpenItemComponent treasureOpenItemComp;
    public GameObject bottomObj;
    public GameObject openEffect;
    public UITexture bgTexture;
    private List<IdCount> mTreasureAwardsList = new List<IdCount>();
    private GameObject treasureObj;
    private int treasureValue;
    /// <summary>
    /// Raised while an open request is pending or reward slots are being filled or cleared;
    /// OnClickOpenBtn and the reveal panel's return button both check it, and that panel also sets
    /// it.
    /// </summary>
    public bool isSend = false;

    void Start () {
        isSend = false;
        if (openEffect != null)
        {
            openEffect.SetActive(false);
        }
        treasureState.spriteName = "SG2_UI_Bbx1";
        treasureState.transform.Find("SG_Eft_UI_BaoXiang_Close").gameObject.SetActive(true);
        treasureState.transform.Find("SG_Eft_UI_BaoXiang_Close").GetComponent<PFixParticle>().mInitFlag = false;

        addEventListener();
        refreshCoin();
        // The cost is read once here and is not refreshed by refreshCoin.
        treasureValue = DBStore.instance.getTreasureBase (10).Value [0];
        needTreasureCoin.text = string.Format("[b]{0}", treasureValue);


        Vector2 tempScreenSize = Game.GetUIRootSize();
        // The background is made 4 units wider and 24 taller than the UI root, so a 1280x720 root
        // gives 1284x744.
        int height = (int)tempScreenSize.y + 24;
        int width = (int)tempScreenSize.x + 4;
        if (bgTexture!=null)
        {
            bgTexture.SetDimensions(width,height);
        }
    }

    public void refreshCoin ()
    {
        TreasureProxy mProxy = (Facade.Instance.RetrieveProxy (TreasureProxy.NAME) as TreasureProxy);
        treasureCoin.text = string.Format("[b]{0}", mProxy.GetFusion);
    }

    /// <summary>
    /// 刷新银两夺宝界面
    /// </summary>
    /// <param name="treasureAwardsList"></param>
    public void refreshTreasure (List<IdCount> treasureAwardsList)
    {
        // The award list is rebuilt from scratch on each result, so awards from an earlier draw
        // are not kept.
        if (mTreasureAwardsList.Count != 0)
        {
            mTreasureAwardsList.Clear();
        }
        for (int i = 0; i < treasureAwardsList.Count; i++)
        {
            IdCount idCount = new IdCount();
            // An item that is in the item table with the ARTIFACT type stays one entry with its
            // count. Anything else is expanded into count entries of 1, so {id, count 3} becomes
            // three entries, each with its own slot in the reveal panel.
            if (DBStore.instance.ItemDic().ContainsKey((int)treasureAwardsList[i].id) && DBStore.instance.getItem((int)treasureAwardsList[i].id).ItemType == (int)PlayerBagProxy.BagItemType.ARTIFACT)
            {
                idCount.id = treasureAwardsList[i].id;
                idCount.count = treasureAwardsList[i].count;
                mTreasureAwardsList.Add(idCount);
            }
            else
            {
                for (int j = 0; j < treasureAwardsList[i].count; j++)
                {
                    idCount.id = treasureAwardsList[i].id;
                    idCount.count = 1;
                    mTreasureAwardsList.Add(idCount);
                }
            }
        }
        refreshCoin();
        // The static chest sprite is hidden and any earlier animation copy is destroyed. A fresh
        // copy of treasureAnimObj is then placed at the chest's position under the same parent.
        treasureState.gameObject.SetActive (false);
        if (treasureObj != null)
        {
            UnityEngine.Object.Destroy(treasureObj);
            treasureObj = null;
        }

        //新的播放开宝箱动画
        treasureObj = UnityEngine.Object.Instantiate(treasureAnimObj);
        Transform treasureObjectTransform = treasureObj.transform;
        treasureObjectTransform.parent = treasureState.transform.parent;
        treasureObj.transform.localPosition = treasureState.transform.localPosition;
        treasureObj.transform.localScale = UnityEngine.Vector3.one;
        treasureObj.SetActive(true);
        if (openEffect != null)
        {
            openEffect.SetActive(true);
        }
    }

    /// <summary>
    /// Replaces the animation copy with the opened-chest sprite and effect, then starts the reveal
    /// panel with the flattened award list. The bottom bar and close button stay hidden until
    /// CloseOpenBox.
    /// </summary>
    public void ShowAnimOpenEnd()
    {
        if(treasureObj != null)
        {
            treasureObj.SetActive(false);
        }
        treasureState.gameObject.SetActive(true);
        treasureState.spriteName = "SG2_UI_Bbx2";
        treasureState.transform.Find("SG_Eft_UI_BaoXiang_Close").gameObject.SetActive(false);
        treasureState.transform.Find("SG_Eft_UI_BaoXiang").gameObject.SetActive(true);
        treasureState.transform.Find("SG_Eft_UI_BaoXiang").GetComponent<PFixParticle>().mInitFlag = false;
        if (treasureOpenItemComp != null)
        {
            treasureOpenItemComp.gameObject.SetActive(true);
            treasureOpenItemComp.Init(this, mTreasureAwardsList);
            if(bottomObj != null)
            {
                bottomObj.SetActive(false);
            }
            closeBtn.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Reverses ShowAnimOpenEnd: the bottom bar and close button return, the chest goes back to the
    /// closed sprite and effect, and the open effect is hidden.
    /// </summary>
    public void CloseOpenBox()
    {
        if(bottomObj != null)
        {
            bottomObj.SetActive(true);
        }
        if(closeBtn != null)
        {
            closeBtn.SetActive(true);
        }
        treasureState.transform.Find("SG_Eft_UI_BaoXiang").gameObject.SetActive(false);
        treasureState.spriteName = "SG2_UI_Bbx1";
        treasureState.transform.Find("SG_Eft_UI_BaoXiang_Close").gameObject.SetActive(true);
        treasureState.transform.Find("SG_Eft_UI_BaoXiang_Close").GetComponent<PFixParticle>().mInitFlag = false;
        if (openEffect!=null)
        {
            openEffect.SetActive(false);
        }
    }

    #region 添加事件监听
    private void addEventListener()
    {
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(smeltingBtn).onClick = OnClickSmeltingBtn;
        UIEventListener.Get(openBtn).onClick = OnClickOpenBtn;
    }

    private void OnClickOpenBtn(GameObject obj)
    {
        //有点击过不用再点击啊
        if (!isSend)
        {
            // Runs only when no request is pending: plays the click sound, sends one box-open
            // request of type 1, and marks it as sent.
            Game.GetAudioManager().PlayUIAudio (700017, 0);
            TreasureProxy mProxy = (Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy);
            NGReqCimeliaOpenBox reqCimeliaOpenBox = new NGReqCimeliaOpenBox();
            reqCimeliaOpenBox.type = 1;
            mProxy.SendReqCimeliaOpenBox(reqCimeliaOpenBox);
            isSend = true;
        }
        // Show starts on every click, including clicks the guard ignored, and each run can clear
        // isSend after a second.
        StartCoroutine(Show());
    }

    private IEnumerator Show()
    {
        // After one second, isSend is cleared if the reveal panel still isn't active, so open can
        // be pressed again; once the panel is showing, that component manages the flag instead.
        yield return new WaitForSeconds(1f);
        if (isSend && !treasureOpenItemComp.gameObject.activeSelf)
        {
            isSend = false;
        }
    }

    private void OnClickSmeltingBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio (1001, 0);
        HRSceneFuseWndComponent.pBagChooseType = 5;
        Game.GetUIManager().OpenWnd(PlayerFuseWnd.NAME, true, false, null, EUILayer.MaxLayer);
    }

    private void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio (700007, 0);
        Game.GetUIManager().CloseWnd(TreasureDrawCardWnd.NAME, false);
    }
    #endregion

}
