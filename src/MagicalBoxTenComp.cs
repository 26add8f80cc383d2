/*
 * Drives the ten-draw result panel. Init shuffles the rewarded items, picks normal or premium
 * mode, sets the cost label and starts ShowItem. ShowItem spawns one card per slot under cItem,
 * flying each in half a second apart, or showing them all at once after skip. When spawning ends,
 * the again, return, cost and coin controls appear and magicalBoxComp.sendNews is cleared. Again
 * and return run ShowItem in hide mode to destroy the cards. Again then sends a new draw request
 * and sets sendNews, which blocks further clicks until the next spawn pass finishes.
 */
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;
using System;

/*
 * 幻境十连抽
 */
public class MagicalBoxTenComp : MonoBehaviour
{
    public GameObject m_return;   // 返回主界面
    public GameObject m_again;    // 再抽一次
    public UILabel m_tenUse;      // 钻石消耗
    public GameObject cItem;
    public GameObject m_itemPrefab;
    public GameObject m_skip;  //跳过
    public UILabel m_coin;      //铜币

    public MagicalBoxWndComponent magicalBoxComp;

    /// <summary>
    /// True only when Init gets type 2; it selects silver costs, the left-side fly origin and a
    /// hidden coin label.
    /// </summary>
    private bool isNomal;    // 是否普通幻境
    private PlayerProxy playerProxy;

    /// <summary>
    /// This is the same list object the caller passed to Init, reordered in place; ShowItem reads
    /// it by slot index.
    /// </summary>
    private List<NGTMagicalBoxIdCount> itemList;
    /// <summary>
    /// Index of the most recently spawned slot, read by SetItemActive.
    /// </summary>
    private int curItemIndex;

    /// <summary>
    /// Read on each loop pass of ShowItem, so setting it mid-animation reveals the remaining slots
    /// without further delays.
    /// </summary>
    bool isSkip = false;//是否跳过

    void Start()
    {
        UIEventListener.Get(m_again.gameObject).onClick = onClickAgain;
        UIEventListener.Get(m_return.gameObject).onClick = onClickReturn;
        UIEventListener.Get(m_skip.gameObject).onClick = this.onClickSkip;
    }

    public void Init(int type, List<NGTMagicalBoxIdCount> itemlist)
    {
        isSkip = false;
        itemList = itemlist;
        // RandomSort copies into a new list before itemList is cleared, so clearing loses nothing
        // and the caller's list ends up shuffled.
        List<NGTMagicalBoxIdCount> data = RandomSort();
        itemList.Clear();
        itemList.AddRange(data);
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (type == 2)
        {
            isNomal = true;
        }
        else
        {
            isNomal = false;
        }
        // Runs after isNomal and playerProxy are set, because RefreshDiam reads both.
        RefreshDiam();
        StartCoroutine(ShowItem(true));
        // Hidden until the spawn pass ends; ShowItem then shows it only in premium mode.
        m_coin.gameObject.SetActive(false);
        SanGuo.DB.RoleBase temRoleBase = SanGuo.DB.DBStore.instance.getRoleBase((int)AssemblyCSharp.Globals.GlobalPropertiesID.TEN_HIGH_ARTIFAX_GET_COPPER_COIN);
        
        // The stored value is parsed as an integer and multiplied by ten for the ten draws, e.g.
        // "50" yields 500; a non-numeric value makes int.Parse throw.
        int tentenHepler = int.Parse(temRoleBase.Value)*10;
        m_coin.text = "[f9f3c9]" + Game.GetLanguageByKey("Artifact00123") + "  [5ce10f]" + tentenHepler.ToString();
    }
    /// <summary>
    /// 随机排序列表
    /// </summary>
    /// <returns></returns>
    List<NGTMagicalBoxIdCount> RandomSort()
    {
        // Each pass picks a random remaining index from countList and removes it, so every item
        // appears exactly once. With three items and indices [0,1,2], drawing positions 1, 0, 0
        // takes index 1, then 0, then 2, giving B, A, C.
        List<NGTMagicalBoxIdCount> datalist = new List<NGTMagicalBoxIdCount>();
        List<int> countList = new List<int>();
        for (int i = 0; i < itemList.Count; i++)
        {
            countList.Add(i);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            int id = UnityEngine.Random.Range(0, countList.Count);
            datalist.Add(itemList[countList[id]]);
            countList.Remove(countList[id]);
        }

        return datalist;
    }

