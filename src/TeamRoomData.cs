/*
 * The team PVE room the player is in: the lobby view of the room plus its state (waiting for the
 * members to get ready, or fighting) and the monsters' lock, HP and death state the room
 * information carries.
 */
using System.Collections.Generic;
using SanGuo.Protocol;
using CALNEREN.Patterns;

public class TeamRoomData : TeamPVERoom
{
    public enum RoomState
    {
        Wait = 0,   //准备中
        Figth = 1,  //战斗中
    }

    private RoomState roomStatue = RoomState.Wait;

    public TeamRoomData(uint roomId)
    {
        roomSummary.roomId = roomId;
    }

    public RoomState RoomStatue
    {
        get { return roomStatue; }
        set { roomStatue = value; }
    }

    /// <summary>
    /// True when the player is this room's leader.
    /// </summary>
    public bool IsMyLeader()
    {
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        return playerProxy != null && playerProxy.playerBaseInfo != null && playerProxy.playerBaseInfo.userID == Leaberid;
    }

    /// <summary>
    /// Takes the whole room from the room information: summary fields, state, members, and the
    /// monsters' locks, deaths and HP on the boss stage.
    /// </summary>
    public void SetRoomInfo(NGAckRoomInfo info)
    {
        roomSummary.roomId = info.roomId;
        roomSummary.bossid = info.bossid;
        roomSummary.leaderid = info.leaderid;
        roomSummary.advanceID = info.advanceID;
        roomSummary.limitlv = info.limitlv;
        roomSummary.members.Clear();
        roomSummary.members.AddRange(info.members);
        for (int i = 0; i < info.members.Count; i++)
        {
            if (info.members[i].uid == info.leaderid)
                roomSummary.Leadername = info.members[i].name;
        }
        roomStatue = info.status == 0 ? RoomState.Wait : RoomState.Figth;
        SetBoss((int)info.bossid, (int)info.limitlv);
        memberList.Clear();
        for (int i = 0; i < info.members.Count; i++)
        {
            memberList.Add(new TeamPlayerOneself(info.members[i]));
        }
        challengePoint.SetInitMonster(info.locks, info.deads, info.hps);
    }

    public void AddMember(TeamRoomMember member)
    {
        if (GetMember(member.uid) != null)
            return;
        roomSummary.members.Add(member);
        memberList.Add(new TeamPlayerOneself(member));
    }

    public void RemoveMember(uint uid)
    {
        TeamPlayerOneself member = GetMember(uid);
        if (member == null)
            return;
        roomSummary.members.Remove(member.MemberInfo);
        memberList.Remove(member);
    }

    /// <summary>
    /// A reset brings every monster back and the room back to waiting.
    /// </summary>
    public void Reset()
    {
        challengePoint.SetTeamDB(challengePoint.BossID);
        roomStatue = RoomState.Wait;
    }
}
