/*
 * Declares one parameterless PlayerResetRoom call for implementers to provide.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamRoomResetRoom
    {
        void PlayerResetRoom();
    }
}
