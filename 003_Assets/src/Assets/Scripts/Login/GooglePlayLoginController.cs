/*
 * Runs the Google Play panel of the login screen: a sign-in button, a back button that returns to
 * LoginPanel, and an automatic sign-in in Start. Both the automatic and the button path reach
 * SignIn, which shows the localized LOGIN_ERROR_GOOGLE_PLAY_NA error in LoginController's message
 * box. Automatic sign-in needs four things together: IsSigningIn is false, GooglePlayAutoConnect
 * is on, the platform is Android and SessionId equals Guid.Empty.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using NetworkManagement;
using Server.MessageProtocol;
using Client.ClientSocket;
using Configuration;
using Game;

namespace Login
{
    public class GooglePlayLoginController : MonoBehaviour
    {
        public GameObject LoginPanel;
        public GameObject GooglePlayPanel;
        public LoginController LoginController;
        public NetworkManagement.NetworkManagement NetworkManagement;

        public Button SignInButton;
        public Button BackButton;
        
        // Indicates if the login process is in progress.
        private static bool IsSigningIn = false;

        void Start()
        {
            Debug.Log(string.Format("CASTE: {0} ({1})", this.GetType(), "Start"));

            if (
                !GooglePlayLoginController.IsSigningIn //Check that the system is not trying to connect already
                && Configuration.Controller.ConfigurationData.GooglePlayAutoConnect && Application.platform == RuntimePlatform.Android
                && Configuration.Controller.ConfigurationData.SessionId == Guid.Empty
            )
            {
                this.SignIn();
            }

            this.InitButtons();
        }

        public void InitButtons()
        {
            // Clearing first keeps repeated InitButtons calls from adding a second handler to each
            // button.
            SignInButton.onClick.RemoveAllListeners();
            BackButton.onClick.RemoveAllListeners();

            SignInButton.onClick.AddListener(() => SignInButtonClick());
            BackButton.onClick.AddListener(() => CancelButtonClick());

            // Turns the sign-in button back on after SignInButtonClick has turned it off.
            SignInButton.interactable = true;
        }

        public void SignInButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");
            // Stays off until InitButtons runs again, so a second click can't start another
            // sign-in.
            SignInButton.interactable = false;
            this.SignIn();
        }

        public void CancelButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");
            GooglePlayPanel.SetActive(false);
            LoginPanel.SetActive(true);
        }

        public void SignIn()
        {
            this.LoginController.ShowMessageBox(
                 message: Localization.Manager.GetLocalizedValue("LOGIN_ERROR_GOOGLE_PLAY_NA"),
                 type: MessageBoxType.ERROR
             );
        }

        public void SignInCallback(bool success)
        {
        }
    }
}
