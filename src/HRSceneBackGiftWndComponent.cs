/*
 * View of PlayerBackGiftWnd, the returning-player gifts: the login rewards and the charge rewards
 * of LegionCheckpointProxy's back gift data, each with a claim button while its status is 1, and
 * the time left. A claim sends the type (1 login, 3 charge) and the entry's ID.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Shows the returning-player gifts held by LegionCheckpointProxy. Start wires the close button and
/// asks the server for the gift data. When the reply arrives, RetrunAckBackGift rebuilds the login
/// and charge lists from the proxy's mNGAckBackGift and writes the time left and the total charge.
/// A claim reply goes through RetrunAckOPBackAll, which rebuilds the lists the same way. Each row's
/// claim button is visible only while the entry's status is 1.
/// </summary>
public class HRSceneBackGiftWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public UILabel lessTimeLabel;
    public UILabel totalChargeLabel;
    public UIGrid loginGrid;
    public UIGrid chargeGrid;
    public GameObject giftItem;

    private List<GameObject> mItems = new List<GameObject>();

    /// <summary>
    /// The proxy is fetched from the Facade again on every access instead of being cached.
    /// </summary>
    private LegionCheckpointProxy Proxy
    {
        get { return Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy; }
    }

    void Start()
    {
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        Proxy.SendReqBackGift();
    }

    public void RetrunAckBackGift()
    {
        LegionCheckpointProxy.NGAckBackGift1 data = Proxy.mNGAckBackGift;
        // Without data, the rows already shown are left as they are.
        if (data == null)
            return;
        // The old rows are destroyed before new ones are added, so repeated replies do not stack
        // duplicate rows.
        for (int i = 0; i < mItems.Count; i++)
            Destroy(mItems[i]);
        mItems.Clear();
        if (lessTimeLabel != null)
            lessTimeLabel.text = Proxy.mLessTimeOver().ToString();
        if (totalChargeLabel != null)
            totalChargeLabel.text = data.totalcharge.ToString();
        AddItems(loginGrid, data.bglistlogin, 1);
        AddItems(chargeGrid, data.bglistchrge, 3);
    }

    public void RetrunAckOPBackAll()
    {
        RetrunAckBackGift();
    }

    private void AddItems(UIGrid grid, List<TBackGift> list, uint type)
    {
        if (grid == null || giftItem == null || list == null)
            return;
        for (int i = 0; i < list.Count; i++)
        {
            TBackGift gift = list[i];
            GameObject go = NGUITools.AddChild(grid.gameObject, giftItem);
            go.SetActive(true);
            UILabel id = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Label");
            if (id != null)
                id.text = gift.ID.ToString();
            Transform getBtn = PublicFunction.GetComponentByLocalPath<Transform>(go, "GetBtn");
            if (getBtn != null)
            {
                // The click handler below is attached whether or not the button is shown.
                getBtn.gameObject.SetActive(gift.status == 1);
                // The closure captures gift, which is declared inside the loop, and type, so each
                // button sends its own entry; a charge entry with ID 7 sends (3, 7).
                UIEventListener.Get(getBtn.gameObject).onClick = delegate(GameObject btn)
                {
                    Game.GetAudioManager().PlayUIAudio(1001);
                    Proxy.SendReqOPBackAll(type, gift.ID, null);
                };
            }
            mItems.Add(go);
        }
        grid.Reposition();
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(PlayerBackGiftWnd.NAME);
    }
}
