/*
 * Fills a UI dropdown with one entry per Language value and, when the player picks a different
 * language, loads that language's text, saves the choice in the configuration and reloads the
 * login screen. That reload replaces the input fields, so the typed username and password are kept
 * in static fields first and written back in Start. InitSelectedIndex, set through
 * SetInitialDropdownIndex, is applied to the dropdown only when UpdateDropdown runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Configuration;

namespace Localization
{
    public class LanguageDropdownController : MonoBehaviour
    {
        public InputField UsernameInputField;
        public InputField PasswordInputField;
        public Dropdown Dropdown;
        public int InitSelectedIndex = 0;

        /// <summary>
        /// Static so the typed text outlives this controller while the login scene reloads;
        /// ClearInputFieldTmpText empties both.
        /// </summary>
        private static string UsernameInputFieldTmpText = string.Empty;
        private static string PasswordInputFieldTmpText = string.Empty;

        public static void ClearInputFieldTmpText()
        {
            UsernameInputFieldTmpText = string.Empty;
            PasswordInputFieldTmpText = string.Empty;
        }

        void Start()
        {
            this.UpdateDropdown();

            // An empty saved value leaves the field's current text untouched.
            if (!string.IsNullOrEmpty(UsernameInputFieldTmpText))
            {
                UsernameInputField.text = UsernameInputFieldTmpText;
            }
            
            if (!string.IsNullOrEmpty(PasswordInputFieldTmpText))
            {
                PasswordInputField.text = PasswordInputFieldTmpText;
            }
        }

        void OnDestroy()
        {
            Dropdown.onValueChanged.RemoveAllListeners();
        }

        void DropdownValueChangedHandler(Dropdown target)
        {
            // Text is reloaded even when the same language is picked again; only a real change
            // saves the configuration and reloads the screen.
            Manager.instance.LoadLocalizedText(target.value);

            if (GameManager.CurrentLanguage != (Language)target.value)
            {
                // Captured before ReturnToScreen, because loading scene 1 replaces these fields
                // and their text.
                UsernameInputFieldTmpText = UsernameInputField.text;
                PasswordInputFieldTmpText = PasswordInputField.text;

                GameManager.CurrentLanguage = (Language)target.value;
                Controller.ConfigurationData.Language = target.value;
                Controller.Save();

                Login.LoginController.ReturnToScreen();
            }
        }

        public void UpdateDropdown()
        {
            List<string> languageOptions = new List<string>();

            // Each value is read as an int, so value 2 gives the key "LANGUAGE_2". The handler
            // casts the dropdown position back to Language, so positions match values only while
            // the enum runs 0, 1, 2 without gaps.
            foreach (int item in Enum.GetValues(typeof(Language)))
            {
                languageOptions.Add(Manager.GetLocalizedValue(string.Format("LANGUAGE_{0}", item)));
            }

            Dropdown.ClearOptions();
            Dropdown.AddOptions(languageOptions);

            // Clearing first keeps repeated UpdateDropdown calls from stacking handlers.
            Dropdown.onValueChanged.RemoveAllListeners();
            Dropdown.onValueChanged.AddListener(delegate {
                this.DropdownValueChangedHandler(Dropdown);
            });

            // Set after the listener is attached, so an index different from the current one fires
            // the handler.
            Dropdown.value = InitSelectedIndex;
        }

        public void SetInitialDropdownIndex(int index)
        {
            // The language is applied at once, but the dropdown only shows this index on the next
            // UpdateDropdown.
            this.InitSelectedIndex = index;
            Manager.instance.LoadLocalizedText(index);
            GameManager.CurrentLanguage = (Language)index;
        }
    }
}
