/*
 * Handles the main-menu input. Outside scenes with build index 0 or 1, it first closes every open
 * window. Only if no window was open does it toggle the main menu canvas, disabling player
 * movement while the menu is shown and enabling it when the menu is hidden.
 */
using UI;
using Localization;
using System;
using UnityEngine.SceneManagement;
using Game;

namespace Action
{
    public class WindowsClose : IAction
    {
        public bool CanExecute()
        {
            return GameManager.InputController.IsMainMenuActive();
        }

        public void Execute(Character.Movement characterMovement)
        {
            if (SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1)
            {
                return;
            }

            // Example: with the inventory open, one press closes it and the next press opens the
            // menu.
            var closedAnyWindow = GameManager.WindowManager.CloseAll();

            if (!closedAnyWindow)
            {
                if (Game.GameManager.CanvasManager.IsCanvasVisible(CanvasName.MainMenu))
                {
                    Game.GameManager.CanvasManager.HideCanvas(CanvasName.MainMenu);
                    Game.GameManager.EnablePlayerMovement();
                } else
                {
                    Game.GameManager.CanvasManager.ShowCanvas(CanvasName.MainMenu);
                    Game.GameManager.DisablePlayerMovement();

                }
            }
            else
            {
                // Closing windows always re-enables movement, even if the main menu canvas is
                // still visible.
                Game.GameManager.EnablePlayerMovement();
            }
        }
    }
}
