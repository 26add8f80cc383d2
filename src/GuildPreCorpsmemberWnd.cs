/*
 * Builds the paged member list as a grid of row instances, appending each page the server returns
 * and ending with a next-page row while more pages remain. Clicking that row asks the proxy for
 * the following page, whose reply is expected to come back through SetGuildPreCorpsmemberData.
 * Players with colonel or tleader rights get a click on each row that opens the kick prompt.
 * Confirming sends the kick for the uid remembered from that click.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class GuildPreCorpsmemberWnd : MonoBehaviour {

	public GuildPreCorpsmemberItem  corpsmemberItem;
	public GuildPreCickWnd cickWnd;
	public UIGrid  corpsmemberGrid;
	public Transform  nextItem;

	private  uint  curPage = 0;
	/// <summary>
	/// Holds every member row and the next-page row created here, so a page 0 reply can destroy
	/// them all.
	/// </summary>
	private List<GameObject> uiList = new List<GameObject>();
	private GameObject  rankNextPage = null;

	private  uint  curServerPage = 0;
	/// <summary>
	/// The uid of the last clicked member, read by MSGKickConfirm.
	/// </summary>
	private int uid;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public  void   SetGuildPreCorpsmemberData(GuildProxy.GuildMemberInfo guildMemberPages)
	{
		// Page 0 starts a fresh list; later pages append to it.
		if (guildMemberPages.page == 0)
		{
			CloseGridItem();
		}
		// The old next-page row is removed before appending, so the new one always ends up last.
		if (rankNextPage != null)
		{	
			uiList.Remove(rankNextPage);
			corpsmemberGrid.RemoveChild(rankNextPage.transform );
			NGUITools.SetActive(rankNextPage , false);
			GameObject.Destroy(rankNextPage);
			corpsmemberGrid.Reposition();
			rankNextPage = null;
		}
		curServerPage = guildMemberPages.totalPage;
		curPage = guildMemberPages.page;
		GameObject item ;
		for (int i = 0; i < guildMemberPages.data.Count; i++)
		{
			
			item = GameObject.Instantiate(corpsmemberItem.gameObject) as GameObject;
			item.transform.parent = corpsmemberGrid.transform;
			item.transform.localScale = Vector3.one;
			item.GetComponent<GuildPreCorpsmemberItem>().SetNewApprovalItem(guildMemberPages.data[i]);
			GuildProxy guildProxy =  Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			if (guildProxy.lobbyGuildInfo.colonel || guildProxy.lobbyGuildInfo.tleader)
			{
				UIEventListener.Get(item).onClick = MSGKick;
			}
			uiList.Add(item);
		}

		// Pages are zero based. With totalPage 3, page 1 adds a next-page row (3 > 2) and page 2
		// does not (3 > 3 is false).
		if (guildMemberPages.totalPage > guildMemberPages.page + 1)
		{
			GameObject temp = NGUITools.AddChild(corpsmemberGrid.gameObject  , nextItem.gameObject);
			NGUITools.SetActive(temp, true);
			rankNextPage = temp;
			UIEventListener.Get(temp).onClick = ShowNextPage;
			uiList.Add(temp);
		}
		
		corpsmemberGrid.repositionNow= true;
	}
	
	public void  ShowNextPage(GameObject go)
	{
		Debug.Log("ShowNextPage");
		if (curPage < curServerPage - 1)
		{	
			GuildProxy  guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
			guildProxy.SendReqGuildMemberList(curPage + 1);
		}
	}
	private void  CloseGridItem()
	{
		for (int i = 0; i < uiList.Count; i++)
		{
			GameObject.Destroy(uiList[i].gameObject);
		}
		uiList.Clear();
	}
	void MSGKick(GameObject go)
	{
		uid = (int)go.GetComponent<GuildPreCorpsmemberItem>().uid;
		
		cickWnd.ShowCickWnd((int)go.GetComponent<GuildPreCorpsmemberItem>().official);
		UIEventListener.Get(cickWnd.confirmBtn).onClick = MSGKickConfirm;
		UIEventListener.Get(cickWnd.cancelBtn).onClick = CloseCickWnd;
	}
	void MSGKickConfirm(GameObject go)
	{
		GuildProxy guildProxy = Facade.Instance.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // The prompt is not closed here.
        guildProxy.SenReqGuildLeaderOP((uint)uid,
            GuildProxy.Operation.Kick, null, 0, 0, GuildProxy.LegionOperation.repeal);
		
	}
	void CloseCickWnd(GameObject go)
	{
		cickWnd.gameObject.SetActive(false);
	}
}
