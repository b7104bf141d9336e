/*
 * Places a newly built house. A House built from the reply is added to the BuildingAreaController
 * and built there, and the sign on its lot is updated. If the current character owns that lot, a
 * balance request is also sent. A BuildingAreaController object must exist in the scene.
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
    public class HouseBuildResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (HouseBuildResponse)message;
            var buildingAreaController = GameObject.Find("BuildingAreaController").GetComponent<BuildingAreaController>();

            var house = new House()
            {
                Id = response.HouseId,
                LotId = response.LotId,
                X = response.HouseX,
                Y = response.HouseY
            };

            buildingAreaController.AddHouse(house);
            // The house is added to the controller before it is built in the scene.
            buildingAreaController.BuildHouse(house);

            GameObject lotGameObject;
            var lotController = buildingAreaController.GetLotController();

            // If the lot is not found, the house stays built, but there is no sign update and no
            // balance request.
            if (lotController.TryGetLotArea(house.LotId, out lotGameObject))
            {
                var lot = lotGameObject.GetComponent<LotData>().Lot;

                lotController.UpdateSign(lot);

                // If we own the lot, we need to subtract the currency
                if (lot.CharacterId == GameManager.CurrentCharacterId)
                {
                    // Only the lot owner's balance is refreshed; when other players build, the
                    // sign is updated and nothing else.
                    var characterBalanceRequest = new Server.MessageProtocol.CharacterBalanceRequest();
                    NetworkManagement.UdpSocket.Send(characterBalanceRequest);
                }
            }

        }
    }
}
