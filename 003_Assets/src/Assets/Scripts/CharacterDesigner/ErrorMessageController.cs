/*
 * Shows an error by setting ErrorMessageText and activating its own game object; hiding
 * deactivates the object and leaves the text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CharacterDesigner
{
    public class ErrorMessageController: MonoBehaviour
    {
        public Text ErrorMessageText;

        public void DisplayErrorMessage(string errorMessage)
        {
            ErrorMessageText.text = errorMessage;
            gameObject.SetActive(true);
        }

        public void HideErrorMessage()
        {
            gameObject.SetActive(false);
        }
    }
}
