/*
 * Loads item icon paths and item categories from Resources into static tables. LoadItemDatabase
 * fills these tables; IsSeed, CanUseItem and GetSprite read them afterwards. Icon paths come first
 * from the ItemIcons JSON, then from each item data file found under the paths supplied by
 * DataConstant. Each file is also tagged as usable, seed or plant according to the folder it was
 * loaded from, and plant files register their grown sprite with FarmAreaFieldSpriteFactory.
 * IsReady turns true only after all files load without an exception.
 */
using Data;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Inventory
{
    public static class ItemHelper
    {
        private static Dictionary<int, string> itemsSprite = new Dictionary<int, string>();
        /// <summary>
        /// Starts with a fixed set of ids, including Pick.Id and WateringCan.Id. LoadItemDatabase
        /// appends to this list rather than replacing it.
        /// </summary>
        public static List<int> UsableItemIds = new List<int> {
            global::Items.Pick.Id,
            10,
            11,
            12,
            13,
            21,
            global::Items.WateringCan.Id,
            22,
            23,
            25,
        };
        public static List<int> SeedItemIds = new List<int>();

        public static bool IsReady = false;

        public static void LoadItemDatabase()
        {
            // Only the sprite map is rebuilt on each call. UsableItemIds and SeedItemIds keep
            // their entries, so a second call appends duplicates, though Contains still gives the
            // same answers.
            itemsSprite = new Dictionary<int, string>();
            TextAsset itemIcons = Resources.Load<TextAsset>("Items/ItemIcons");
            if (itemIcons != null)
            {
                // JsonUtility cannot parse a bare array, so the asset is read as a wrapper object
                // holding an items array.
                foreach (SerializableItem serializableItem in JsonUtility.FromJson<SerializableItemData>(itemIcons.text).items)
                {
                    // Dictionary.Add throws on a repeated key, so an item id must appear only once
                    // across ItemIcons and all item data files.
                    itemsSprite.Add(serializableItem.id, serializableItem.sprite);
                }
            }

            string[] itemDataPaths = DataConstant.GetItemDataFilePaths();
            foreach (string itemDataPath in itemDataPaths)
            {
                TextAsset[] itemDataFiles = Resources.LoadAll<TextAsset>(itemDataPath);
                // The flags are computed per folder, so every file in a folder gets the same
                // classification.
                bool IsUsableItems = DataConstant.GetUsableItemDataFilePaths().Contains(itemDataPath);
                bool IsSeeds = DataConstant.GetSeedsPath() == itemDataPath;
                bool IsPlants = DataConstant.GetPlantsPath() == itemDataPath;

                foreach (TextAsset itemData in itemDataFiles)
                {
                    string itemDataContent = itemData.text;
                    ItemData itemDataDeserialized = JsonUtility.FromJson<ItemData>(itemDataContent);
                    // The Icons/ prefix matches the form of GetSprite's fallback path.
                    itemsSprite.Add(itemDataDeserialized.ItemId, $"Icons/{itemDataDeserialized.Icon}");
                    if (IsUsableItems)
                    {
                        UsableItemIds.Add(itemDataDeserialized.ItemId);
                    }
                    if (IsSeeds)
                    {
                        SeedItemIds.Add(itemDataDeserialized.ItemId);
                    }
                    if (IsPlants)
                    {
                        // Plant files are parsed twice: once as ItemData for the icon, and again
                        // as PlantData for the plant id and identifier.
                        PlantData plantData = JsonUtility.FromJson<PlantData>(itemDataContent);
                        BuildingArea.FarmAreaFieldSpriteFactory.PlantGrownSprites.Add(plantData.PlantId, plantData.Identifier);
                    }
                }
            }
            IsReady = true;
        }
        public static bool IsSeed(int itemId)
        {
            return SeedItemIds.Contains(itemId);
        }

        public static bool CanUseItem(int itemId)
        {
            return UsableItemIds.Contains(itemId);
        }
        public static string GetSprite(int itemId)
        {
            // Unknown ids, or any lookup made before loading, return Icons/unknown instead of
            // failing.
            if (!itemsSprite.TryGetValue(itemId, out string sprite))
            {
                sprite = "Icons/unknown";
            }

            return sprite;
        }
    }
}
