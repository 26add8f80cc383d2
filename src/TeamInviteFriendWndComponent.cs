/*
 * Drives the team-invite popup. A first panel offers world, guild and friend recruitment, and the
 * friend choice swaps to a scrolling list built from the team challenge's friend list. The world
 * and guild buttons send their recruitment request through TeamPVEProxy and close the window at
 * once. InitItemData fills each friend row when the wrap content asks for it. A click on a row
 * maps it back to m_freindList through the row object's name and sends a private invite. Start
 * must run before any button works, since it wires every click handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ProtoBuf;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class TeamInviteFriendWndComponent : MonoBehaviour
{
    private FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
    public GameObject inviteTypeObj;
    public GameObject inviteFriendObj;
    public GameObject worldBtn;
    public GameObject guildBtn;
    public GameObject friendBtn;
    public GameObject closeBtn;
    public GameObject bgBtn;
    public GameObject noFriendObj;
    public PUIWrapContent Wrap;
    /// <summary>
    /// Rows are bound by index into this list, so it must stay the list the wrap content was sized
    /// from while the rows are shown.
    /// </summary>
    List<NGTFriend> m_freindList = new List<NGTFriend>();
    TeamPVEProxy teamPveProxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;

    /// <summary>
    /// Index of the last friend invited, parsed from the clicked row's name.
    /// </summary>
    int curIndex;
    /// <summary>
    /// World position that Init moves the invite-type panel to.
    /// </summary>
    public UnityEngine.Vector3 mVector3;

    /// <summary>
    /// Wires the handlers first, then opens on the invite-type choice with the friend panel and the
    /// empty-list notice hidden.
    /// </summary>
    void Start()
    {
        addEventListener();
        inviteTypeObj.SetActive(true);
        inviteFriendObj.SetActive(false);
        noFriendObj.SetActive(false);
    }


    /// <summary>
    /// Re-shows the type panel at mVector3 and does not hide the friend panel.
    /// </summary>
    public void Init()
    {
        inviteTypeObj.transform.position = mVector3;
        inviteTypeObj.SetActive(true);
    }

    /// <summary>
    /// 增加事件监听
    /// </summary>
    private void addEventListener()
    {
        UIEventListener.Get(worldBtn).onClick = OnClickWorldBtn;
        UIEventListener.Get(guildBtn).onClick = OnClickGuildBtn;
        UIEventListener.Get(friendBtn).onClick = OnClickFriendBtn;
        UIEventListener.Get(closeBtn).onClick = OnClickCloseBtn;
        UIEventListener.Get(bgBtn).onClick = OnClickCloseBtn;
    }

    /// <summary>
    /// 世界按钮点击
    /// </summary>
    /// <param name="obj">GameObject.</param>
    private void OnClickWorldBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Sends the world-channel recruitment and closes right away; no reply is awaited here.
        teamPveProxy.TeamChallenge.SendWordTeamStrong();
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME);
    }

    /// <summary>
    /// 全团招募按钮点击
    /// </summary>
    /// <param name="obj">Object.</param>
    private void OnClickGuildBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        teamPveProxy.TeamChallenge.SendLegionTeamStrong();
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME);
    }

    /// <summary>
    /// 好友招募按钮点击
    /// </summary>
    /// <param name="obj">Object.</param>
    private void OnClickFriendBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Swaps panels, then reloads the friend list from the team challenge each time the button
        // is pressed.
        inviteFriendObj.SetActive(true);
        inviteTypeObj.SetActive(false);
        m_freindList.Clear();
        m_freindList = teamPveProxy.TeamChallenge.FriendList();
        int count = m_freindList.Count;
        // With no friends, only the notice is shown and the wrap content is left unbuilt.
        // Otherwise the wrap content gets one row per friend, with cellForRowHeight 5,
        // InitItemData filling rows and ClickUIButton handling clicks.
        if (count == 0)
        {
            noFriendObj.SetActive(true);
        }
        else
        {
            PublicFunction.SetPUIWrapContent(Wrap, false, count, 5, ClickUIButton, InitItemData);
        }
    }

    void ClickUIButton(GameObject clickBtn)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int tempIndex = 0;
        // The row index is the name of the button's great-grandparent object, so the row hierarchy
        // must keep that depth and naming; a name that does not parse leaves index 0, the first
        // friend.
        int.TryParse(clickBtn.transform.parent.parent.parent.gameObject.name, out tempIndex);
        curIndex = tempIndex;
        // The uid is narrowed to int for the request.
        teamPveProxy.TeamChallenge.SendPrivateTeamStrong((int)m_freindList[curIndex].idnm.uid, m_freindList[curIndex].idnm.name);
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME);
    }

    /// <summary>
    ///  初始化 Item 数据
    /// </summary>
    /// <param name="item"></param>
    /// <param name="index"></param>
    private void InitItemData(GameObject item, int index)
    {
        // Fills one recycled row; index comes from the wrap content and selects the friend in
        // m_freindList.
        var data = m_freindList[index];

        UILabel LabelName = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelName");
        UISprite SpriteIcon = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/SpriteIcon");
        UILabel ID = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/ID");
        UILabel Level = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/Level");
        UILabel LabelFraction1 = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/LabelFraction1");

        UILabel LegionPost = PublicFunction.GetComponentByLocalPath<UILabel>(item.gameObject, "Item/JunTuan");//军团职务
        UISprite LegionSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/Sprite");//军徽
        UISprite LegionBg = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/JunTuan/bg");//军徽背景
        UISprite CampSpr = PublicFunction.GetComponentByLocalPath<UISprite>(item.gameObject, "Item/CampSpr");//阵营标志

        LabelName.text = string.Format("[b]{0}", data.idnm.name);
        // Passes the avatar as the hero ID and shows it at 0.7 scale.
        ShowIcon(SpriteIcon.gameObject, (int)data.avatar, IconType.HeroIcon, 0.7f, data.userLv);
        ID.text = string.Format("[b]ID {0}", data.idnm.uid);
        Level.text = string.Format("[b]{0}", data.userLv);
        LabelFraction1.text = string.Format("[b]{0}", data.power);
        // The guild block counts as present only when leagueName is non-empty; flag selects the
        // emblem.
        RefreshLegionShow(!string.IsNullOrEmpty(data.leagueName), LegionSpr, LegionBg.gameObject, LegionPost, data.leagueName, data.flag);

        // campID 1 to 4 select the four faction flags; any other value, including 0, falls back to
        // the plain flag.
        switch (data.campID)
        {
            case 1:
                CampSpr.spriteName = "SG_UI_BCAMP_Flag_wei";
                break;
            case 2:
                CampSpr.spriteName = "SG_UI_BCAMP_Flag_shu";
                break;
            case 3:
                CampSpr.spriteName = "SG_UI_BCAMP_Flag_wu";
                break;
            case 4:
                CampSpr.spriteName = "SG_UI_BCAMP_Flag_qun";
                break;
            default:
                CampSpr.spriteName = "SG_UI_BCAMP_Flag";
                break;
        }

    }

    /// <summary>
    /// 刷新军团信息的显示与否
    /// </summary>
    /// <param name="showShape">If set to <c>true</c> show shape.</param>
    /// <param name="LegionSpr">Legion spr.</param>
    /// <param name="LegionBg">Legion background.</param>
    /// <param name="LegionName">Legion name.</param>
    /// <param name="Name">Name.</param>
    /// <param name="shapeIndex">Shape index.</param>
    private void RefreshLegionShow(bool showShape, UISprite LegionSpr, GameObject LegionBg, UILabel LegionName, string Name, int shapeIndex)
    {
        // With a guild, the emblem replaces the background. Its sprite is named from the
        // zero-based flag plus one in three digits, so flag 4 gives Flag005.
        if (showShape)
        {
            LegionSpr.gameObject.SetActive(true);
            LegionBg.SetActive(false);
            LegionName.text = string.Format("[b]{0}", Name);
            LegionSpr.spriteName = string.Format("Flag{0:000}", shapeIndex + 1);
        }
        else
        {
            // Without a guild, the emblem is hidden, the background is shown and the label takes a
            // localized text instead of a name.
            LegionSpr.gameObject.SetActive(false);
            LegionBg.SetActive(true);
            LegionName.text = string.Format("[b]{0}",Game.GetLanguageByKey("CampUI00000016"));
        }
    }

    //显示头像,
    void ShowIcon(GameObject iconPar, int heroId, IconType iconType, float scale, int count)
    {
        // Reuses the icon left from an earlier fill of this recycled row instead of creating a new
        // one each time.
        GameObject icon = null;

        Transform parent = iconPar.transform;
        bool hasCreateOne = false;
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            GameObject go = parent.GetChild(i).gameObject;
            // Only a child named IconPrefab(Clone) is reused, the name this method gives at its
            // end; any other child is destroyed.
            if (go.name == "IconPrefab(Clone)")
            {
                icon = Game.GetResourceManager().GetIconByKey(go, heroId, iconType, 10, IconSize.Fine);//如果已经有prefab 在父级下面，就获取操作这个prefab;
                hasCreateOne = true;
            }
            else
            {
                NGUITools.Destroy(go);
            }
        }

        // With no icon to reuse, passing null asks the resource manager for a new one.
        if (!hasCreateOne)
        {
            icon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);
        }



        if (icon != null)
        {
            // The collider is turned off so the icon itself takes no NGUI clicks.
            var boxCollider = icon.GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                boxCollider.enabled = false;
            }

            ///更改显示路径的坐标
            Transform iconTransform = icon.transform;
            iconTransform.parent = iconPar.transform;//添加父级
            iconTransform.localPosition = Vector3.zero;
            iconTransform.localRotation = Quaternion.identity;
            iconTransform.localScale = new Vector3(scale, scale, scale);
            // This name lets the next call find and reuse this icon.
            icon.name = "IconPrefab(Clone)";
        }
    }


    /// <summary>
    /// Shared by the close button and the background, so a tap on the background also closes the
    /// window.
    /// </summary>
    void OnClickCloseBtn(GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TeamInviteFriendWnd.NAME);
    }
}
