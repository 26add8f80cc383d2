/*
 * View of CampGrainWnd (the camp grain convoy): the carts on the road, the own cart, the start
 * panel (CampGrainTrans), the ranking panel (CampGrainRanking) and the info of a cart that can be
 * robbed. CampGrainWnd forwards the CampGrainProxy notifications to it; the requests go through
 * CampGrainProxy.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class CampGrainWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public GameObject mRuleButton;
    public GameObject mRankingButton;
    public GameObject m_transButton;
    public GameObject m_selfCarButton;
    public UIGrid m_carGrid;
    public GameObject m_carPrefab;
    public UILabel m_robCount;
    public UILabel m_lessTime;
    public CampGrainTrans m_trans;
    public CampGrainSelfCar m_selfCar;
    public CampGrainRanking m_ranking;
    public GameObject m_carInfo;
    public UILabel m_carInfoName;
    public GameObject m_robButton;
    public GameObject m_buyRobButton;

    private List<GameObject> m_carList = new List<GameObject>();
    private NGTCampGrainCar m_selectCar;

    private CampGrainProxy Proxy
    {
        get { return Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy; }
    }

    void Start()
    {
        if (m_transButton != null) UIEventListener.Get(m_transButton).onClick = OnClickTrans;
        if (m_selfCarButton != null) UIEventListener.Get(m_selfCarButton).onClick = OnClickSelfCar;
        if (m_robButton != null) UIEventListener.Get(m_robButton).onClick = OnClickRob;
        if (m_buyRobButton != null) UIEventListener.Get(m_buyRobButton).onClick = OnClickBuyRob;
        CampGrainProxy.SendReqCampGrainInfo();
    }

    /// <summary>
    /// Rebuilds the carts on the road from the proxy.
    /// </summary>
    public void InitCampGrainMainWnd()
    {
        CampGrainProxy proxy = Proxy;
        if (proxy == null)
            return;
        for (int i = 0; i < m_carList.Count; i++)
            Destroy(m_carList[i]);
        m_carList.Clear();
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        uint selfId = playerProxy.playerBaseInfo.userID;
        if (m_carGrid != null && m_carPrefab != null)
        {
            foreach (NGTCampGrainCar car in proxy.CampGrainCars.Values)
            {
                GameObject go = NGUITools.AddChild(m_carGrid.gameObject, m_carPrefab);
                go.SetActive(true);
                go.GetComponent<CampGrainSingleCar>().Init(car, this, car.roleId == selfId);
                m_carList.Add(go);
            }
            m_carGrid.Reposition();
        }
        if (m_robCount != null)
            m_robCount.text = proxy.PropCampGrainInfo.robCount.ToString();
        if (m_lessTime != null)
            m_lessTime.text = proxy.GetGrainLessTime().ToString();
        if (m_transButton != null)
            m_transButton.SetActive(proxy.GetGrainLessTime() <= 0);
    }

    /// <summary>
    /// The own cart has started: the carts are shown again.
    /// </summary>
    public void StartTrans()
    {
        if (m_trans != null)
            m_trans.gameObject.SetActive(false);
        InitCampGrainMainWnd();
    }

    public void InitSelfCar()
    {
        if (m_selfCar == null)
            return;
        m_selfCar.gameObject.SetActive(true);
        m_selfCar.Init();
    }

    public void CampPlayerLegion()
    {
        if (m_selfCar != null)
            m_selfCar.InitLegionName();
    }

    /// <summary>
    /// The rob was accepted: the embattle closes and the cart info goes (the battle scene plays the rob).
    /// </summary>
    public void StartRobFight()
    {
        Game.GetUIManager().CloseWnd(EmbattleSceneWnd.NAME);
        if (m_carInfo != null)
            m_carInfo.SetActive(false);
    }

    public void CampRanking()
    {
        if (m_ranking != null)
            m_ranking.InitCampRanking();
    }

    public void CampPlayerRanking()
    {
        if (m_ranking != null)
            m_ranking.InitCampPlayerRanking();
    }

    public void ReceiveSelfScore()
    {
        if (m_ranking != null)
            m_ranking.SetSelfMsg();
    }

    public void OnClickSeeRankingList()
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        if (m_ranking != null)
            m_ranking.gameObject.SetActive(true);
        CampGrainProxy proxy = Proxy;
        proxy.SendReqCampActCampRank();
        proxy.SendReqCampActRoleRank();
        proxy.SendReqCampActSelfRank();
    }

    /// <summary>
    /// Shows the cart a player clicked, with its rob button.
    /// </summary>
    public void SeeCarInfo(NGTCampGrainCar carInfo)
    {
        m_selectCar = carInfo;
        if (m_carInfo != null)
            m_carInfo.SetActive(true);
        if (m_carInfoName != null)
            m_carInfoName.text = carInfo.roleName;
    }

    public void ClickStartTrans(ushort carId)
    {
        Proxy.SendReqCampGrainStart(carId);
    }

    /// <summary>
    /// After a start the carts are asked for again.
    /// </summary>
    public void OnClickUpdateGrainCar11()
    {
        Proxy.SendReqCampGrainInfo(1);
    }

    /// <summary>
    /// Robs the chosen cart with the free rob count.
    /// </summary>
    public void SendReqCampGrainRob()
    {
        if (m_selectCar != null)
            Proxy.SendReqCampGrainRob(m_selectCar.roleId, 0);
    }

    /// <summary>
    /// Robs the chosen cart paying for the rob.
    /// </summary>
    public void SendReqCampGrainRob1()
    {
        if (m_selectCar != null)
            Proxy.SendReqCampGrainRob(m_selectCar.roleId, 1);
    }

    private void OnClickTrans(GameObject go)
    {
        if (m_trans == null)
            return;
        m_trans.gameObject.SetActive(true);
        m_trans.Init(this, (ushort)Proxy.PropCampGrainStart.carId);
    }

    private void OnClickSelfCar(GameObject go)
    {
        Proxy.SendReqCampGrainSelfCar();
    }

    private void OpenEmbattle()
    {
        EmbattleSceneWnd.OpenEmbattleData data = new EmbattleSceneWnd.OpenEmbattleData();
        data.embattleType = EmbattleProxy.EmbattleType.CarriageAttack;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, data, EUILayer.MaxLayer);
    }

    private void OnClickRob(GameObject go)
    {
        if (m_selectCar == null)
            return;
        Game.GetAudioManager().PlayUIAudio(1001);
        Proxy.GrainRob = false;
        OpenEmbattle();
    }

    private void OnClickBuyRob(GameObject go)
    {
        if (m_selectCar == null)
            return;
        Game.GetAudioManager().PlayUIAudio(1001);
        Proxy.GrainRob = true;
        OpenEmbattle();
    }
}
