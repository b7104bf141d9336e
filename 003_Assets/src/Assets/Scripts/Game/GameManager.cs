/*
 * Holds the client's global state in static fields (character, balances, item, chat and equipment
 * databases, channel, language, grid step size, messages and error flags) and bootstraps the
 * client in Awake. Awake creates the canvas and window managers once, binds the touch joystick to
 * a new InputController, shows the start canvases, loads configuration and pushes the saved values
 * into the UI. It also restores a stored session when the user chose to stay logged in. Update
 * watches a static timeout flag and sends the user back to the login screen. The player helpers
 * look up the Player-tagged object on each call.
 */
using Login;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using Controls;
using NetworkManagement;
using Audio;
using System;
using Inventory;
using Character;
using Channel;
using Chat;
using Action;
using UI;
using Equipment;

namespace Game
{
    public class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Subscribers receive null for both the sender and the event args.
        /// </summary>
        public delegate void IsTouchControlEnabledUpdateHandler(object sender, EventArgs e);
        public static event IsTouchControlEnabledUpdateHandler OnUpdateIsTouchControlEnabled;

        public const int StackReceiveMaxMilliseconds = 500;
        public const string Version = "CAE2B5BA-4D61-4684-1111-5D12738708B0";

        public static int CurrentCharacterOrder = 0;
        public static int CurrentCharacterId = 0;
        public static int CurrentBalance = 0;
        public static int CurrentRubyBalance = 0;

        public static IAPPurchaseManager IAPPurchaseManager = new IAPPurchaseManager();

        public static CanvasManager CanvasManager;

        public static UI.WindowManager WindowManager;

        public static ChatMessageDatabase CurrentChatMessageDatabase = new ChatMessageDatabase();

        public static ItemDatabase CurrentItemDatabase = new ItemDatabase();

        public static ItemDatabase MerchantItemDatabase = new ItemDatabase();

        public static EquipmentDatabase EquipmentDatabase = new EquipmentDatabase();

        public static Character.Data CurrentCharacterData = new Character.Data();

        public static CharacterActionManagement CharacterActionManagement = new CharacterActionManagement();

        public static Channel.Channel CurrentChannel = new Channel.Channel();

        public static Language CurrentLanguage = Language.English;

        /// <summary>
        /// StepSize is world units per grid field; DebugController divides positions by it to get
        /// field coordinates.
        /// </summary>
        public static float StepSize = 0.32f;

        /// <summary>
        /// HalfStepSize is a separate literal, not derived from StepSize, so changing one needs the
        /// other updated to match.
        /// </summary>
        public static float HalfStepSize = 0.16f;

        private static bool isTouchControlEnabled = false;

        public static string ErrorMessage = string.Empty;

        public static string SuccessMessage = string.Empty;

        public static bool HasTimeoutError = false;

        public static InputController InputController;

        /// <summary>
        /// These flags are static, so the managers are created once per application run even when a
        /// later GameManager runs Awake again.
        /// </summary>
        private static bool isCanvasManagerInitialized = false;

        private static bool isWindowManagerInitialized = false;

        public static bool IsPlayGamesPlatformInitialized = false;

        private static GameManager gameManager;

        public static bool IsTouchControlEnabled
        {
            get
            {
                return isTouchControlEnabled;
            }

            // The event fires on every assignment, including when the value does not change.
            set
            {
                isTouchControlEnabled = value;
                OnUpdateIsTouchControlEnabled?.Invoke(null, null);
            }
        }

