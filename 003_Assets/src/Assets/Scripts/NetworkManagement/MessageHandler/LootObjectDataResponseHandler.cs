/*
 * Turns a loot object reply into a LootObject and hands it to the scene's loot object controller;
 * if that controller object is absent, the built object is dropped.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;
using WorldObject;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class LootObjectDataResponseHandler.
    /// </summary>
    public class LootObjectDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.LootObjectDataResponse lootObjectDataResponseMessage = (Server.MessageProtocol.LootObjectDataResponse)message;

            // LootTypeId is kept as received and also cast to the LootType enum; casting an id
            // with no matching enum member still succeeds and yields an unnamed value.
            WorldObject.LootObject lootObject = new WorldObject.LootObject
            {
                Id = lootObjectDataResponseMessage.LootObjectId,
                ChannelId = lootObjectDataResponseMessage.ChannelId,
                X = lootObjectDataResponseMessage.LootObjectX,
                Y = lootObjectDataResponseMessage.LootObjectY,
                LootTypeId = lootObjectDataResponseMessage.LootTypeId,
                LootType = (WorldObject.LootType)lootObjectDataResponseMessage.LootTypeId,
                IsLootable = lootObjectDataResponseMessage.IsLootable
            };

            GameObject lootObjectControllerGameObject = GameObject.Find("LootObjectController");

            // Unity's GameObject converts to false when it is null or destroyed.
            if (lootObjectControllerGameObject)
            {
                LootObjectController lootObjectController = lootObjectControllerGameObject.GetComponent<LootObjectController>();

                lootObjectController.AddLootObject(lootObject);
            }
        }
    }
}
