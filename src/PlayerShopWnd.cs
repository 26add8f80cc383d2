/*
 * Handles main shop replies like the other shop windows and also holds static helpers.
 * AddPanelBoxPosEffect slides a panel with an NGUI tween and records it in BoxPosEffectObj. The
 * AddColourWithLabel overloads wrap text in an NGUI colour tag picked by item quality or a given
 * tier. The first AddPanelBoxPosEffect overload and MoveFin share the static updateItemCallback:
 * the tween's finish message goes to a method named MoveFin on the receiver, and this MoveFin runs
 * the stored callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerShopWnd : BaseWnd
{
    public class ShopDatas
    {
        public TPackItem serverInfo;
        public Shopitem clientInfo;
    }

    public static string NAME = "PlayerShopWnd";

    public bool mLogSign = false;
    public static int mTypeSign = 0;
    public static FlyCallback updateItemCallback;
    public delegate void FlyCallback();

    private HRSceneShopWndComponent mMainSceneWndComp;

    /// <summary>
    /// Same four ids, mapped to the same component calls, as the activity and legion shops.
    /// </summary>
    List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckGetShopList, (int)NET_ID_DEFINE.ID.AckShopDataGet, (int)NET_ID_DEFINE.ID.AckRefreshShopList,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        // Fetched again here since a reply may arrive while the field is still null.
        if (mMainSceneWndComp == null)
        {
            Debug.LogWarning("没有找到HRSceneShopWndComponent物体，正在尝试重新查找");
            mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopWndComponent>();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetShopList)
        {
            mMainSceneWndComp.EndInitData();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckShopDataGet)
        {
            MallProxy mMallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (mMallProxy == null)
            {
                return;
            }
            ErrorCodeWnd.ItemCoinCollect fun = new ErrorCodeWnd.ItemCoinCollect();
            ErrorCodeWnd.ItemCoinCollectInfo ff = new ErrorCodeWnd.ItemCoinCollectInfo();
            fun.collects.Clear();

            ff.tid = (uint)mMallProxy.BuyIDRet;
            ff.type = 0;
            ff.pos = MallProxy.SendShopingFragobj.transform.position;
            ff.localScale = new Vector3(0.9f, 0.9f, 1f);
            ff.count = mMallProxy.BuyNumRet;
            fun.collects.Add(ff);
            fun.useItemPos = true;
            fun.playItemScale = false;
            fun.bagAnchor = MallProxy.SendShopingFragect;
            // The fly-out is sent as notification 1114119 with the component's buy handler as its
            // end callback; SendShopingFragobj must be set beforehand.
            fun.playEndCallBack = ReturnOnClickBuyBack;

            SendNotification(1114119, fun);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRefreshShopList)
        {
            mMainSceneWndComp.ReturnOnClickRefreshBack();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            mMainSceneWndComp.RefreshGolds();
        }
    }

    void ReturnOnClickBuyBack()
    {
        mMainSceneWndComp.ReturnOnClickBuyBack();
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {

    }

    /// <summary>
    /// The panel from the latest AddPanelBoxPosEffect call, overwritten by each overload.
    /// </summary>
    public static GameObject BoxPosEffectObj;
    /// <summary>
    /// Snaps the panel to local (0, 200, z), keeping its current z, and tweens it to (0, 190, z)
    /// over 0.1 s. On finish NGUI sends MoveFin to main, so back runs only if main routes that
    /// message to it. A null scene changes nothing, including the statics.
    /// </summary>
    public static void AddPanelBoxPosEffect(GameObject scene, FlyCallback back, GameObject main )
    {
        if (scene != null)
        {
            BoxPosEffectObj = scene;
            updateItemCallback = back;


            Vector3 from = new Vector3(0, 200, scene.transform.localPosition.z);
            Vector3 to = new Vector3(0, 190, scene.transform.localPosition.z);
            scene.gameObject.transform.localPosition = from;
            TweenPosition twp = TweenPosition.Begin(scene.gameObject, 0.1f, to);
            // From, to and style are set again because Begin may reuse an existing tweener; this
            // way it starts from the snapped position and plays once.
            if (twp != null)
            {
                twp.from = from;
                twp.to = to;
                twp.style = UITweener.Style.Once;
                twp.delay = 0.0f;
                twp.eventReceiver = main;
                twp.callWhenFinished = "MoveFin"; //看脚本里面是否有此方法，没有的话，不执行
            }
        }
    }

    /// <summary>
    /// Same slide without a receiver or callback; updateItemCallback keeps its previous value.
    /// </summary>
    public static void AddPanelBoxPosEffect(GameObject scene)
    {
        if (scene != null)
        {
            BoxPosEffectObj = scene;


            Vector3 from = new Vector3(0, 200, scene.transform.localPosition.z);
            Vector3 to = new Vector3(0, 190, scene.transform.localPosition.z);
            scene.gameObject.transform.localPosition = from;
            TweenPosition twp = TweenPosition.Begin(scene.gameObject, 0.1f, to);
            if (twp != null)
            {
                twp.from = from;
                twp.to = to;
                twp.style = UITweener.Style.Once;
                twp.delay = 0.0f;
            }
        }
    }

    /// <summary>
    /// Caller-given start and end, 0.3 s, and ignoreTimeScale false so the slide follows
    /// Time.timeScale and halts while it is zero.
    /// </summary>
    public static void AddPanelBoxPosEffect(GameObject scene, Vector3 vec1, Vector3 vec2)
    {
        if (scene != null)
        {
            BoxPosEffectObj = scene;


            Vector3 from = vec1;
            Vector3 to = vec2;
            scene.gameObject.transform.localPosition = from;
            TweenPosition twp = TweenPosition.Begin(scene.gameObject, 0.3f, to);
            if (twp != null)
            {
                twp.from = from;
                twp.to = to;
                twp.style = UITweener.Style.Once;
                twp.delay = 0.0f;
                twp.ignoreTimeScale = false;
            }
        }
    }

    /// <summary>
    /// Runs the callback last stored by the first overload whatever panel finished, and throws if
    /// none was stored.
    /// </summary>
    public static void MoveFin()
    {
        updateItemCallback();
    }

    /// <summary>
    /// Looks the id up in ItemDic, then EquipDic, then HeroDic; the first table that holds it
    /// decides, and its colour plus one picks the tag, so 0 means not found. Example: an equip with
    /// Colour 3 gives 4, and "Sword" becomes "[9100ff]Sword[-]".
    /// </summary>
    public static void AddColourWithLabel(UILabel lab, int Itemid)
    {
        int enumvalue = 0;
        if ( DBStore.instance.ItemDic().ContainsKey(Itemid))
        {
            enumvalue = DBStore.instance.ItemDic()[Itemid].ItemColor + 1;
        }
        else if ( DBStore.instance.EquipDic().ContainsKey(Itemid))
        {
            enumvalue = DBStore.instance.EquipDic()[Itemid].Colour + 1;
        }
        else if (DBStore.instance.HeroDic().ContainsKey(Itemid))
        {
            enumvalue = DBStore.instance.HeroDic()[Itemid].ItemColor + 1;
        }

        // Values 1 to 6 wrap the current text in a colour tag closed by [-], and any other value
        // leaves the label unchanged.
        switch (enumvalue)
        {
            case 1:
                lab.text = string.Format("[ffffff]{0}[-]", lab.text);
                break;
            case 2:
                lab.text = string.Format("[4bff00]{0}[-]", lab.text);
                break;
            case 3:
                lab.text = string.Format("[009eff]{0}[-]", lab.text);
                break;
            case 4:
                lab.text = string.Format("[9100ff]{0}[-]", lab.text);
                break;
            case 5:
                lab.text = string.Format("[ff9400]{0}[-]", lab.text);
                break;
            case 6:
                lab.text = string.Format("[e63200]{0}[-]", lab.text);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// String form of the same lookup: returns the wrapped text, or logs a warning and returns the
    /// input unchanged when the value is outside 1 to 6.
    /// </summary>
    public static string AddColourWithLabel(string lab, int Itemid)
    {
        int enumvalue = 0;
        if (DBStore.instance.ItemDic().ContainsKey(Itemid))
        {
            enumvalue = DBStore.instance.ItemDic()[Itemid].ItemColor + 1;
        }
        else if (DBStore.instance.EquipDic().ContainsKey(Itemid))
        {
            enumvalue = DBStore.instance.EquipDic()[Itemid].Colour + 1;
        }
        else if (DBStore.instance.HeroDic().ContainsKey(Itemid))
        {
            enumvalue = DBStore.instance.HeroDic()[Itemid].ItemColor + 1;
        }

        switch (enumvalue)
        {
            case 1:
                lab = string.Format("[ffffff]{0}[-]", lab);
                break;
            case 2:
                lab = string.Format("[4bff00]{0}[-]", lab);
                break;
            case 3:
                lab = string.Format("[009eff]{0}[-]", lab);
                break;
            case 4:
                lab = string.Format("[9100ff]{0}[-]", lab);
                break;
            case 5:
                lab = string.Format("[ff9400]{0}[-]", lab);
                break;
            case 6:
                lab = string.Format("[e63200]{0}[-]", lab);
                break;
            default:
                Debug.LogWarning("Star Error! " + enumvalue );
                break;
        }
        return lab;
    }

    /// <summary>
    /// Takes the 1 to 6 tier directly and applies the same tags, and other values leave the text as
    /// it is.
    /// </summary>
    public static void AddColourWithLabel(UILabel lab, int star, bool bol)
    {
        switch (star)
        {
            case 1:
                lab.text = string.Format("[ffffff]{0}[-]", lab.text);
                break;
            case 2:
                lab.text = string.Format("[4bff00]{0}[-]", lab.text);
                break;
            case 3:
                lab.text = string.Format("[009eff]{0}[-]", lab.text);
                break;
            case 4:
                lab.text = string.Format("[9100ff]{0}[-]", lab.text);
                break;
            case 5:
                lab.text = string.Format("[ff9400]{0}[-]", lab.text);
                break;
            case 6:
                lab.text = string.Format("[e63200]{0}[-]", lab.text);
                break;
            default:
                break;
        }
    }
}
