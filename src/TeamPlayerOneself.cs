/*
 * One member of a team PVE room as the room window shows it: the member record the server sends
 * (uid, name, level, portrait, ready flag, fights won, heroes already sent) with the readers the
 * windows use.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

public class TeamPlayerOneself
{
    private TeamRoomMember memberInfo;

    public TeamPlayerOneself(TeamRoomMember info)
    {
        memberInfo = info ?? new TeamRoomMember();
    }

    /// <summary>
    /// The member record as the room information carries it.
    /// </summary>
    public TeamRoomMember MemberInfo
    {
        get { return memberInfo; }
    }

    /// <summary>
    /// The member record as a lobby room summary carries it (the same record).
    /// </summary>
    public TeamRoomMember MemberSummary
    {
        get { return memberInfo; }
    }

    /// <summary>
    /// Number of monsters this member has beaten in the room.
    /// </summary>
    public int GetAttackNum
    {
        get { return (int)memberInfo.attackNum; }
    }

    /// <summary>
    /// Heroes this member has already sent into a fight in the room; each may fight once.
    /// </summary>
    public List<uint> Heroused
    {
        get { return memberInfo.heroused; }
    }

    public bool IsReady
    {
        get { return memberInfo.status != 0; }
    }

    public void SetReady(byte status)
    {
        memberInfo.status = status;
    }
}
