/*
 * Names four plant states, from blank through seeds and water to grown.
 */
namespace BuildingArea
{
    public enum PlantType
    {
        BLANK,
        SEEDS,
        WATER,
        GROWN
    }
}
