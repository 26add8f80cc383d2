/*
 * Pairs a send call taking room and boss ids with an ack call taking a uid and room id.
 */
using UnityEngine;

namespace Assets.Scripts.View.UI.TeamRoomPVE
{
    internal interface GoRoom
    {
        void SendTeamPVEGoRoom(uint roomId, uint bossid);
        void AckTeamPVEGoRoom(uint uid, uint roomID);
    }
}
