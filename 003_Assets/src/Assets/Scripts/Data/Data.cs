/*
 * Defines relative resource paths for item data, and the serializable record shapes read from
 * them. Plant and seed records both extend ItemData, which adds an icon path to per-language names
 * and descriptions keyed by ItemId. The path getters group those folders by purpose.
 */
using System;
using System.IO;

namespace Data
{
    public class DataConstant
    {
        public const string PATH_DATA = "Data";
        public const string PATH_DATA_PLANTS = "Plants";
        public const string PATH_DATA_SEEDS = "Seeds";
        public const string PATH_ICONS = "Icons";

        public const string EXTENSION_JSON = ".json";
        
        public static string GetPlantsPath()
        {
            // Path.Combine uses the platform separator, giving "Data/Plants" on Unix-like systems
            // and "Data\Plants" on Windows.
            return Path.Combine(PATH_DATA, PATH_DATA_PLANTS);
        }

        public static string GetSeedsPath()
        {
            return Path.Combine(PATH_DATA, PATH_DATA_SEEDS);
        }

        /// <summary>
        /// Plants and seeds both hold localized item data. Only seeds are listed as usable items.
        /// </summary>
        public static string[] GetLocalizedDataFilePaths()
        {
            string[] paths = {GetPlantsPath(), GetSeedsPath()};
            return paths;
        }

        public static string[] GetItemDataFilePaths()
        {
            string[] paths = {GetPlantsPath(), GetSeedsPath()};
            return paths;
        }
        
        public static string[] GetUsableItemDataFilePaths()
        {
            string[] paths = {GetSeedsPath()};
            return paths;
        }
    }

    [Serializable]
    public class LocalizedTextData
    {
        /// <summary>
        /// Each array entry pairs one language id with its text, so a lookup scans Names or
        /// Descriptions for the wanted LanguageId.
        /// </summary>
        public int LanguageId;
        public string Text;
    }

    [Serializable]
    public class LocalizedData
    {
        public int ItemId;
        public LocalizedTextData[] Names;
        public LocalizedTextData[] Descriptions;
    }

    [Serializable]
    public class ItemData : LocalizedData
    {
        public string Icon;
    }

    [Serializable]
    public class PlantData : ItemData
    {
        public string Identifier;
        public int PlantId;
    }

    [Serializable]
    public class SeedData : ItemData
    {
    }
}
