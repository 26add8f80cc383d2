/*
 * View of TalentChooseCardWnd, the talent card draw: the card slots of TalentChooseCardProxy's
 * base info, the talent coin and diamonds, the continuous draw button and two reset buttons. A reset click sets
 * its flag and asks for the reset; the window then asks for the base info again and, seeing the
 * flag, calls RefreshResetShow, which clears it.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class TalentChooseCardWndComponent : MonoBehaviour
{
    public GameObject closeBtn;
    public GameObject continuousShootingBtn;
    public GameObject resetBtn_automatic;
    public GameObject resetBtn_manual;
    public UILabel talentCoinLabel;
    public UILabel diamondLabel;
    /// <summary>
    /// The card slots, by slot id; each has a "Got" child shown once its card is drawn.
    /// </summary>
    public GameObject[] cardSlots;
    /// <summary>
    /// Draw type the continuous draw button sends.
    /// </summary>
    public byte drawType = 1;

    public bool isOnClickResetBtn_automatic;
    public bool isOnClickRestBtn_manual;

    private TalentChooseCardProxy Proxy
    {
        get { return Facade.Instance.RetrieveProxy(TalentChooseCardProxy.NAME) as TalentChooseCardProxy; }
    }

    void Start()
    {
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = OnClickClose;
        if (continuousShootingBtn != null) UIEventListener.Get(continuousShootingBtn).onClick = OnClickContinuousShootingBtn;
        if (resetBtn_automatic != null) UIEventListener.Get(resetBtn_automatic).onClick = OnClickResetAutomatic;
        if (resetBtn_manual != null) UIEventListener.Get(resetBtn_manual).onClick = OnClickResetManual;
        Proxy.SendReqTalentChooseCardBaseInfo(false);
    }

    public void ShowMainWnd(TalentChooseCardProxy proxy)
    {
        RefreshTalentCoin();
        RefreshPlayerDiamond();
        if (cardSlots == null || proxy.mNGAckTalentChooseCardBaseInfo == null)
            return;
        List<TExtractGiftItem> items = proxy.mNGAckTalentChooseCardBaseInfo.extractlist;
        for (int i = 0; i < cardSlots.Length; i++)
        {
            cardSlots[i].SetActive(i < items.Count);
            if (i < items.Count)
                cardSlots[i].name = items[i].id.ToString();
        }
    }

    /// <summary>
    /// After a reset the drawn marks go and the cards are shown again.
    /// </summary>
    public void RefreshResetShow(TalentChooseCardProxy proxy)
    {
        isOnClickResetBtn_automatic = false;
        isOnClickRestBtn_manual = false;
        SetGot(-1);
        ShowMainWnd(proxy);
    }

    /// <summary>
    /// Marks the slots the draw gave.
    /// </summary>
    public void ReturnAckChooseCard()
    {
        List<TExtGiftRwd> awards = Proxy.mChooseCardAwardList;
        for (int i = 0; i < awards.Count; i++)
            SetGot(awards[i].slotid);
        RefreshTalentCoin();
    }

    private void SetGot(int slotId)
    {
        if (cardSlots == null)
            return;
        for (int i = 0; i < cardSlots.Length; i++)
        {
            if (slotId >= 0 && i != slotId)
                continue;
            Transform got = PublicFunction.GetComponentByLocalPath<Transform>(cardSlots[i], "Got");
            if (got != null)
                got.gameObject.SetActive(slotId >= 0);
        }
    }

    public void RefreshTalentCoin()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        TalentChooseCardWnd.lastTalentCoin = playerProxy.playerBaseInfo.talentCoin;
        if (talentCoinLabel != null)
            talentCoinLabel.text = playerProxy.playerBaseInfo.talentCoin.ToString();
    }

    public void RefreshPlayerDiamond()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (diamondLabel != null)
            diamondLabel.text = playerProxy.playerBaseInfo.diamond.ToString();
    }

    /// <summary>
    /// Draws with drawType; the guide calls it with null.
    /// </summary>
    public void OnClickContinuousShootingBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        Proxy.SendReqChooseCard(drawType, TalentChooseCardWnd.specialitemID);
    }

    private void OnClickResetAutomatic(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        isOnClickResetBtn_automatic = true;
        Proxy.SendReqReset();
    }

    private void OnClickResetManual(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        isOnClickRestBtn_manual = true;
        Proxy.SendReqReset();
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TalentChooseCardWnd.NAME);
    }
}
