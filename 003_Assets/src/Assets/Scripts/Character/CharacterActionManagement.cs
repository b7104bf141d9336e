/*
 * Tracks the inventory item the character has selected, chosen by slot from the Actions map, and
 * raises OnUpdateSelectedItem whenever the selection changes. SelectedItem is never null: a
 * placeholder with Id 0 and Quantity 1 stands for no selection. The selected item's quantity is
 * kept in step with GameManager.CurrentItemDatabase through that database's update event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using Inventory;

namespace Character
{
    public class CharacterActionManagement
    {
        public delegate void SelectedItemUpdateHandler(object sender, EventArgs e);

        public event SelectedItemUpdateHandler OnUpdateSelectedItem;

        /// <summary>
        ///     Selected Slot => CharacterAction
        /// </summary>
        public Dictionary<int, CharacterAction> Actions { get; set; } = new Dictionary<int, CharacterAction>();

        public Item SelectedItem;

        public CharacterActionManagement()
        {
            // This runs before anyone can subscribe, so the event reaches no one here; the call
            // only installs the placeholder.
            RemoveSelectedItem();

            GameManager.CurrentItemDatabase.OnUpdateDatabase += CurrentItemDatabase_OnUpdateDatabase;
        }

        private void CurrentItemDatabase_OnUpdateDatabase(object sender, EventArgs e)
        {
            // Id 0 is the placeholder, so its quantity stays 1.
            if (SelectedItem.Id > 0)
            {
                SelectedItem.Quantity = GameManager.CurrentItemDatabase.GetQuantity(SelectedItem.Id);
            }
        }

        /// <summary>
        ///     First slot gonna chose as selected when update actions
        /// </summary>
        public void SetFirstActionAsSelectedItem()
        {
            if (Actions.Count > 0)
            {
                // First() follows the dictionary's enumeration order.
                SetSelectedItem(Actions.First().Key);
            }
            else
            {
                RemoveSelectedItem();
            }
        }

        public void SetSelectedItem(int slot)
        {
            // Clearing first has two effects. An unknown slot leaves no selection. A known slot
            // raises the event twice: once for the placeholder, then once for the new item.
            RemoveSelectedItem();

            if (Actions.TryGetValue(slot, out var characterAction))
            {
                SelectedItem = new Item
                {
                    Id = characterAction.ItemId,
                    Quantity = GameManager.CurrentItemDatabase.GetQuantity(characterAction.ItemId),
                    Slug = ItemHelper.GetSprite(characterAction.ItemId)
                };

                OnUpdateSelectedItem?.Invoke(this, null);
            }
        }

        public void RemoveSelectedItem()
        {
            SelectedItem = new Item
            {
                Id = 0,
                Quantity = 1,
                Slug = null
            };

            OnUpdateSelectedItem?.Invoke(this, null);
        }
    }
}
