/*
 * Fills one event-shop entry from a shop record: it looks up the item definition, writes the name,
 * price and server-stock labels, and reuses or creates the icon. It then resets every status
 * marker and picks at most one. The sold-out case wins first. Otherwise a VIP level below the
 * requirement beats the per-player limit. Clicking the icon plays a sound and opens the item's
 * tooltip through the VIP proxy.
 */
using UnityEngine;
using SanGuo.Protocol;

public class ActiveShopItem : MonoBehaviour
{
    public UILabel m_tag;
    public UILabel m_name;
    public UILabel m_costNow;
    public UILabel m_costFormal;
    public UILabel m_leftCount;
    public GameObject m_icon;
    public GameObject m_hasNone;
    public GameObject m_hotSale;
    public GameObject m_limitBuy;
    public int itemIndex;

    public void Init(int index, NGTActiveShop data)
    {
        this.itemIndex = index;
        // If the item is not found, the name, price, stock and icon keep whatever an earlier Init
        // wrote, but the markers below are still reset.
        SanGuo.DB.Item item = SanGuo.DB.DBStore.instance.getItem((int)data.itemID);
        if (item != null)
        {
            this.m_name.text = "[b]" + Game.GetLanguageByKey(item.ItemName);
            this.m_costNow.text = "[b]" + data.pricenow;
            this.m_leftCount.text = Game.GetLanguageByKey("ActivityShop00010") + " " + data.servernum;
            // A serverstore of zero means stock is not tracked, so no count is shown and the
            // sold-out branch at 45 can never fire.
            if(data.serverstore ==0)
                this.m_leftCount.text = string.Empty;

            this.ShowIcon(this.m_icon, (int)data.itemID, IconType.ItemIcon);
        }

        // The markers are reset on every call so that a reused entry does not keep the hot,
        // sold-out or limit state of its previous record.
        this.m_tag.gameObject.SetActive(true);
        this.m_tag.text = string.Empty;
        this.m_hasNone.SetActive(false);
        this.m_hotSale.SetActive(false);
        this.m_limitBuy.SetActive(false);
        if (data.hot == 1)
        {
            this.m_hotSale.SetActive(true);
        }
        if (data.serverstore != 0 && data.servernum <= 0)
        {
            this.m_tag.text = Game.GetLanguageByKey("ActivityShop00004");
            this.m_hasNone.SetActive(true);
            this.m_limitBuy.SetActive(false);
        }
        else
        {
            PlayerProxy playerProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            // The VIP requirement is checked before the per-player limit, so an item with both
            // shows only the VIP message until the player qualifies.
            if (playerProxy.vipLevel < data.viplimit)
            {
                this.m_hasNone.SetActive(false);
                this.m_limitBuy.SetActive(true);
                this.m_limitBuy.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00002"), data.viplimit);
            }
            else if (data.perlimitnum != 0)
            {
                this.m_hasNone.SetActive(false);
                this.m_limitBuy.SetActive(true);
                this.m_limitBuy.GetComponent<UILabel>().text = string.Format(Game.GetLanguageByKey("ActivityShop00009"), data.perlimitnum - data.personhadbuy);
                if (data.personhadbuy == data.perlimitnum)
                {
                    this.m_limitBuy.GetComponent<UILabel>().text = Game.GetLanguageByKey("ActivityShop00011");
                }

            }
        }


    }
    void ShowIcon(GameObject iconPar, int heroId, IconType iconType) 
    {
        GameObject icon = null;
        var trans = iconPar.transform;
        bool isHad = false;
        for (int i = 0; i < trans.childCount; i++)
        {
            var childNode = trans.GetChild(i).gameObject;
            if (childNode.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(childNode, heroId, iconType, 10, IconSize.Fine);
                isHad = true;
            }
        }
        if (!isHad)
        {
            // No existing node is passed here, because this parent has no icon yet.
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }
        if (icon != null)
        {

            var boxCollider = icon.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = true;
            }
            var iconTrans = icon.transform;
            // The icon is reparented under the slot, centred, and scaled to 0.87 to fit the entry.
            iconTrans.parent = iconPar.transform;
            iconTrans.localPosition = Vector3.zero;
            iconTrans.localRotation = Quaternion.identity;
            iconTrans.localScale = new Vector3(0.87f, 0.87f, 0.87f);

            UIEventListener.Get(icon).onClick = OnClickRewardIcon;

            icon.name = "IconPrefab(Clone)";

        }
    }
    private void OnClickRewardIcon(GameObject go)//tip
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        if (go.GetComponent<UIIconManager>() != null)
        {
            // A tid of zero carries no item, so no tooltip is opened.
            if (go.GetComponent<UIIconManager>().tid != 0)
            {
                VIPProxy vipProxy = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
                if (vipProxy != null)
                    vipProxy.OpenTipById(go.GetComponent<UIIconManager>().tid);//item id
            }

        }

    }

}
