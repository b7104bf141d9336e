/*
 * Rebuilds the list of loot objects in a channel from replies that each carry one object and the
 * total Count. The static list is emptied when a new TransmissionId appears or when more than 500
 * ms have passed since the last message. Once the list holds Count objects, a copy is given to
 * LootObjectController.SetLootObjects. A Count of 0 leaves the controller as it was.
 */
using System;
using System.Collections.Generic;
using MessageProtocolInterface;
using Server.MessageProtocol;
using WorldObject;

namespace NetworkManagement.MessageHandler
{
    public class ChannelLootObjectsResponseHandler : IMessageHandler
    {
        private static List<LootObject> lootObjects = new List<LootObject>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            ChannelLootObjectsResponse response = (ChannelLootObjectsResponse)message;

            if (response.TransmissionId != transmissionId)
            {
                lootObjects.Clear();
                transmissionId = response.TransmissionId;
            }

            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500d)
            {
                lootObjects.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            MessageManager.SetAwatedResponseExpectedCount(ChannelLootObjectsResponse.TypeId, response.Count);

            if (response.Count > 0)
            {
                // The numeric LootTypeId is stored twice: once raw and once cast to the LootType
                // enum.
                lootObjects.Add(new LootObject()
                {
                    Id = response.LootObjectId,
                    ChannelId = response.ChannelId,
                    LootTypeId = response.LootTypeId,
                    LootType = (LootType)response.LootTypeId,
                    X = response.LootObjectX,
                    Y = response.LootObjectY,
                    IsLootable = response.IsLootable
                });

                // For example, with Count 5 the list is handed over on the fifth accepted message,
                // not before.
                if (response.Count == lootObjects.Count)
                {
                    LootObjectController lootObjectController = UnityEngine
                        .GameObject
                        .Find("LootObjectController")
                        .GetComponent<LootObjectController>();

                    // The controller receives a copy, so clearing the static list for the next
                    // transmission leaves it unaffected.
                    lootObjectController.SetLootObjects(new List<LootObject>(lootObjects));
                }
            }
        }
    }
}
