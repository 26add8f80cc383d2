/*
 * Displays one player entry of a camp ranking. ShowItem stores the role id, styles ranks 1 to 3
 * with medal sprites and name colors, and picks the score text by activity id. When CampProxy
 * holds show info for the role, it also fills the level, avatar icon, legion name and flag.
 * ShowIcon reuses or creates the avatar icon under m_icon. A click on m_icon calls OnClickIcon,
 * which opens PlayerRPGWnd and requests chat info for the stored role id.
 */
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;
public class CampRankItem : MonoBehaviour
{
    public UILabel m_rank;
    public UILabel m_name;
    public UILabel m_lv;
    public UILabel m_countent;
    public GameObject m_icon;
    public UILabel m_guildID;
    public UISprite m_rankspr;
    public GameObject m_hunyuobj;
    public GameObject m_jifenobj;
    public UISprite m_backspr;
    public UILabel m_norank;
    

    /// <summary>
    /// Set by ShowItem and read by OnClickIcon; it stays 0 until ShowItem runs.
    /// </summary>
    uint roleID=0;

    void Start()
    {
        UIEventListener.Get(m_icon).onClick = OnClickIcon;
    }
    void Update()
    {
        
    }

    public void ShowItem(int actID, NGRoleScore roleInfo, int rank, bool isleader = false)
    {
        roleID = roleInfo.roleId;
        // Ranks 1 to 3 get a medal sprite and their own name color; any other rank, including 0,
        // hides the sprite and uses the default brown.
        if (rank <= 3 && rank > 0)
        {
            m_rankspr.gameObject.SetActive(true);
            switch (rank)
            {
                case 1:
                    m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb1";
                    m_name.color = new Color(1f, 0.61f, 0.01f);
                    break;
                case 2:
                    m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb2";
                    m_name.color = new Color(1f, 0.31f, 0.01f);
                    break;
                case 3:
                    m_rankspr.spriteName = "Sanguo_UI_Bleitai_nb3";
                    m_name.color = new Color(0.66f, 0.01f, 0f);
                    break;
                default:
                    break;
            }
        }
        else
        {
            m_rankspr.gameObject.SetActive(false);
            m_name.color = new Color(0.31f, 0.21f, 0.16f);
        }

        // Rank 0 stands for no rank: the number is blanked and m_norank receives only the bold
        // tag.
        if (rank == 0)
        {
            m_rank.text = "";
            m_norank.text = "[b]";
        }
        else
        {
            m_rank.text = "[b]" + rank.ToString();
        }
        
        m_name.text = "[b]" + roleInfo.roleName;
        // Only the three listed activity ids write the score; for any other id m_countent keeps
        // its previous text. m_jifenobj and m_hunyuobj are only ever switched on here.
        switch (actID)
        {         
            case (int)CampSys.CampJIFEN:
                m_countent.text = "[b]" + roleInfo.score;
                m_jifenobj.SetActive(true);
                break;
            case (int)CampSys.CampHuanYuan:
                m_countent.text = "[b]" + roleInfo.score;
                m_hunyuobj.SetActive(true);
                break;
            case (int)CampSys.CampWar:
                m_countent.text = "[b]" + Game.GetLanguageByKey("CampWar00000014") + roleInfo.score;
                break;
            default:
                break;
        }
		
        CampProxy campProxy = (CampProxy)(Facade.Instance.RetrieveProxy(CampProxy.NAME));
        // The entry must exist and be non-null before it is read; without it the level, icon and
        // legion fields keep whatever they showed before.
        if (campProxy.mNewRoleShowInfoDic.ContainsKey((int)roleInfo.roleId) && campProxy.mNewRoleShowInfoDic[(int)roleInfo.roleId] != null)
        {                             
            RoleShowInfo roleinfo = campProxy.mNewRoleShowInfoDic[(int)roleInfo.roleId];
            // m_lv is looked up again from the child named Level, replacing the reference assigned
            // in the inspector.
            m_lv = PublicFunction.GetComponentByLocalPath<UILabel>(this.gameObject, "Level");
            m_lv.text = "[b]" + roleinfo.level.ToString();
            ShowIcon(m_icon, (int)roleinfo.avatarId, IconType.HeroIcon, 1);
            UIEventListener.Get(m_icon).onClick = OnClickIcon;
            uint guildid = 0;

            guildid = campProxy.mNewRoleShowInfoDic[(int)roleInfo.roleId].leagueId;
            GameObject noJoin = m_guildID.transform.Find("bg").gameObject;
            GameObject hasJoin = m_guildID.transform.Find("Sprite").gameObject;
            // leagueId 0 means the role has no legion, so the plain background is shown instead of
            // the flag.
            if (guildid != 0)
            {
                m_guildID.text = "[b]" + roleinfo.leagueName;
                noJoin.SetActive(false);
                // The flag sprite name pads leagueFlag + 1 to three digits, so a leagueFlag of 4
                // becomes Flag005.
                hasJoin.SetActive(true);
                //加载军团旗帜
                hasJoin.GetComponent<UISprite>().spriteName = string.Format("Flag{0:000}", roleinfo.leagueFlag + 1);
            }
            else
            {
                m_guildID.text = "[b]" + Game.GetLanguageByKey("CampUI00000016");

                noJoin.SetActive(true);
                hasJoin.SetActive(false);
            }
        }
    }

    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
    {
        GameObject icon = null;
        //查找prefab
        Transform iconTrans = iconPar.transform;
        bool findIcon = false;
        // Walks children from last to first so that removing one does not shift the indices still
        // to be visited; every child not named IconPrefab(Clone) is destroyed, leaving only the
        // icon.
        for (int i = iconTrans.childCount - 1; i >= 0; i--)
        {
            GameObject go = iconTrans.GetChild(i).gameObject;
            if (go.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(go, heroId, iconType, (int)careerMode.arenarank, IconSize.Fine);
                findIcon = true;
            }
            else
            {
                NGUITools.Destroy(go);
            }
        }
        //没有prefab
        if (!findIcon)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, (int)careerMode.arenarank, IconSize.Fine);
        }
        if (icon != null)
        {
            BoxCollider boxCollider = icon.GetComponent<BoxCollider>();
            // The icon's own collider is switched off, unlike in CampInstructionItem, so clicks
            // are left to the listener on m_icon.
            if (boxCollider != null)
                boxCollider.enabled = false;

            Transform trans = icon.transform;
            trans.parent = iconPar.transform;
            trans.localPosition = new Vector3(0, 0, 0);
            trans.localRotation = new Quaternion(0, 0, 0, 1);
            trans.localScale = new Vector3((float)0.55, (float)0.55, (float)0.55);
            icon.name = "IconPrefab(Clone)";
        }

    }

    private void OnClickIcon(GameObject obj)
    {
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        ChatProxy campProxy = (ChatProxy)(Facade.Instance.RetrieveProxy(ChatProxy.NAME));
        // Requests chat info for roleID as set by the most recent ShowItem call.
        campProxy.SendReqChatInfo(roleID);
    }
}
