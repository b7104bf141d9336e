/*
 * Writes the looked-up text for key into the sibling Text component, upper-cased if asked, and
 * stays in Manager.LocalizedTextRegistry until destroyed. Setting LocalizationExpired makes the
 * next OnEnable reload the text, and each load clears the flag again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Localization
{
    public class LocalizedText : MonoBehaviour
    {
        public string key;
        public bool LocalizationExpired = false;
        public bool UpperCase = false;

        //Loads the given value with the current language
        void Start()
        {
            this.LoadLocalizedValue();

            // Registered only after the first load, so every registry entry already shows text.
            Manager.LocalizedTextRegistry.Add(this);
        }

        void OnEnable()
        {
            if (this.LocalizationExpired)
            {
                this.LoadLocalizedValue();
            }
        }
        
        private void LoadLocalizedValue()
        {
            string value = Manager.GetLocalizedValue(key);

            if (UpperCase)
            {
                // ToUpper follows the current culture's casing rules.
                value = value.ToUpper();
            }

            GetComponent<Text>().text = value;
            LocalizationExpired = false;
        }

        void OnDestroy()
        {
            //Removes itself from registry
            Manager.LocalizedTextRegistry.Remove(this);
        }
    }
}
