/*
 * Runs the guild lobby window's three tabs: find (the recommended list or search results), create,
 * and the guild ranking. Show must run first, since it sets the highlighted tab and the GuildProxy
 * that every other handler uses. Tab clicks send requests through GuildProxy or RankProxy. The
 * matching reply handlers draw results only if curShowBtn still names the tab that asked for them.
 * The rank tab feeds a PUIWrapContent whose rows fetch their guilds page by page, using
 * RankProxy.guildPages as a cache keyed by 1-based rank.
 */
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System.Collections.Generic;
using SanGuo.DB;

public class GuildPreWndComponent : MonoBehaviour
{
    /// <summary>
    /// 创建帮派弹窗
    /// </summary>
    public GuildSimpleCreateComponent createGuildWnd;
    /// <summary>
    /// 查找帮派弹窗
    /// </summary>
    public GuildPreFindComponent findGuildWnd;
    /// <summary>
    /// 帮派排行弹窗
    /// </summary>
    public GameObject rankGuildWnd;
    /// <summary>
    /// 背景图
    /// </summary>
    public UISprite bg;
    /// <summary>
    /// 创建帮派菜单按钮
    /// </summary>
    public UIButton createGuildBtn;
    /// <summary>
    /// 查找帮派菜单按钮
    /// </summary>
    public UIButton findGuildBtn;
    /// <summary>
    /// 帮派排行菜单按钮
    /// </summary>
    public UIButton rankGuildBtn;
    /// <summary>
    /// 创建帮派按钮文字
    /// </summary>
    public UILabel createGuildLabel;
    /// <summary>
    /// 查询帮派按钮文字
    /// </summary>
    public UILabel findGuildLabel;
    /// <summary>
    /// 帮派排行按钮文字
    /// </summary>
    public UILabel rankGuildLabel;
    /// <summary>
    /// 关闭帮派面板按钮
    /// </summary>
    public UIButton closeBtn;
    /// <summary>
    /// 上一个点击的菜单按钮
    /// </summary>
    private UIButton lastClickBtn;
    /// <summary>
    /// 显示菜单页  1.查找 2.创建 3.排行
    /// </summary>
    public int curShowBtn = 1;
    /// <summary>
    /// 排行item所在grid
    /// </summary>
    public UIGrid rankGrid;
    /// <summary>
    /// 排行单条item
    /// </summary>
    public GameObject proItem;

    private GuildProxy guildProxy;

    private uint curPage;

    private GameObject rankNextPage;

    public PUIWrapContent Wrap;

    /// <summary>
    /// Fetched from the facade when this component is constructed, not in Show.
    /// </summary>
    private RankProxy proxy = Facade.Instance.RetrieveProxy(RankProxy.NAME) as RankProxy;

    private int rankIndex;

    private bool hasShowRank;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void UpdateCreateFlagIcon(int flag)
    {
        createGuildWnd.ShowIconSprite(flag);
    }
    /// <summary>
    /// 预加载界面
    /// </summary>
    public void Show()
    {
        // ChangeMenuBtnSprite swaps sprites with lastClickBtn, so it must be set here before any
        // tab click.
        lastClickBtn = findGuildBtn;

        createGuildLabel.color = new Color32(80, 53, 42, 255);
        rankGuildLabel.color = new Color32(80, 53, 42, 255);
        findGuildLabel.color = new Color32(255, 227, 104, 255);
        UIEventListener.Get(bg.gameObject).onClick = OnClickCloseBtn;
        UIEventListener.Get(createGuildBtn.gameObject).onClick = OnClickCreateGuildMenuBtn;
        UIEventListener.Get(findGuildBtn.gameObject).onClick = OnClickFindGuildMenuBtn;
        UIEventListener.Get(rankGuildBtn.gameObject).onClick = OnClickRankGuildMenuBtn;
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickCloseBtn;

        guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
    }
    /// <summary>
    /// 显示查询帮派界面
    /// </summary>
    /// <param name="msg"></param>
    public void ShowGuildFind(NGAckFindLeague msg) //查找帮派
    {
        if (curShowBtn == 1)
        {
            // hasShow is set before calling the tab handler so that the handler takes its cached
            // branch instead of sending another recommended-list request. The search results then
            // replace the list it drew.
            findGuildWnd.hasShow = true;
            OnClickFindGuildMenuBtn(findGuildBtn.gameObject);
            findGuildWnd.ShowFindList(msg, proItem);
        }
    }
    /// <summary>
    /// 显示推荐帮派界面
    /// </summary>
    /// <param name="msg"></param>
    public void ShowProGuildList(NGAckProLeagueList msg)//推荐帮派
    {
        if (curShowBtn == 1)
        {
            // This follows the same order as ShowGuildFind: setting hasShow first stops the tab
            // handler from requesting the list that just arrived.
            findGuildWnd.hasShow = true;
            OnClickFindGuildMenuBtn(findGuildBtn.gameObject);
            findGuildWnd.ShowProList(msg, proItem);
        }
    }

