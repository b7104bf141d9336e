/*
 * Assembles the lots of a building area from replies that carry one lot each, then starts the
 * downloads that depend on them. Lots gather in a static list that is reset by a new
 * TransmissionId or by a gap over 500 ms. Once the list holds LotCount lots, RequestLotsSubData
 * sends one farm-field request per lot and a single house request. A copy of the lots then goes to
 * LotController, which builds them. The farm-field and house handlers answer those requests.
 */
using System;
using System.Collections.Generic;
using BuildingArea;
using Game;
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    public class BuildingAreaLotDataResponseHandler : IMessageHandler
    {
        private static List<Lot> lots = new List<Lot>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            BuildingAreaLotDataResponse response = (BuildingAreaLotDataResponse)message;

            if (response.TransmissionId != transmissionId)
            {
                lots.Clear();
                transmissionId = response.TransmissionId;
            }

            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500d)
            {
                lots.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            // Every part repeats the total, and MessageManager is told how many replies of this
            // type the pending lot request expects.
            MessageManager.SetAwatedResponseExpectedCount(BuildingAreaLotDataResponse.TypeId, response.LotCount);

            if (response.LotCount > 0)
            {
                lots.Add(new Lot()
                {
                    BuildingAreaId = response.BuildingAreaId,
                    CharacterId = response.CharacterId,
                    Height = response.LotHeight,
                    Id = response.LotId,
                    IsForSale = response.LotIsForSale,
                    Price = response.LotPrice,
                    Width = response.LotWidth,
                    X = response.LotX,
                    Y = response.LotY,
                    HousePrice = response.LotHousePrice
                });

                // Needs an exact match: with LotCount 3, the third lot completes the set. A
                // LotCount of 0 neither requests sub-data nor builds lots.
                if (lots.Count == response.LotCount)
                {
                    // The sub-requests go out before the lots are built and read the static list
                    // itself, while the controller gets a separate copy.
                    RequestLotsSubData(lots);

                    LotController lotController = UnityEngine
                        .GameObject.Find("BuildingAreaController")
                        .GetComponent<LotController>();

                    lotController.SetLots(new List<global::BuildingArea.Lot>(lots));
                    lotController.BuildLots();
                }
            }
        }

        /// <summary>
        /// Sends one BuildingAreaFarmAreaFieldDataRequest per lot, so three lots mean three
        /// farm-field requests, followed by one house request for the whole area. Each request is
        /// sent and then registered with MessageManager under its matching response type.
        /// </summary>
        private void RequestLotsSubData(List<global::BuildingArea.Lot> lots)
        {
            foreach (global::BuildingArea.Lot l in lots)
            {
                BuildingAreaFarmAreaFieldDataRequest farmAreaFieldDataRequest =
                    new BuildingAreaFarmAreaFieldDataRequest();

                farmAreaFieldDataRequest.LotId = l.Id;
                NetworkManagement.UdpSocket.Send(farmAreaFieldDataRequest);
                MessageManager.AddAwatedResponse(BuildingAreaFarmAreaFieldDataResponse.TypeId, farmAreaFieldDataRequest);
            }

            BuildingAreaHouseDataRequest houseDataRequest = new BuildingAreaHouseDataRequest();
            // The house request takes the area id from the current channel's ReferenceId, not from
            // the lots.
            houseDataRequest.BuildingAreaId = GameManager.CurrentChannel.ReferenceId;
            NetworkManagement.UdpSocket.Send(houseDataRequest);
            MessageManager.AddAwatedResponse(BuildingAreaHouseDataResponse.TypeId, houseDataRequest);
        }
    }
}
