/*
 * Reacts to the server's verdict on placing a house item. On success it re-requests the
 * character's inventory and actions, registering each as a background awaited reply with zero
 * retries before sending it. It then plays the placement sound. On failure it removes the locally
 * shown item at the reply's coordinates.
 */
using System;

using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;
using BuildingArea;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class HouseItemPlaceResponseHandler.
    /// </summary>
    public class HouseItemPlaceResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.HouseItemPlaceResponse houseItemPlaceResponseMessage = (Server.MessageProtocol.HouseItemPlaceResponse)message;

            // if response was successful, update ui to reflect inventory and item slot changes
            if (houseItemPlaceResponseMessage.Success == true)
            {
                // request character inventory
                CharacterInventoryRequest inventoryMessage = new CharacterInventoryRequest();

                // Registered before the send, so the pending entry already exists when the reply
                // comes back.
                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterInventoryResponse.TypeId,
                    inventoryMessage,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(inventoryMessage);

                // request character actions
                CharacterActionsRequest actionsMessage = new CharacterActionsRequest();

                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterActionsResponse.TypeId,
                    actionsMessage,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(actionsMessage);

                // FindObjectOfType returns the first active AudioManager in the loaded scene.
                UnityEngine.Object
                    .FindObjectOfType<Audio.AudioManager>()
                    .Play("HouseItemPlace");
            }
            // else, roll back house item placement
            else
            {
                GameObject houseGameObject = GameObject.Find("HouseController");

                if (houseGameObject != null)
                {
                    HouseController houseController = houseGameObject.GetComponent<HouseController>();

                    // Matched by X and Y only; if no item sits there, nothing is removed.
                    HouseItem houseItem = houseController.GetHouseItems().Find(x => x.X == houseItemPlaceResponseMessage.HouseItemX && x.Y == houseItemPlaceResponseMessage.HouseItemY);

                    if(houseItem != null)
                    {
                        houseController.RemoveHouseItem(houseItem.X, houseItem.Y);
                    }
                }
            }
        }
    }
}
