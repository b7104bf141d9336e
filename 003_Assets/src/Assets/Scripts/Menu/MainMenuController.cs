/*
 * Controls the in-game main menu that persists across scenes: five buttons for return to game,
 * options, store, disconnect and quit, each reachable by click and by keyboard. While touch
 * controls are off, OnEnable adds a Selectable component with indexes 0 to 4 to each button and
 * selects the first; OnDisable destroys them and clears the Selectable list. Update steps through
 * that list with Tab or Down and Up. OptionsAction builds a configuration window whose items pass
 * changes to the ValueChangeHandler classes.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Audio;
using Game;
using NetworkManagement;
using UI;
using UI.WindowContent;
using Controls;
using Configuration;
using Server.MessageProtocol;
using MessageProtocolInterface;
using Selectable = UI.Selectable;

namespace Menu
{
    public class MainMenuController : MonoBehaviour
    {
        /// <summary>
        /// The first instance is kept; any later one destroys its GameObject in Awake, so only one
        /// menu lasts across scene loads.
        /// </summary>
        private static MainMenuController mainMenuControllerInstance;

        public Button ReturnToGameButton;
        public Button OptionsButton;
        public Button StoreButton;
        public Button DisconnectButton;
        public Button QuitGameButton;

        public Selectable ReturnToGameButtonSelectable;
        public Selectable OptionsButtonSelectable;
        public Selectable StoreButtonSelectable;
        public Selectable DisconnectButtonSelectable;
        public Selectable QuitGameButtonSelectable;

        void Awake()
        {
            // Passing the component keeps its whole GameObject alive across scene loads.
            DontDestroyOnLoad(this);

            if (mainMenuControllerInstance == null)
            {
                mainMenuControllerInstance = this;
            }
            else
            {
                Destroy(this.gameObject);
            }

            InitButtons();
        }

        public void InitButtons()
        {
            // Clearing first lets InitButtons run again without adding handlers twice.
            ReturnToGameButton.onClick.RemoveAllListeners();
            OptionsButton.onClick.RemoveAllListeners();
            StoreButton.onClick.RemoveAllListeners();
            DisconnectButton.onClick.RemoveAllListeners();
            QuitGameButton.onClick.RemoveAllListeners();

            ReturnToGameButton.onClick.AddListener(() => ReturnToGameAction());
            OptionsButton.onClick.AddListener(() => OptionsAction());
            StoreButton.onClick.AddListener(() => StoreAction());
            DisconnectButton.onClick.AddListener(() => DisconnectAction());
            QuitGameButton.onClick.AddListener(() => QuitGameAction());
        }

        public void InitSelectable()
        {
            // Removing the previous components first keeps repeated enables from stacking
            // Selectables on the same buttons.
            this.RemoveSelectable();
            
            this.ReturnToGameButtonSelectable = this.ReturnToGameButton.gameObject.AddComponent(typeof(Selectable)) as Selectable;
            this.ReturnToGameButtonSelectable.Action = this.ReturnToGameAction;
            // Each button gets its own index from 0 to 4, and these indexes order the keyboard
            // selection.
            this.ReturnToGameButtonSelectable.Index = 0;

            this.OptionsButtonSelectable = this.OptionsButton.gameObject.AddComponent(typeof(Selectable)) as Selectable;
            this.OptionsButtonSelectable.Action = this.OptionsAction;
            this.OptionsButtonSelectable.Index = 1;

            this.StoreButtonSelectable = this.StoreButton.gameObject.AddComponent(typeof(Selectable)) as Selectable;
            this.StoreButtonSelectable.Action = this.StoreAction;
            this.StoreButtonSelectable.Index = 2;

            this.DisconnectButtonSelectable = this.DisconnectButton.gameObject.AddComponent(typeof(Selectable)) as Selectable;
            this.DisconnectButtonSelectable.Action = this.DisconnectAction;
            this.DisconnectButtonSelectable.Index = 3;

            this.QuitGameButtonSelectable = this.QuitGameButton.gameObject.AddComponent(typeof(Selectable)) as Selectable;
            this.QuitGameButtonSelectable.Action = this.QuitGameAction;
            this.QuitGameButtonSelectable.Index = 4;

            // The first entry is selected so keyboard navigation has a starting point.
            this.ReturnToGameButtonSelectable.Select();
        }

        public void RemoveSelectable()
        {
            // Only the added Selectable components are destroyed; the buttons and their click
            // handlers stay.
            Destroy(this.ReturnToGameButtonSelectable);
            Destroy(this.OptionsButtonSelectable);
            Destroy(this.StoreButtonSelectable);
            Destroy(this.DisconnectButtonSelectable);
            Destroy(this.QuitGameButtonSelectable);

            Selectable.Clear();
        }

        public void ReturnToGameAction()
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");

            Game.GameManager.EnablePlayerMovement();
            Game.GameManager.CanvasManager.HideCanvas(CanvasName.MainMenu);
        }

        public void StoreAction()
        {
            // Closes the menu exactly as Return to Game does, click sound and restored movement
            // included, before opening the information window.
            this.ReturnToGameAction();

            UI.WindowFactory.CreateInformationWindow(
                title: Localization.Manager.GetLocalizedValue("store_na_title"),
                text: Localization.Manager.GetLocalizedValue("store_na_text")
            );
        }

        public void OptionsAction()
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");

            WindowData windowData = new WindowData
            {
                ContentType = WindowContentType.Configuration
            };

            UI.WindowContent.ConfigurationContentData data = new UI.WindowContent.ConfigurationContentData
            {
                Title = Localization.Manager.GetLocalizedValue("options")
            };

            data.ItemsData.Add(new UI.WindowContent.ConfigurationContentItemData {
                LabelText = Localization.Manager.GetLocalizedValue("music_volume"),
                Type = UI.WindowContent.ConfigurationContentItemType.Slider,
                Value = 0.5f
            });
            // Starts from the saved volume; the handler applies the new value and saves it.
            data.ItemsData.Add(new UI.WindowContent.ConfigurationContentItemData
            {
                LabelText = Localization.Manager.GetLocalizedValue("sfx_volume"),
                Type = UI.WindowContent.ConfigurationContentItemType.Slider, 
                Value = Controller.ConfigurationData.SfxVolume, 
                OnValueChangeAction = ValueChangeHandler.SfxVolumeValueChangeHandler.OnValueChange
            });
            // The slider bounds come from the camera zoom limits in ConfigurationConstant.
            data.ItemsData.Add(new UI.WindowContent.ConfigurationContentItemData
            {
                LabelText = Localization.Manager.GetLocalizedValue("camera_distance"),
                Type = UI.WindowContent.ConfigurationContentItemType.Slider,
                MinValue = ConfigurationConstant.CAMERA_ZOOM_MINIMUM_SIZE,
                MaxValue = ConfigurationConstant.CAMERA_ZOOM_MAXIMUM_SIZE,
                Value = Controller.ConfigurationData.CameraOrthographicSize,
                OnValueChangeAction = ValueChangeHandler.OptionCameraSizeValueChangeHandler.OnValueChange
            });
            // A checkbox item; its boolean value is read by the handler with Convert.ToBoolean.
            data.ItemsData.Add(new UI.WindowContent.ConfigurationContentItemData
            {
                LabelText = Localization.Manager.GetLocalizedValue("enable_touch_controls"),
                Type = UI.WindowContent.ConfigurationContentItemType.Checkbox,
                Value = Game.GameManager.IsTouchControlEnabled,
                OnValueChangeAction = ValueChangeHandler.TouchControlsEnabledValueChangeHandler.OnValueChange
            });

            // The menu is hidden before the options window is created.
            Game.GameManager.CanvasManager.HideCanvas(CanvasName.MainMenu);
            UI.WindowFactory.CreateWindow(windowData, data);
        }

        public void DisconnectAction()
        {
            Controller.ClearSession();
            FindObjectOfType<AudioManager>().Play("ButtonClick");
            global::NetworkManagement.NetworkManagement.Disconnect();
            Login.LoginController.ReturnToScreen();
        }

        public void QuitGameAction()
        {
            FindObjectOfType<AudioManager>().Play("ButtonClick");
            global::NetworkManagement.NetworkManagement.Disconnect();

            // After disconnecting, an awaited UserDisconnect response with an expected count of
            // one is registered before the application quits.
            global::NetworkManagement.MessageManager.AddAwatedResponse(UserDisconnect.TypeId, new UserDisconnect());
            global::NetworkManagement.MessageManager.SetAwatedResponseExpectedCount(UserDisconnect.TypeId, 1);

            Application.Quit();
        }

        private void OnDisable()
        {
            RemoveSelectable();
        }

        private void OnEnable()
        {
            // With touch controls on, no Selectables are added, so the buttons' click handlers
            // alone run the menu.
            if (!Game.GameManager.IsTouchControlEnabled)
            {
                this.InitSelectable();
            }
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.DownArrow))
            {
                Selectable.SelectNext();
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                Selectable.SelectPrevious();
            }
        }
    }
}
