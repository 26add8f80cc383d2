/*
 * Drives a reusable purchase dialog for one activity-shop entry. Init fills it from an
 * NGTActiveShop record: it picks one of two layouts, builds the item description, counts how many
 * the player owns, and disables the buy button when the entry is sold out, the VIP level is too
 * low or the per-person limit is used up. The quantity lives in ChooseUseNum, and the minus, plus
 * and max handlers change it. Each handler then calls RefreshBuyCount, which redraws the cost and
 * button states and stores the remaining per-person allowance in limitCount. Buying rechecks
 * diamonds and then sends the purchase request.
 */
using UnityEngine;
using SanGuo.DB;
using SanGuo.Protocol;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

/// <summary>
/// 物品商店购买界面
/// </summary>
public class ActiveShopBuyWnd : MonoBehaviour {
    public GameObject m_close;                // 关闭按钮
    public GameObject m_sureBuy;              // 购买按钮
    public UILabel m_name;                    // 物品名称
    public GameObject m_icon;
    public UILabel m_myHave;                  // 物品拥有数量
    public UILabel m_useExp;                  // 总花费
    public UILabel m_des;                     // 物品描述
    public UISprite m_Bg;                     // 背景
    public GameObject m_bottom;               // 花费部分的父节点
    public GameObject m_addObj;              // 加减按钮
    public GameObject m_App;                 // 减少按钮
    public GameObject m_Add;                 // 增加按钮
    public GameObject m_Max;                 // 最大数量按钮
    public UILabel m_buyCountLabel;          // 购买数量
    private uint allCount = 0;      // 总数量
    private NGTActiveShop expData;

    /// <summary>
    /// The handlers keep this at 1 or above, and Init resets it to 1.
    /// </summary>
    private int ChooseUseNum;             //可以购买物品的数量
    /// <summary>
    /// A value of 0 means either not yet worked out or no per-person cap; onAddBtn and onMaxBtn
    /// treat 0 as no cap.
    /// </summary>
    private int limitCount = 0;           //限购物品的返回数量

    public ActiveShopWndComponent activeShopWndComponent = null;

    void Start()
    {
        UIEventListener.Get(m_sureBuy).onClick = this.onClickBuy;
        UIEventListener.Get(m_close).onClick = this.onClickClose;
        UIEventListener.Get(m_App).onClick = this.onAppBtn;
        UIEventListener.Get(m_Add).onClick = this.onAddBtn;
        UIEventListener.Get(m_Max).onClick = this.onMaxBtn;
    }

