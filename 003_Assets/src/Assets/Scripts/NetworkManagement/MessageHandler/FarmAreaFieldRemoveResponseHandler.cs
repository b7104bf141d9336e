/*
 * Destroys the field at the reply's lot and coordinates through FarmAreaFieldController, without
 * checking a success flag. If there is no BuildingAreaController object, nothing happens.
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
    public class FarmAreaFieldRemoveResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (FarmAreaFieldRemoveResponse)message;
            var buildingAreaController = GameObject.Find("BuildingAreaController");

            if (buildingAreaController != null)
            {
                var controller = buildingAreaController.GetComponent<FarmAreaFieldController>();
                // Uses the same lot, X and Y key as the create and data handlers.
                controller.DestroyFarmField(response.LotId, response.FarmAreaX, response.FarmAreaY);
            }
        }
    }
}
