/*
 * Collects inventory items that the server sends one per reply and passes the list to the item
 * database once the count is reached. The static list is reset on a new transmission id or after a
 * gap of more than 500 ms. Each reply also updates the expected count in MessageManager.
 */
using System;
using System.Collections.Generic;
using Portal;
using Server.MessageProtocol;
using MessageProtocolInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Warp;
using UnityEngine.U2D.Animation;
using Audio;
using Character;

namespace NetworkManagement.MessageHandler
{
    public class CharacterInventoryResponseHandler : IMessageHandler
    {
        private static DateTime lastReceivedMessage = DateTime.Now;
        /// <summary>
        /// Shared across all calls; holds the items of the batch in progress.
        /// </summary>
        private static List<Inventory.Item> inventoryItems = new List<Inventory.Item>();
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            var response = (CharacterInventoryResponse)message;

            if (response.TransmissionId != transmissionId)
            {
                inventoryItems.Clear();
                transmissionId = response.TransmissionId;
            }

            // should have self cleaning if there is an update
            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500)
            {
                // A reply arriving more than 500 ms after the previous one starts over. For
                // example, a reply 600 ms later drops the items gathered so far.
                inventoryItems.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            // Replaces the count of 0 that the request senders registered with the real item count
            // from the reply.
            MessageManager.SetAwatedResponseExpectedCount(CharacterInventoryResponse.TypeId, response.ItemCount);

            // An ItemCount of 0 adds nothing, so the list count of 0 matches below and an empty
            // inventory is built.
            if (response.ItemCount > 0)
            {  
                var inventoryItem = new Inventory.Item()
                {
                    CharacterInventoryId = response.CharacterInventoryId,
                    EquipmentSlot = response.EquipmentSlot,
                    Id = response.ItemId,
                    Price = response.ItemPrice,
                    Quantity = response.ItemQuantity,
                    Rarity = response.ItemRarity,
                    Slot = response.ItemSlot,
                    Stackable = response.ItemStackable,
                };

                inventoryItems.Add(inventoryItem);
            }


            // Example: with ItemCount 3 the database is built on the third reply. A repeated reply
            // would make the list count 4, which does not match again until a clear.
            if (inventoryItems.Count == response.ItemCount)
            {
                GameManager.CurrentItemDatabase.ConstructItemDatabase(inventoryItems);
                GameManager.WindowManager.TryUpdateItemsWindow();
            }
        }
    }
}
