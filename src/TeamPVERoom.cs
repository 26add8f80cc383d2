/*
 * A team PVE room as the lobby lists it: its summary from the server, its leader, its members and
 * the boss stage it fights (with the level limit the leader chose).
 */
using System.Collections.Generic;
using SanGuo.Protocol;
using Assets.Scripts.View.UI.TeamRoomPVE;

public class TeamPVERoom
{
    protected TeamRoomSummary roomSummary = new TeamRoomSummary();
    protected TeamPVECheckPoint challengePoint = new TeamPVECheckPoint();
    protected List<TeamPlayerOneself> memberList = new List<TeamPlayerOneself>();

    public TeamPVERoom()
    { }

    public TeamPVERoom(TeamRoomSummary summary)
    {
        SetSummary(summary);
    }

    public uint RoomID
    {
        get { return roomSummary.roomId; }
    }

    public TeamRoomSummary RoomSummary
    {
        get { return roomSummary; }
    }

    /// <summary>
    /// uid of the room's leader.
    /// </summary>
    public uint Leaberid
    {
        get { return roomSummary.leaderid; }
    }

    public TeamPVECheckPoint ChallengePoint
    {
        get { return challengePoint; }
    }

    public List<TeamPlayerOneself> MemberList
    {
        get { return memberList; }
    }

    /// <summary>
    /// Item id of the advance challenge the room was opened with, 0 for a plain room.
    /// </summary>
    public uint GetAdvanceID
    {
        get { return roomSummary.advanceID; }
    }

    public void SetSummary(TeamRoomSummary summary)
    {
        if (summary == null)
            return;
        roomSummary = summary;
        SetBoss((int)summary.bossid, (int)summary.limitlv);
        memberList.Clear();
        for (int i = 0; i < summary.members.Count; i++)
        {
            memberList.Add(new TeamPlayerOneself(summary.members[i]));
        }
    }

    /// <summary>
    /// Loads the boss stage when it changed, then applies the room's level limit.
    /// </summary>
    protected void SetBoss(int bossid, int limitlv)
    {
        if (challengePoint.BossID != bossid)
        {
            challengePoint = new TeamPVECheckPoint(bossid);
        }
        challengePoint.SetChallengeLevelLimit(limitlv);
    }

    public TeamPlayerOneself GetMember(uint uid)
    {
        for (int i = 0; i < memberList.Count; i++)
        {
            if (memberList[i].MemberInfo.uid == uid)
                return memberList[i];
        }
        return null;
    }
}
