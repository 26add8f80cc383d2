/*
 * Builds a paged list of guild members for the temporary-colonel choice, appending one page for
 * each call. SetGuildTemPoraryColonelData clears every row when page 0 arrives, drops the old
 * next-page button, and adds a row for each member whose colonel flag is false. If more pages
 * remain, it adds a new next-page button that asks GuildProxy for the following page. uiList
 * tracks every spawned object so that a page-0 reload can destroy them all.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;

public class GuildTemPoraryColonelWnd : MonoBehaviour {

    public GuildTemPoraryColonelItem item;
    public UIGrid colonelGrid;
    public Transform nextItem;
    /// <summary>
    /// Holds every row and next-page button created here; CloseGridItem destroys them all and
    /// empties the list.
    /// </summary>
    private List<GameObject> uiList = new List<GameObject>();

    private uint curPage;
    /// <summary>
    /// The next-page button currently shown, or null; at most one exists at a time.
    /// </summary>
    private GameObject rankNextPage = null;//分页按钮
    private uint curServerPage = 0;//服务器总页数

	public GameObject close;

	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(close).onClick = MSGClose;
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void SetGuildTemPoraryColonelData(GuildProxy.GuildMemberInfo guildMemberPages)
    {
        curServerPage = guildMemberPages.totalPage;
        curPage = guildMemberPages.page;
        // Page 0 starts a fresh list, so earlier rows are destroyed; later pages append to what is
        // already shown.
        if (guildMemberPages.page == 0)
        {
            CloseGridItem();
        }

        // The old button is removed before new rows are added so it does not end up between pages.
        // It is also taken out of uiList so CloseGridItem does not destroy it a second time.
        if (rankNextPage != null)
        {
            uiList.Remove(rankNextPage);
            colonelGrid.RemoveChild(rankNextPage.transform);
            NGUITools.SetActive(rankNextPage, false);
            Destroy(rankNextPage);
            colonelGrid.Reposition();
            rankNextPage = null;
        }
        for (int i = 0; i < guildMemberPages.data.Count; i++)
        {
            // Members already flagged as colonel get no row, so a page can add fewer rows than its
            // data count.
            if (guildMemberPages.data[i].colonel)
                continue;
            var itemObj = GameObject.Instantiate(item.gameObject) as GameObject;
            itemObj.transform.parent = colonelGrid.transform;
            itemObj.transform.localScale = Vector3.one;
            GuildTemPoraryColonelItem colitem = itemObj.GetComponent<GuildTemPoraryColonelItem>();
            colitem.SetTemPoraryColonelItem(guildMemberPages.data[i]);
            uiList.Add(itemObj);
        }
        // Pages are zero-based. With totalPage 3, pages 0 and 1 get a button, but page 2 does not
        // because 3 > 3 is false.
        if (guildMemberPages.totalPage > (guildMemberPages.page + 1))
        {
            var itemObj = NGUITools.AddChild(colonelGrid.gameObject, nextItem.gameObject);
            NGUITools.SetActive(itemObj, true);
            UIEventListener.Get(itemObj).onClick = ShowNextPage;
            uiList.Add(itemObj);
            rankNextPage = itemObj;
        }
        colonelGrid.Reposition();
    }
    public void ShowNextPage(GameObject go)
    {
        Debug.Log("ShowNextPage");
        // Requests only a page that exists. For example, curPage 1 with curServerPage 3 requests
        // page 2.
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
            Destroy(uiList[i].gameObject);
        }
        // Destroy takes effect at the end of the frame, but the list can be cleared at once
        // because it only holds references.
        uiList.Clear();
    }
}
