/*
 * Collects the houses of the current building area. They arrive one per message, each with the
 * total HouseCount, and gather in a static list that survives between calls. A new TransmissionId
 * or a silence over 500 ms empties the list first. When the list holds exactly HouseCount houses,
 * a copy goes to BuildingAreaController.SetHouses and then BuildHouses is called.
 */
using System;
using System.Collections.Generic;
using BuildingArea;
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    public class BuildingAreaHouseDataResponseHandler : IMessageHandler
    {
        private static List<global::BuildingArea.House> houses = new List<global::BuildingArea.House>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            BuildingAreaHouseDataResponse response = (BuildingAreaHouseDataResponse)message;

            if (response.TransmissionId != transmissionId)
            {
                houses.Clear();
                transmissionId = response.TransmissionId;
            }

            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500d)
            {
                houses.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            // Updates MessageManager's expected count for this response type on every part,
            // including a part with a count of 0.
            MessageManager.SetAwatedResponseExpectedCount(BuildingAreaHouseDataResponse.TypeId, response.HouseCount);

            // A HouseCount of 0 leaves both the list and the controller untouched.
            if (response.HouseCount > 0)
            {
                global::BuildingArea.House house = new global::BuildingArea.House();
                house.Id = response.HouseId;
                house.LotId = response.LotId;
                house.X = response.HouseX;
                house.Y = response.HouseY;

                houses.Add(house);

                if (houses.Count == response.HouseCount)
                {
                    BuildingAreaController buildingAreaController = UnityEngine
                        .GameObject
                        .Find("BuildingAreaController")
                        .GetComponent<BuildingAreaController>();

                    // Passes a new list, so clearing the static list for the next batch cannot
                    // change what was handed over.
                    buildingAreaController.SetHouses(new List<global::BuildingArea.House>(houses));
                    buildingAreaController.BuildHouses();
                }
            }
        }
    }
}
