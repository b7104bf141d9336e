/*
 * Describes a house on a lot, with its position, inner size and owning character; the constants
 * give a fixed outer footprint of 6 by 6.
 */
namespace BuildingArea
{
    public class House
    {
        public const int HOUSE_INNER_X_MIN = 0;
        public const int HOUSE_INNER_Y_MIN = 0;

        public const int HOUSE_WIDTH = 6;
        public const int HOUSE_HEIGHT = 6;

        public int Id { get; set; }
        public int LotId { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int InnerWidth { get; set; }
        public int InnerHeight { get; set; }
        public int CharacterId { get; set; }
    }
}