    public void ShowNextPage(GameObject go)
    {
        Debug.Log("ShowNextPage");
        // Requests the next page only while curPage is below the last page index, totalPage - 1.
        if (curPage < guildProxy.totalPage - 1)
        {
            guildProxy.SendReqGuildList(++curPage);
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>
    /// <param name="go"></param>
    public void OnClickCloseBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(GuildPreWnd.NAME);

    }
    /// <summary>
    /// 创建帮派菜单
    /// </summary>
    /// <param name="go"></param>
    public void OnClickCreateGuildMenuBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
        NGUITools.SetActive(createGuildWnd.gameObject, true);
        NGUITools.SetActive(findGuildWnd.gameObject, false);
        NGUITools.SetActive(rankGuildWnd, false);
        ChangeMenuBtnSprite(go);
        curShowBtn = 2;

        //刷新帮派创建界面
        createGuildLabel.color = new Color32(255, 227, 104, 255);
        rankGuildLabel.color = new Color32(80, 53, 42, 255);
        findGuildLabel.color = new Color32(80, 53, 42, 255);

        createGuildWnd.Show();
    }
    /// <summary>
    /// 查找帮派菜单
    /// </summary>
    /// <param name="go"></param>
    public void OnClickFindGuildMenuBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
        NGUITools.SetActive(createGuildWnd.gameObject, false);
        NGUITools.SetActive(findGuildWnd.gameObject, true);
        NGUITools.SetActive(rankGuildWnd, false);
        ChangeMenuBtnSprite(go);
        curShowBtn = 1;

