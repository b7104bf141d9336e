/*
 * After a successful sowing, refreshes the inventory by sending a background inventory request
 * with count 0, the same way the harvest handler does.
 */
using Server.MessageProtocol;
using MessageProtocolInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Warp;
using UnityEngine.U2D.Animation;
using Audio;
using Character;
using BuildingArea;

namespace NetworkManagement.MessageHandler
{
    public class FarmAreaFieldSowResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (FarmAreaFieldSowResponse)message;

            if (response.Success)
            {
                var characterInventoryRequest = new CharacterInventoryRequest();
                // CharacterInventoryResponseHandler replaces the count of 0 with the ItemCount of
                // the first reply.
                MessageManager.AddAwatedResponse(CharacterInventoryResponse.TypeId, characterInventoryRequest, 0, AwatedResponseListType.Background);
                NetworkManagement.UdpSocket.Send(characterInventoryRequest);
            }
            else
            {
                var buildingAreaController = GameObject.Find("BuildingAreaController").GetComponent<BuildingAreaController>();
            }
        }
    }
}
