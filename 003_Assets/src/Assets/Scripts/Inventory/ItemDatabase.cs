/*
 * Holds the item list, fills in each item's localized name, description and icon path, then raises
 * OnUpdateDatabase so listeners can refresh.
 */
using System;
using System.Collections.Generic;

namespace Inventory
{
    public class ItemDatabase
    {
        public delegate void DatabaseUpdateHandler(object sender, EventArgs e);
        public event DatabaseUpdateHandler OnUpdateDatabase;
        public List<Item> Database = new List<Item>();


        public void ConstructItemDatabase(List<Item> items)
        {
            // Copies the list but not the items, so the writes below also change the Item objects
            // the caller passed in. ItemHelper.LoadItemDatabase must run first, or every Slug
            // falls back to Icons/unknown.
            Database = new List<Item>(items);

            foreach (Item item in Database)
            {
                item.Name = Localization.Manager.GetLocalizedValue("item_" + item.Id + "_name");
                item.Description = Localization.Manager.GetLocalizedValue("item_" + item.Id + "_description");
                item.Slug = ItemHelper.GetSprite(item.Id);
            }

            if (OnUpdateDatabase != null)
            {
                // The event is raised with null EventArgs, so handlers must not read e.
                OnUpdateDatabase(this, null);
            }

        }

        public int GetQuantity(int itemId)
        {
            int quantity = 0;
            // Sums Quantity over every entry with this id. For example, stacks of 3 and 5 return
            // 8, and an unknown id returns 0.
            foreach (Item item in Database.FindAll(x => x.Id == itemId)) {
                quantity += item.Quantity;
            }
            return quantity;
        }
    }
}
