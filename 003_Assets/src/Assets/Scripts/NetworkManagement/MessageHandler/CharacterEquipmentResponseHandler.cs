/*
 * Rebuilds the equipment database from a stream of replies that carry one item each. A new
 * transmission id clears GameManager.EquipmentDatabase and empties the equipment window. Each
 * reply then adds one localized item and, if the equipment window exists, updates that slot in it.
 */
using System;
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
using Equipment;
using Localization;
using UI;

namespace NetworkManagement.MessageHandler
{
    public class CharacterEquipmentResponseHandler : IMessageHandler
    {
        private static DateTime lastReceivedMessage = DateTime.Now;
        /// <summary>
        /// Starts as a random Guid, so the first reply of a session practically always counts as a
        /// new transmission and triggers a clear.
        /// </summary>
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            var response = (CharacterEquipmentResponse)message;
            Window window = null;

            // should have self cleaning if there is an update
            if (response.TransmissionId != transmissionId)
            {
                // Replies that share one TransmissionId form one batch, and only the first of them
                // clears.
                transmissionId = response.TransmissionId;
                GameManager.EquipmentDatabase.ClearItems();

                if (GameManager.WindowManager.TryGetWindow(WindowContentType.Equipment, out window))
                {
                    window.Content.GetComponent<UI.WindowContent.EquipmentContent>().UnsetAll();
                }
            }

            lastReceivedMessage = DateTime.Now;

            // Name and description come from localization keys built from the item id, e.g. item
            // 12 uses item_12_name and item_12_description.
            var item = new Inventory.Item
            {
                Id = response.ItemId,
                EquipmentSlot = response.Slot,
                Slug = Inventory.ItemHelper.GetSprite(response.ItemId),

                Name = Manager.GetLocalizedValue($"item_{response.ItemId}_name"),
                Description = Manager.GetLocalizedValue($"item_{response.ItemId}_description"),
            };

            GameManager.EquipmentDatabase.AddItem(item);

            // Reuses the window found during a clear; otherwise it is looked up again, so a window
            // opened between replies still gets the slot update.
            if(window != null || GameManager.WindowManager.TryGetWindow(WindowContentType.Equipment, out window))
            {
                window.Content.GetComponent<UI.WindowContent.EquipmentContent>().UpdateEquipment((EquipmentPart)response.Slot);
            }
        }
    }
}
