/*
 * Keeps chat messages in arrival order up to MessageLimit and raises OnUpdateDatabase with null
 * event arguments after each addition. AddWelcomeMessage adds a localized system entry through the
 * same path, so it too is capped and announced.
 */
using System;
using System.Collections.Generic;
using Localization;

namespace Chat
{
    public class ChatMessageDatabase
    {
        public int MessageLimit = 100;
        public List<ChatMessage> Database = new List<ChatMessage>();

        public delegate void DatabaseUpdateHandler(object sender, EventArgs e);
        public event DatabaseUpdateHandler OnUpdateDatabase;

        public void AddWelcomeMessage()
        {
            AddMessage(new ChatMessage {
                Username = "System",
                Content = Manager.GetLocalizedValue("chat_welcome_message"),
                ReceivedAt = DateTime.Now,
                IsSystemMessage = true
            });
        }

        public void AddMessage(ChatMessage message)
        {
            Database.Add(message);

            // Exactly one oldest entry is dropped per addition: with the limit of 100, the 101st
            // message removes index 0; if the limit is lowered below the current count, the list
            // only shrinks by one per later add.
            if (Database.Count > MessageLimit) {
                Database.RemoveRange(0, 1);
            }

            OnUpdateDatabase?.Invoke(this, null);
        }
    }
}
