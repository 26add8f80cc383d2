/*
 * Fills the faction ranking screen and turns tab clicks into server requests. ShowRank writes each
 * faction's score onto its tab, shows the player's own row only when the shown faction is theirs,
 * hands the player list to the wrap content with InitData as the row filler, and marks the shown
 * tab. A tab click reads the faction id from the button's name, stores it in CampRankWnd.campID,
 * clears the mediator's three response flags and sends the rank requests. The isclick flag blocks
 * further clicks until ShowRank runs again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;

public class CampRankWndComp : MonoBehaviour
{
    public UIPanel m_panel;
    public UISprite m_background;
    public GameObject m_close;
    public GameObject m_close1;
    public GameObject m_weibtn;
    public GameObject m_shubtn;
    public GameObject m_wubtn;
    public GameObject m_qunbtn;
    public GameObject m_mine;
    public PUIWrapContent m_puiwrap;
    private bool isclick;
    private int actid;
    /// <summary>
    /// Set only when the shown faction is the player's own and stays 0 before that; InitData
    /// compares it with each row's roleId to highlight the player.
    /// </summary>
    private uint userID;
    private int campID;

    private List<NGRoleScore> itemsData = new List<NGRoleScore>();

    public CampRankWndComp()
    {
        
    }

    private void Start()
    {
        UIEventListener.Get(m_weibtn).onClick = OnClickChangeCamp;
        UIEventListener.Get(m_shubtn).onClick = OnClickChangeCamp;
        UIEventListener.Get(m_wubtn).onClick = OnClickChangeCamp;
        UIEventListener.Get(m_qunbtn).onClick = OnClickChangeCamp;
    }

    public void ShowRank(int actID, List<NGRoleScore> rankinfo,List<NGCampScore> campinfo, int camptype)
    {
        actid = actID;
        isclick = false;
        itemsData = rankinfo;
        // Sorting by campId ascending puts the lowest id on m_weibtn and the highest on m_qunbtn;
        // any count other than 4 leaves the tab scores as they were.
        if (campinfo != null)
            campinfo.Sort(CompareListAct);
        if (campinfo != null && campinfo.Count == 4)
        {
            m_weibtn.GetComponent<CampRankBtn>().Init(actID,campinfo[0].score);
            m_shubtn.GetComponent<CampRankBtn>().Init(actID, campinfo[1].score);
            m_wubtn.GetComponent<CampRankBtn>().Init(actID, campinfo[2].score);
            m_qunbtn.GetComponent<CampRankBtn>().Init(actID, campinfo[3].score);
        }


        var playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        campID = playerProxy.playerBaseInfo.campID;
        int uiRowCount = 5;
        // The own row reads the self rank already held in CampProxy, which the click handler
        // requests only when switching to the player's own faction.
        if (camptype == campID)
        {
            userID = playerProxy.playerBaseInfo.userID;
            m_mine.SetActive(true);
            CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
            NGRoleScore roleScore = new NGRoleScore();
            roleScore.roleId = userID;
            roleScore.score = campProxy.mCampActSelfRank.score;
            roleScore.roleName = playerProxy.playerBaseInfo.name;
            m_mine.GetComponent<CampRankItem>().ShowItem(actID, roleScore, (int)campProxy.mCampActSelfRank.rank, true);
        }
        else
            m_mine.SetActive(false);

        PublicFunction.SetPUIWrapContent(m_puiwrap, false, rankinfo.Count, uiRowCount, null, InitData, 0f);
        // Values 1 to 4 select m_weibtn, m_shubtn, m_wubtn or m_qunbtn in that order and unselect
        // the other three; any other value leaves every tab as it was.
        switch (camptype)
        {
            case 1:
                m_weibtn.GetComponent<CampRankBtn>().ChangeClickState(true);
                m_shubtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_wubtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_qunbtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                break;
            case 2:
                m_weibtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_shubtn.GetComponent<CampRankBtn>().ChangeClickState(true);
                m_wubtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_qunbtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                break;
            case 3:
                m_weibtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_shubtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_wubtn.GetComponent<CampRankBtn>().ChangeClickState(true);
                m_qunbtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                break;
            case 4:
                m_weibtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_shubtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_wubtn.GetComponent<CampRankBtn>().ChangeClickState(false);
                m_qunbtn.GetComponent<CampRankBtn>().ChangeClickState(true);
                break;
        }
    }

    /// <summary>
    /// Orders by campId ascending, because the first argument is compared with the second.
    /// </summary>
    private int CompareListAct(NGCampScore b, NGCampScore a)
    {
        return b.campId.CompareTo(a.campId);
    }

    /// <summary>
    /// The rank shown is index + 1, so the first entry shows as rank 1. The last argument
    /// highlights the row when it belongs to the player, and a userID of 0 never highlights a row.
    /// </summary>
    private void InitData(GameObject obj, int index)
    {
        if (userID != 0 && userID == itemsData[index].roleId)
        {
            obj.GetComponent<CampRankItem>().ShowItem(actid, itemsData[index], index + 1, true);
        }
        else if (userID != itemsData[index].roleId)
        {
            obj.GetComponent<CampRankItem>().ShowItem(actid, itemsData[index], index + 1, false);
        }
    }

    private void OnClickChangeCamp(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0f);
        // isclick stays true from the first accepted click until ShowRank resets it, so clicks in
        // between only play the sound.
        if (!isclick)
        {
            int clickedCampId = 0;
            // A button name that is not a number gives 0; clicking the tab that is already shown
            // sends nothing.
            int.TryParse(obj.name, out clickedCampId);
            if (CampRankWnd.campID != clickedCampId)
            {
                isclick = true;
                CampRankWnd.campID = clickedCampId;
                CampRankWnd campWnd = Facade.Instance.RetrieveMediator(CampRankWnd.NAME) as CampRankWnd;
                campWnd.mCampRankBack = false;
                campWnd.mRoleRankBack = false;
                campWnd.mSelfRankBack = false;
                CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
                // The self rank is needed only for the player's own faction, because ShowRank
                // shows m_mine only then.
                if (clickedCampId == campID)                    
                {
                    //请求我的排名
                    campProxy.SendReqCampActSelfRank((ushort)actid);
                }
                //请求玩家排名
                campProxy.SendActRoleRank(actid, (uint)clickedCampId);
                //请求阵营排名
                campProxy.SendActCampRank(actid, (uint)clickedCampId);
            }
        }
    }
}
