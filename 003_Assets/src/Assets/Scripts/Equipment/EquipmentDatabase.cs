/*
 * Holds at most one equipped item per equipment part, keyed by the part that the item's
 * EquipmentSlot value maps to.
 */
using System.Collections.Generic;
using Inventory;
using UnityEngine;

namespace Equipment
{
    public class EquipmentDatabase
    {
        private Dictionary<EquipmentPart, Inventory.Item> database = new Dictionary<EquipmentPart, Item>();

        public bool TryGetItem(EquipmentPart part, out Item item)
        {
            return database.TryGetValue(part, out item);
        }

        public void RemoveItem(EquipmentPart part)
        {
            database.Remove(part);
        }

        public void AddItem(Item item)
        {
            // Slot 0 means the item is not equippable, and such items are ignored.
            if(item.EquipmentSlot != 0)
            {
                // Removing first lets Add replace the current item without throwing on a duplicate
                // key.
                database.Remove((EquipmentPart) item.EquipmentSlot);
                database.Add((EquipmentPart) item.EquipmentSlot, item);
            }
        }

        public void ClearItems()
        {
            database.Clear();
        }

        public bool IsEquipped(Inventory.Item item)
        {
            Inventory.Item equippedItem;

            // The match is by Id, not by reference, so a separate Item object with the same Id
            // counts as equipped.
            if(TryGetItem((EquipmentPart) item.EquipmentSlot, out equippedItem))
            {
                if(equippedItem.Id == item.Id)
                    return true;
            }

            return false;
        }
    }
}
