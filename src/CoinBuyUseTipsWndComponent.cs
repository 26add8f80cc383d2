/*
 * One panel of the coin tips pop-up (CoinBuyUseTipsWnd): the item-coin panel or the gold-buy
 * panel. Show fills it for a coin; ReFresh redraws the player's balance from the base info; the
 * item-coin panel's held count is the bag count of the coin's item; RefreshBuy and RefreshUse
 * count the purchases and uses answered while the panel is up.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class CoinBuyUseTipsWndComponent : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel desLabel;
    public UILabel countLabel;
    public UILabel buyCountLabel;
    public UILabel useCountLabel;

    private Coin mCoin;
    private PlayerBaseInfo mBaseInfo;
    private int mBuyCount;
    private int mUseCount;

    public void Show(Coin coin)
    {
        mCoin = coin;
        mBuyCount = 0;
        mUseCount = 0;
        if (coin == null)
        {
            return;
        }
        if (nameLabel != null)
        {
            nameLabel.text = Game.GetLanguageByKey(coin.CoinName);
        }
        if (desLabel != null)
        {
            desLabel.text = Game.GetLanguageByKey(coin.ItemDes);
        }
        RefreshCount();
        RefreshTimes();
    }

    public void ReFresh(PlayerBaseInfo info)
    {
        mBaseInfo = info;
        RefreshCount();
    }

    public void RefreshBuy(NGAckBuyConsumable msg)
    {
        mBuyCount++;
        RefreshCount();
        RefreshTimes();
    }

    public void RefreshUse()
    {
        mUseCount++;
        RefreshCount();
        RefreshTimes();
    }

    private void RefreshCount()
    {
        if (countLabel == null || mCoin == null)
        {
            return;
        }
        if (mCoin.ID == 2)
        {
            countLabel.text = mBaseInfo != null ? mBaseInfo.silver.ToString() : "0";
            return;
        }
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        int held = bagProxy != null ? bagProxy.GetItemCountByID(mCoin.OneCoinItemID) : 0;
        countLabel.text = held.ToString();
    }

    private void RefreshTimes()
    {
        if (buyCountLabel != null)
        {
            buyCountLabel.text = mBuyCount.ToString();
        }
        if (useCountLabel != null)
        {
            useCountLabel.text = mUseCount.ToString();
        }
    }
}
