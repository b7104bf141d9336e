/*
 * Records which farm field tiles are set as string keys in a list, one key per farm area, x, y and
 * field type. One formatter builds every key, so adding, removing and lookup depend on the same
 * format. The overloads without a type loop over every FarmAreaFieldType value, and Reset drops
 * all records at once.
 */
using System.Collections.Generic;

namespace BuildingArea
{
    public class FarmAreaFieldSetManager
    {
        private List<string> setFarmAreaField = new List<string>();

        /// <summary>
        /// Keys join the four values with underscores, and the enum is written by its name; for
        /// example, area 3 and tile (4,5) give "3_4_5_" followed by the type name.
        /// </summary>
        private string formatFarmFieldSetString(int farmAreaId, int x, int y, FarmAreaFieldType farmAreaFieldType)
        {
            return string.Format("{0}_{1}_{2}_{3}", farmAreaId, x, y, farmAreaFieldType);
        }

        /// <summary>
        /// The existence check keeps keys unique, so List.Remove, which drops only the first match,
        /// clears a key fully.
        /// </summary>
        public void AddSetFarmField(int farmAreaId, int x, int y, FarmAreaFieldType farmAreaFieldType)
        {
            if (!IsFarmFieldSet(farmAreaId, x, y, farmAreaFieldType))
            {
                setFarmAreaField.Add(formatFarmFieldSetString(farmAreaId, x, y, farmAreaFieldType));
            }
        }

        /// <summary>
        /// Clears the tile under every field type; the inner check skips types that were never set.
        /// </summary>
        public void RemoveSetFarmField(int farmAreaId, int x, int y)
        {
            foreach (FarmAreaFieldType farmAreaFieldType in System.Enum.GetValues(typeof(FarmAreaFieldType)))
            {
                RemoveSetFarmField(farmAreaId, x, y, farmAreaFieldType);
            }
        }

        public void RemoveSetFarmField(int farmAreaId, int x, int y, FarmAreaFieldType farmAreaFieldType)
        {
            if (IsFarmFieldSet(farmAreaId, x, y, farmAreaFieldType))
            {
                setFarmAreaField.Remove(formatFarmFieldSetString(farmAreaId, x, y, farmAreaFieldType));
            }
        }

        /// <summary>
        /// True as soon as the tile is set under any one field type.
        /// </summary>
        public bool IsFarmFieldSet(int farmAreaId, int x, int y)
        {
            foreach (FarmAreaFieldType farmAreaFieldType in System.Enum.GetValues(typeof(FarmAreaFieldType)))
            {
                if (IsFarmFieldSet(farmAreaId, x, y, farmAreaFieldType))
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsFarmFieldSet(int farmAreaId, int x, int y, FarmAreaFieldType farmAreaFieldType)
        {
            string searchValue = formatFarmFieldSetString(farmAreaId, x, y, farmAreaFieldType);
            return setFarmAreaField.Exists(
                delegate (string value)
                {
                    return value.Equals(searchValue);
                });
        }

        public void Reset()
        {
            setFarmAreaField = new List<string>();
        }
    }
}
