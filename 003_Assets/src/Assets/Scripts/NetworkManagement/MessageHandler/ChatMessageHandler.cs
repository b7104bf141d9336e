/*
 * Converts a server chat message into a Chat.ChatMessage and stores it in the chat message
 * database. If the chat window exists, it is moved to the first page and redrawn.
 */
using System;
using Server.MessageProtocol;
using MessageProtocolInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Warp;
using UnityEngine.U2D.Animation;
using Audio;
using Character;
using Chat;
using UI;

namespace NetworkManagement.MessageHandler
{
    public class ChatMessageHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (Server.MessageProtocol.ChatMessage)message;
            var chatMessage = new Chat.ChatMessage();

            // The username stays "?" when the sender is neither the current character nor a known
            // other player.
            chatMessage.Username = "?";
            chatMessage.Content = response.Message;
            chatMessage.ReceivedAt = DateTime.Now;
            chatMessage.IsSystemMessage = false;

            if (response.CharacterId == GameManager.CurrentCharacterId)
            {
                chatMessage.Username = GameManager.CurrentCharacterData.Name;
            }

            GameObject character;
            // Both checks run. If an id matched both the current character and an entry in
            // OtherPlayers, the OtherPlayers name would win.
            if (CharacterManager.OtherPlayers.TryGetValue(response.CharacterId, out character))
            {
                chatMessage.Username = character.GetComponent<Character.Controller>().Username;
            }

            GameManager.CurrentChatMessageDatabase.AddMessage(chatMessage);

            Window window;
            if (GameManager.WindowManager.TryGetWindow(WindowContentType.Chat, out window))
            {
                var chatContent = window.Content.GetComponent<UI.WindowContent.ChatContent>();
                // Resets to page 0 before redrawing, so a new message moves the window off any
                // page that was selected.
                chatContent.CurrentPage = 0;
                chatContent.UpdateMessages();
            }
        }
    }
}
