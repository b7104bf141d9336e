/*
 * Opens or closes the chat window when the chat-toggle input fires, as one of the actions
 * Controller polls each frame. Execute returns early while the main menu canvas is visible, while
 * any window is open, or in the scenes with build index 0 or 1. Otherwise it closes a chat window
 * that WindowManager already tracks, or builds a new one through WindowFactory with the localized
 * "chat" title.
 */
using UI;
using Localization;
using System;
using UnityEngine.SceneManagement;
using Game;

namespace Action
{
    public class ChatToggle : IAction
    {
        public bool CanExecute()
        {
            return GameManager.InputController.IsChatToggleActive();
        }

        public void Execute(Character.Movement characterMovement)
        {
            if (Game.GameManager.CanvasManager.IsCanvasVisible(CanvasName.MainMenu))
            {
                return;
            }
            
            // This guard is stricter than the equipment and inventory toggles: they back off only
            // for an open chat window, but this one stops on any open window.
            if (Game.GameManager.WindowManager.IsAnyWindowOpen())
            {
                return;
            }

            if (SceneManager.GetActiveScene().buildIndex == 0 || SceneManager.GetActiveScene().buildIndex == 1)
            {
                return;
            }

            if (Game.GameManager.WindowManager.TryGetWindow(WindowContentType.Chat, out var foundWindow))
            {
                foundWindow.CloseWindow();
            }
            else
            {
                var windowData = new WindowData();
                windowData.ContentType = WindowContentType.Chat;
                var chatContentData = new UI.WindowContent.ChatContentData()
                {
                    Title = Localization.Manager.GetLocalizedValue("chat"),
                    Messages = Game.GameManager.CurrentChatMessageDatabase.Database,
                    PageLimit = 5
                };

                WindowFactory.CreateWindow(windowData, chatContentData);
            }
        }
    }
}
