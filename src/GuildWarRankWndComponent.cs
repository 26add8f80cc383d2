/*
 * The ranking pop-up (GuildWarRankWnd). It lists one line per rank, "rank  name-or-id  score", from
 * the ranking its window asks for: the league fight ranking (Init, with the window's kind), the
 * climbing star ranking, the snowman ranking or the legion boss damage ranking.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using CALNEREN.Patterns;
using SanGuo.Protocol;

/// <summary>
/// Fills one label with a ranking, one entry per line as "rank  name  score" with two spaces
/// between fields. Each Init method reads the ranking already stored on a different proxy, turns
/// its entries into lines through AppendLine and passes the text to Show, which replaces the
/// label's text. A missing proxy or ranking yields empty text. Only the league fight ranking has
/// names; the star, snowman and damage lines put the player's uid in the name column.
/// </summary>
public class GuildWarRankWndComponent : MonoBehaviour
{
    public GameObject m_close;
    public GameObject m_close1;
    public UILabel m_rankList;

    private int mType;

    public void Init(int type)
    {
        mType = type;
        LeagueFightProxy proxy = Facade.Instance.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        StringBuilder sb = new StringBuilder();
        if (proxy != null && proxy.leagueFightRank != null)
        {
            List<TLeagueFightRank> ranks = proxy.leagueFightRank.wRank;
            for (int i = 0; i < ranks.Count; i++)
            {
                AppendLine(sb, ranks[i].dwRank, ranks[i].wName, ranks[i].dwScore);
            }
        }
        Show(sb);
    }

    public void InitGetStar()
    {
        GetStarProxy proxy = Facade.Instance.RetrieveProxy(GetStarProxy.NAME) as GetStarProxy;
        // GetStarProxy and SnowManProxy both keep an NGAckGetStarRank, so StarRanks builds the
        // lines for both.
        Show(StarRanks(proxy != null ? proxy.mTGetStarRank : null));
    }

    public void InitGetSnow()
    {
        SnowManProxy proxy = Facade.Instance.RetrieveProxy(SnowManProxy.NAME) as SnowManProxy;
        Show(StarRanks(proxy != null ? proxy.SnowRank : null));
    }

    public void InitGuildDamage()
    {
        LegionCheckpointProxy proxy = Facade.Instance.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
        StringBuilder sb = new StringBuilder();
        if (proxy != null && proxy.m_DamageRank != null)
        {
            List<TDamageRank> ranks = proxy.m_DamageRank.getstarrank;
            for (int i = 0; i < ranks.Count; i++)
            {
                // The uid goes in the name column, as in StarRanks.
                AppendLine(sb, ranks[i].rank, ranks[i].uid.ToString(), ranks[i].score);
            }
        }
        Show(sb);
    }

    private StringBuilder StarRanks(NGAckGetStarRank rank)
    {
        StringBuilder sb = new StringBuilder();
        if (rank != null)
        {
            for (int i = 0; i < rank.starrankList.Count; i++)
            {
                TGetStarRank r = rank.starrankList[i];
                AppendLine(sb, r.rank, r.uid.ToString(), r.score);
            }
        }
        return sb;
    }

    private static void AppendLine(StringBuilder sb, uint rank, string name, uint score)
    {
        // A newline goes before every line but the first, so there is no trailing newline; two
        // ranks give "1  A  900\n2  B  800".
        if (sb.Length > 0)
        {
            sb.Append('\n');
        }
        sb.AppendFormat("{0}  {1}  {2}", rank, name, score);
    }

    private void Show(StringBuilder sb)
    {
        // With no label assigned, the built text is dropped.
        if (m_rankList != null)
        {
            m_rankList.text = sb.ToString();
        }
    }
}
