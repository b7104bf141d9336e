/*
 * Keeps one LootableObject child per loot id for the current channel. SetLootObjects destroys all
 * of them and rebuilds from the given list. AddLootObject ignores other channels, passes new data
 * to a live object, and otherwise creates one only for lootable loot.
 */
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace WorldObject
{
    public class LootObjectController : MonoBehaviour
    {
        private Dictionary<int, LootableObject> lootables = new Dictionary<int, LootableObject>();

        public void SetLootObjects(List<LootObject> lootObjects)
        {
            foreach (var lootable in lootables.Values)
            {
                // An object already destroyed elsewhere compares equal to null in Unity, so it is
                // skipped.
                if (lootable != null)
                {
                    Destroy(lootable.gameObject);
                }
            }

            lootables.Clear();

            foreach (var lootObject in lootObjects)
            {
                AddLootObject(lootObject);
            }
        }

        public void AddLootObject(LootObject lootObject)
        {
            if (lootObject.ChannelId != GameManager.CurrentChannel.Id)
            {
                return;
            }

            // An entry whose object was destroyed counts as missing, so lootable data for that id
            // creates a new object in its place.
            if (lootables.TryGetValue(lootObject.Id, out var lootable) && lootable != null)
            {
                lootable.LootObject = lootObject;
            }
            else if (lootObject.IsLootable)
            {
                var lootGameObject = new GameObject("LootObject");
                lootGameObject.transform.SetParent(transform);
                lootable = lootGameObject.AddComponent<LootableObject>();
                lootable.LootObject = lootObject;
                lootables[lootObject.Id] = lootable;
            }
        }
    }
}
