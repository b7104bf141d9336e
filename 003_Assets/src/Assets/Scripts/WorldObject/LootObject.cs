/*
 * Loot data: LootType and LootSkin enums, and a LootObject holding id, channel, type as both id
 * and enum, grid X and Y, and whether it can still be looted.
 */
namespace WorldObject
{
    public enum LootType
    {
        None,
        Chest
    }

    public enum LootSkin
    {
        Default
    }

    public class LootObject
    {
        public int Id { get; set; }
        public int ChannelId { get; set; }
        public int LootTypeId { get; set; }
        public LootType LootType { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public bool IsLootable { get; set; }
    }
}
