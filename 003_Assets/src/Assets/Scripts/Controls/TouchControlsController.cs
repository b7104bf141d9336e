/*
 * Runs the persistent on-screen touch controls. Awake subscribes to selected-item changes, item
 * database updates, and furniture and portal collision counters, and OnDestroy removes the same
 * handlers. Collision events show or hide the sub-action button and set its icon, and item events
 * redraw the use-item button's quantity and icon opacity. OnDisable releases the held buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using Game;
using Character;
using BuildingArea;
using Portal;
using Inventory;

namespace Controls
{
    public class TouchControlsController: MonoBehaviour
    {
        private static TouchControlsController controllerInstance = null;

        public Joystick Joystick;
        public ControlsButton ChatToggleButton;
        public ControlsButton InventoryToggleButton;
        public ControlsButton CharacterEquipmentButton;
        public ControlsButton InteractButton;
        public ControlsButton SubActionButton;
        public ControlsButton UseSelectedItemButton;
        public ControlsButton MainMenuButton;

        /// <summary>
        /// Destroy takes effect at the end of the frame, so a duplicate still runs the
        /// subscriptions below; its own OnDestroy then removes them.
        /// </summary>
        void Awake()
        {
            DontDestroyOnLoad(this);

            if (controllerInstance == null)
            {
                controllerInstance = this;
            }
            else
            {
                Destroy(gameObject);
            }

            GameManager.CharacterActionManagement.OnUpdateSelectedItem += CharacterActionManagement_OnUpdateSelectedItem;
            FurnitureController.OnUpdatePlayerCollisionCounter += FurnitureController_OnUpdatePlayerCollisionCounter;
            PortalActionTrigger.OnUpdatePlayerCollisionCounter += Portal_OnUpdatePlayerCollisionCounter;
            GameManager.CurrentItemDatabase.OnUpdateDatabase += CurrentItemDatabase_OnUpdateDatabase;
            // The sub-action button stays hidden until a collision event reports contact.
            SubActionButton.Hide();
        }

        /// <summary>
        /// Portal and furniture events drive the same sub-action button; whichever handler runs
        /// last decides whether it shows and which icon it carries.
        /// </summary>
        public void Portal_OnUpdatePlayerCollisionCounter(object sender, System.EventArgs e)
        {
            if (PortalActionTrigger.CollidedPortals.Count > 0)
            {
                SubActionButton.Show();
                SubActionButton.SetAction(new TouchControls.Action { Icon = "Icons/remove" });
            }
            else
            {
                SubActionButton.Hide();
            }
        }

        private void FurnitureController_OnUpdatePlayerCollisionCounter(object sender, System.EventArgs e)
        {
            if (FurnitureController.PlayerCollisionCounter > 0)
            {
                SubActionButton.Show();
                SubActionButton.SetAction(new TouchControls.Action { Icon = "Icons/furniture_remove" });
            }
            else
            {
                SubActionButton.Hide();
            }
        }

        private void CurrentItemDatabase_OnUpdateDatabase(object sender, System.EventArgs e)
        {
            UpdateSelectedItemButton();
        }

        private void CharacterActionManagement_OnUpdateSelectedItem(object sender, System.EventArgs e)
        {
            UpdateSelectedItemButton();
        }

        /// <summary>
        /// The count text appears only above 1: quantity 1 leaves it empty at full opacity,
        /// quantity 0 dims the icon to 0.25, and a selected item with no slug makes the icon
        /// invisible.
        /// </summary>
        private void UpdateSelectedItemButton()
        {
            UseSelectedItemButton.Text.text = string.Empty;

            int quantity = GameManager.CurrentItemDatabase.GetQuantity(GameManager.CharacterActionManagement.SelectedItem.Id);
            if (quantity > 1) {
                UseSelectedItemButton.Text.text = quantity.ToString();
            }

            UseSelectedItemButton.IconImage.overrideSprite = Resources.Load<Sprite>(GameManager.CharacterActionManagement.SelectedItem.Slug);
            if (GameManager.CharacterActionManagement.SelectedItem.Slug == null)
            {
                UseSelectedItemButton.IconImage.GetComponent<CanvasGroup>().alpha = 0f;
            }
            else if (quantity == 0)
            {
                UseSelectedItemButton.IconImage.GetComponent<CanvasGroup>().alpha = 0.25f;
            }
            else
            {
                UseSelectedItemButton.IconImage.GetComponent<CanvasGroup>().alpha = 1f;
            }
        }

        /// <summary>
        /// Returns the first instance that woke, or null before any has.
        /// </summary>
        public static TouchControlsController GetInstance()
        {
            return controllerInstance;
        }

        public void SetJoystickActive(bool active)
        {
            Joystick.gameObject.SetActive(active);
        }

        /// <summary>
        /// Clearing the pressed flags keeps a button held when the controls were disabled from
        /// still reading as down afterwards.
        /// </summary>
        void OnDisable()
        {
            InteractButton.IsDown = false;
            SubActionButton.IsDown = false;
            UseSelectedItemButton.IsDown = false;
        }

        /// <summary>
        /// Unsubscribing matters because these are shared publishers that would otherwise keep
        /// calling into a destroyed object.
        /// </summary>
        void OnDestroy()
        {
            GameManager.CharacterActionManagement.OnUpdateSelectedItem -= CharacterActionManagement_OnUpdateSelectedItem;
            FurnitureController.OnUpdatePlayerCollisionCounter -= FurnitureController_OnUpdatePlayerCollisionCounter;
            PortalActionTrigger.OnUpdatePlayerCollisionCounter -= Portal_OnUpdatePlayerCollisionCounter;
            GameManager.CurrentItemDatabase.OnUpdateDatabase -= CurrentItemDatabase_OnUpdateDatabase;
        }
    }
}
