/*
 * View of PrepareRoomWnd, the waiting room before a team fight: the members of the player's team
 * room as icons (leader marked, level shown) and the chat part that the window forwards chat
 * notifications to.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;

public class PrepareRoomWndComponent : MonoBehaviour
{
    public HRSceneChatWndComponent ChatWndComponent;
    public UIGrid memberGrid;
    public GameObject closeBtn;

    /// <summary>
    /// Fills in the chat part from the children when the Inspector leaves it empty, so the window
    /// can still forward chat to it. It then wires the close button and draws the members once.
    /// </summary>
    public void Init()
    {
        if (ChatWndComponent == null)
            ChatWndComponent = GetComponentInChildren<HRSceneChatWndComponent>();
        if (closeBtn != null)
            UIEventListener.Get(closeBtn).onClick = go => Game.GetUIManager().CloseWnd(PrepareRoomWnd.NAME, false);
        RefreshPrepareItem();
    }

    /// <summary>
    /// Reuses the grid's existing children by index and adds icons only when the room has more
    /// members than icons. For example, 3 members with 5 icons reuse icons 0–2 and hide 3–4, while
    /// 4 members with 2 icons create 2 new ones.
    /// </summary>
    public void RefreshPrepareItem()
    {
        if (memberGrid == null)
            return;
        TeamPVEProxy proxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        TeamRoomData room = proxy.TeamChallenge.Room;
        List<Transform> icons = memberGrid.GetChildList();
        for (int i = 0; i < room.MemberList.Count; i++)
        {
            GameObject go = i < icons.Count ? icons[i].gameObject : null;
            // A null go asks the resource manager for a new icon; an existing one is reused for
            // this member's picture.
            go = Game.GetResourceManager().GetIconByKey(go, (int)room.MemberList[i].MemberInfo.pic, IconType.PlayerIcon, 10, IconSize.Thick);
            // Only new icons need parenting and a reset of position and scale.
            if (i >= icons.Count)
            {
                go.transform.parent = memberGrid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
            }
            go.SetActive(true);
            go.GetComponent<UIIconManager>().SetNewHeroLv((int)room.MemberList[i].MemberInfo.level);
            // The leader mark shows only on the member whose uid equals the room's leader id.
            go.GetComponent<UIIconManager>().ShowIfLeader(room.MemberList[i].MemberInfo.uid == room.Leaberid);
        }
        // Extra icons are hidden, not destroyed, so a later refresh with more members can reuse
        // them.
        for (int i = room.MemberList.Count; i < icons.Count; i++)
        {
            icons[i].gameObject.SetActive(false);
        }
        memberGrid.Reposition();
    }
}
