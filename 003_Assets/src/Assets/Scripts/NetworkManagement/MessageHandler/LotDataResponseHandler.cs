/*
 * Copies a lot reply into a Lot and passes it to the LotController component found on the
 * BuildingAreaController object, when that object exists.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class LotDataResponseHandler.
    /// </summary>
    public class LotDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.LotDataResponse lotDataResponseMessage = (Server.MessageProtocol.LotDataResponse)message;

            GameObject buildingAreaController = GameObject.Find("BuildingAreaController");

            if (buildingAreaController)
            {
                // The lot controller is a component of the building-area object rather than an
                // object of its own.
                BuildingArea.LotController lotController = buildingAreaController.GetComponent<BuildingArea.LotController>();
                // LotHeight and LotWidth become Height and Width; the remaining fields, including
                // house price and the for-sale flag, map by name.
                lotController.UpdateLot(new BuildingArea.Lot
                {
                    BuildingAreaId = lotDataResponseMessage.BuildingAreaId,
                    CharacterId = lotDataResponseMessage.CharacterId,
                    Height = lotDataResponseMessage.LotHeight,
                    Id = lotDataResponseMessage.LotId,
                    IsForSale = lotDataResponseMessage.LotIsForSale,
                    Price = lotDataResponseMessage.LotPrice,
                    Width = lotDataResponseMessage.LotWidth,
                    X = lotDataResponseMessage.LotX,
                    Y = lotDataResponseMessage.LotY,
                    HousePrice = lotDataResponseMessage.LotHousePrice
                });
            }
        }
    }
}
