/*
 * Pairs a send carrying a status byte with an ack carrying a uid and that status.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamPlayerGoCombat
    {
        void SendPlayerGoCombat(byte status);
        void AckPlayerGoCombat(uint uid, byte status);

    }
}
