/*
 * Shows the result of a single treasure-box draw and handles drawing again or returning. Init
 * records whether the box is normal or rare, clones the item prefab under cItem, shows the
 * remaining draws and calls RefreshDiam for the cost label. onClickAgain chooses how to pay for
 * the next draw and sends the request, then sets magicalBoxComp.sendNews so further clicks are
 * ignored while a request is pending. onClickReturn removes the cloned item, asks for fresh box
 * info and hands the display back to the main window and scene. Init must run before RefreshDiam
 * or onClickAgain, because it sets isNomal and playerProxy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Patterns;
/// <summary>
/// 神器 1体
/// </summary>
public class MagicalBoxOneComp : MonoBehaviour{

    public GameObject m_return;
    public GameObject m_again;
    public UILabel m_oneUse;
    public UILabel m_remainTimes;

    public GameObject cItem;
    public GameObject m_itemPrefab;
    public UILabel m_coin;
    private GameObject m_itemClone;

    //任意真招募令专用
    private GameObject OneChooseObj;
    public MagicalBoxWndComponent magicalBoxComp;


    /// <summary>
    /// True for the normal (silver) box and false for the rare box. It decides the currency on the
    /// cost label and the payment branch in onClickAgain.
    /// </summary>
    private bool isNomal;
    private PlayerProxy playerProxy;

    private bool isHaveVouchers;
    private int VouchersID;

    void Start()
    {
        UIEventListener.Get(m_again.gameObject).onClick = onClickAgain;
        UIEventListener.Get(m_return.gameObject).onClick = onClickReturn;
    }

    /// <summary>
    /// Flies from the left (x = -220) for the normal box or from the right (x = 220) for the rare
    /// box, towards the item cell's position.
    /// </summary>
    public void FlyAni(bool isnomal)
    {
        if (magicalBoxComp != null)
        {
            if (isnomal)
            {
                magicalBoxComp.Fly(new Vector3(-220, -20, 0), cItem.transform.localPosition);
            }
            else
            {
                magicalBoxComp.Fly(new Vector3(220, -20, 0), cItem.transform.localPosition);
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="type"></param>
    /// <param name="itemList"></param>
    public void Init(int type , List<NGTMagicalBoxIdCount> itemList)
    {
        // Remaining draws for the chosen box type, inserted into the localised remaining-draws
        // text.
        int restTime = 0;
        playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (type == (int)(NMagicalBoxType.B_MAGICAL_BOX_NORMAL))
        {
            isNomal = true;
            restTime = magicalBoxComp.recruitProxy.MagicalNomalRemainTime; 
        }
        else
        {
            isNomal = false;
            restTime = magicalBoxComp.recruitProxy.MagicalRareRemainTime;
        }

        m_itemClone = NGUITools.AddChild(cItem, m_itemPrefab);
        m_itemClone.SetActive(true);
        // Only the first entry of itemList is shown, so the list must have at least one element.
        m_itemClone.GetComponent<MagicalBoxItem>().Init(magicalBoxComp, itemList[0].id, itemList[0].count);
        if (isNomal)
        { 
            m_remainTimes.text = string.Format( Game.GetLanguageByKey("Artifact00116"), restTime.ToString()); 
        }
        else
        {
            m_remainTimes.text = string.Format( Game.GetLanguageByKey("Artifact00110"), restTime.ToString()); 
        }
        RefreshDiam();
        // The coin line is shown only for the rare box.
        m_coin.gameObject.SetActive(!isNomal);
        RoleBase rb = DBStore.instance.getRoleBase(179);
        // The cost comes from a RoleBase value that is parsed as an integer, so int.Parse throws
        // if that value is not numeric.
        int cost = int.Parse(rb.Value);
        m_coin.text = "[f9f3c9]" + Game.GetLanguageByKey("Artifact00123") + "  [5ce10f]" + cost;

    }

    public void RefreshDiam()
    {
        GameObject obj = PublicFunction.FindChildByNameInTager(m_oneUse.gameObject, "diamond");
        // Re-reads VouchersID and isHaveVouchers first, because the rare branch below relies on
        // them.
        IsHaveVouchers();

        if (isNomal)
        {
             obj.GetComponent<UISprite>().spriteName = "Icon_2";
             obj.transform.localScale = new Vector3(1f, 1f, 1f);
             if (obj != null)
             {
                 obj.SetActive(true);
             }
             // The normal cost is drawn in red when the player's silver is below oneUseN.
             if (playerProxy.silver >= magicalBoxComp.oneUseN)
             {
                 m_oneUse.text = "[b]" + magicalBoxComp.oneUseN.ToString();
             }
             else
             {
                 m_oneUse.text = "[b][ff0000]" + magicalBoxComp.oneUseN.ToString();
             }            
        }
        else
        {
            // For the rare box, a free draw comes first, then vouchers, then diamonds.
            // onClickAgain follows the same order.
            if (magicalBoxComp.isFreeR == true)
            {
               
                m_oneUse.text = "[b][9bed53]" + Game.GetLanguageByKey("RecruitUI00000018");
                if (obj != null)
                {
                    obj.SetActive(false);
                }
            }
            else
            {
                if (obj != null)
                {
                    obj.SetActive(true);
                }
                if (isHaveVouchers)
                {
                    // With vouchers, the icon is enlarged to 1.3, swapped to the voucher's own
                    // icon and spun once a second. The label shows how many vouchers are held
                    // instead of a price.
                    obj.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
                    OneChooseObj = obj;
                    InvokeRepeating("InvockRepeadOnePlay", 0, 1);
                    SanGuo.DB.Item tmpItem = DBStore.instance.getItem(VouchersID);
                    obj.GetComponent<UISprite>().spriteName = tmpItem.ItemIcon;
                    var playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
                    m_oneUse.text = "[b]" + playerBagProxy.GetItemCountByID(VouchersID).ToString();
                }
                else
                {
                    obj.transform.localScale = new Vector3(1f, 1f, 1f);
                    obj.GetComponent<UISprite>().spriteName = "Icon_1";
                    if (playerProxy.diamond >= magicalBoxComp.oneUseR)
                    {
                        m_oneUse.text = "[b]" + magicalBoxComp.oneUseR.ToString();
                    }
                    else
                    {
                        m_oneUse.text = "[b][ff0000]" + magicalBoxComp.oneUseR.ToString();
                    }  
                }
                
            }
        }
    }

    /// <summary>
    /// Called by InvokeRepeating each second: restarts OneChooseObj's TweenRotation from its start
    /// so it spins again.
    /// </summary>
    private void InvockRepeadOnePlay()
    {
        TweenRotation ani = OneChooseObj.GetComponent<TweenRotation>();
        ani.enabled = true;
        ani.ResetToBeginning();
        ani.PlayForward();
    }
    //是否戴有任意真招募令
    private void IsHaveVouchers()
    {
        PlayerBagProxy tmpPlayerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

        RoleBase rb = DBStore.instance.getRoleBase(222);
        // The voucher item ID comes from a RoleBase value.
        VouchersID = int.Parse(rb.Value);
        isHaveVouchers = false;
        // Sets the flag only; the held count is read separately from PlayerBagProxy when the label
        // is drawn.
        foreach (PlayerBagProxy.PackItem value in tmpPlayerBagProxy.packItems.Values)
        {
            if (value.clientInfo != null && value.clientInfo.ItemID == VouchersID)
            {
                isHaveVouchers = true;
            }
        }
    }



    /// <summary>
    /// 再次抽
    /// </summary>
    /// <param name="obj"></param>
    void onClickAgain(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_OPENING);
        // Ignored while a draw request is pending or when the bag cannot take one more item. These
        // early returns also skip the asset unload at the end.
        if (magicalBoxComp.sendNews)
            return;
        if (magicalBoxComp.IsBagFull(1))
            return;
        // Stops the voucher spin before the window is hidden or the payment changes.
        if (IsInvoking("InvockRepeadOnePlay"))
        {
            CancelInvoke("InvockRepeadOnePlay");
        }

        if (isNomal)
        {
            // A SilverTotal below 1 shows a notification, and no request is sent.
            if (magicalBoxComp.recruitProxy.SilverTotal < 1)
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.UI_WAITING);
                Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("Artifact00112"));
            }
            else if (playerProxy.silver >= magicalBoxComp.oneUseN)
            {
                // Removes the clone found by that name under cItem so the next result starts with
                // an empty cell.
                if (cItem.transform.Find("itemPrefab(Clone)") != null)
                {
                    DestroyImmediate(cItem.transform.Find("itemPrefab(Clone)").gameObject);
                }
                // The second argument is 0 for silver, free and diamond draws and 1 for a voucher
                // draw.
                HeroRecruitProxy.SendReqMagicalBox((int)(NMagicalBoxType.B_MAGICAL_BOX_NORMAL), 0);
                gameObject.SetActive(false);
                magicalBoxComp.sendNews = true;
            }
            else
            {
                Game.GetAudioManager().PlayUIAudio(AudioConst.UI_WAITING);
                //银币不足
                ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("Artifact00113"), magicalBoxComp.HandleTwoSureNomal, null, null);
            }
        }
        else
        {
            if (magicalBoxComp.isFreeR)
            {
               // Clears the free flag before sending, so the free draw is used once.
               magicalBoxComp.isFreeR = false;
               if (cItem.transform.Find("itemPrefab(Clone)") != null)
               {
                   DestroyImmediate(cItem.transform.Find("itemPrefab(Clone)").gameObject);
               }
               HeroRecruitProxy.SendReqMagicalBox((int)(NMagicalBoxType.B_MAGICAL_BOX_BIG), 0);
               gameObject.SetActive(false);
               magicalBoxComp.sendNews = true;
            }
            else
            {
                if (isHaveVouchers)
                {
                    if (cItem.transform.Find("itemPrefab(Clone)") != null)
                    {
                        DestroyImmediate(cItem.transform.Find("itemPrefab(Clone)").gameObject);
                    }
                    magicalBoxComp.sendNews = true;
                    HeroRecruitProxy.SendReqMagicalBox((int)(NMagicalBoxType.B_MAGICAL_BOX_BIG), 1);
                    gameObject.SetActive(false);
                }
                else
                {
                    //钻石够吗
                    if (playerProxy.diamond >= magicalBoxComp.oneUseR)
                    {
                        if (cItem.transform.Find("itemPrefab(Clone)") != null)
                        {
                            DestroyImmediate(cItem.transform.Find("itemPrefab(Clone)").gameObject);
                        }
                        // Records the diamond spend for a single magical-box draw before the
                        // request is sent.
                        playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.MAGICALBOX_ONE, 1, magicalBoxComp.oneUseR); 
                        magicalBoxComp.sendNews = true;
                        HeroRecruitProxy.SendReqMagicalBox((int)(NMagicalBoxType.B_MAGICAL_BOX_BIG), 0);
                        gameObject.SetActive(false);
                    }
                    else
                    {
                        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_WAITING);
                        //弹框确定提示  钻石不足
                        magicalBoxComp.HandleTwoSure(magicalBoxComp.oneUseR);
                    }
                }
            }
        }
        // Runs after every path that passes the two early returns, whether or not a request was
        // sent.
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }



    /// <summary>
    /// 返回
    /// </summary>
    /// <param name="obj"></param>
    void onClickReturn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.UI_OPENING);
        if (cItem.transform.Find("itemPrefab(Clone)") != null)
        {
            DestroyImmediate(cItem.transform.Find("itemPrefab(Clone)").gameObject);
        }
        // Requests fresh box info before returning to the main window, so the main view can show
        // current counts.
        HeroRecruitProxy.SendReqMagicalBoxInfo();
        gameObject.SetActive(false);
        magicalBoxComp.m_mainShowWnd.SetActive(true);
        // Type 5 falls into the default case of HideBox, which shows both boxes and plays
        // WeaponIdle.
        magicalBoxComp.magicalSceneComp.HideBox(5);
        if (IsInvoking("InvockRepeadOnePlay"))
        {
            CancelInvoke("InvockRepeadOnePlay");
        }
    }
}
