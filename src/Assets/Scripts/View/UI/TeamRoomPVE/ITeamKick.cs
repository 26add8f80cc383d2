/*
 * Declares one call that sends a player uid together with a byte forbbiden flag.
 */
using UnityEngine;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamKick
    {

        void SendTeamPlayerKick(uint uid, byte forbbiden);
    }
}
