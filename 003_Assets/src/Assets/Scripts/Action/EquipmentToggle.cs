/*
 * Toggles the equipment window on its input, as one of the actions Controller polls each frame.
 * Execute does nothing while the main menu canvas is visible, while the chat window is open, or in
 * scenes with build index 0 or 1. Otherwise it closes an equipment window that WindowManager
 * already tracks, or creates one through WindowFactory with the localized "equipment" title.
 */
using UI;
using Localization;
using System;
using UnityEngine.SceneManagement;
using Game;

namespace Action
{
    public class EquipmentToggle : IAction
    {
        public bool CanExecute()
        {
            return GameManager.InputController.IsCharacterEquipmentToggleActive();
        }

        public void Execute(Character.Movement characterMovement)
        {
            if (Game.GameManager.CanvasManager.IsCanvasVisible(CanvasName.MainMenu))
            {
                return;
            }
            
            // Only an open chat window blocks this toggle; other windows may stay open alongside
            // equipment.
            if (Game.GameManager.WindowManager.IsWindowOpen(WindowContentType.Chat))
            {
                return;
            }

            if (SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1)
            {
                return;
            }

            if (Game.GameManager.WindowManager.TryGetWindow(WindowContentType.Equipment, out var foundWindow))
            {
                foundWindow.CloseWindow();
            }
            else
            {
                var windowData = new WindowData();
                windowData.ContentType = WindowContentType.Equipment;
                // The equipment content receives CurrentItemDatabase, the same source
                // InventoryToggle gives the items window.
                var windowContentData = new UI.WindowContent.EquipmentContentData()
                {
                    Title = Localization.Manager.GetLocalizedValue("equipment"),
                    Equipment = Game.GameManager.CurrentItemDatabase.Database,
                };

                WindowFactory.CreateWindow(windowData, windowContentData);
            }
        }
    }
}
