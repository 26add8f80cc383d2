/*
 * Shows a paged list of non-colonel guild members for the colonel transfer. Each call with a page
 * of data either resets the list (page 0) or appends to it. It first removes the stale next-page
 * button, then spawns GuildTransferColonelItem rows, and finally adds a next-page button only if
 * later pages exist. That button calls ShowNextPage, which asks GuildProxy for the next member
 * page.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class GuildTransferColonelWnd : MonoBehaviour {

    public GuildTransferColonelItem item;
    public UIGrid TransferGrid;
    public Transform nextItem;
    /// <summary>
    /// Every object this window spawned, rows and buttons alike, so that CloseGridItem can destroy
    /// them on a page-0 reset.
    /// </summary>
    private List<GameObject> uiList = new List<GameObject>();

    private uint curPage;
    private GameObject rankNextPage = null;//分页按钮
    /// <summary>
    /// Total page count from the latest data; ShowNextPage compares curPage against it.
    /// </summary>
    private uint curServerPage = 0;//服务器总页数

	public GameObject close;

	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(close).onClick=MSGClose;
	}
	
	// Update is called once per frame
	void Update () 
    {	
	}

    public void SetGuildTransferColoneData(GuildProxy.GuildMemberInfo transfer)
    {
        curServerPage = transfer.totalPage;
        curPage = transfer.page;
        // A page-0 reply replaces the list; other pages are added below the existing rows.
        if (transfer.page == 0)
        {
            CloseGridItem();
        }
           
        // Removes the previous page's button from both uiList and the grid first, so the new rows
        // follow the earlier ones directly.
        if (rankNextPage != null)
        {
            uiList.Remove(rankNextPage);
            TransferGrid.RemoveChild(rankNextPage.transform);
            NGUITools.SetActive(rankNextPage, false);
            Destroy(rankNextPage);
            TransferGrid.Reposition();
            rankNextPage = null;
        }
        for (int i = 0; i < transfer.data.Count; i++)
        {
            // Skips members whose colonel flag is set, so the number of rows can be smaller than
            // data.Count.
            if (transfer.data[i].colonel)
                continue;
            var itemObj = GameObject.Instantiate(item.gameObject) as GameObject;
            itemObj.transform.parent = TransferGrid.transform;
            itemObj.transform.localScale = Vector3.one;
            GuildTransferColonelItem colitem = itemObj.GetComponent<GuildTransferColonelItem>();
            colitem.SetTransferColonelItem(transfer.data[i]);
            uiList.Add(itemObj);
        }
        // Zero-based check: with totalPage 2, page 0 adds a button and page 1 does not.
        if (transfer.totalPage > (transfer.page + 1))
        {
            var itemObj = NGUITools.AddChild(TransferGrid.gameObject, nextItem.gameObject);
            NGUITools.SetActive(itemObj, true);
            UIEventListener.Get(itemObj).onClick = ShowNextPage;
            uiList.Add(itemObj);
            rankNextPage = itemObj;
        }
        TransferGrid.Reposition();
    }
    public void ShowNextPage(GameObject go)
    {
        Debug.Log("ShowNextPage");
        // Stops at the last page. For example, with 4 pages and curPage 3, nothing is requested.
        if (curPage < (curServerPage - 1))
        {
            GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
            guildProxy.SendReqGuildMemberList(curPage + 1);
        }
    }

	void MSGClose(GameObject go)
	{
		this.gameObject.SetActive(false);
	}

    void CloseGridItem()
    {
        for (int i = 0; i < uiList.Count; i++)
        {
            // Each destroyed object is removed at the end of the frame; the references are dropped
            // at once by Clear.
            Destroy(uiList[i].gameObject);
        }
        uiList.Clear();
    }
}
