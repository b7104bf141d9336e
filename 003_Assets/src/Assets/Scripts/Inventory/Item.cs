/*
 * A mutable inventory item record. The constructor sets Id and CharacterInventoryId to -1 until
 * they are assigned.
 */
using System;
using UnityEngine;

namespace Inventory
{
    public class Item : ICloneable
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Stackable { get; set; }
        public int Rarity { get; set; }
        public string Slug { get; set; }
        public int Price { get; set; }
        public int RubyPrice { get; set; }
        public int Quantity { get; set; }
        public int Slot { get; set; }
        public int EquipmentSlot { get; set; }
        public int CharacterInventoryId { get; set; }
        public Sprite Sprite { get; set; }

        public Item()
        {
            Id = -1;
            CharacterInventoryId = -1;
        }

        public object Clone()
        {
            // MemberwiseClone makes a shallow copy, so the clone shares the same Sprite and string
            // references while its int fields are independent.
            return this.MemberwiseClone();
        }
    }
}
