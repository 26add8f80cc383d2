/*
 * Fills one row of the arena ranking list and the player's own rank panel. Awake builds a
 * per-division table from reward config that maps rank thresholds to hourly rewards. ShowItem
 * fills a ranked player's name, rank, league, reward and avatar from server rank data, and
 * ShowMainItem fills the own-rank panel from the proxies. ShowItemLoad turns a recycled row into a
 * loading placeholder. ShowItem keeps the owning window component so row clicks can be forwarded
 * to it, and keeps the row's data in userdata for that window to read.
 */
using UnityEngine;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.DB;
public class TopPVPRankItem : MonoBehaviour {
    public GameObject m_icon;
    public UILabel m_name;
    public UILabel m_rank;
    public UILabel m_level;
    public UILabel m_norank;
    public UILabel m_getLabel;
    public UILabel m_load;
    public UILabel m_herolevel;
    public UISprite m_rankSprite;
    public UISprite m_backgroud;
    public UISprite m_badgeSprite;

    private TopPVPRankWndComponent rankcomp;
    private int limit;
    /// <summary>
    /// Keyed by division type (1 to 3), then by rank threshold, giving the reward per hour; filled
    /// once in Awake.
    /// </summary>
    private Dictionary<int, Dictionary<int, int>> rewardDic = new Dictionary<int, Dictionary<int, int>>();

    /// <summary>
    /// Data of the player shown in this row; the window reads it after a click to know whose
    /// formations to request.
    /// </summary>
    public TopArenaProxy.CTopArenaRankData userdata = new TopArenaProxy.CTopArenaRankData();
    void Awake()
    {
        PeakArenaBase limitData = DBStore.instance.getPeakArenaBase(28);
        int.TryParse(limitData.Value, out limit);

        // All three division tables are created first so the loop below can index them directly; a
        // reward row with any other RewardsType makes the indexer throw KeyNotFoundException.
        rewardDic[1] = new Dictionary<int, int>();
        rewardDic[2] = new Dictionary<int, int>();
        rewardDic[3] = new Dictionary<int, int>();

        foreach (PeakArenaReward data in DBStore.instance.mPeakArenaRewardDic.Values)
        {
            // A later row with the same type and rank overwrites an earlier one.
            rewardDic[data.RewardsType][data.Rank] = data.RewardPerHour;
        }

       

    }

    public void ShowItem(TopArenaProxy.CTopArenaRankData data,bool isleader,TopPVPRankWndComponent comp,int rankType)
    {
        rankcomp = comp;
        userdata = data;
        m_name.text = "[b]" + data.showInfo.roleName;
        m_herolevel.text = string.Format("[b]{0}",data.showInfo.level);
        uint rank = data.vecRankInfo.dwRank;
        // Ranks 1 to 3 get a medal sprite and their own name color; rank 0 and every rank above 3
        // hide the sprite and use the common name color.
        if (rank <= 3 && rank > 0)
        {
            m_rankSprite.gameObject.SetActive(true);
            switch (rank)
            {
                case 1:
                    m_rankSprite.spriteName = "Sanguo_UI_Bleitai_nb1";
                    m_name.color = new Color(1, 0.61f, 0.01f);
                    break;
                case 2:
                    m_rankSprite.spriteName = "Sanguo_UI_Bleitai_nb2";
                    m_name.color = new Color(1, 0.31f, 0.01f);
                    break;
                case 3:
                    m_rankSprite.spriteName = "Sanguo_UI_Bleitai_nb3";
                    m_name.color = new Color(0.66f, 0.01f, 0.0f);
                    break;
            }
        }
        else
        {
            m_rankSprite.gameObject.SetActive(false);
            m_name.color = new Color(0.31f, 0.21f, 0.16f);
        }


        m_rank.text = "[b]" + data.vecRankInfo.dwRank;
        // Players without a league show a localized placeholder after the league caption instead
        // of an empty name.
        if (data.showInfo.leagueName == string.Empty)
        {
            m_level.text = "[887467]" + Game.GetLanguageByKey("IngameUI0018") + "[-][513c4e]" + Game.GetLanguageByKey("IngameUI0024");
        }
        else
        {
            m_level.text = "[887467]" + Game.GetLanguageByKey("IngameUI0018") + "[-][513c4e]" + data.showInfo.leagueName;
        }
        m_getLabel.gameObject.SetActive(true);
        // The reward comes from the table built in Awake, for the division type passed in by the
        // window.
        m_getLabel.text = "[b]" + perHourReward(rankType, (int)data.vecRankInfo.dwRank);
        ShowIcon(m_icon, (int)data.showInfo.avatarId, IconType.HeroIcon, 1, data.showInfo.campTitle, 0.55f);
        m_load.text = string.Empty;
        // Only the leader row is tinted; the window sets the stripe color before calling this, so
        // the tint wins for that row.
        if (isleader)
        {
            m_backgroud.color = new Color32(206, 236, 165, 255);
        }
        ShowIconSprite(data.showInfo.leagueFlag);
    }

    private void ShowIconSprite(int index)
    {
        // leagueFlag is zero-based while sprite names are one-based with three digits: index 4
        // gives Flag005.
        m_badgeSprite.spriteName = string.Format("Flag{0:000}", index+1);
    }

