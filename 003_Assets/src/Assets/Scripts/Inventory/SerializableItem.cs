/*
 * Describes the shape JsonUtility reads from the ItemIcons asset: a wrapper whose items array
 * pairs an item id with a sprite path.
 */
using System;
using UnityEngine;

namespace Inventory
{
    [Serializable]
    public class SerializableItemData
    {
        public SerializableItem[] items;
    }

    [Serializable]
    public class SerializableItem
    {
        public int id;
        public string sprite;
    }
}