        void Awake()
        {
            DontDestroyOnLoad(this);

            if (gameManager == null)
            {
                gameManager = this;
            }
            else
            {
                Destroy(this.gameObject);
            }

            if (isCanvasManagerInitialized == false)
            {
                CanvasManager = new CanvasManager();
                isCanvasManagerInitialized = true;
            }

            if(isWindowManagerInitialized == false)
            {
                WindowManager = new UI.WindowManager();
                isWindowManagerInitialized = true;
            }

            if (IsPlayGamesPlatformInitialized == false)
            {
                InitPlayGames();
                IsPlayGamesPlatformInitialized = true;
            }

            // InputController is created only when the touch-control canvas exists. Otherwise the
            // static keeps whatever value it had.
            GameObject touchControlCanvas = CanvasManager.GetCanvas(CanvasName.TouchControl);
            if (touchControlCanvas != null)
            {
                InputController = new InputController(touchControlCanvas.GetComponent<TouchControlsController>().Joystick);
            }

            // Everything is hidden first, so only the login, loading and window canvases end up
            // visible.
            CanvasManager.HideAll();
            CanvasManager.ShowCanvas(CanvasName.Login);
            CanvasManager.ShowCanvas(CanvasName.Loading);
            CanvasManager.ShowCanvas(CanvasName.Window);

            // Configuration must be loaded before the lookups below, because all of them read
            // ConfigurationData.
            Configuration.Controller.Load();

            // GameObject.Find returns only active objects, so a UI element that is inactive at
            // this point is skipped.
            GameObject languageDropdownController = GameObject.Find("LanguageDropdownController");
            if (languageDropdownController != null)
            {
                languageDropdownController.GetComponent<LanguageDropdownController>().SetInitialDropdownIndex(Configuration.Controller.ConfigurationData.Language);
            }

            GameObject togglesController = GameObject.Find("ControlsToggleController");
            if (togglesController != null)
            {
                // Setting isOn raises the toggle's onValueChanged when the value changes, so a
                // registered ControlsToggleController listener also updates IsTouchControlEnabled.
                togglesController.GetComponent<ControlsToggleController>().ControlsToggle.isOn = Configuration.Controller.ConfigurationData.IsTouchControlEnabled;
            }

            GameObject keepUserLoggedInToggleController = GameObject.Find("KeepUserLoggedInToggleController");
            if (keepUserLoggedInToggleController != null)
            {
                keepUserLoggedInToggleController.GetComponent<KeepUserLoggedInToggleController>().KeepUserLoggedInToggle.isOn = Configuration.Controller.ConfigurationData.KeepUserLoggedIn;
            }

            GameObject loginCanvas = GameObject.Find("LoginCanvas");
            if (loginCanvas != null)
            {
                loginCanvas.GetComponent<LoginController>().UsernameInputField.GetComponent<InputField>().text = Configuration.Controller.ConfigurationData.Username;
            }

            // This expects an AudioManager in the scene; without one the call throws.
            FindObjectOfType<AudioManager>().SetSfxVolume(Configuration.Controller.ConfigurationData.SfxVolume);

            if (Configuration.Controller.ConfigurationData.KeepUserLoggedIn)
            {
                // The session is restored only when both a session id and a user id are stored,
                // and the game server is rebuilt from the saved address and port.
                if (Configuration.Controller.ConfigurationData.SessionId != Guid.Empty && Configuration.Controller.ConfigurationData.UserId != 0)
                {
                    NetworkManagement.NetworkManagement.SessionId = Configuration.Controller.ConfigurationData.SessionId;
                    NetworkManagement.NetworkManagement.UserId = Configuration.Controller.ConfigurationData.UserId;

                    NetworkManagement.NetworkManagement.GetInstance().GameServer = new ServerSelect.Server()
                    {
                        IpAddress = Configuration.Controller.ConfigurationData.GameServerIp,
                        Port = Configuration.Controller.ConfigurationData.GameServerPort
                    };
                }
            }

            // NeverSleep stops the device screen from dimming or locking while the game runs.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        private void InitPlayGames()
        {
            Debug.Log("PlayGames initialized");
        }

        /// <summary>
        /// Each helper searches for the Player tag on every call, and throws if no tagged object or
        /// no matching component exists.
        /// </summary>
        public static void DisablePlayerMovement()
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterBody>().SetMovementEnabled(false);
        }

        public static void EnablePlayerMovement()
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterBody>().SetMovementEnabled(true);
        }

        public static void LockPlayerAction()
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Action.Controller>().Lock();
        }

        public static void UnlockPlayerAction()
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<Action.Controller>().Unlock();
        }

        void Update()
        {
            // The flag is cleared before returning to login, so each raise triggers the return
            // exactly once.
            if(HasTimeoutError)
            {
                HasTimeoutError = false;
                LoginController.ReturnToScreen();
            }
        }
    }
}
