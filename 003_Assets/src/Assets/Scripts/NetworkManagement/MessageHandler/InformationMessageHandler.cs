/*
 * Shows a server information message as a window whose title and text are localized strings keyed
 * by the message's numeric id.
 */
using Game;
using MessageProtocolInterface;
using Server.MessageProtocol;
using UI;
using UnityEngine;
using Localization;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class InformationMessageHandler.
    /// </summary>
    public class InformationMessageHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.InformationMessage informationMessageObject = (Server.MessageProtocol.InformationMessage)message;

            // Example: a MessageId whose value is 3 looks up MESSAGE_BOX_3_TITLE and
            // MESSAGE_BOX_3_TEXT.
            WindowFactory.CreateInformationWindow(
                Manager.GetLocalizedValue($"MESSAGE_BOX_{(int)informationMessageObject.MessageId}_TITLE"),
                Manager.GetLocalizedValue($"MESSAGE_BOX_{(int)informationMessageObject.MessageId}_TEXT"));
            
        }
    }
}
