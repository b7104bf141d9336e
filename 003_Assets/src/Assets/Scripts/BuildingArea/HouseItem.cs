/*
 * Describes a furniture item in a house by item id, position and size in tiles of 0.32 each way.
 */
namespace BuildingArea
{
    public class HouseItem
    {
        public const float WIDTH_PER_UNIT = 0.32f;
        public const float HEIGHT_PER_UNIT = 0.32f;

        public int HouseId { get; set; }
        public int ItemId { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
    }
}
