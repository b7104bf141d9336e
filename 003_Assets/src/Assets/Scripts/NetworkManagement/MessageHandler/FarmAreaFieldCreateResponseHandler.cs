/*
 * Handles a failed field creation by removing the field the client had already placed: it is
 * dropped from FarmAreaFieldSetManager and destroyed. A successful reply, a missing
 * BuildingAreaController object, or no field at the given lot and coordinates leaves the scene
 * unchanged.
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
    public class FarmAreaFieldCreateResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var buildingAreaController = GameObject.Find("BuildingAreaController");

            if (buildingAreaController != null)
            {
                var controller = buildingAreaController.GetComponent<FarmAreaFieldController>();
                var response = (FarmAreaFieldCreateResponse)message;

                GameObject farmAreaFieldGameObject;
                // The field lookup's out value only confirms that the field exists; removal and
                // destruction use the lot and coordinates.
                if (!response.Success && controller.TryGetFarmAreaFieldGameObject(response.LotId, response.FarmAreaX, response.FarmAreaY, out farmAreaFieldGameObject))
                {
                    // we disallow creating two of the same fields
                    controller.FarmAreaFieldSetManager.RemoveSetFarmField(response.LotId, response.FarmAreaX, response.FarmAreaY);

                    // destroy field since the request failed
                    controller.DestroyFarmField(response.LotId, response.FarmAreaX, response.FarmAreaY);
                }
            }
        }
    }
}
