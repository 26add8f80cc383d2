/*
 * Builds the faction ranking grid, the scrolling player ranking list and the player's own row from
 * CampGrainProxy. Faction rankings and player rankings can arrive in either order. The two flags
 * make sure the player rows are built only after the faction rows, because each player's share and
 * reward depend on faction totals. A player's share is their score divided by their own faction's
 * total, rounded to 0.1%. The reward is that share times the sum of all faction scores times a
 * multiplier from config. ClickClose resets the flags, both here and on the proxy.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class CampGrainRanking : MonoBehaviour
{
    public GameObject m_selfRanking;
    public GameObject m_campRankingPrefab;
    public UIGrid m_campUIGrid;
    public UIScrollView m_playerScollView;
    public PUIWrapContent m_playerWrapContent;

    /// <summary>
    /// These are the arrival flags for faction data and player data. InitCampPlayerRanking does its
    /// work only once both are true.
    /// </summary>
    private bool isCampDataReached = false;
    private bool isPlayerDataReached = false;
    private List<GameObject> m_campList = new List<GameObject>();
    private NGCampScore m_myCampScore;
    private uint m_allCampAllScore;
    private uint m_myCampAllScore;
    /// <summary>
    /// The reward multiplier comes from camp config entry 43. It stays 0 if the entry is missing or
    /// not a number, and then every reward shows 0.
    /// </summary>
    private float m_argument;

    /// <summary>
    /// 显示国家排行
    /// </summary>
    public void InitCampRanking()
    {
        // Old faction rows are destroyed first, so calling this again rebuilds the grid instead of
        // adding to it.
        CommonDefine.ClearList(m_campList);
        //初始化比例数据
        CampBase cb = (DBStore.instance as DBStore).getCampBase(43);
        if (cb != null) //安全判断
        {
            float.TryParse(cb.Value, out m_argument);
        }

        cb = (DBStore.instance as DBStore).getCampBase(15);
        if (cb != null)
        {
            // Config entry 15 is a comma-separated list of reward texts in rank order. rewardTexts[i]
            // needs at least as many entries as there are faction rankings.
            string[] rewardTexts = cb.Value.Split(',');
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo info = playerProxy.playerBaseInfo;
            CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
            if (campGrainProxy != null)
            {
                for (int i = 0; i < campGrainProxy.CampRankings.Count; ++i)
                {
                    NGCampScore campScore = campGrainProxy.CampRankings[i];
                    GameObject campRow = NGUITools.AddChild(m_campUIGrid.gameObject, m_campRankingPrefab);
                    campRow.SetActive(true);
                    Transform trans = campRow.transform;
                    //排名
                    getLabel(trans, "Rank").text = string.Format("[b]{0}", (i + 1));
                    //国名
                    getLabel(trans, "Name").text = string.Format("[b]{0}", Game.GetLanguageByKey(string.Format("CountryName{0}", campScore.campId)));
                    //积分
                    getLabel(trans, "Num").text = string.Format("[b]{0}", campScore.score);
                    //奖励
                    getLabel(trans, "Reward").text = string.Format("[b]{0}", rewardTexts[i]);
                    m_campList.Add(campRow);
                }
                m_campUIGrid.Reposition();

                // Covers the case where player data came first. isCampDataReached is set before
                // the call because InitCampPlayerRanking checks both flags. The deferred player
                // build runs only on this first transition.
                if (isPlayerDataReached && !isCampDataReached)
                {
                    isCampDataReached = true;
                    InitCampPlayerRanking();
                }

                isCampDataReached = true;
            }
        }



    }

    public void InitCampPlayerRanking()
    {
        // Player data is marked as arrived even when faction data has not come yet. The build then
        // waits for InitCampRanking to call back.
        isPlayerDataReached = true;
        if (isPlayerDataReached && isCampDataReached)
        {
            CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            PlayerBaseInfo info = playerProxy.playerBaseInfo;
            bool isSelfListed = false;
            m_allCampAllScore = 0;
            // One pass finds the player's own faction entry and sums every faction's score into
            // m_allCampAllScore.
            for (int i = 0; i < campGrainProxy.CampRankings.Count; ++i)
            {
                if (info.campID == campGrainProxy.CampRankings[i].campId)
                {
                    m_myCampScore = campGrainProxy.CampRankings[i];
                }
                m_allCampAllScore += campGrainProxy.CampRankings[i].score;
            }

            // A faction total of 0 is replaced by 1 so the share divisions below never divide by
            // zero.
            m_myCampAllScore = m_myCampScore.score == 0 ? 1 : m_myCampScore.score;

            for (int i = 0; i < campGrainProxy.RoleRankings.Count; ++i)
            {
                if (campGrainProxy.RoleRankings[i].roleId == info.userID)
                {
                    // The share is rounded to three decimals. For example, a score of 250 in a
                    // faction total of 1200 gives 0.20833, times 1000 is 208.33, rounded to 208,
                    // times 0.001 is 0.208, shown as 20.8%.
                    float percent = (Mathf.RoundToInt(campGrainProxy.RoleRankings[i].score / ((float)m_myCampAllScore) * 1000)) * 0.001f;
                    setSelfMsg(i + 1, campGrainProxy.RoleRankings[i].roleName, campGrainProxy.RoleRankings[i].score, percent);
                    isSelfListed = true;
                    break;
                }
            }
            if (!isSelfListed)
            {
                // When the player is not in the received list, their own rank is requested
                // separately instead of filling the self row here.
                campGrainProxy.SendReqCampActSelfRank();
            }
            // The wrap content reuses a small set of row objects. It calls initRankingItemData
            // with each row's list index as rows scroll into view.
            m_playerWrapContent.maxNum = campGrainProxy.RoleRankings.Count;
            m_playerWrapContent.first = 0;
            m_playerWrapContent.updateItemCallback = new PUIWrapContent.Callback(initRankingItemData);
            m_playerWrapContent.Reset(false);

            // Scrolling is enabled only when there are more than 5 rows.
            m_playerScollView.enabled = (m_playerWrapContent.maxNum > 5);
        }
    }
    
    private void initRankingItemData(GameObject obj, int index)
    {
        CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        NGRoleScore roleScore = campGrainProxy.RoleRankings[index];
        float percent = (Mathf.RoundToInt(roleScore.score / ((float)m_myCampAllScore) * 1000)) * 0.001f;
        
        PublicFunction.GetComponentByLocalPath<UILabel>(obj, "SinglePlayerRanking/Rank").text = string.Format("[b]{0}", (index + 1));
        PublicFunction.GetComponentByLocalPath<UILabel>(obj, "SinglePlayerRanking/Name").text = string.Format("[b]{0}", roleScore.roleName);
        PublicFunction.GetComponentByLocalPath<UILabel>(obj, "SinglePlayerRanking/Num").text = string.Format("[b]{0}", string.Format("{0}({1}%)", roleScore.score, (percent * 100).ToString("#0.0")));
        // The reward is rounded up. For example, a share of 0.208 with an all-faction total of
        // 3000 and a multiplier of 0.1 gives 62.4, shown as 63.
        PublicFunction.GetComponentByLocalPath<UILabel>(obj, "SinglePlayerRanking/Reward").text = string.Format("[b]{0}", Mathf.CeilToInt(percent * m_allCampAllScore * m_argument));
    }

    private void setSelfMsg(int rank, string roleName, uint score, float percent)
    {
        Transform selfTrans = m_selfRanking.transform;
        // Rank 0 shows a localized text instead of a number. Ranks from 1 up are shown in bold.
        getLabel(selfTrans, "Rank").text = string.Format("{0}", rank == 0 ? Game.GetLanguageByKey("CampWar00000009") : string.Format("[b]{0}", rank));
        getLabel(selfTrans, "Name").text = string.Format("[b]{0}", roleName);
        getLabel(selfTrans, "Num").text = string.Format("[b]{0}", string.Format("{0}({1}%)", score, (percent * 100).ToString("#0.0")));
        getLabel(selfTrans, "Reward").text = string.Format("[b]{0}", Mathf.CeilToInt(percent * m_allCampAllScore * m_argument));
    }

    public void SetSelfMsg()
    {
        CampProxy campProxy = Facade.Instance.RetrieveProxy(CampProxy.NAME) as CampProxy;
        if (campProxy != null)
        {
            // Only a self-rank reply whose actId is 4 fills the row. Other replies are ignored
            // here.
            if (campProxy.mCampActSelfRank.actId == 4)
            {
                PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                PlayerBaseInfo info = playerProxy.playerBaseInfo;

                // This repeats the zero guard, because m_myCampAllScore is still 0 if no player
                // ranking has been built yet.
                m_myCampAllScore = m_myCampAllScore == 0 ? 1 : m_myCampAllScore;
                float percent = (Mathf.RoundToInt(campProxy.mCampActSelfRank.score / ((float)m_myCampAllScore) * 1000)) * 0.001f;
                setSelfMsg((int)campProxy.mCampActSelfRank.rank, info.name, campProxy.mCampActSelfRank.score, percent);
            }
        }
    }

    private UILabel getLabel(Transform t, string childName)
    {
        // The named child must exist under t, otherwise Find returns null and this line throws.
        return t.Find(childName).gameObject.GetComponent<UILabel>();
    }

    public void ClickClose()
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // Both flags are cleared so that reopening waits for fresh faction and player data again.
        isCampDataReached = false;
        isPlayerDataReached = false;
        CampGrainProxy campGrainProxy = Facade.Instance.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (campGrainProxy != null)
        {
            campGrainProxy.IsCampDataReached = false;
            campGrainProxy.IsPlayerDataReached = false;
        }
        gameObject.SetActive(false);
    }

}
