/*
 * Declares one parameterless PlayerRendInvitations call for implementers to provide.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamRoomRendInvitations
    {
        void PlayerRendInvitations();
    }
}
