/*
 * Empties the input field's placeholder text every frame while the field has focus; the designer
 * controller's Init puts the localized hint back.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace CharacterDesigner
{
    public class CharacterNameInputField: MonoBehaviour
    {
        private InputField InputField;

        void Start()
        {
            InputField = GetComponent<InputField>();
        }

        void Update()
        {
            if (InputField.isFocused) {
                InputField.placeholder.GetComponent<Text>().text = string.Empty;
            }
        }
    }
}
