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
            GameObject.Find("BuildingAreaController").GetComponent<BuildingArea.BuildingAreaController>().RemoveHouse(houseRemoveResponseMessage.HouseId);
        }
    }
}