        findGuildLabel.color = new Color32(255, 227, 104, 255);
        rankGuildLabel.color = new Color32(80, 53, 42, 255);
        createGuildLabel.color = new Color32(80, 53, 42, 255);
        // The first visit requests the recommended list, and ShowProGuildList draws it when the
        // reply arrives; later visits redraw the cached guildProxy.proGuildList.
        if (findGuildWnd.hasShow == false)
        {
            guildProxy.SendReqProGuildList();
        }
        else
        {
            findGuildWnd.ShowProList(guildProxy.proGuildList, proItem);
        }
    }
    /// <summary>
    /// 帮派排行菜单
    /// </summary>
    /// <param name="go"></param>
    public void OnClickRankGuildMenuBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700038);
     
        // The rank window is not shown here; ReturnAckRankList activates it once the rank list
        // reply arrives.
        NGUITools.SetActive(createGuildWnd.gameObject, false);
        NGUITools.SetActive(findGuildWnd.gameObject, false);    
        curShowBtn = 3;
        ChangeMenuBtnSprite(go);

        rankGuildLabel.color = new Color32(255, 227, 104, 255);
        createGuildLabel.color = new Color32(80, 53, 42, 255);
        findGuildLabel.color = new Color32(80, 53, 42, 255);

        // A fresh guildPages drops every cached and pending row, so the rows fetch their pages
        // again after the list is rebuilt.
        proxy.guildPages = new Dictionary<uint, NGTLeagueSummary>();
        proxy.SendReqRankList((int)PROXY_RANK_TYPE.RANK_TYPE_GUILD, 0, 0);

    }

    public void ReturnAckRankList()
    {
        // The reply is ignored if the player has switched to another tab in the meantime.
        if (curShowBtn == 3)
        {
            NGUITools.SetActive(rankGuildWnd, true);
            // The wrap content gets maxnum rows from the guild rank data, with InitItemData as its
            // per-row fill callback.
            PublicFunction.SetPUIWrapContent(Wrap, true, (int)proxy.mRankDatas[(int)PROXY_RANK_TYPE.RANK_TYPE_GUILD].maxnum, 5, DealClickUIButton, InitItemData, 0);
        }
    }

    public void InitData()
    {
        Wrap.RefreshList();
    }
    /// <summary>
    /// Fills one wrap row at zero-based index, whose guild sits under key index + 1 in guildPages.
    /// A cached guild shows the rank item. A null entry means its page was requested and has not
    /// yet returned, so the item is shrunk to near zero and LabelBG is shown. An absent key
    /// triggers the page request below.
    /// </summary>
    private void InitItemData(GameObject item, int index)
    {
        int pageSize = 0;
        // The page size comes from the EveryPageCountOfServer setting. It must be positive, since
        // index is taken modulo it below.
        int.TryParse(DBStore.instance.GuildBaseDic()[(int)GuildBaseId.EveryPageCountOfServer].Value, out pageSize);
        if (proxy.guildPages.ContainsKey((uint)index+1))
        {
            if (proxy.guildPages[(uint)index+1] != null)
            {
                PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "Item").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
                NGTLeagueSummary _info = proxy.guildPages[(uint)index+1];

                PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "Item").GetComponent<GuildPreRankItemComponent>().Show(_info, true);
            }
            else
            {

                PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
                PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }

        }
        else
        {
            // The first row of a page to be filled sends the request for its page: with a page
            // size of 10, index 23 asks for page 23 / 10 = 2.
            proxy.SendReqGuildList((uint)index / (uint)pageSize);
            // Null placeholders for every key of this row's page mark those rows as pending, so
            // filling them again does not resend the request. For index 23 and page size 10
            // these are keys 21 to 30.
            int pageStart = index - index % pageSize;
            for (int i = 0; i < pageSize; i++)
            {
                if (!proxy.guildPages.ContainsKey((uint)(pageStart + i)+1))
                {
                    proxy.guildPages.Add((uint)(pageStart + i) + 1, null);
                }
            }
            if (!proxy.guildPages.ContainsKey((uint)(index)+1))
            {
                proxy.guildPages.Add((uint)(index) + 1, null);
            }
            // Shrinking to near zero, rather than deactivating, hides the item while it stays
            // active.
            PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "Item").transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            PublicFunction.GetComponentByLocalPath<UnityEngine.Transform>(item.gameObject, "LabelBG").transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    private void DealClickUIButton(GameObject clickBtn)
    {
        if (clickBtn.name.Equals("CloseBtn"))
        {

        }
    }
    /// <summary>
    /// 菜单按钮状态转换
    /// </summary>
    /// <param name="go"></param>
    public void ChangeMenuBtnSprite(GameObject go)
    {
        // A click on the tab that is already current changes nothing. Otherwise the clicked tab
        // gets the selected sprite and the previous one gets the normal sprite.
        UIButton btn = go.GetComponent<UIButton>();
        if (btn != null && btn != lastClickBtn)
        {
            btn.normalSprite = "SG2_UI_Bfriend_tap2";
            lastClickBtn.normalSprite = "SG2_UI_Bfriend_tap1";
            lastClickBtn = btn;
        }
    }
}