    public void Init(NGTActiveShop data)
    {
        // Closing only hides the dialog, so state from the previous entry is cleared here before
        // RefreshBuyCount works out limitCount again.
        limitCount = 0;
        ChooseUseNum = 1;
        expData = data;
        allCount = data.servernum;

        // Since servernum is unsigned, this holds whenever servernum is above zero or serverstore
        // is non-zero. In that case the quantity controls are hidden on a 480-high background;
        // otherwise they are shown on a 510-high background and the parts below are moved lower.
        if (data.servernum > 0 || (data.serverstore != 0 && data.servernum <= 0))
        {
            m_addObj.SetActive(false);
            m_Bg.SetDimensions(360, 480);
            m_sureBuy.transform.localPosition = new Vector3(0, -150, 0);
            m_useExp.transform.localPosition = new Vector3(0, -104, 0);
            m_bottom.transform.localPosition = new Vector3(0, -190, 0);
        }
        else
        {
            m_addObj.SetActive(true);
            m_Bg.SetDimensions(360, 510);
            m_sureBuy.transform.localPosition = new Vector3(0, -188, 0);
            m_useExp.transform.localPosition = new Vector3(0, -145, 0);
            m_bottom.transform.localPosition = new Vector3(0, -226, 0);
        }

        RefreshBuyCount();

        Item iteminfo = DBStore.instance.getItem((int)data.itemID);

        if (iteminfo != null)
        {
            m_name.text = "[b]" + Game.GetLanguageByKey(iteminfo.ItemName);
			m_des.text = Game.GetLanguageByKey(iteminfo.ItemDes);

			// Type 4 formats the combine count and the CombineResult hero's name, 5 a gem's
			// property name and first value, and 6 a mount equipment's first property. Any other
			// type formats ItemDes with ItemEffectValue. For 5 and 6, the plain ItemDes set above
			// stays if no record is found.
			if(iteminfo.ItemType == 4)
			{			
				m_des.text = string.Format( "[b]"+Game.GetLanguageByKey("BagUIName00000018"), iteminfo.CombineCount, Game.GetLanguageByKey(DBStore.instance.getHero(iteminfo.CombineResult).NameID) );
			}
			else if(iteminfo.ItemType == 5)
			{
				SanGuo.DB.Gem gem = DBStore.instance.getGem(iteminfo.ItemID);
				
				if(gem != null)
				{
                    string typeName = CommonDefine.PropertyType(gem.PropID).name;
                    string value = gem.PropValue[0].count.ToString();
					
                    m_des.text = string.Format(Game.GetLanguageByKey(iteminfo.ItemDes), Game.GetLanguageByKey(typeName) + " +" + value);
				}
			}
            else if (iteminfo.ItemType == 6)
            {
                MountsEquip tMountsEquip = DBStore.instance.getMountsEquip(iteminfo.ItemID);
                
                if (tMountsEquip != null)
                {
                    MountsEquip mountsEquip = DBStore.instance.getMountsEquip(iteminfo.ItemID);

                    if (mountsEquip != null && mountsEquip.Prop.Count > 0)
                    {
                        string typeName = CommonDefine.PropertyType(mountsEquip.Prop[0].id).name;

                        m_des.text = string.Format(Game.GetLanguageByKey(iteminfo.ItemDes), Game.GetLanguageByKey(typeName) + " +" + mountsEquip.Prop[0].count);
                    }
                }

				
			}
			else
			{
				m_des.text = string.Format( "[b]"+ Game.GetLanguageByKey(iteminfo.ItemDes), iteminfo.ItemEffectValue);
			}
			
			//判断是否是体力包，如果是显示描述1
			if(data.itemID == 40000009 || data.itemID == 40000010 || data.itemID == 40000011)
			{				
				m_des.text = string.Format("{0}\n\n{1}", m_des.text, Game.GetLanguageByKey(iteminfo.ItemDes1) );
			}			

            ShowIcon(m_icon, iteminfo.ItemID, IconType.ItemIcon, 0);

			//计算拥有的数量
			uint haveCount = 0;
            PlayerBagProxy tPlayerBagPro = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
			// Bag items are searched first, then hero fragments, and a match in the second loop
			// overwrites the first; 0 is shown when neither holds the item.
			foreach( PlayerBagProxy.PackItem tPackItem in tPlayerBagPro.packItems.Values)
			{
				if( tPackItem.serverInfo.tid == data.itemID)
				{
					haveCount = tPackItem.serverInfo.count;
					break;
				}
			}
			
			foreach( PlayerBagProxy.HeroPackItem tHeroPackItem in tPlayerBagPro.heroFragmentItems.Values)
			{
				if( tHeroPackItem.serverInfo.tid == data.itemID)
				{
					haveCount = tHeroPackItem.serverInfo.count;
					break;
				}
			}
			
            m_myHave.text = Game.GetLanguageByKey("BagUIName00000013")+ " "+ haveCount;
        }

        // The button is first restored to its active look, because an earlier Init may have
        // disabled it; the branches below disable it again where needed.
        m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(1, 1, 1);
        m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(157.0f / 255.0f, 167.0f / 255.0f, 7.0f / 255.0f);
        m_sureBuy.GetComponent<BoxCollider>().enabled = true;
        m_sureBuy.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("ActivityShop00005");

        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Only the first matching reason applies: sold out, then VIP level below viplimit, then
        // per-person limit used up.
        if (data.serverstore != 0 && data.servernum <= 0)
        {
            m_sureBuy.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("ActivityShop00004");
            m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
            m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(123.0f / 255.0f, 123.0f / 255.0f, 123.0f / 255.0f);
            m_sureBuy.GetComponent<BoxCollider>().enabled = false;
        }
        else if (playerPro.vipLevel < data.viplimit)
        {
            m_sureBuy.GetComponentInChildren<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00002"), data.viplimit);
            m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
            m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(123.0f / 255.0f, 123.0f / 255.0f, 123.0f / 255.0f);
            m_sureBuy.GetComponent<BoxCollider>().enabled = false;
        }
        else if (data.perlimitnum != 0 && data.perlimitnum <= data.personhadbuy)
        {
            uint leftNum = 0;
            // This branch runs only when personhadbuy is at least perlimitnum, and the guard keeps
            // the unsigned subtraction from wrapping. With limit 5 and 5 bought, the text becomes
            // ActivityShop00011.
            if (data.perlimitnum >= data.personhadbuy)
            {
                leftNum = data.perlimitnum - data.personhadbuy;
            }
            else
            {
                leftNum = 0;
            }
            m_sureBuy.GetComponentInChildren<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00009"), leftNum);
            if (data.personhadbuy == data.perlimitnum)
            {
                m_sureBuy.GetComponentInChildren<UILabel>().text = Game.GetLanguageByKey("ActivityShop00011");
            }
            m_sureBuy.GetComponentInChildren<UISprite>().color = new Color(0, 0, 0);
            m_sureBuy.GetComponentInChildren<UILabel>().effectColor = new Color(123.0f / 255.0f, 123.0f / 255.0f, 123.0f / 255.0f);
            m_sureBuy.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Redraws the quantity and total cost and sets which of the minus, plus and max buttons
    /// respond; it runs after every quantity change.
    /// </summary>
    private void RefreshBuyCount()
    {
        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        m_buyCountLabel.text = string.Format("[b]{0}", ChooseUseNum.ToString());
        // Example: pricenow 60 and ChooseUseNum 3 give 180, drawn in red if the player has fewer
        // diamonds.
        int totalComsume = (int)expData.pricenow*ChooseUseNum;

        if (playerPro.playerBaseInfo.diamond < totalComsume)
        {
            m_useExp.text = "[-][b][ff0000]" + (totalComsume);
        }
        else
        {
            m_useExp.text = "[b]" + (totalComsume);
        }

        if (ChooseUseNum > 1)
        {
            RecyclingProxy.SetAddAndAppBtn(m_App, true);
        }
        else
            RecyclingProxy.SetAddAndAppBtn(m_App, false);

        // Plus and max depend only on affording one unit, not one more at the current quantity;
        // onClickBuy checks the full total.
        if (playerPro.playerBaseInfo.diamond < (int)expData.pricenow)
        {
            RecyclingProxy.SetAddAndAppBtn(m_Add, false);
            RecyclingProxy.SetAddAndAppBtn(m_Max, false);
        }
        else
        {
            RecyclingProxy.SetAddAndAppBtn(m_Add, true);
            RecyclingProxy.SetAddAndAppBtn(m_Max, true);
        }


        // While limitCount is 0, the sold-out, VIP and per-person tests run on every refresh. Once
        // an allowance is stored, later refreshes only compare the quantity with it.
        if (limitCount == 0)
        {
            if (expData.serverstore != 0 && expData.servernum <= 0)
            {
                // Returning here keeps the affordability states set above; Init has already hidden
                // the quantity controls in this case.
                return;
            }
            else if (playerPro.vipLevel >= expData.viplimit)
            {
                if (expData.perlimitnum != 0)
                {
                    if (expData.personhadbuy == expData.perlimitnum)
                    {
                        RecyclingProxy.SetAddAndAppBtn(m_Add, false);
                        RecyclingProxy.SetAddAndAppBtn(m_Max, false);
                    }
                    else
                    {
                        // Example: perlimitnum 5 and personhadbuy 2 store 3, so plus and max stop
                        // at 3.
                        limitCount = (int)(expData.perlimitnum - expData.personhadbuy);
                    }
                }
            }
            else
            {
                RecyclingProxy.SetAddAndAppBtn(m_Add, false);
                RecyclingProxy.SetAddAndAppBtn(m_Max, false);
            }

        }
        else if (ChooseUseNum == limitCount)
        {
            RecyclingProxy.SetAddAndAppBtn(m_Add, false);
            RecyclingProxy.SetAddAndAppBtn(m_Max, false);
        }
    }

    private void onAppBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ChooseUseNum--;
        if (ChooseUseNum < 1)
        {
            ChooseUseNum = 1;
        }

        RefreshBuyCount();
    }

    /// <summary>
    /// With no stored allowance nothing here caps the count; only the refresh rules disable the
    /// plus button.
    /// </summary>
    private void onAddBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ChooseUseNum++;
        if (limitCount != 0 && ChooseUseNum > limitCount)
        {
            ChooseUseNum = limitCount;
        }

        RefreshBuyCount();
    }

