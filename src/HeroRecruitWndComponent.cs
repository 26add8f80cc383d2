/*
 * The recruit window (HeroRecruitWnd). The main panel shows the player's diamonds, the free draw's
 * countdown and the one- and ten-draw costs; its buttons draw once (free, with a voucher or with
 * diamonds) or ten times (with a ten-draw voucher or with diamonds). The window hands it the draw
 * result (HandleCityPos), which plays in the one-hero or ten-hero reveal panel (one, ten), the
 * composed hero to show in the purple hero panel (ShowPurpleWnd), and the recruit info
 * (ShowHeroRecruitWndInfo). The reveal panels read and set the draw state kept here: whether the
 * draw is the limited-time one (isComeActive), whether a request is on its way (sendNews), the
 * prices and the vouchers. The plain prices are set on the window; the limited-time ones are
 * handed over by LimitRecruitWndComponent; the voucher items come from RecruitBase (20 one-draw,
 * 30 ten-draw, 31 friend draw, 33 friend vouchers a draw takes; 1 is the free draw's cooldown).
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class HeroRecruitWndComponent : MonoBehaviour
{
    // The plain recruit panels: main, the reveals and the purple hero panel stand under it.
    public GameObject heroRecruitWnd;
    public GameObject limitRecruitWnd;
    public GameObject main;
    public GameObject one;
    public GameObject ten;
    public GameObject purplewnd;
    public GameObject closeBtn;
    public GameObject oneBtn;
    public GameObject tenBtn;

    public UILabel diamondAll;
    public UILabel oneUseLabel;
    public UILabel tenUseLabel;
    public UILabel freeTimeLabel;

    // Diamond prices of the plain draws and of the limited-time draws.
    public int m_oneUse;
    public int m_tenUse;
    public int m_oneUseAc;
    public int m_tenUseAc;

    // Friend-draw vouchers one friend draw takes.
    public int m_Friend;

    public int VouchersID;
    public int VochersID_Ten;
    public int VochersID_Friend;

    public bool isHaveVouchers;
    public bool isHaveVouchers_Ten;

    // The free draw is ready; otherwise countDown seconds are left.
    public bool isFree;
    public float countDown;

    // The reveal plays a limited-time draw.
    public bool isComeActive;

    // A draw request is on its way; no second one goes out until its answer.
    public bool sendNews;

    void Start()
    {
        VouchersID = RecruitBaseInt(20);
        VochersID_Ten = RecruitBaseInt(30);
        VochersID_Friend = RecruitBaseInt(31);
        m_Friend = RecruitBaseInt(33);
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (oneBtn != null)
        {
            UIEventListener.Get(oneBtn).onClick = OnClickOneBtn;
        }
        if (tenBtn != null)
        {
            UIEventListener.Get(tenBtn).onClick = OnClickTenBtn;
        }
        RefreshDia();
    }

    void Update()
    {
        if (!isFree && countDown > 0)
        {
            countDown -= Time.deltaTime;
            if (countDown <= 0)
            {
                countDown = 0;
                isFree = true;
                RefreshDia();
            }
            else if (freeTimeLabel != null)
            {
                freeTimeLabel.text = "[b]" + PublicFunction.TransTimeSecondIntToString((int)countDown);
            }
        }
    }

    public void ShowHeroRecruitWndInfo(HeroRecruitProxy proxy)
    {
        sendNews = false;
        if (proxy != null && proxy.heroRecInfo != null)
        {
            countDown = proxy.heroRecInfo.last_time;
            isFree = proxy.heroRecInfo.last_time == 0;
        }
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (bagProxy != null)
        {
            isHaveVouchers = VouchersID != 0 && bagProxy.GetItemCountByID(VouchersID) > 0;
            isHaveVouchers_Ten = VochersID_Ten != 0 && bagProxy.GetItemCountByID(VochersID_Ten) > 0;
        }
        RefreshDia();
    }

    public void RefreshDia()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int diamond = playerProxy != null ? playerProxy.diamond : 0;
        if (diamondAll != null)
        {
            diamondAll.text = diamond.ToString();
        }
        if (oneUseLabel != null)
        {
            oneUseLabel.text = CostText(isFree ? 0 : m_oneUse, diamond);
        }
        if (tenUseLabel != null)
        {
            tenUseLabel.text = CostText(m_tenUse, diamond);
        }
        if (freeTimeLabel != null)
        {
            freeTimeLabel.gameObject.SetActive(!isFree);
        }
    }

    /// <summary>
    /// The draw answer is in the recruit proxy: kind 1 plays the one-hero reveal, kind 2 the
    /// ten-hero reveal.
    /// </summary>
    public void HandleCityPos(int kind)
    {
        HeroRecruitProxy proxy = Facade.Instance.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy;
        if (proxy == null || proxy.heroRec == null || proxy.heroRec.Count == 0)
        {
            return;
        }
        sendNews = false;
        if (main != null)
        {
            main.SetActive(false);
        }
        if (kind == 1 && one != null)
        {
            one.SetActive(true);
            one.GetComponent<ShowOneHeroWndComponent>().ShowOne(proxy.heroRec[0], false, 0);
        }
        else if (kind == 2 && ten != null)
        {
            ten.SetActive(true);
            ten.GetComponent<ShowTenHeroWndComponent>().ShowTen(new List<NGTRecruitHero>(proxy.heroRec), false);
        }
    }

    // A hero the player composed: the purple hero panel shows it.
    public void ShowPurpleWnd(int heroId)
    {
        if (purplewnd == null)
        {
            return;
        }
        if (main != null)
        {
            main.SetActive(false);
        }
        if (closeBtn != null)
        {
            closeBtn.transform.parent.gameObject.SetActive(false);
        }
        purplewnd.SetActive(true);
        NGTRecruitHero hero = new NGTRecruitHero();
        hero.tid = (uint)heroId;
        // A combined hero is new to the role (status 1): no fragments come of it.
        hero.status = 1;
        purplewnd.GetComponent<ShowPurpleHeroInfo>().ShowPurPleInfo(hero, true, 0);
    }

    // The guide's tap on the one-draw button.
    public void RecruitGuide()
    {
        OnClickOneBtn(oneBtn);
    }

    private void OnClickOneBtn(GameObject go)
    {
        if (sendNews)
        {
            return;
        }
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        isComeActive = false;
        if (isFree)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            isFree = false;
            countDown = RecruitBaseInt(1);
        }
        else if (isHaveVouchers)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
        }
        else if (playerProxy.diamond >= m_oneUse)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.ONE_RECRUIT, 1, m_oneUse, 0);
        }
        else
        {
            NotEnoughDiamond();
            return;
        }
        HeroRecruitProxy.SendReqRecruit(0);
        sendNews = true;
    }

    private void OnClickTenBtn(GameObject go)
    {
        if (sendNews)
        {
            return;
        }
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        isComeActive = false;
        if (isHaveVouchers_Ten)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
        }
        else if (playerProxy.diamond >= m_tenUse)
        {
            Game.GetAudioManager().PlayUIAudio(1001);
            playerProxy.SetDiamondUse(PlayerProxy.DiamondUse.TEN_RECRUIT, 1, m_tenUse, 0);
        }
        else
        {
            NotEnoughDiamond();
            return;
        }
        HeroRecruitProxy.SendReqRecruit(1);
        sendNews = true;
    }

    private void OnClickClose(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(HeroRecruitWnd.NAME, false);
        MainSceneWnd wnd = Facade.Instance.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        if (wnd != null && wnd.WndRootGameobject.activeInHierarchy == false)
        {
            wnd.WndRootGameobject.SetActive(true);
        }
    }

    // Too few diamonds: the player is asked whether to recharge.
    private void NotEnoughDiamond()
    {
        Game.GetAudioManager().PlayUIAudio(1002);
        ErrorCodeWnd.OpenSecondaryConfirmation(Game.GetLanguageByKey("RecruitCode00000011"), new ErrorCodeWnd.Callback(OpenRecharge));
    }

    private void OpenRecharge()
    {
        if (ErrorCodeWnd.PlayerInfoCheck(PlayerProxy.RoleAttrType.RA_DIAMOND, 1, false))
        {
            VIPProxy.mPanelRechargeSign = true;
            Game.GetUIManager().OpenWnd(PlayerVIPWnd.NAME, true, true, null, EUILayer.MaxLayer);
        }
    }

    private static string CostText(int cost, int diamond)
    {
        if (diamond >= cost)
        {
            return "[b][FFFFFF]" + cost;
        }
        return "[b][ff0000]" + cost;
    }

    private static int RecruitBaseInt(int id)
    {
        RecruitBase row = DBStore.instance.getRecruitBase(id);
        int value = 0;
        if (row != null)
        {
            int.TryParse(row.Value, out value);
        }
        return value;
    }
}
