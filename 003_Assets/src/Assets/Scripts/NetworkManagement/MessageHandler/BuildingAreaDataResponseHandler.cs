/*
 * Turns the server's description of one building area into a BuildingArea object with its id and
 * four open-side flags, and hands it to the scene's BuildingAreaController. It first sends a lot
 * request for the same area, which starts the lot, farm-field and house downloads.
 */
using BuildingArea;
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    public class BuildingAreaDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            BuildingAreaDataResponse response = (BuildingAreaDataResponse)message;

            BuildingAreaLotDataRequest request = new BuildingAreaLotDataRequest();
            request.BuildingAreaId = response.BuildingAreaId;

            MessageManager.AddAwatedResponse(BuildingAreaLotDataResponse.TypeId, request);
            NetworkManagement.UdpSocket.Send(request);

            BuildingArea.BuildingArea buildingArea = new BuildingArea.BuildingArea()
            {
                Id = response.BuildingAreaId,
                EastOpen = response.EastOpen,
                NorthOpen = response.NorthOpen,
                SouthOpen = response.SouthOpen,
                WestOpen = response.WestOpen
            };

            // GameObject.Find returns null when no object has that name, so the scene needs an
            // object named BuildingAreaController that carries this component.
            UnityEngine
                .GameObject
                .Find("BuildingAreaController")
                .GetComponent<BuildingAreaController>()
                .SetBuildingArea(buildingArea);
        }
    }
}
