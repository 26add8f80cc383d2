/*
 * The guild flag window's view (ArmyFlagWnd): ShowFlagWndInfo draws the guild's flag from the lobby
 * guild info and the flag info; ShowFlagUP shows the flag upgrade answer.
 */
using UnityEngine;
using SanGuo.Protocol;

public class ArmyFlagWndComponent : MonoBehaviour
{
    public UILabel guildNameLabel;
    public UILabel flagShapeLabel;
    public GameObject flagUpTip;

    private GuildLobbyData mGuildInfo;
    private NGTLeagueFlagInfo mFlagInfo;

    public void ShowFlagWndInfo(GuildLobbyData guildInfo, NGTLeagueFlagInfo flagInfo)
    {
        mGuildInfo = guildInfo;
        mFlagInfo = flagInfo;
        if (guildNameLabel != null && guildInfo != null && guildInfo.serverInfo != null)
        {
            guildNameLabel.text = guildInfo.serverInfo.name;
        }
        if (flagShapeLabel != null && flagInfo != null)
        {
            flagShapeLabel.text = flagInfo.shape.ToString();
        }
    }

    public void ShowFlagUP(NGAckUpLeagueFlag upInfo)
    {
        if (upInfo == null)
        {
            return;
        }
        if (flagUpTip != null)
        {
            flagUpTip.SetActive(true);
        }
        if (mGuildInfo != null)
        {
            ShowFlagWndInfo(mGuildInfo, mFlagInfo);
        }
    }
}
