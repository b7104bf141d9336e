/*
 * Combines keyboard and on-screen touch input into one query interface. Each IsXActive method is
 * true when its key went down this frame or the matching touch button's IsDown flag is set. The
 * touch flags are read whatever the touch setting is. GetMovementVector reads either the joystick
 * or the raw input axes, depending on GameManager.IsTouchControlEnabled.
 */
using Game;
using UnityEngine;

namespace Controls
{
    public class InputController
    {
        Joystick Joystick;

        public InputController(Joystick joystick)
        {
            Joystick = joystick;
        }

        public bool IsJoystickInUse()
        {
            // The joystick counts as in use while its background object is active itself; the
            // parents' active state is not considered.
            return Joystick.background.gameObject.activeSelf;
        }

        public bool IsInteractActive()
        {
            return Input.GetKeyDown(KeyCode.E) || TouchControlsController.GetInstance().InteractButton.IsDown;
        }

        public bool IsSubActionActive()
        {
            return Input.GetKeyDown(KeyCode.R) || TouchControlsController.GetInstance().SubActionButton.IsDown;
        }

        public bool IsUseSelectedItemActive()
        {
            return Input.GetKeyDown(KeyCode.Space) || TouchControlsController.GetInstance().UseSelectedItemButton.IsDown;
        }

        public bool IsInventoryToggleActive()
        {
            return Input.GetKeyDown(KeyCode.I) || TouchControlsController.GetInstance().InventoryToggleButton.IsDown;
        }

        public bool IsChatToggleActive()
        {
            return Input.GetKeyDown(KeyCode.Return) || TouchControlsController.GetInstance().ChatToggleButton.IsDown;
        }

        public bool IsCharacterEquipmentToggleActive()
        {
            return Input.GetKeyDown(KeyCode.C) || TouchControlsController.GetInstance().CharacterEquipmentButton.IsDown;
        }

        public bool IsMainMenuActive()
        {
            return Input.GetKeyDown(KeyCode.Escape) || TouchControlsController.GetInstance().MainMenuButton.IsDown;
        }
        
        /// <summary>
        /// In touch mode each axis is snapped to -1, 0 or 1 with a 0.2 dead zone. For example,
        /// Horizontal 0.5 and Vertical -0.1 give (1, 0), and a diagonal gives (1, 1), which is not
        /// normalized.
        /// </summary>
        public Vector2 GetMovementVector()
        {
            if (Game.GameManager.IsTouchControlEnabled)
            {
                int horizontal = 0;
                int vertical = 0;

                if (Joystick.Horizontal >= 0.2f)
                {
                    horizontal = 1;
                }

                if (Joystick.Horizontal <= -0.2f)
                {
                    horizontal = -1;
                }

                if (Joystick.Vertical >= 0.2f)
                {
                    vertical = 1;
                }

                if (Joystick.Vertical <= -0.2f)
                {
                    vertical = -1;
                }

                return new Vector2(horizontal, vertical);
            }
            else
            {
                // GetAxisRaw returns values without Unity's input smoothing.
                return new Vector2(
                    Input.GetAxisRaw("Horizontal"),
                    Input.GetAxisRaw("Vertical")
                );
            }
        }
    }
}
