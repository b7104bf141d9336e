/*
 * Names the three states a farm field moves through: blank, seeded, watered.
 */
namespace BuildingArea
{
    public enum FarmAreaFieldType
    {
        BLANK,
        SEEDED,
        WATERED
    }
}