    /// <summary>
    /// 显示卡牌
    /// </summary>
    /// <param name="isShow"></param>
    /// <param name="isClose"></param>
    /// <returns></returns>
    IEnumerator ShowItem(bool isShow, bool isClose = false)
    {
        // Loops over slot children, not itemList, so itemList must hold at least as many entries
        // as cItem has children.
        for (int i = 0; i < cItem.transform.childCount; i++)
        {
            if (isShow)
            {
                // The card is parented under the slot, then the slot is hidden so it can be
                // revealed later by SetItemActive or at once when skipping.
                GameObject itemClone = NGUITools.AddChild(cItem.transform.GetChild(i).gameObject, m_itemPrefab);
                itemClone.SetActive(true);
                itemClone.GetComponent<MagicalBoxItem>().Init(magicalBoxComp, (int)itemList[i].id, (int)itemList[i].count);
                cItem.transform.GetChild(i).gameObject.SetActive(false);
                curItemIndex = i;

                if (isSkip)
                {
                    cItem.transform.GetChild(i).gameObject.SetActive(true);
                }
                else
                {
                    if (isNomal)
                    {
                        // The fly origin mirrors by mode, x of -220 for normal and 220 for
                        // premium, heading to the slot's local position.
                        magicalBoxComp.Fly(new Vector3(-220, -20, 0), cItem.transform.GetChild(i).transform.localPosition);
                    }
                    else
                    {
                        magicalBoxComp.Fly(new Vector3(220, -20, 0), cItem.transform.GetChild(i).transform.localPosition);
                    }
                    yield return new WaitForSeconds(0.5f);
                }
            }
            else
            {
                // Hide mode destroys only the first child of each slot, which is the card added in
                // show mode, so the slot is empty right away.
                Transform child = cItem.transform.GetChild(i).childCount > 0 ? cItem.transform.GetChild(i).GetChild(0) : null;
                if (child != null)
                {
                    DestroyImmediate(child.gameObject);
                }
            }
        }

        yield return new WaitForSeconds(0.1f);
        m_tenUse.gameObject.SetActive(isShow);
        m_again.SetActive(isShow);
        m_return.SetActive(isShow);
        if (isShow)
        {
            m_coin.gameObject.SetActive(!isNomal);
            magicalBoxComp.magicalSceneComp.CloseBox(isNomal);
            // Clearing this flag lets the again button send another request.
            magicalBoxComp.sendNews = false;
        }
        else
        {
            m_coin.gameObject.SetActive(false);
        }
        // Return passes isClose so the panel closes and the main window reappears only after the
        // cards are gone.
        if (isClose)
        {
            gameObject.SetActive(false);
            magicalBoxComp.m_mainShowWnd.SetActive(true);
        }
    }

    public void SetItemActive()
    {
        cItem.transform.GetChild(curItemIndex).gameObject.SetActive(true);
    }

    /// <summary>
    /// 刷新钻石
    /// </summary>
    public void RefreshDiam()
    {
        // The icon sprite and amount follow the mode: silver with tenUseN for normal, diamond with
        // tenUseR for premium. A short balance adds an extra colour tag before the amount.
        GameObject diam = PublicFunction.FindChildByNameInTager(m_tenUse.gameObject, "diamond");
        if (isNomal)
        {
            diam.GetComponent<UISprite>().spriteName = "Icon_2";
            if (playerProxy.silver >= magicalBoxComp.tenUseN)
            {
                m_tenUse.text = "[b]" + magicalBoxComp.tenUseN.ToString();
            }
            else
            {
                m_tenUse.text = "[b][ff0000]" + magicalBoxComp.tenUseN.ToString();
            }
        }
        else
        {
            diam.GetComponent<UISprite>().spriteName = "Icon_1";
            if (playerProxy.diamond >= magicalBoxComp.tenUseR)
            {
                m_tenUse.text = "[b]" + magicalBoxComp.tenUseR.ToString();
            }
            else
            {
                m_tenUse.text = "[b][ff0000]" + magicalBoxComp.tenUseR.ToString();
            }
        }
        magicalBoxComp.changeReplaceState(m_tenUse, !isNomal);
    }
    #region 点击监听
    void onClickAgain(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.SFX_UI_button_click);
        // A pending draw request blocks repeated clicks until ShowItem clears the flag.
        if (magicalBoxComp.sendNews)
        {
            return;
        }

