/*
 * Runs a team PVE lobby panel made of three parts: a scrolling list of boss levels that acts as a
 * filter, a scrolling list of open rooms, and buttons to create, auto-join or refresh rooms, claim
 * rewards and close. Init must run first, because it fetches the shared challenge object, resolves
 * child widgets, wires click handlers and fills both lists. The field index holds the selected
 * boss id, with 0 meaning all bosses, and boss rendering, room filtering and join and refresh
 * requests all read it. The public Refresh methods let outside code redraw after the challenge
 * data changes, and Update runs the refresh cooldown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.DB;
using Assets.Scripts.View.UI.TeamRoomPVE;
using System;
using CALNEREN.Patterns;
public class TeamPVELobbyComponent : MonoBehaviour
{
    Transform explainBtn;
    Transform awardBtn;
    Transform autoAddBtn;
    Transform chatBtn;
    Transform closeBtn;
    Transform refreshBtn;
    UILabel awardNum;
    UISprite bg;
    UILabel advanceAward;
    UISprite allroomBtn;
    PUIWrapContent bossWrap;
    PUIWrapContent roomWrap;
    UISprite nullPlayer;
    ClearanceAwardWnd clearenceAwardWnd;
    PlayerTeamChallenge challenge;
    /// <summary>
    /// Copy of challenge.TeamBossList made in InitBossList; InitBoosItem reads it by the slot
    /// position it is given.
    /// </summary>
    List<TeamChallengeLevel> boosList;
    /// <summary>
    /// Selected boss id, not a list position; 0 selects all rooms and is also the lobby type sent
    /// to the challenge.
    /// </summary>
    int index;
    /// <summary>
    /// Room list copied in InitRoomList so InitRoomItem renders a stable list until the next
    /// rebuild.
    /// </summary>
    List<TeamPVERoom> roomList;
    Transform addRoomBtn;
    UILabel refirttime;
    /// <summary>
    /// Seconds left on the refresh cooldown, loaded from challenge.GetRefreshTime and lowered every
    /// frame.
    /// </summary>
    float time;
    /// <summary>
    /// Set only once InitBossList has found a non-empty boss list, so RefreshRoomList can retry the
    /// build later.
    /// </summary>
    bool hasInitBossList;
    void Start()
    {
        
    }
    /// <summary>
    /// While time is 0 or more it is shown and then reduced. Once it goes negative, for example
    /// 0.01 minus a 0.02 frame, ShowTime(0) runs every frame and keeps the button enabled.
    /// </summary>
    void Update()
    {
        if (time >= 0)
        {
            ShowTime(time);
            time = time - Time.deltaTime;
        }
        else
        {
            ShowTime(0);
        }
    }
    /// <summary>
    /// A positive time greys the button to half alpha, shows the seconds truncated (2.7 shows 2)
    /// and disables the collider so MSGRefresh cannot fire. Otherwise the button is restored with
    /// its localized label.
    /// </summary>
    void ShowTime(float time)
    {
        if (time > 0)
        {
            refreshBtn.GetComponent<UISprite>().alpha = 0.5f;
            refirttime.text = string.Format("[b]{0}", (int)(time));
            refreshBtn.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
            refreshBtn.GetComponent<UISprite>().alpha = 1;
            refirttime.text = Game.GetLanguageByKey("TeamChallenge00012");
            refreshBtn.GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// All paths are relative to this object, so this must run before AddEvent or either list
    /// setup.
    /// </summary>
    void InitObj()
    {
        explainBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/ExplainBtn");
        awardBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/AwardBtn");
        bossWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "BossLevel/BossLevelPanel/Grid");
        roomWrap = PublicFunction.GetComponentByLocalPath<PUIWrapContent>(gameObject, "RoomWnd/RoomWndPanel/Grid");
        addRoomBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/AddRoom");
        chatBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/ChatRoom");
        closeBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "BG/Close");
        nullPlayer = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "RoomWnd/NullRoom");
        autoAddBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/AutoAddRoom");
        clearenceAwardWnd = PublicFunction.GetComponentByLocalPath<ClearanceAwardWnd>(gameObject, "BossLevel/ClearanceAward");
        refreshBtn = PublicFunction.GetComponentByLocalPath<Transform>(gameObject, "Btns/RefreshBtn");
        refirttime = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "Btns/RefreshBtn/Label");
        awardNum = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/AwardNum");
        allroomBtn = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "Btns/AllRoomBtn");
        advanceAward = PublicFunction.GetComponentByLocalPath<UILabel>(gameObject, "BG/AdvanceNum");
        bg = PublicFunction.GetComponentByLocalPath<UISprite>(gameObject, "BG/BG");
    }
    /// <summary>
    /// The order matters. challenge is read first because every later step uses it. index is reset
    /// to 0 before InitBossList, so the boss scroll target stays 0 unless a boss has Id 0. InitObj
    /// runs before anything touches a widget.
    /// </summary>
    public void Init()
    {
        
        var proxy = Facade.Instance.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
        challenge = proxy.TeamChallenge;
        time = challenge.GetRefreshTime();
        ShowAward();
        index = 0;
        InitObj();
        InitBossList();
        AddEvent();
        ShowAwardBtn();
        InitRoomList();
        // The advance label is hidden whenever GetAdvanceBl returns true; RefreshRoomList repeats
        // this check.
        advanceAward.gameObject.SetActive(!challenge.GetAdvanceBl());
    }
    /// <summary>
    /// The button shows only while a reward exists and SurplusNum is above 0. It then loops a
    /// 15-degree shake about z lasting 0.4 s after a 0.8 s delay, with iTween sending the
    /// OnFinishShake message to this object. The count label is updated in both cases.
    /// </summary>
    public void ShowAwardBtn()
    {
        if(challenge.TeamReward != null && challenge.SurplusNum>0)
        {
            awardBtn.gameObject.SetActive(true);
            Hashtable ht = new Hashtable();
            ht.Add("amount", new Vector3(0f, 0f, 15f));
            ht.Add("time", 0.4f);
            ht.Add("delay", 0.8F);
            ht.Add("oncomplete", "OnFinishShake");
            ht.Add("oncompletetarget", gameObject);
            ht.Add("oncompleteparams", awardBtn.gameObject);
            ht.Add("looptype", iTween.LoopType.loop);
            iTween.ShakeRotation(awardBtn.gameObject, ht);
        }else
        {
            awardBtn.gameObject.SetActive(false);
        }
        ShowAwardNum();
    }
    void ShowAwardNum()
    {
        // The label is the localized prefix followed by the remaining reward count, for example
        // prefix plus 3.
        awardNum.text = string.Format("[b]{0}{1}", Game.GetLanguageByKey("TeamChallenge00015"), challenge.SurplusNum);
    }
    void ShowAward()
    {
        // The rewards window opens on the top UI layer only while GetIsOneAward is true.
        if (challenge.GetIsOneAward)
        {
            Game.GetUIManager().OpenWnd(TeamPVERewardsWnd.NAME, true, false, null, EUILayer.MaxLayer);
        }
    }
    /// <summary>
    /// Assigning onClick replaces any earlier handler, so running this again does not stack
    /// duplicate handlers. The close button and the background both close the lobby.
    /// </summary>
    void AddEvent()
    {
        UIEventListener.Get(addRoomBtn.gameObject).onClick = MSGAddRoom;
        UIEventListener.Get(chatBtn.gameObject).onClick = SendChat;
        UIEventListener.Get(closeBtn.gameObject).onClick = Close;
        UIEventListener.Get(autoAddBtn.gameObject).onClick = SendAutoAddBtn;
        UIEventListener.Get(refreshBtn.gameObject).onClick = MSGRefresh;
        UIEventListener.Get(explainBtn.gameObject).onClick = OnClickAskMore;
        UIEventListener.Get(awardBtn.gameObject).onClick = MSGAward;
        UIEventListener.Get(allroomBtn.gameObject).onClick = MSGAllBoss;
        UIEventListener.Get(bg.gameObject).onClick = Close;
    }
    /// <summary>
    /// Opens a confirmation showing TeamReward.Reward as its item list. Confirming calls
    /// SendGetAward; the lambda passed after it sends SendGiveUpAward instead.
    /// </summary>
    void MSGAward(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        ErrorCodeWnd.Callback callBack = SendGetAward;
        ErrorCodeWnd.OpenConsumConfirmation(new TipsConsumWnd.TipsConsumData
        {
            name = Game.GetLanguageByKey("TeamChallenge00016"),
            test = Game.GetLanguageByKey("MainUI000606"),
            yesName = "Global00082",
            isShowConsum = true,
            type = TipsConsumWnd.TipsConsumType.Item,
            two = false,
            consum = challenge.TeamReward.Reward,
        }, callBack, () =>
        {
            challenge.SendGiveUpAward();
        },null,null);
    }
    void SendGetAward()
    {
        challenge.SendGetAward();
    }
    /// <summary>
    /// Rebuilds the rooms and builds the boss list if it was still empty when Init ran.
    /// </summary>
    public void RefreshRoomList()
    {
        advanceAward.gameObject.SetActive(!challenge.GetAdvanceBl());
        InitRoomList();
        if (!hasInitBossList)
            InitBossList();
        
    }
    /// <summary>
    /// Syncs index from the lobby type and redraws the visible boss items so the check mark moves;
    /// the room list is left as it is.
    /// </summary>
    public void RefreshBoss()
    {
        index = challenge.getRoomLobby.GetLobbyType;
        bossWrap.RefreshList();
    }
    /// <summary>
    /// Restarts the cooldown from the challenge value; Update takes it from there.
    /// </summary>
    public void RefreshTime()
    {
        time = challenge.GetRefreshTime();
    }
    void InitRoomList()
    {
        // The constructor copies the list, so later changes to the lobby's list do not reach the
        // rows until this runs again.
        roomList = new List<TeamPVERoom>(challenge.getRoomLobby.TeamPveRoomList());
        if (roomList.Count > 0)
        {
            nullPlayer.gameObject.SetActive(false);
            roomWrap.transform.parent.gameObject.SetActive(true);
            PublicFunction.SetPUIWrapContent(roomWrap, false, roomList.Count, 5, null, InitRoomItem);
        }
        else
        {
            nullPlayer.gameObject.SetActive(true);
            roomWrap.transform.parent.gameObject.SetActive(false);
        }
    }
    void SendAutoAddBtn(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Room id 0 together with the selected boss id asks to join any suitable room for that
        // boss.
        challenge.SendRoomJoin(0,(uint)index);
    }
    void SendChat(GameObject go)
    {
        
    }
    void Close(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TeamPVERoomLobbyWnd.NAME,false);
    }
    void MSGAddRoom(GameObject go)
    {

        Game.GetAudioManager().PlayUIAudio(1001);
        // Passes the lobby type held by the challenge, which SetRoomLobbyType keeps equal to index
        // after a boss click.
        Game.GetUIManager().OpenWnd(TeamEstablishRoomWnd.NAME, false,false,challenge.getRoomLobby.GetLobbyType);
    }
    /// <summary>
    /// Renders one room row. The row's root label holds RoomID, which MSGAddRoomItem reads back
    /// when the join button is clicked. The parameter index hides the field of the same name.
    /// </summary>
    void InitRoomItem(GameObject go, int index)
    {
        TeamPVERoom room = roomList[index];
        go.GetComponent<UILabel>().text = room.RoomID.ToString();
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UIGrid PlayerPar = PublicFunction.GetComponentByLocalPath<UIGrid>(go, "PlayerPar");
        Transform AddBtn = PublicFunction.GetComponentByLocalPath<Transform>(go, "AddBtn");
        UILabel RoomLevel = PublicFunction.GetComponentByLocalPath<UILabel>(go, "RoomLevel");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        UISprite AdvanceBtn = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Advance");
        Name.text = string.Format("[b]{0}{1}",room.RoomSummary.Leadername,Game.GetLanguageByKey("TeamChallenge00064"));
        TeamChallengeLevel tcl = DBStore.instance.getTeamChallengeLevel((int)room.RoomSummary.bossid);
        AdvanceBtn.gameObject.SetActive(false);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // An advance room gets a tinted background, the advance marker and the item name in
        // brackets in its title. An advanceID with no matching item falls back to the plain title.
        if(room.RoomSummary.advanceID!=0)
        {
            Item itemTeam = DBStore.instance.getItem((int)room.RoomSummary.advanceID);
            if(itemTeam!=null)
            {
                AdvanceBtn.gameObject.SetActive(true);
                bg.color = new Color32(225, 255, 251, 255);
                RoomLevel.text = string.Format("[b][846342]{0} {1}[-]", Game.GetLanguageByKey("TeamChallenge00093",string.Format("【{0}】",Game.GetLanguageByKey(itemTeam.ItemName)),Game.GetLanguageByKey(tcl.Name)), Game.GetLanguageByKey("TeamChallenge00094", room.ChallengePoint.LevelLimit));
            }else
            {
                bg.color = Color.white;
                RoomLevel.text = string.Format("[b][846342]{0} {1}[-]", Game.GetLanguageByKey("TeamChallenge00093",string.Empty, Game.GetLanguageByKey(tcl.Name)), Game.GetLanguageByKey("TeamChallenge00094", room.ChallengePoint.LevelLimit));
            }
        }else
        {
            bg.color = Color.white;
            RoomLevel.text = string.Format("[b][846342]{0} {1}[-]", Game.GetLanguageByKey("TeamChallenge00093",string.Empty, Game.GetLanguageByKey(tcl.Name)), Game.GetLanguageByKey("TeamChallenge00094", room.ChallengePoint.LevelLimit));
        }
        
        RoomLevel.gameObject.SetActive(true);
        // Resets the grid's y to 0 and keeps its x before the icons are laid out again.
        PlayerPar.transform.localPosition = new Vector3(PlayerPar.transform.localPosition.x,0);
        List<Transform> playerIconList = PlayerPar.GetChildList();
        if (playerIconList.Count > 0 )
        {
            for (int i = 0; i < playerIconList.Count; i++)
            {
                if(i< room.MemberList.Count)
                {
                    Game.GetResourceManager().GetIconByKey(playerIconList[i].gameObject, (int)room.MemberList[i].MemberSummary.pic, IconType.PlayerIcon,   10,IconSize.Thick);
                    playerIconList[i].gameObject.gameObject.SetActive(true);
                    playerIconList[i].GetComponent<UIIconManager>().SetNewHeroLv((int)room.MemberList[i].MemberSummary.level);
                    playerIconList[i].GetComponent<UIIconManager>().ShowIfLeader(room.MemberList[i].MemberSummary.uid == room.Leaberid);
                    playerIconList[i].GetComponent<UIIconManager>().SetNewHeroLv((int)room.MemberList[i].MemberSummary.level);
                    playerIconList[i].name = room.MemberList[i].MemberSummary.uid.ToString();
                    UIEventListener.Get(playerIconList[i].gameObject).onClick = MSGMemberIcon;
                    playerIconList[i].transform.localScale = Vector3.one * 0.45f;
                }
                else if(i< tcl.MaxPlayerNum)
                {
                    playerIconList[i].GetComponent<UIIconManager>().ShowBG();
                    playerIconList[i].gameObject.SetActive(true);
                    UIEventListener.Get(playerIconList[i].gameObject).onClick = null;
                }else
                {
                    playerIconList[i].gameObject.SetActive(false);
                }
            }
        }
        // If there are more members than children, new icons are parented to the grid and added to
        // playerIconList, so the empty-slot count below includes them.
        if(playerIconList.Count < room.MemberList.Count)
        {
            int count = playerIconList.Count;
            for (int i =count; i < room.MemberList.Count; i++)
            {
                GameObject memberIcon = Game.GetResourceManager().GetIconByKey(null, (int)room.MemberList[i].MemberSummary.pic, IconType.PlayerIcon,  10, IconSize.Thick);
                memberIcon.transform.parent = PlayerPar.transform;
                memberIcon.transform.localPosition = Vector3.zero;
                memberIcon.transform.localScale = Vector3.one * 0.45f;
                memberIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)room.MemberList[i].MemberSummary.level);
                memberIcon.GetComponent<UIIconManager>().ShowIfLeader(room.MemberList[i].MemberSummary.uid == room.Leaberid);
                memberIcon.GetComponent<UIIconManager>().SetNewHeroLv((int)room.MemberList[i].MemberSummary.level);
                playerIconList.Add(memberIcon.transform);
                memberIcon.name = room.MemberList[i].MemberSummary.uid.ToString();
                UIEventListener.Get(memberIcon).onClick = MSGMemberIcon;
            }
        }
        // Empty slots are built from the local player's picture id only so that an icon object
        // exists; ShowBG then turns each one into a blank background.
        if(playerIconList.Count< tcl.MaxPlayerNum)
        {
            for (int i = playerIconList.Count; i < tcl.MaxPlayerNum; i++)
            {
                GameObject emptyIcon = Game.GetResourceManager().GetIconByKey(null, (int)playerProxy.playerBaseInfo.playerPicID, IconType.PlayerIcon, 10, IconSize.Thick);
                emptyIcon.transform.parent = PlayerPar.transform;
                emptyIcon.transform.localPosition = Vector3.zero;
                emptyIcon.transform.localScale = Vector3.one * 0.45f;
                emptyIcon.GetComponent<UIIconManager>().ShowBG();
                UIEventListener.Get(emptyIcon).onClick = null;
            }
        }
        // Lays out the reused and new children in the grid's order.
        PlayerPar.Reposition();

        UIEventListener.Get(AddBtn.gameObject).onClick = MSGAddRoomItem; 
   }
    void MSGMemberIcon(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int id = 0;
        // The uid is taken from the icon's name; a failed parse leaves 0.
        int.TryParse(go.name,out id);
        Game.GetUIManager().OpenWnd(PlayerRPGWnd.NAME, true, false, null, EUILayer.MaxLayer);
        var proxy = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        // The player window opens first, and then the member's details are requested by uid.
        proxy.SendReqChatInfo((uint)id);
    }
    void MSGAddRoomItem(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int id = 0;
        // The join button's parent is the row root whose label holds RoomID; the request uses that
        // room and lobby type 0.
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text,out id);
        challenge.SendRoomJoin((uint)id, 0);
    }
    void InitBossList()
    {
        // Nothing is built until the challenge has at least one boss, which leaves hasInitBossList
        // false for a later retry.
        if(challenge!=null && challenge.TeamBossList!=null && challenge.TeamBossList.Count>0)
        {
            hasInitBossList = true;
            boosList = PublicFunction.Clone(challenge.TeamBossList);
            float lookat = 0;
            if (boosList.Count > 0)
            {
                // Finds the list position of the selected boss id to use as the scroll target.
                for (int i = 0; i < boosList.Count; i++)
                {
                    if (boosList[i].Id == index)
                    {
                        lookat = i;
                    }

                }
            }
            // Keeps the view from scrolling past the end. With 10 bosses and the selection at
            // position 7, 7+4 is 10 or more, so lookat becomes 10-4-0.4 = 5.6. With 3 bosses the
            // result is -1.4.
            if (lookat + 4 >= boosList.Count)
            {
                lookat = boosList.Count - 4 - 0.4f;
            }
            PublicFunction.SetPUIWrapContent(bossWrap, false, boosList.Count, 5, null, InitBoosItem, lookat);
        }
        
    }
    /// <summary>
    /// Renders one boss item. Its root label holds the boss Id, which MSGBossID and MSGBossAward
    /// read back. The check mark shows only on the selected boss.
    /// </summary>
    void InitBoosItem(GameObject go, int index)
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        TeamChallengeLevel tcl = boosList[index];
        UISprite icon = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Icon");
        UISprite checkSprite = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Checked");
        UILabel Name = PublicFunction.GetComponentByLocalPath<UILabel>(go, "Name");
        UISprite State = PublicFunction.GetComponentByLocalPath<UISprite>(go, "State");
        UILabel limitBG = PublicFunction.GetComponentByLocalPath<UILabel>(go, "LimitBG/Label");
        UISprite bg = PublicFunction.GetComponentByLocalPath<UISprite>(go, "BG");
        UISprite shade = PublicFunction.GetComponentByLocalPath<UISprite>(go, "Shade");
        icon.spriteName = tcl.Icon;
        go.GetComponent<UILabel>().text = tcl.Id.ToString();
        if (this.index == tcl.Id)
        {
            checkSprite.gameObject.SetActive(true);
        }
        else
        {
            checkSprite.gameObject.SetActive(false);
        }
        // This runs for every rendered item, so the all-rooms button's sprite always follows
        // whether index is 0.
        if (this.index == 0)
        {
            allroomBtn.GetComponent<UISprite>().spriteName = "SG2_UI_List2";
        }else
        {
            allroomBtn.GetComponent<UISprite>().spriteName = "SG2_UI_List1";
        }
        // A boss above the player's level gets a red level label and a shade, and a click shows a
        // notice instead of selecting it. The award preview on State stays clickable either way.
        if (tcl.RequiredLevel > playerProxy.level)
        {
            limitBG.text = string.Format("[b][ff1515]{0}", Game.GetLanguageByKey("TeamChallenge00017", tcl.RequiredLevel));
            UIEventListener.Get(bg.gameObject).onClick = MSGNoBossID;
            shade.gameObject.SetActive(true);
        }
        else
        {
            limitBG.text = string.Format("[b][fff3c5]{0}", Game.GetLanguageByKey("TeamChallenge00017", tcl.RequiredLevel));
            UIEventListener.Get(bg.gameObject).onClick = MSGBossID;
            shade.gameObject.SetActive(false);
        }
        UIEventListener.Get(State.gameObject).onClick = MSGBossAward;
        Name.text = Game.GetLanguageByKey(tcl.Name);
    }
    void MSGNoBossID(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Sends the localized "not available" text as a notification instead of changing the
        // selection.
        Facade.Instance.SendNotification(1114117, Game.GetLanguageByKey("TeamChallenge00061"));
    }
    void MSGBossAward(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int bossId = 0;
        // The boss id comes from the item's root label, which is the State sprite's parent.
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text, out bossId);
        // Adds the local y of three ancestors, the item and two containers, minus 30, so the award
        // window lines up with the clicked item.
        clearenceAwardWnd.MovePos(go.transform.parent.parent.parent.transform.localPosition.y + go.transform.parent.parent.transform.localPosition.y + go.transform.parent.transform.localPosition.y-30);
        clearenceAwardWnd.Init(bossId);
    }
    /// <summary>
    /// Does work only when the selection changes: it stores the id, tells the challenge, redraws
    /// the boss check marks and rebuilds the rooms. The local index hides the field.
    /// </summary>
    void MSGBossID(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        int index = 0;
        int.TryParse(go.transform.parent.GetComponent<UILabel>().text, out index);
        if (this.index != index)
        {
            this.index = index;
            challenge.SetRoomLobbyType(index);
            bossWrap.RefreshList();
            InitRoomList();
        }
    }
    void MSGAllBoss(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Same steps as MSGBossID with id 0, which lists rooms for all bosses.
        if (index != 0)
        {
            index = 0;
            challenge.SetRoomLobbyType(index);
            bossWrap.RefreshList();
            InitRoomList();
        }
    }
    void MSGRefresh(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700039);
        // Requests a refresh for the selected boss and rebuilds right away from the data already
        // held locally.
        challenge.SendRoomRefresh(index);
        InitRoomList();
    }
    public void OnClickAskMore(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Opens the instructions window with the team topic.
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.Team);
    }
}
