/*
 * The view of ItemCoinGetWnd (and of the hero fragment panel): the icon, name, description and
 * bag count of the item or coin the player lacks; OnRefresh redraws the last one shown. Its close
 * button closes ItemCoinGetWnd.
 */
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

public class ItemGetWndComponent : MonoBehaviour
{
    public GameObject iconRoot;
    public UILabel nameLabel;
    public UILabel desLabel;
    public UILabel countLabel;
    public GameObject closeBtn;

    /// <summary>
    /// At most one of these is set, because each Show method clears the other. OnRefresh redraws
    /// whichever was shown last, and does nothing after a null was shown.
    /// </summary>
    private Item mItem;
    private Coin mCoin;
    private GameObject mIcon;

    void Start()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (GameObject go) => Game.GetUIManager().CloseWnd(ItemCoinGetWnd.NAME);
        }
    }

    public void ShowItemGetInfo(Item item)
    {
        mItem = item;
        mCoin = null;
        if (item == null)
        {
            // A null item leaves the previous icon and labels on screen, though OnRefresh will no
            // longer redraw them.
            return;
        }
        SetIcon(item.ItemID, IconType.ItemIcon);
        SetText(item.ItemName, item.ItemDes);
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (countLabel != null && bagProxy != null)
        {
            // The count is read from the bag on every call, so OnRefresh after items are bought or
            // used shows the new count. The label keeps its old text when the bag proxy is
            // missing.
            countLabel.text = bagProxy.GetItemCountByID(item.ItemID).ToString();
        }
    }

    public void ShowHeroFragmentWndInfo(Item item)
    {
        ShowItemGetInfo(item);
    }

    public void ShowGetCoinInfo(Coin coin)
    {
        mCoin = coin;
        mItem = null;
        if (coin == null)
        {
            return;
        }
        SetIcon(coin.ID, IconType.CoinIcon);
        SetText(coin.CoinName, coin.ItemDes);
        if (countLabel != null)
        {
            countLabel.text = ErrorCodeWnd.PlayerInfoCoinCount(coin.ID).ToString();
        }
    }

    public void OnRefresh()
    {
        if (mItem != null)
        {
            ShowItemGetInfo(mItem);
        }
        else if (mCoin != null)
        {
            ShowGetCoinInfo(mCoin);
        }
    }

    private void SetIcon(int tid, IconType type)
    {
        if (mIcon != null)
        {
            // The previous icon is destroyed first, so iconRoot never holds more than one. With no
            // iconRoot the old icon is still destroyed and nothing replaces it.
            Destroy(mIcon);
            mIcon = null;
        }
        if (iconRoot != null)
        {
            mIcon = Game.GetResourceManager().GetIconByKey(null, tid, type, 10, IconSize.Fine);
            // The icon is parented under iconRoot and centred on it at local zero.
            mIcon.transform.parent = iconRoot.transform;
            mIcon.transform.localPosition = Vector3.zero;
        }
    }

    private void SetText(string nameKey, string desKey)
    {
        if (nameLabel != null)
        {
            // Both arguments are used as language keys and shown in the current language.
            nameLabel.text = Game.GetLanguageByKey(nameKey);
        }
        if (desLabel != null)
        {
            desLabel.text = Game.GetLanguageByKey(desKey);
        }
    }
}
