/*
 * Runs the account creation form. Submit plays the click sound and passes the username, password,
 * email and terms toggle, as entered, to NetworkManagement.CreateAccount. Back plays the sound and
 * hides the AccountCreate canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;

namespace Login
{
    public class AccountCreateController : MonoBehaviour
    {
        public InputField UsernameInputField;
        public InputField PasswordInputField;
        public InputField EmailInputField;
        public Toggle TermsAndConditionsToggle;
        public Button SubmitButton;
        public Button BackButton;

        void Start()
        {
            // RemoveAllListeners clears only listeners added from script, so listeners set in the
            // Inspector still run alongside these.
            SubmitButton.onClick.RemoveAllListeners();
            BackButton.onClick.RemoveAllListeners();

            SubmitButton.onClick.AddListener(() => SubmitButtonClick());
            BackButton.onClick.AddListener(() => BackButtonClick());
        }

        public void SubmitButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");

            NetworkManagement.NetworkManagement.GetInstance().CreateAccount(
                UsernameInputField.text,
                PasswordInputField.text,
                EmailInputField.text,
                TermsAndConditionsToggle.isOn);
        }

        public void BackButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");
            GameManager.CanvasManager.HideCanvas(CanvasName.AccountCreate);
        }
    }
}
