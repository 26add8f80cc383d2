/*
 * The player's team PVE (team challenge) state, kept by TeamPVEProxy: the lobby's room list per
 * boss, the room the player is in, the remaining award count, the pending team award and the
 * first-pass award. The proxy hands each server answer to the matching Ack method; the Send
 * methods are what the windows call to ask the server.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerTeamChallenge
{
    // notifications the room window (PlayerTeamStrongholdWnd) listens to
    public const int NTF_TEAM_MONSTER_REFRESH = 2097190;   // body: monster id
    public const int NTF_TEAM_PLAYER_REFRESH = 2097191;
    public const int NTF_TEAM_PLAYER_DATA_REFRESH = 2097192;
    public const int NTF_TEAM_ROOM_RESET = 2097193;
    public const int NTF_TEAM_ROOM_AWARD = 2097200;

    /// <summary>
    /// 组队挑战副本的怪物信息: the monster the player is about to fight, for the formation window.
    /// </summary>
    public class TeamEnemyMonster
    {
        public NGAckMonsterDetail monsterDetail = new NGAckMonsterDetail();
        public int power;
        public int speed;
    }

    /// <summary>
    /// A team award waiting to be taken.
    /// </summary>
    public class TeamAward
    {
        public List<IDCount> Reward = new List<IDCount>();
    }

    /// <summary>
    /// The lobby: rooms listed for the chosen boss (0 = all bosses).
    /// </summary>
    public class TeamRoomLobby
    {
        private int lobbyType;
        private List<TeamPVERoom> rooms = new List<TeamPVERoom>();

        public int GetLobbyType
        {
            get { return lobbyType; }
        }

        public void SetLobbyType(int type)
        {
            lobbyType = type;
        }

        public List<TeamPVERoom> TeamPveRoomList()
        {
            List<TeamPVERoom> shownRooms = new List<TeamPVERoom>();
            for (int i = 0; i < rooms.Count; i++)
            {
                if (lobbyType == 0 || rooms[i].RoomSummary.bossid == lobbyType)
                    shownRooms.Add(rooms[i]);
            }
            return shownRooms;
        }

        public void SetRooms(List<TeamRoomSummary> list)
        {
            rooms.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                rooms.Add(new TeamPVERoom(list[i]));
            }
        }

        public void UpdateRooms(List<TeamRoomSummary> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                TeamPVERoom room = rooms.Find(r => r.RoomID == list[i].roomId);
                if (room != null)
                    room.SetSummary(list[i]);
                else
                    rooms.Add(new TeamPVERoom(list[i]));
            }
        }
    }

    private TeamRoomLobby roomLobby = new TeamRoomLobby();
    private TeamRoomData room;
    private bool battleBl;
    private bool isOneAward;
    private int surplusNum;
    private uint advance;
    private float refreshCD;
    private float refreshEndTime;
    private TeamAward teamReward;
    private List<NGTDrop> firstAward = new List<NGTDrop>();
    private List<TeamChallengeLevel> teamBossList;

    public TeamRoomLobby getRoomLobby
    {
        get { return roomLobby; }
    }

    /// <summary>
    /// The room the player is in; an empty room while the player is in none.
    /// </summary>
    public TeamRoomData Room
    {
        get
        {
            if (room == null)
                room = new TeamRoomData(0);
            return room;
        }
    }

    public TeamPlayerOneself MyPlayer
    {
        get
        {
            TeamPlayerOneself me = Room.GetMember(MyUid());
            return me ?? new TeamPlayerOneself(null);
        }
    }

    /// <summary>
    /// True while the player fights a room monster.
    /// </summary>
    public bool BattleBl
    {
        get { return battleBl; }
    }

    public void SetBattleBl(bool bl)
    {
        battleBl = bl;
    }

    /// <summary>
    /// True while an award (first pass or boss pass) waits to be shown.
    /// </summary>
    public bool GetIsOneAward
    {
        get { return isOneAward; }
    }

    public void SetNoFirstAward()
    {
        isOneAward = false;
    }

    public List<NGTDrop> FirstAward
    {
        get { return firstAward; }
    }

    public int SurplusNum
    {
        get { return surplusNum; }
    }

    public TeamAward TeamReward
    {
        get { return teamReward; }
    }

    public bool GetAdvanceBl()
    {
        return advance != 0;
    }

    /// <summary>
    /// All boss stages, by id.
    /// </summary>
    public List<TeamChallengeLevel> TeamBossList
    {
        get
        {
            if (teamBossList == null)
            {
                teamBossList = new List<TeamChallengeLevel>(DBStore.instance.TeamChallengeLevelDic().Values);
                teamBossList.Sort((a, b) => a.Id.CompareTo(b.Id));
            }
            return teamBossList;
        }
    }

    /// <summary>
    /// Seconds left before the room list may be refreshed again.
    /// </summary>
    public float GetRefreshTime()
    {
        return Mathf.Max(0, refreshEndTime - Time.realtimeSinceStartup);
    }

    /// <summary>
    /// Ready flags of the room's members, in member order.
    /// </summary>
    public List<bool> MemberReader()
    {
        List<bool> readyFlags = new List<bool>();
        for (int i = 0; i < Room.MemberList.Count; i++)
        {
            readyFlags.Add(Room.MemberList[i].IsReady);
        }
        return readyFlags;
    }

    public bool MyIsReady()
    {
        return MyPlayer.IsReady;
    }

    public List<NGTFriend> FriendList()
    {
        FriendProxy proxy = Facade.Instance.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        if (proxy == null)
            return new List<NGTFriend>();
        return new List<NGTFriend>(proxy.FriendDic.Values);
    }

    #region send
    public void SendBasicInfo()
    {
        TeamPVEProxy.SendBasicInfo();
    }

    public void SetRoomLobbyType(int type)
    {
        roomLobby.SetLobbyType(type);
        TeamPVEProxy.SendRoomList((uint)type);
    }

    public void SendRoomRefresh(int type)
    {
        roomLobby.SetLobbyType(type);
        refreshEndTime = Time.realtimeSinceStartup + refreshCD;
        TeamPVEProxy.SendRoomList((uint)type, 1);
    }

    public void SendRoomJoin(uint roomId, uint bossid)
    {
        TeamPVEProxy.SendRoomJoin(roomId, bossid);
    }

    public void SendGetAward()
    {
        TeamPVEProxy.SendReqGetAward();
    }

    public void SendGiveUpAward()
    {
        TeamPVEProxy.SendReqGiveUpAward();
    }

    public void SendGetGround(NGReqGetGround info)
    {
        TeamPVEProxy.SendGetGround(info);
    }

    public void SendMonterDetail(uint monsterID)
    {
        TeamPVEProxy.SendRoomMonsterDetail(monsterID);
    }

    /// <summary>
    /// Switches the player's ready flag.
    /// </summary>
    public void SendRoomReady()
    {
        TeamPVEProxy.SendRoomReady((byte)(MyIsReady() ? 0 : 1));
    }

    public void SendReset()
    {
        TeamPVEProxy.SendReset();
    }

    public void SendRoomKick(uint uid, byte forbbiden)
    {
        TeamPVEProxy.SendKickMember(uid, forbbiden);
    }

    public void SendWordTeamStrong()
    {
        SendTeamStrong(ChatProxy.HeroState.World, 0, null);
    }

    public void SendLegionTeamStrong()
    {
        SendTeamStrong(ChatProxy.HeroState.Legion, 0, null);
    }

    public void SendPrivateTeamStrong(int uid, string name)
    {
        SendTeamStrong(ChatProxy.HeroState.Private, uid, name);
    }

    // an invitation to the room: room id, boss, level limit and advance item
    private void SendTeamStrong(ChatProxy.HeroState type, int uid, string name)
    {
        ChatProxy chat = Facade.Instance.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
        if (chat == null)
            return;
        chat.SendTeamStronghold(type, (int)Room.RoomID, (int)Room.RoomSummary.bossid, (int)Room.GetAdvanceID, Room.ChallengePoint.LevelLimit, uid, name);
    }
    #endregion

    #region ack
    public void AckBasicInfo(NGAckBasicInfo msg)
    {
        surplusNum = (int)msg.surplusNum;
        refreshCD = msg.refreshTime;
        advance = msg.advance;
        SetTeamReward(msg.rewards);
        if (msg.roomId != 0)
        {
            TeamPVEProxy.SendRoomInfo();
        }
        else
        {
            room = null;
            TeamPVEProxy.SendRoomList((uint)roomLobby.GetLobbyType);
        }
    }

    public void AckRoomCreate(int roomId)
    {
        room = new TeamRoomData((uint)roomId);
        TeamPVEProxy.SendRoomInfo();
    }

    public void AckRoomList(List<TeamRoomSummary> list)
    {
        roomLobby.SetRooms(list);
    }

    public void AckRoomSummary(List<TeamRoomSummary> list)
    {
        roomLobby.UpdateRooms(list);
    }

    /// <summary>
    /// The player joined a room (ask for it whole), or another member joined the player's room.
    /// </summary>
    public void AckRoomJoin(TeamRoomMember member)
    {
        if (member == null || member.uid == MyUid())
        {
            TeamPVEProxy.SendRoomInfo();
            return;
        }
        Room.AddMember(member);
        Facade.Instance.SendNotification(NTF_TEAM_PLAYER_REFRESH);
    }

    public void AckMatchInfo(NGAckMatchInfo msg)
    {
        if (msg.roomId != 0)
        {
            room = new TeamRoomData(msg.roomId);
            TeamPVEProxy.SendRoomInfo();
        }
    }

    /// <summary>
    /// The whole room: the first time opens the room window, later it rebuilds the window.
    /// </summary>
    public void AckRoomInfo(NGAckRoomInfo msg)
    {
        bool entering = room == null || room.RoomID == 0 || room.RoomID != msg.roomId || !Game.GetUIManager().IsWndOpen(PlayerTeamStrongholdWnd.NAME);
        if (room == null || room.RoomID != msg.roomId)
            room = new TeamRoomData(msg.roomId);
        room.SetRoomInfo(msg);
        if (entering)
        {
            Game.GetUIManager().CloseWnd(TeamPVERoomLobbyWnd.NAME, false);
            Game.GetUIManager().OpenWnd(PlayerTeamStrongholdWnd.NAME, false, false);
        }
        else
        {
            Facade.Instance.SendNotification(NTF_TEAM_ROOM_RESET);
        }
    }

    public void AckRoomReady(NGAckRoomReady msg)
    {
        TeamPlayerOneself member = Room.GetMember(msg.uid);
        if (member != null)
            member.SetReady(msg.status);
        Facade.Instance.SendNotification(NTF_TEAM_PLAYER_DATA_REFRESH);
    }

    // the player kicked by the leader is out of the room window too
    public void AckRoomKick(uint uid)
    {
        if (uid == MyUid())
            Game.GetUIManager().CloseWnd(PlayerTeamStrongholdWnd.NAME, false);
        MemberLeft(uid);
    }

    public void AckRoomLeave(NGAckRoomLeave msg)
    {
        MemberLeft(msg.uid);
    }

    // the player leaving closes the room; another member leaving refreshes it
    private void MemberLeft(uint uid)
    {
        if (uid == MyUid())
        {
            room = null;
            battleBl = false;
            return;
        }
        Room.RemoveMember(uid);
        Facade.Instance.SendNotification(NTF_TEAM_PLAYER_REFRESH);
    }

    public void AckRest()
    {
        Room.Reset();
        Facade.Instance.SendNotification(NTF_TEAM_ROOM_RESET);
    }

    public void AckLockTarget(NGAckLockTarget msg)
    {
        TeamPlayerOneself member = Room.GetMember(msg.uid);
        Room.ChallengePoint.SetMonsterLock(msg, member != null ? member.MemberInfo.name : string.Empty);
        Room.RoomStatue = TeamRoomData.RoomState.Figth;
        Facade.Instance.SendNotification(NTF_TEAM_MONSTER_REFRESH, (int)msg.monsterID);
    }

    public void AckReleaseTarget(NGAckReleaseTarget msg)
    {
        Room.ChallengePoint.SetMonsterRelease(msg);
        if (msg.uid == MyUid())
            battleBl = false;
        if (msg.win != 0)
        {
            TeamPlayerOneself member = Room.GetMember(msg.uid);
            if (member != null)
                member.MemberInfo.attackNum++;
        }
        Facade.Instance.SendNotification(NTF_TEAM_MONSTER_REFRESH, (int)msg.monsterID);
    }

    /// <summary>
    /// The monster the player chose to fight: opens the formation window against it.
    /// </summary>
    public void AckMonsterHp(NGAckMonsterDetail msg)
    {
        AttackEmbattleWnd.OpenEmbattleData data = new AttackEmbattleWnd.OpenEmbattleData();
        data.embattleType = EmbattleProxy.EmbattleType.TeamPveForm;
        data.teamEnemyHero = new TeamEnemyMonster { monsterDetail = msg, power = (int)msg.power, speed = (int)msg.speed };
        Game.GetUIManager().OpenWnd(AttackEmbattleWnd.NAME, false, true, data, EUILayer.MaxLayer);
    }

    /// <summary>
    /// The room beat its boss: its award waits and the room window shows it.
    /// </summary>
    public void AckPossBoss(NGAckPassBoss msg)
    {
        SetTeamReward(msg.rewards);
        Room.RoomStatue = TeamRoomData.RoomState.Wait;
        isOneAward = teamReward != null;
        Facade.Instance.SendNotification(NTF_TEAM_ROOM_AWARD);
    }

    public void AckFirstAward(List<NGTDrop> awards)
    {
        firstAward = new List<NGTDrop>(awards);
        isOneAward = firstAward.Count > 0;
        Facade.Instance.SendNotification(NTF_TEAM_ROOM_AWARD);
    }

    /// <summary>
    /// The award was taken: one award count is used.
    /// </summary>
    public void ClearTeamReward()
    {
        teamReward = null;
        if (surplusNum > 0)
            surplusNum--;
    }

    public void GiveUpAward()
    {
        teamReward = null;
    }

    /// <summary>
    /// The advance challenge the player held is gone.
    /// </summary>
    public void AckRoomDel()
    {
        advance = 0;
    }
    #endregion

    private void SetTeamReward(List<NGTDrop> rewards)
    {
        if (rewards == null || rewards.Count == 0)
        {
            teamReward = null;
            return;
        }
        teamReward = new TeamAward();
        for (int i = 0; i < rewards.Count; i++)
        {
            teamReward.Reward.Add(new IDCount { id = rewards[i].tid, count = (int)rewards[i].count });
        }
    }

    private uint MyUid()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (playerProxy == null || playerProxy.playerBaseInfo == null)
            return 0;
        return playerProxy.playerBaseInfo.userID;
    }
}
