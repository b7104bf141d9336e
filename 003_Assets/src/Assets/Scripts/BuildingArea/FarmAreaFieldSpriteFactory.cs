/*
 * Picks a sprite name for a farm field from its plant stage. Grown plants look up a name by plant
 * id in a shared table that starts empty. Unmapped ids and unhandled stages give an empty string.
 */
using System.Collections.Generic;

namespace BuildingArea
{
    public static class FarmAreaFieldSpriteFactory
    {
        public static Dictionary<int, string> PlantGrownSprites = new Dictionary<int, string>();

        public static string GetSprite(FarmAreaField farmAreaField)
        {
            switch (farmAreaField.PlantType)
            {
                case PlantType.BLANK:
                    return "field";
                case PlantType.SEEDS:
                    return "field_seeds";
                case PlantType.WATER:
                    return "field_water";
                case PlantType.GROWN:
                    return getPlantTypeGrownSprite(farmAreaField);
            }
            return string.Empty;
        }

        private static string getPlantTypeGrownSprite(FarmAreaField farmAreaField)
        {
            if (PlantGrownSprites.TryGetValue(farmAreaField.PlantId, out string sprite))
            {
                // For example, a plant id mapped to "x" gives "field_x".
                return string.Format("field_{0}", sprite);
            }
            return string.Empty;
        }
    }
}
