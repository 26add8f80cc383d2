/*
 * Pairs a send taking bossID, limitlv, showinLobby and advanceID with a parameterless ack call.
 */
namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface ITeamRoomCreate
    {
        /// <summary>
        /// 向服务器发送创建房间
        /// </summary>
        void SendTeamRoomCreate(uint bossID,uint limitlv, byte showinLobby, uint advanceID);
        void AckTeamRoomCreate();

    }
}
