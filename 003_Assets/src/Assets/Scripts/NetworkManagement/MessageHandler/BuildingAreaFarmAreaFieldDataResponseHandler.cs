/*
 * Collects the farm-field records of a lot. The server sends one field per message, and each
 * message also carries the total FarmAreaFieldCount. Fields pile up in a static list that is
 * shared across calls. The list is emptied when a message with a new TransmissionId arrives, or
 * when more than 500 ms have passed since the previous message, so leftovers from an older batch
 * are dropped. Once the list size equals the count, every field is built through
 * FarmAreaFieldController.
 */
using System;
using System.Collections.Generic;
using BuildingArea;
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    public class BuildingAreaFarmAreaFieldDataResponseHandler : IMessageHandler
    {
        private static List<FarmAreaField> farmAreaFields = new List<FarmAreaField>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            BuildingAreaFarmAreaFieldDataResponse response = (BuildingAreaFarmAreaFieldDataResponse)message;

            // A different transmission id means a new batch, so the fields of the previous batch
            // are discarded and the new id is remembered.
            if (response.TransmissionId != transmissionId)
            {
                farmAreaFields.Clear();
                transmissionId = response.TransmissionId;
            }

            // A gap over 500 ms starts a fresh batch even under the same id; for example, a
            // message arriving 800 ms after the last one begins with an empty list.
            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500d)
            {
                farmAreaFields.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            MessageManager.SetAwatedResponseExpectedCount(BuildingAreaFarmAreaFieldDataResponse.TypeId, response.FarmAreaFieldCount);

            if (response.FarmAreaFieldCount > 0)
            {
                FarmAreaField farmAreaField = new FarmAreaField();
                farmAreaField.LotId = response.LotId;
                farmAreaField.PlantId = response.PlantId;
                farmAreaField.X = response.FarmAreaFieldX;
                farmAreaField.Y = response.FarmAreaFieldY;
                farmAreaField.PlantType = (PlantType)response.PlantType;

                farmAreaFields.Add(farmAreaField);

                // With a count of 3, the third message makes the list size 3 and triggers the
                // build. A count of 0 builds nothing.
                if (farmAreaFields.Count == response.FarmAreaFieldCount)
                {
                    FarmAreaFieldController farmAreaFieldController = UnityEngine
                        .GameObject
                        .Find("BuildingAreaController")
                        .GetComponent<FarmAreaFieldController>();

                    foreach (FarmAreaField field in farmAreaFields)
                    {
                        farmAreaFieldController.BuildFarmAreaField(field);
                    }
                }
            }
        }
    }
}
