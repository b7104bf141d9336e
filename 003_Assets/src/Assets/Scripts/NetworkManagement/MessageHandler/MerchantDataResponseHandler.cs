/*
 * Collects a merchant's stock from a series of per-item replies and opens trading with that
 * merchant once all items have arrived. Each reply adds one item to a static buffer shared by
 * every instance. A changed transmission id or a gap of more than 500 ms clears the buffer first.
 * When the buffer length equals the item count carried on the reply, the merchant item database is
 * rebuilt from the buffer and the merchant's Trade is called.
 */
using System;
using System.Collections.Generic;
using Inventory;
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;
using Merchant;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class MerchantDataResponseHandler.
    /// </summary>
    public class MerchantDataResponseHandler : IMessageHandler
    {
        /// <summary>
        /// Buffer for the transmission in progress, shared by all handler instances.
        /// </summary>
        private static List<Inventory.Item> merchantItems = new List<Inventory.Item>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            Server.MessageProtocol.MerchantDataResponse merchantDataResponseMessage = (Server.MessageProtocol.MerchantDataResponse)message;

            if(merchantDataResponseMessage.TransmissionId != MerchantDataResponseHandler.transmissionId)
            {
                MerchantDataResponseHandler.merchantItems.Clear();
                MerchantDataResponseHandler.transmissionId = merchantDataResponseMessage.TransmissionId;
            }

            // Example: replies at 0 ms and 200 ms join one batch; a reply arriving after 700 ms
            // starts a new one.
            if((DateTime.Now - MerchantDataResponseHandler.lastReceivedMessage).TotalMilliseconds > 500)
            {
                MerchantDataResponseHandler.merchantItems.Clear();
            }

            MerchantDataResponseHandler.lastReceivedMessage = DateTime.Now;

            // Tells the message manager how many replies of this type to expect.
            MessageManager.SetAwatedResponseExpectedCount(
                Server.MessageProtocol.MerchantDataResponse.TypeId,
                merchantDataResponseMessage.ItemCount);

            // Every reply adds an item without checking ItemCount, so an ItemCount of 0 never
            // matches the completion check below.
            MerchantDataResponseHandler.merchantItems.Add(new Inventory.Item
            {
                EquipmentSlot = merchantDataResponseMessage.EquipmentSlot,
                Id = merchantDataResponseMessage.ItemId,
                Price = merchantDataResponseMessage.ItemPrice,
                RubyPrice = merchantDataResponseMessage.ItemRubyPrice,
                Quantity = merchantDataResponseMessage.ItemQuantity,
                Rarity = merchantDataResponseMessage.ItemRarity,
                Slot = merchantDataResponseMessage.ItemSlot,
                Stackable = merchantDataResponseMessage.ItemStackable
            });

            // Example: ItemCount 4 opens trading on the fourth reply of the batch.
            if(MerchantDataResponseHandler.merchantItems.Count == merchantDataResponseMessage.ItemCount)
            {
                GameObject merchantGameObject = null;

                // An unknown merchant id skips the rebuild and Trade; the buffered items stay
                // until a new transmission or a pause clears them.
                if (MerchantManager.Merchants.TryGetValue(merchantDataResponseMessage.MerchantId, out merchantGameObject))
                {
                    Game.GameManager.MerchantItemDatabase.ConstructItemDatabase(MerchantDataResponseHandler.merchantItems);

                    merchantGameObject.GetComponent<Merchant.Merchant>().Trade();
                }
            }
        }
    }
}
