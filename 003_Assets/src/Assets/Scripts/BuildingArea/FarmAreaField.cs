/*
 * Describes one farm field tile in a lot and its plant stage; only a grown plant makes the tile
 * interactable.
 */
namespace BuildingArea
{

    public class FarmAreaField
    {
        public int LotId { get; set; } = 0;
        public int X { get; set; } = 0;
        public int Y { get; set; } = 0;
        public int PlantId { get; set; } = 0;
        public PlantType PlantType { get; set; }

        public bool IsInteractable
        {
            get
            {
                return PlantType == PlantType.GROWN;
            }
        }
    }
}
