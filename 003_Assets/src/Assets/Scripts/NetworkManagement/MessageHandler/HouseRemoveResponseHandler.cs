/*
 * Removes a house, by the id in the server reply, from the building area controller when that
 * object is in the scene.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class HouseRemoveResponseHandler.
    /// </summary>
    public class HouseRemoveResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.HouseRemoveResponse houseRemoveResponseMessage = (Server.MessageProtocol.HouseRemoveResponse)message;

            // Remove house from building area
            GameObject buildingAreaController = GameObject.Find("BuildingAreaController");

            // A Unity GameObject converts to false when it is null or destroyed, so a missing
            // controller skips the removal.
            if (buildingAreaController)
            {
                buildingAreaController.GetComponent<BuildingArea.BuildingAreaController>().RemoveHouse(houseRemoveResponseMessage.HouseId);
            }
        }
    }
}
