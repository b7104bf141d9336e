/*
 * Drives the login screen. Start locks player movement and actions, plays the start music, shows
 * any error or success message left in GameManager and focuses an input field. Update lets Tab
 * switch focus between the username and password fields and Return start a login, but only while
 * no login is pending and no connection exists. LoginButtonClick saves the username, copies it to
 * the Player object and connects. ReturnToScreen is the static way back here: it closes open
 * windows, registers an awaited response under id -1 expecting one arrival and reloads scene 1,
 * and the sceneLoaded handler then reports that arrival.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Client.ClientSocket;
using NetworkManagement;
using Game;
using Action;
using Character;

namespace Login
{
    public class LoginController : MonoBehaviour
    {
        public InputField UsernameInputField;
        public InputField PasswordInputField;
        public GameObject MessageBox;
        // prevent subsequent requests while login is waiting the response
        public bool LoginRequested = false;
        /// <summary>
        /// Holds the enum's default value until Tab changes it, and Start focuses whichever field
        /// that value names.
        /// </summary>
        private UISelection UISelection;
        public NetworkManagement.NetworkManagement NetworkManagement;
        public GameObject LoginPanel;
        public GameObject GooglePlayPanel;
        public Color ColorSuccess;
        public Color ColorError;

        // Start is called before the first frame update
        void Start()
        {
            GameManager.DisablePlayerMovement();
            GameManager.LockPlayerAction();

            HideMessageBox();

            FindObjectOfType<Audio.AudioManager>().Play("StartScreen");

            // Both messages write into the same box, so when both are set the success text and
            // colour replace the error; each is cleared so it appears only once.
            if(!string.IsNullOrEmpty(GameManager.ErrorMessage))
            {
                this.ShowMessageBox(GameManager.ErrorMessage, MessageBoxType.ERROR);
                GameManager.ErrorMessage = string.Empty;
            }

            if (!string.IsNullOrEmpty(GameManager.SuccessMessage))
            {
                this.ShowMessageBox(GameManager.SuccessMessage, MessageBoxType.SUCCESS);
                GameManager.SuccessMessage = string.Empty;
            }

            SelectFocusedUIElement();

            //Login panel is active in the scene by default
            GooglePlayPanel.SetActive(false);

            // On Android, when the last login was not native, the Google Play panel opens instead;
            // LoginButtonClick sets IsNativeConnectEnabled to true.
            if (
                !Configuration.Controller.ConfigurationData.IsNativeConnectEnabled
                && Application.platform == RuntimePlatform.Android
            )
            {
                this.ToggleGooglePlayPanel();
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (!this.LoginRequested && !global::NetworkManagement.NetworkManagement.IsConnected)
            {
                if (Input.GetKeyDown(KeyCode.Tab))
                {
                    this.ToggleUIElementSelection();
                    this.SelectFocusedUIElement();
                }

                // Return is ignored while the account creation canvas is visible, so Enter there
                // does not submit a login.
                if (Input.GetKeyDown(KeyCode.Return) && !GameManager.CanvasManager.IsCanvasVisible(CanvasName.AccountCreate))
                {
                    this.LoginButtonClick();
                }
            }
        }
        
        public void RegisterButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");

            GameManager.CanvasManager.ShowCanvas(CanvasName.AccountCreate);
        }

        public void GooglePlayButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");
            ToggleGooglePlayPanel();
        }

        public void ToggleGooglePlayPanel()
        {
            GooglePlayPanel.SetActive(true);
            LoginPanel.SetActive(false);
        }

        public void LoginButtonClick()
        {
            // Set first so Update stops handling Return and a second connect can't start.
            LoginRequested = true;
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");

            this.HideMessageBox();

            string username = UsernameInputField.text;
            string password = PasswordInputField.text;

            // Saved before connecting, so the username and the native login choice are kept for
            // the next Start.
            Configuration.Controller.ConfigurationData.IsNativeConnectEnabled = true;
            Configuration.Controller.ConfigurationData.Username = username;
            Configuration.Controller.Save();

            // Needs an object tagged Player that has a Character.Controller, or the next line
            // throws.
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            player.GetComponent<Character.Controller>().Username = username;

            this.NetworkManagement.Connect(username, password);

            GameManager.CanvasManager.HideCanvas(CanvasName.Login);
        }

        public void QuitButtonClick()
        {
            FindObjectOfType<Audio.AudioManager>().Play("ButtonClick");
            Application.Quit();
        }

        public void ToggleUIElementSelection()
        {
            // A two-state cycle: username goes to password, and password or any other value goes
            // back to username.
            switch (this.UISelection)
            {
                case UISelection.UsernameInputField:
                    this.UISelection = UISelection.PasswordInputField;
                    break;

                case UISelection.PasswordInputField:
                default:
                    this.UISelection = UISelection.UsernameInputField;
                    break;
            }
        }

        public void SelectFocusedUIElement()
        {
            // Values other than the two fields focus nothing.
            switch (this.UISelection)
            {
                case UISelection.UsernameInputField:
                    UsernameInputField.Select();
                    UsernameInputField.ActivateInputField();
                    break;

                case UISelection.PasswordInputField:
                    PasswordInputField.Select();
                    PasswordInputField.ActivateInputField();
                    break;
            }
        }

        public void ShowMessageBox(string message, MessageBoxType type)
        {
            // The box's first child must carry the Text component that shows the message.
            this.MessageBox.transform.GetChild(0).GetComponent<Text>().text = message;
            this.MessageBox.gameObject.SetActive(true);

            // Other message types keep whatever colour the box had before.
            switch (type)
            {
                case MessageBoxType.SUCCESS:
                    this.MessageBox.GetComponent<Image>().color = this.ColorSuccess;
                    break;

                case MessageBoxType.ERROR:
                    this.MessageBox.GetComponent<Image>().color = this.ColorError;
                    break;
            }
            
        }

        public void HideMessageBox()
        {
            this.MessageBox.gameObject.SetActive(false);
        }

        public static void ReturnToScreen()
        {
            GameManager.CanvasManager.ShowCanvas(CanvasName.Login);

            GameObject player = GameObject.FindGameObjectWithTag("Player");

            //Closes opened windows
            Action.WindowsClose windowClose = new Action.WindowsClose();
            windowClose.Execute(player.GetComponent<Character.Movement>());

            //Wait for final messages
            global::NetworkManagement.MessageManager.AddAwatedResponse(-1);
            // The single expected arrival is reported by SceneManager_ReturnToScreen once scene 1
            // has loaded.
            global::NetworkManagement.MessageManager.SetAwatedResponseExpectedCount(-1, 1);

            //Lock action - the _Game scene is still loading in the background
            GameManager.LockPlayerAction();

            //Changes the environment
            SceneManager.LoadScene(1);
            // LoadScene finishes on a later frame, so subscribing after the call still catches
            // this load.
            SceneManager.sceneLoaded += SceneManager_ReturnToScreen;
        }

        private static void SceneManager_ReturnToScreen(Scene arg0, LoadSceneMode arg1)
        {
            // Unsubscribing first makes the handler run once for each ReturnToScreen and not on
            // later scene loads.
            SceneManager.sceneLoaded -= SceneManager_ReturnToScreen;
            global::NetworkManagement.MessageManager.IncreaseAwatedResponseArrivedCount(-1, 1);
        }
    }
}
