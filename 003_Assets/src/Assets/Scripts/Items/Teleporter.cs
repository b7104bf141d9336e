/*
 * Sends a portal create request for the tile in front of the character. Item id 22 gives type 1,
 * id 23 gives type 2, and any other id sends nothing.
 */
using Character;
using NetworkManagement;
using UnityEngine;

namespace Items
{
    public class Teleporter : IItem
    {
        public int Id;
        /// <summary>
        /// Unlike the building-area items, it does no channel or lot check before sending.
        /// </summary>
        public void Action(Character.Movement characterMovement)
        {
            Vector2Int position = Character.MovementHelper.GetIntPosition(characterMovement);
            position = MovementHelper.MoveIntPositionToViewDirection(position, characterMovement.CurrentViewDirection);
            int teleporterType = 0;
            if (Id == 22)
            {
                teleporterType = 1;
            }
            if (Id == 23)
            {
                teleporterType = 2;
            }
            if (teleporterType == 0)
            {
                return;
            }

            NetworkManagement.NetworkManagement.UdpSocket.Send(new Server.MessageProtocol.PortalCreateRequest
            {
                Type = teleporterType,
                X = position.x,
                Y = position.y
            });
        }
    }
}
