/*
 * Applies a confirmed house-item removal by deleting the item at the reply's coordinates from the
 * house controller and playing the removal sound. When the house belongs to the current character,
 * it also re-requests that character's inventory and actions as background awaited replies. A
 * failed reply, or a scene without a HouseController object, changes nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class HouseItemRemoveResponseHandler.
    /// </summary>
    public class HouseItemRemoveResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.HouseItemRemoveResponse houseItemRemoveResponse = (Server.MessageProtocol.HouseItemRemoveResponse)message;

            GameObject houseControllerGameObject = GameObject.Find("HouseController");

            // If response was successful, update
            if (houseControllerGameObject != null && houseItemRemoveResponse.Success == true)
            {
                BuildingArea.HouseController houseController = houseControllerGameObject.GetComponent<BuildingArea.HouseController>();

                // Remove game object
                houseController.RemoveHouseItem(houseItemRemoveResponse.HouseItemX, houseItemRemoveResponse.HouseItemY);

                // Play housing item remove sound
                UnityEngine.Object
                            .FindObjectOfType<Audio.AudioManager>()
                            .Play("HouseItemRemove");

                // Only the owner's inventory and actions are refreshed; a removal seen in another
                // character's house updates the scene only.
                if(houseController.GetHouse().CharacterId == Game.GameManager.CurrentCharacterId)
                {
                    // Request character inventory
                    CharacterInventoryRequest characterInventoryRequest = new CharacterInventoryRequest();

                    // Registered with zero retries before the send, so the inventory reply can be
                    // matched to this request.
                    MessageManager.AddAwatedResponse(
                        Server.MessageProtocol.CharacterInventoryResponse.TypeId,
                        characterInventoryRequest,
                        0, // retry count
                        AwatedResponseListType.Background);

                    NetworkManagement.UdpSocket.Send(characterInventoryRequest);

                    // Request character actions
                    CharacterActionsRequest characterActionsRequest = new CharacterActionsRequest();

                    // Same registration pattern for the actions reply.
                    MessageManager.AddAwatedResponse(
                        Server.MessageProtocol.CharacterActionsResponse.TypeId,
                        characterActionsRequest,
                        0, // retry count
                        AwatedResponseListType.Background);

                    NetworkManagement.UdpSocket.Send(characterActionsRequest);
                }
            }
        }
    }
}
