/*
 * Keeps one language's texts in a static key-to-text table, which GetLocalizedValue reads without
 * an instance. LoadLocalizedText rebuilds that table and then marks every LocalizedText in the
 * static registry as expired. Only the first Manager is kept across scene loads; later copies
 * destroy themselves.
 */
using System.Collections.Generic;
using Data;
using UnityEngine;

namespace Localization
{
    public class Manager : MonoBehaviour
    {
        public static Manager instance;

        public static List<LocalizedText> LocalizedTextRegistry = new List<LocalizedText>();

        private static Dictionary<string, string> localizedText = new Dictionary<string, string>();

        void Awake()
        {
            DontDestroyOnLoad(this);

            if (instance == null)
            {
                instance = this;
            }
            else
            {
                Destroy(gameObject);
            }
        }

        // Reads the language's texts (Resources/Localization/<Language>) and the item names and
        // descriptions of the localized data files; the texts shown so far expire.
        public void LoadLocalizedText(int language)
        {
            // Building a separate table means lookups keep seeing the previous language until the
            // assignment below swaps the whole table in.
            var loadedText = new Dictionary<string, string>();

            // Language 1 loads Localization/German. A number outside the enum, such as 5, gives
            // the path Localization/5. A missing file only skips this step; the item texts are
            // still added.
            TextAsset languageFile = Resources.Load<TextAsset>($"Localization/{(Language)language}");
            if (languageFile != null)
            {
                foreach (LocalizationItem item in JsonUtility.FromJson<LocalizationData>(languageFile.text).items)
                {
                    loadedText[item.key] = item.value;
                }
            }

            foreach (string path in DataConstant.GetLocalizedDataFilePaths())
            {
                foreach (TextAsset dataFile in Resources.LoadAll<TextAsset>(path))
                {
                    LocalizedData data = JsonUtility.FromJson<LocalizedData>(dataFile.text);
                    // Keys take the form item_<id>_name and item_<id>_description, so item 12
                    // gives item_12_name. These are added after the language file, so they
                    // overwrite a key that the file also holds.
                    AddItemText(loadedText, $"item_{data.ItemId}_name", data.Names, language);
                    AddItemText(loadedText, $"item_{data.ItemId}_description", data.Descriptions, language);
                }
            }

            localizedText = loadedText;

            foreach (LocalizedText text in LocalizedTextRegistry)
            {
                text.LocalizationExpired = true;
            }
        }

        private static void AddItemText(Dictionary<string, string> loadedText, string key, LocalizedTextData[] texts, int language)
        {
            foreach (LocalizedTextData text in texts)
            {
                // Only entries for the requested language count. If several match, the last one
                // wins; if none match, the key keeps any earlier value or stays absent.
                if (text.LanguageId == language)
                {
                    loadedText[key] = text.Text;
                }
            }
        }

        public static string GetLocalizedValue(string key, params object[] args)
        {
            if (!localizedText.TryGetValue(key, out string value))
            {
                value = key;
            }

            // An unknown key comes back as its own text. With arguments, the text is used as a
            // format string, so string.Format throws on malformed braces.
            return args.Length > 0 ? string.Format(value, args) : value;
        }
    }
}
