/*
 * The top window for short messages: float tips (ErrorCodeWndCmd, SHOW), the server's refusals
 * (NotifyTypes.ErrorCodeHandle) and the flight of gained items and coins into the bag
 * (ITEMCOINCOLLCET) are forwarded to its component. Its static
 * helpers are what the other windows call before spending: the player's attribute, coin and bag
 * checks (a failed check tells the player unless asked to stay silent) and the yes/no
 * confirmation, which VIPProxy holds and PlayerTIPConfirmationWnd shows.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using SanGuo.DB;

public class ErrorCodeWnd : BaseWnd
{
    public static string NAME = "ErrorCodeWnd";

    /// <summary>
    /// Float tip; the body is the text to show.
    /// </summary>
    public const int ErrorCodeWndCmd = 1114117;
    public const int SHOW = ErrorCodeWndCmd;
    /// <summary>
    /// Items flying into the bag; the body is an ItemCoinCollect.
    /// </summary>
    public const int ITEMCOINCOLLCET = 1114119;

    /// <summary>
    /// Text of a failed check: "not enough".
    /// </summary>
    private const string NotEnoughKey = "BagUIName00000007";

    public delegate void Callback();
    public delegate void Callbackhook(bool hook);
    public delegate void ItemCoinCollectdelegate(ItemCoinCollect itemCoinCollect);

    /// <summary>
    /// A gain shown in the middle of the flight (a hero card first) is kept here to be played on.
    /// </summary>
    public static ItemCoinCollectdelegate OnClickPurpleHeroListener;
    public static ItemCoinCollect OnClickPurpleHeroListenerData;

    public enum POSANCHOR
    {
        LEFT,
        RIGHT
    }

    public enum GoldCoinStatus
    {
        WLQ = 0
    }

    public enum CoinType
    {
        GOLD = 1
    }

    public static class COLLECTTYPE
    {
        public const int ITEM = 0;
    }

    public class ItemCoinCollectInfo
    {
        /// <summary>
        /// 0 item, 1 coin.
        /// </summary>
        public int type;
        public uint tid;
        public int count;
        public Vector3 pos;
        public Vector3 localScale = Vector3.one;
    }

    public class ItemCoinCollect
    {
        public delegate void PlayEndCallBack();

        public List<ItemCoinCollectInfo> collects = new List<ItemCoinCollectInfo>();
        public POSANCHOR bagAnchor = POSANCHOR.RIGHT;
        public bool useItemPos = false;
        public bool playItemScale = true;
        public PlayEndCallBack playEndCallBack;
    }

    public class ItemCoinGetInfo
    {
        public bool isItem;
        public Item item;
        public Coin coin;
    }

    private ErrorCodeWndComponent mErrorCodeWndComp;
    private List<int> mListNotification = new List<int>()
    {
        ErrorCodeWndCmd,
        ITEMCOINCOLLCET,
        NotifyTypes.ErrorCodeHandle,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        if (mErrorCodeWndComp == null)
        {
            return;
        }
        if (notification.ID == ErrorCodeWndCmd)
        {
            if (notification.Body != null)
            {
                mErrorCodeWndComp.ShowPopText(notification.Body.ToString());
            }
        }
        else if (notification.ID == NotifyTypes.ErrorCodeHandle)
        {
            // A server refusal (NetManager sends every nonzero result code): a code the Errorcode
            // table lists shows its description, language key "Des0x" and the code in hex.
            int code = (int)notification.Body;
            if (DBStore.instance.ErrorcodeDic().ContainsKey(code))
            {
                mErrorCodeWndComp.ShowPopText(Game.GetLanguageByKey(string.Format("Des0x{0:X}", code)));
            }
        }
        else if (notification.ID == ITEMCOINCOLLCET)
        {
            ItemCoinCollect collect = notification.Body as ItemCoinCollect;
            if (collect != null)
            {
                mErrorCodeWndComp.ShowItemCoinCollect(collect);
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mErrorCodeWndComp = WndRootGameobject.GetComponent<ErrorCodeWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
        mErrorCodeWndComp = null;
    }

    public void ClearTipsText()
    {
        if (mErrorCodeWndComp != null)
        {
            mErrorCodeWndComp.ClearTipsText();
        }
    }

    private static void ShowNotEnough()
    {
        Facade.Instance.SendNotification(ErrorCodeWndCmd, Game.GetLanguageByKey(NotEnoughKey));
    }

    private static int GetRoleAttr(PlayerProxy.RoleAttrType type)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy == null || playerProxy.playerBaseInfo == null)
        {
            return 0;
        }
        PlayerBaseInfo info = playerProxy.playerBaseInfo;
        switch (type)
        {
            case PlayerProxy.RoleAttrType.RA_GOLD: return info.silver;
            case PlayerProxy.RoleAttrType.RA_DIAMOND: return info.diamond;
            case PlayerProxy.RoleAttrType.RA_AP: return info.power;
            case PlayerProxy.RoleAttrType.RA_STAMINA: return info.stamina;
            case PlayerProxy.RoleAttrType.RA_GONG: return info.gong;
            case PlayerProxy.RoleAttrType.RA_HONOUR: return info.honour;
            case PlayerProxy.RoleAttrType.RA_JADE: return info.jade;
            case PlayerProxy.RoleAttrType.RA_EXPLOIT: return info.exploit;
            case PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE: return info.nationContribute;
            case PlayerProxy.RoleAttrType.RA_EQUIPBENEDICTION: return info.dwEquipBenediction;
            case PlayerProxy.RoleAttrType.RA_LEVEL: return info.level;
            case PlayerProxy.RoleAttrType.RA_VIP_LEVEL: return info.vipLevel;
        }
        return 0;
    }

    /// <summary>
    /// True when the player has at least count of the attribute; otherwise the player is told,
    /// unless silent (used where only a label is coloured).
    /// </summary>
    public static bool PlayerInfoCheck(PlayerProxy.RoleAttrType type, int count, bool silent = false)
    {
        if (GetRoleAttr(type) >= count)
        {
            return true;
        }
        if (!silent)
        {
            ShowNotEnough();
        }
        return false;
    }

    public static int PlayerInfoCoinCount(int coinId)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy == null)
        {
            return 0;
        }
        return (int)playerProxy.RoleAttr(coinId);
    }

    /// <summary>
    /// True when the player has at least count of the coin; otherwise the player is told, and with
    /// show the coin's ways to get it are opened.
    /// </summary>
    public static bool PlayerInfoCoin(int coinId, int count, bool show = false)
    {
        if (PlayerInfoCoinCount(coinId) >= count)
        {
            return true;
        }
        ShowNotEnough();
        if (show)
        {
            Coin coin = DBStore.instance.getCoin(coinId);
            if (coin != null)
            {
                ItemCoinGetInfo info = new ItemCoinGetInfo();
                info.isItem = false;
                info.coin = coin;
                Game.GetUIManager().OpenWnd(ItemCoinGetWnd.NAME, true, true, info, EUILayer.MaxLayer);
            }
        }
        return false;
    }

    /// <summary>
    /// Silent bag check; hero fragments count too (a star's fragments).
    /// </summary>
    public static bool playerBagCheckJudge(int itemId, int count)
    {
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (bagProxy == null)
        {
            return false;
        }
        return bagProxy.GetItemNum((uint)itemId) >= count;
    }

    /// <summary>
    /// Bag check that tells the player and opens the item's ways to get it when it fails.
    /// </summary>
    public static bool PlayerBagCheck(int itemId, int count)
    {
        if (playerBagCheckJudge(itemId, count))
        {
            return true;
        }
        ShowNotEnough();
        ShowItemGetTips(itemId);
        return false;
    }

    /// <summary>
    /// Opens the ways to get an item (or a hero fragment) that the player lacks.
    /// </summary>
    public static void ItemAndHeroFragGet(int itemId, int count)
    {
        ShowItemGetTips(itemId);
    }

    public static void ShowItemGetTips(int itemId)
    {
        Item item = DBStore.instance.getItem(itemId);
        if (item == null)
        {
            return;
        }
        ItemCoinGetInfo info = new ItemCoinGetInfo();
        info.isItem = true;
        info.item = item;
        Game.GetUIManager().OpenWnd(ItemCoinGetWnd.NAME, true, true, info, EUILayer.MaxLayer);
    }

    private static string GetConfirmationTitle()
    {
        return string.Empty;
    }

    public static void OpenSecondaryConfirmation(string text, Callback yesClick = null, bool bol = true, int lesstime = 0, string yesText = null, string noText = null)
    {
        VIPProxy.OpenSecondaryConfirmation(GetConfirmationTitle(), text, yesClick, null, bol, lesstime, yesText, noText);
    }

    public static void OpenSecondaryConfirmation(string text, Callback yesClick, Callback NoClick, string yesText = null, string noText = null)
    {
        VIPProxy.OpenSecondaryConfirmation(GetConfirmationTitle(), text, yesClick, NoClick, true, 0, yesText, noText);
    }

    public static void OpenSecondaryConfirmationhook(string text, Callbackhook yesClick, Callbackhook NoClick = null, bool bol = true, int lesstime = 0, bool hook = true)
    {
        VIPProxy.OpenSecondaryConfirmation(GetConfirmationTitle(), text, yesClick, NoClick, bol, lesstime, hook);
    }

    public static void OpenConsumConfirmation(TipsConsumWnd.TipsConsumData data, Callback yesClick, Callback NoClick = null, string yesText = null, string noText = null)
    {
        VIPProxy.OpenConsumConfirmation(data, yesClick, NoClick, yesText, noText);
    }

    public static void OpenOneConsumConfirmation(TipsConsumWnd.TipsConsumData data, Callback yesClick)
    {
        VIPProxy.OpenOneConsumConfirmation(data, yesClick);
    }
}