    public void ShowMainItem(TopArenaProxy.CTopArenaRankData data)
    {
        TopArenaProxy proxy = Facade.Instance.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
        PlayerProxy playerproxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        UISprite rankpower = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RankSpr");
        // Division icon of the player's own zone; a division type outside 1 to 3 leaves the sprite
        // unchanged.
        switch (DBStore.instance.getPeakArena(proxy.TopArenaSelfInfo.byZoneId).Divisiontype)
        {
            case 1:
                rankpower.spriteName= "SG2_UI_Btoppvp_ICONgold";
                break;
            case 2:
                rankpower.spriteName = "SG2_UI_Btoppvp_ICONsliver";
                break;
            case 3:
                rankpower.spriteName = "SG2_UI_Btoppvp_ICONg3";
                break;
        }
      
     

        userdata = data;
        m_name.text = string.Format("[b]{0}", playerproxy.name);
        m_rank.text = "[b]"+proxy.TopArenaSelfInfo.dwUserRank;
        UILabel getLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Award/getLabel");
        UILabel loadLabel = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Award/levelSprite/loadLabel");
        int perHourReward = 0;
        
        // Walks every reward row of the own division, remembering each reward, and stops at the
        // first whose threshold reaches the own rank. If no threshold reaches it, the last
        // matching row's reward stays; with no matching row the reward is 0. With thresholds 10
        // and 50 in that order, rank 30 stops at 50 and shows its reward.
        foreach (KeyValuePair<int, PeakArenaReward> kvp in DBStore.instance.PeakArenaRewardDic())
        {
            if (kvp.Value.RewardsType == DBStore.instance.getPeakArena(proxy.TopArenaSelfInfo.byZoneId).Divisiontype)
            {
                perHourReward = kvp.Value.RewardPerHour;
                if (kvp.Value.Rank >= proxy.TopArenaSelfInfo.dwUserRank)
                {
                    break;
                }
            }
            
        }
        getLabel.text = string.Format("[b]/{0}", Game.GetLanguageByKey("WuShuang000064"));
        loadLabel.text = string.Format("[b]{0}", perHourReward);
    }

    public void ShowItemLoad()
    {
        // Blanks every field and removes the avatar so a reused row shows only the loading text;
        // ShowItem turns the reward label back on.
        m_name.text = string.Empty;
        m_load.text = "[b]..."+Game.GetLanguageByKey("Des0xDC02");
        m_rank.text = string.Empty;
        m_level.text = string.Empty;
        m_getLabel.gameObject.SetActive(false);
        m_norank.text = string.Empty;
        m_rankSprite.spriteName = string.Empty;
        for (int i = 0; i < m_icon.transform.childCount; i++)
        {
            Destroy(m_icon.transform.GetChild(i).gameObject);
        }
    }



    public void ShowItem(TopArenaProxy.CTopArenaRankData data,string motto)
    {
        m_rank.text ="[b]" + data.vecRankInfo.dwRank;

    }

    /// <summary>
    /// Returns the reward of the first threshold in the division's table, in enumeration order,
    /// that is at least rank. It returns 0 for an unknown division or a rank beyond every
    /// threshold. With thresholds 3 and 10, rank 5 returns the reward stored for 10.
    /// </summary>
    int perHourReward(int ranktype,int rank)
    {
        if(rewardDic.ContainsKey(ranktype))
        {
            foreach (KeyValuePair<int, int> data in rewardDic[ranktype])
            {
                if (data.Key >= rank)
                {
                    return data.Value;
                }
            }
            
        }
        return 0;
    }



    private void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count, int camptitle, float scale)
    {
        GameObject icon = null;
        Transform par = iconPar.transform;
        bool isNeedCreate = false;
        // An existing icon child is handed back to the resource manager for reuse and every other
        // child is destroyed, so a recycled row never shows two avatars.
        for (int i = par.childCount - 1; i >= 0; --i)
        {
            GameObject obj = par.GetChild(i).gameObject;
            if (obj.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(
                    obj, heroId, iconType, 10, IconSize.Thick);
                isNeedCreate = true;
            }
            else
            {
                NGUITools.Destroy(obj);
            }
        }
        if (!isNeedCreate)
        {
            icon = Game.GetResourceManager().GetIconByKey(
                null, heroId, iconType, 10, IconSize.Thick);
        }

        if (icon != null)
        {

            // The icon's own collider is switched off so the icon itself does not take the click.
            BoxCollider coll = icon.GetComponent<BoxCollider>();
            if (coll != null)
            {
                coll.enabled = false;
            }
            Transform trans = icon.transform;
            trans.parent = iconPar.transform;
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;
            trans.localScale = new Vector3(scale, scale, scale);
            // Renaming lets the next call find this child and reuse it.
            icon.name = "IconPrefab(Clone)";
            trans.GetComponent<UIIconManager>().SetPlayerIcon( heroId, camptitle);
        }
    }

    void onClickIcon(GameObject obj)
    {
        // Clicks reach the window only after ShowItem has set rankcomp.
        if(rankcomp!=null )
        {
            rankcomp.itemCallBack(obj);
        }
    }
}
