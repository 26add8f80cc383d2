/*
 * Shows a paged list of other guilds in a grid, appending a page for each ShowOtherGuild call.
 * Page 0 clears the grid by walking its children. Every call removes the old next-page button,
 * adds one row per league entry, and adds a new button when more pages remain. Clicking that
 * button asks GuildProxy for the next guild list page.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class LobbyOtherGuildWnd : MonoBehaviour 
{
    public LobbyOtherGuildItem item;
    public UIGrid guildGrid;
    public Transform nextItem;

    private uint curPage;
    private uint curServerPage=0;
    /// <summary>
    /// The next-page button currently in the grid, or null; it is replaced on each call.
    /// </summary>
    private GameObject rankNextPage=null;//分页按钮

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void ShowOtherGuild(NGAckLeagueList guildInfo)
    {
        curServerPage = guildInfo.totalPage;
        curPage = guildInfo.page;
        // Page 0 means a new list, so every existing child of the grid is destroyed first.
        if (guildInfo.page == 0)
        {
            CloseGridItem();
        }

        //移除缓存中的分页按钮
		if (rankNextPage != null)
		{
			guildGrid.RemoveChild(rankNextPage.transform);
			NGUITools.SetActive(rankNextPage,false);         
            Destroy(rankNextPage);
            guildGrid.Reposition();
			rankNextPage = null;   
		}
        //显示所有军团
        for (int i = 0; i < guildInfo.leagueList.Count; i++)
        {
            var itemObj = GameObject.Instantiate(item.gameObject) as GameObject;
            itemObj.transform.parent = guildGrid.transform;
            itemObj.transform.localScale = Vector3.one;
            NGUITools.SetActive(itemObj, true);
            NGUITools.AddChild(guildGrid.gameObject, itemObj.transform, (int)guildInfo.leagueList[i].id);
            LobbyOtherGuildItem guildItem = itemObj.GetComponent<LobbyOtherGuildItem>();
            guildItem.SetOtherGuildData(guildInfo.leagueList[i]);
        }
        //分页按钮
        if (guildInfo.totalPage > (guildInfo.page + 1))
        {
            var item = NGUITools.AddChild(guildGrid.gameObject, nextItem.gameObject);
            NGUITools.SetActive(item, true);
            UIEventListener.Get(item).onClick = ShowNextPage;
            rankNextPage = item;
        }

        guildGrid.Reposition();
    }

    

    public void ShowNextPage(GameObject go)
    {
        Debug.Log("ShowNextPage");
        // Guards against asking for a page past the last one; curPage 0 of 3 requests page 1.
        if (curPage < (curServerPage - 1))
        {
            GuildProxy guildProxy= Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            guildProxy.SendReqGuildList(curPage + 1);
        }
    }

    

    void CloseGridItem()
    {
        // Works on the grid's own child list rather than a tracked list. Unparenting each child
        // right away keeps it out of the next Reposition, since Destroy only completes at the end
        // of the frame.
        List<Transform> transformList = guildGrid.GetChildList();
        foreach (Transform gridChild in transformList)
        {
            guildGrid.RemoveChild(gridChild);
            gridChild.parent = null;
            UnityEngine.Object.Destroy(gridChild.gameObject);
        }
    }
}
