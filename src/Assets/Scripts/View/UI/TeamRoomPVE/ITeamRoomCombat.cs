/*
 * Declares one parameterless PlayerCombat call for implementers to provide.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamRoomCombat
    {

        void PlayerCombat();
    }
}
