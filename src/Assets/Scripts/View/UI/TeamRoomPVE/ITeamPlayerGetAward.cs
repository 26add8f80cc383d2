/*
 * Declares one parameterless PlayerGetAward call for implementers to provide.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamPlayerGetAward
    {
        void PlayerGetAward();
    }
}
