/*
 * One chat entry: sender name, text, arrival time and a system-message flag.
 */
using System;

namespace Chat
{
    public class ChatMessage
    {
        public string Username;
        public string Content;
        public DateTime ReceivedAt;
        public bool IsSystemMessage;
    }
}
