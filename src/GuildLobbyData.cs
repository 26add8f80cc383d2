/*
 * Works out the current player's roles in a guild from the lobby data the server sends: leader,
 * one of the tleaders, or one of the brainmans. It then builds a table of permissions from those
 * roles. Every PowerSet entry starts as false and becomes true if its Type list contains the
 * guild-base value set for any role the player has.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;


public class GuildLobbyData
{
    public NGAckLeagueLobbyInfo serverInfo;
    public bool colonel;
    public bool tleader;
    public bool brainman;
    /// <summary>
    /// User IDs copied from the server's tleaders list.
    /// </summary>
    public List<uint> tleaderS = new List<uint>();
    public List<uint> brainmanS = new List<uint>();

    /// <summary>
    /// Permission flags keyed by PowerSet ID, filled in the constructor.
    /// </summary>
    public Dictionary<uint, bool> tleaderPermissionDic = new Dictionary<uint, bool>();

    public GuildLobbyData(NGAckLeagueLobbyInfo info)
    {
        tleaderPermissionDic = new Dictionary<uint, bool>();
        serverInfo = info;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        tleader = false;
        tleaderS = new List<uint>();
        for (int i = 0; i < info.tleaders.Count; ++i)
        {
            tleaderS.Add(info.tleaders[i]);
            if (playerProxy.playerBaseInfo.userID == info.tleaders[i])
            {
                tleader = true;
            }
        }

        if (playerProxy.playerBaseInfo.userID == info.leaderID)
        {
            colonel = true;
        }
        else
        {
            colonel = false;
        }
        for (int i = 0; i < info.brainmans.Count; ++i)
        {
            if (playerProxy.playerBaseInfo.userID == info.brainmans[i])
            {
                brainman = true;
                break;
            }
        }
        // A permission is granted if any one role allows it. For example, a player who is both
        // tleader and brainman gets every PowerSet whose Type contains either role's configured
        // value. The role value is read from the guild base table on every pass through the loop.
        foreach (KeyValuePair<int, PowerSet> item in DBStore.instance.PowerSetDic())
        {
            tleaderPermissionDic.Add((uint)item.Key, false);
            if (colonel)
            {
                PowerSet ps = item.Value;
                if (ps.Type.Contains(int.Parse(DBStore.instance.getGuildBase((int)putil.GUILD_BASE_ID.COLONEL).Value)))
                {
                    tleaderPermissionDic[(uint)item.Key] = true;
                }
            }
            if (tleader)
            {
                PowerSet ps = item.Value;
                if (ps.Type.Contains(int.Parse(DBStore.instance.getGuildBase((int)putil.GUILD_BASE_ID.TLEADER).Value)))
                {
                    tleaderPermissionDic[(uint)item.Key] = true;
                }
            }
            if (brainman)
            {
                PowerSet ps = item.Value;
                if (ps.Type.Contains(int.Parse(DBStore.instance.getGuildBase((int)putil.GUILD_BASE_ID.BRAINMAN).Value)))
                {
                    tleaderPermissionDic[(uint)item.Key] = true;
                }
            }


        }
    }
}
