/*
 * Fills the arena opponent list and handles its buttons. FillArenaApponents first decides from the
 * arena proxy's zone and rank whether the player is in a top zone and still below the promotion
 * line, then resets the wrap content, which calls initRankingItemData for each row it builds. Each
 * row gets the opponent, this component, and those two flags. The row for index 0 is kept so
 * ClickFristPK can press its challenge button. Challenges go to the arena proxy, and the line-up
 * buttons open the embattle window.
 */
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class ArenaMatch : MonoBehaviour
{
    public PUIWrapContent m_apponentWrapContent;
    public UIScrollView m_apponentScrollView;
    private ArenaWndComponent m_arenaWndComponent;
    public GameObject embattlePromptSpr;

    public ArenaWndComponent PropArenaWndComponent
    {
        set { m_arenaWndComponent = value; }
    }

    private bool promotionBl = false;
    private bool topArena = false;
    /// <summary>
    /// Set only when the wrap content builds the row at index 0; stays null until then, and
    /// ClickFristPK then does nothing.
    /// </summary>
    private ArenaSingleMatchInfo fristAri = null;

    private void Start()
    {
    }

    public void FillArenaApponents()
    {
        var m_arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        var db = SanGuo.DB.DBStore.instance.getArena((int) m_arenaProxy.PropArenaBaseInfo.zone);
        // A zone number below the value of arena base entry 24 counts as a top zone. Promotion is
        // shown only while rank is below the zone's UpgradeNum: with UpgradeNum 3, rank 2 gives
        // true and rank 3 gives false.
        if (m_arenaProxy.PropArenaBaseInfo.zone < int.Parse(SanGuo.DB.DBStore.instance.getArenaBase(24).Value))
        {
            topArena = true;
            if (db.UpgradeNum <= m_arenaProxy.PropArenaBaseInfo.rank)
            {
                promotionBl = false;
            }
            else
            {
                promotionBl = true;
            }
        }
        else
        {
            topArena = false;
        }
        m_apponentWrapContent.maxNum = m_arenaProxy.ArenaApponents.Count;
        m_apponentWrapContent.first = 0.0f;
        m_apponentWrapContent.updateItemCallback = initRankingItemData;
        m_apponentWrapContent.Reset(true);
        // Scrolling is switched on only for more than four opponents, so a list of four or fewer
        // stays fixed.
        m_apponentScrollView.enabled = (m_apponentWrapContent.maxNum > 4);

        SetPromptSpr();
    }

    private void initRankingItemData(GameObject obj, int index)
    {
        var m_arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        var go = obj.transform.GetChild(0).gameObject;
        var script = go.GetComponent<ArenaSingleMatchInfo>();
        var m_playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var mBaseInfo = m_playerProxy.playerBaseInfo;
        // The row is marked as the player's own when the opponent's role ID equals the player's
        // user ID.
        var isSelf = mBaseInfo.userID == m_arenaProxy.ArenaApponents[index].showInfo.roleId;
        script.Init(m_arenaProxy.ArenaApponents[index], this, isSelf, promotionBl, topArena);
        if (index == 0)
        {
            fristAri = script;
        }
        else if (fristAri == script)
        {
            fristAri = null;
        }
    }

    public void ClickFristPK()
    {
        if (fristAri != null)
        {
            fristAri.OnClickPk(null);
        }
    }
		

    public void ClickPk(NGTRoleFormInfo player)
    {
        var m_arenaProxy = Facade.Instance.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
        // The request carries the opponent's zone rank and role ID; the result arrives later as a
        // battle notification.
        m_arenaProxy.SendReqArenaBattle(player.showInfo.arenaZoneRank, player.showInfo.roleId, 0);
    }

    public void SeePlayerMsg(NGTRoleFormInfo player)
    {
        if (m_arenaWndComponent != null)
        {
            m_arenaWndComponent.OnClickSeeMore(player);
        }
    }

    public void SetPromptSpr()
    {
        var embattleProxy = Facade.Instance.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;
        // The prompt shows while the arena line-up type reports a count above zero.
        if (embattleProxy.OtherEmbattleNum(EmbattleProxy.EmbattleType.kArenaFormId) > 0)
        {
            embattlePromptSpr.SetActive(true);
        }
        else
        {
            embattlePromptSpr.SetActive(false);
        }
    }

    public void SetFormation()
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        // The arena line-up is requested from the server before the window opens. MSGEmbattle
        // below opens the main line-up without any request.
        EmbattleProxy.SendHeroMatrixForm(EmbattleProxy.EmbattleType.kArenaFormId);
        var go = new EmbattleSceneWnd.OpenEmbattleData();
        go.embattleType = EmbattleProxy.EmbattleType.kArenaFormId;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, go, EUILayer.MaxLayer);
    }

    public void MSGEmbattle()
    {
        Game.GetAudioManager().PlayUIAudio(1001, 0);
        var go = new EmbattleSceneWnd.OpenEmbattleData();
        go.embattleType = EmbattleProxy.EmbattleType.kMainFormId;
        Game.GetUIManager().OpenWnd(EmbattleSceneWnd.NAME, true, true, go, EUILayer.MaxLayer);
    }
}