        //满额限制 不放入背包限制
        if (magicalBoxComp.IsBagFull(10))
        {
            return;
        }

        // Stops the repeating ten-draw tween on the parent component if it is running.
        if (magicalBoxComp.IsInvoking("InvockRepeadTenPlay"))
        {
            magicalBoxComp.CancelInvoke("InvockRepeadTenPlay");
            magicalBoxComp.TenChooseObj.GetComponent<TweenRotation>().enabled = false;
        }

        if (isNomal)
        {
			// Normal mode first checks recruitProxy.SilverTotal, then the player's silver against
			// tenUseN; only when both pass are the cards cleared and request type 2 sent.
			if(magicalBoxComp.recruitProxy.SilverTotal < 10) {
				Game.GetAudioManager().PlayUIAudio(AudioConst.SFX_UI_button_null);
				Facade.Instance.SendNotification(NotificationName.DIALOG_NEW, Game.GetLanguageByKey("Artifact00112"));
			}
		    else if (playerProxy.silver >= magicalBoxComp.tenUseN)
		    {
		        StartCoroutine(ShowItem(false));
		        HeroRecruitProxy.SendReqMagicalBox(2, 0);
		        magicalBoxComp.sendNews = true;
		    }
		    else
		    {
		        Game.GetAudioManager().PlayUIAudio(AudioConst.SFX_UI_button_null);
		       
				ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"),magicalBoxComp.HandleTwoSureNomal,null);
		    }
            
        }
        else
        {
            // Premium mode uses a positive GetBagNum count first, sending flag 1 with no diamond
            // record. Otherwise it checks diamonds against tenUseR and records the spend before
            // sending flag 0.
            if (magicalBoxComp.GetBagNum() > 0 )
            {
                StartCoroutine(ShowItem(false));
                HeroRecruitProxy.SendReqMagicalBox(4, 1);
                magicalBoxComp.sendNews = true;
            }
            else if (playerProxy.diamond >= magicalBoxComp.tenUseR)
            {
                StartCoroutine(ShowItem(false));
                playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_TEN,1,magicalBoxComp.tenUseR,0);
                HeroRecruitProxy.SendReqMagicalBox(4, 0);
                magicalBoxComp.sendNews = true;
            }
            else
            {
				Game.GetAudioManager().PlayUIAudio(AudioConst.SFX_UI_button_null);
				magicalBoxComp.HandleTwoSure(magicalBoxComp.tenUseR);
            }            
        }
        // Runs on every path past the early returns, including refused draws.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    void onClickReturn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.SFX_UI_button_click);
        // Runs hide mode with isClose; the info request and HideBox execute while the coroutine is
        // still pending.
        StartCoroutine(ShowItem(false, true));
        HeroRecruitProxy.SendReqMagicalBoxInfo();
        magicalBoxComp.magicalSceneComp.HideBox(5);

        if (magicalBoxComp.IsInvoking("InvockRepeadTenPlay"))
        {
            magicalBoxComp.CancelInvoke("InvockRepeadTenPlay");
            magicalBoxComp.TenChooseObj.GetComponent<TweenRotation>().enabled = false;
        }
    }

    /// <summary>
    /// 跳过
    /// </summary>
    private void onClickSkip(GameObject obj)
    {
        isSkip = true;
    }
    #endregion

}
