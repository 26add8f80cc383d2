/*
 * Pairs a parameterless leave request with an ack that takes the uid concerned.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamRoomLeave
    {
        /// <summary>
        /// 玩家主动离开房间
        /// </summary>
        void SendPlayerLeave();
        void AckPlayerLeave(uint uid);

    }
}