    /// <summary>
    /// Sets the quantity to the smallest of the RoleBase 240 cap, the number of units the diamonds
    /// cover, and the stored allowance when there is one.
    /// </summary>
    private void onMaxBtn(GameObject obj)
    {
        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        Game.GetAudioManager().PlayUIAudio(1001);

        RoleBase roleBase = DBStore.instance.getRoleBase(240);
        int vipLimit = System.Int32.Parse(roleBase.Value);  /**一个人一次最多购买的数量的上限**/

        //根据钻石确定可以购买的最大值
        int ran = playerPro.playerBaseInfo.diamond / (int)expData.pricenow;

        if (limitCount != 0)
        {
            ChooseUseNum = Mathf.Min(new[] { vipLimit, ran, limitCount });
        }
        else
        {
            ChooseUseNum = Mathf.Min(vipLimit, ran);
        }
        // A result of 0, as when the diamonds cannot cover one unit, resets the quantity to 1 and
        // then redraws it with RefreshBuyCount.
        if (ChooseUseNum != 0)
        {
            RefreshBuyCount();
        }
        else
        {
            ChooseUseNum = 1;
            RefreshBuyCount();
        }
    }

    /// <summary>
    /// If the full cost exceeds the diamonds, notification 1114117 carries the ErrorDes1 text and
    /// no request is sent. Otherwise the quantity is stored on activeShopWndComponent before the
    /// request goes out.
    /// </summary>
    private void onClickBuy(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        PlayerProxy playerPro = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int totalConsume = (int)expData.pricenow*ChooseUseNum;

        if (totalConsume > playerPro.playerBaseInfo.diamond)
        {
            Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("ErrorDes1"));
            
            return;
        }
        activeShopWndComponent.buyCount = ChooseUseNum;
        ActiveShopProxy.SendReqShoping(expData.itemID, (uint)ChooseUseNum);
    }

    private void onClickClose(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Deactivating rather than destroying lets the same dialog be shown again and refilled by
        // Init.
        this.gameObject.SetActive(false);
    }

    //显示icon
    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
    {
        // Any child named IconPrefab(Clone) is passed to GetIconByKey, or null when there is none.
        // The returned object is then parented under iconPar with a reset local transform and an
        // enabled collider; if several such children exist, the last result is kept.
        GameObject iconGo = null;
        Transform tran = iconPar.transform;
        bool isHaveIcon = false;
        for (int i = 0; i < tran.childCount; i++)
        {
            GameObject go = tran.GetChild(i).gameObject;
            if (go.name == "IconPrefab(Clone)")
            {
                iconGo = Game.GetResourceManager().GetIconByKey(go, heroId, iconType, 20, IconSize.Fine);
                isHaveIcon = true;
            }
        }
        if (!isHaveIcon)
        {
            iconGo = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 20, IconSize.Fine);
        }

        if (iconGo != null)
        {
            BoxCollider bc = iconGo.GetComponent<BoxCollider>();
            if (bc != null)
            {
                bc.enabled = true;
            }

            Transform t = iconGo.transform;
            t.parent = iconPar.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = new Vector3(1, 1, 1);
            // Giving it this name lets a later call find the object in the child loop and pass it
            // back to GetIconByKey.
            iconGo.name = "IconPrefab(Clone)";
        }
    }
}
