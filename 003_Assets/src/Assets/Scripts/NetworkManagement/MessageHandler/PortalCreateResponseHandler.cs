/*
 * Plays the portal-created sound when the create reply reports no error; otherwise shows a
 * localized information window chosen by the error code.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UI;
using UnityEngine;
using Localization;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class PortalCreateResponseHandler.
    /// </summary>
    public class PortalCreateResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            // On an error, the code's numeric value picks the text: a code of 2 reads
            // portal_create_response_2_title and portal_create_response_2_text.
            Server.MessageProtocol.PortalCreateResponse portalCreateResponse = (Server.MessageProtocol.PortalCreateResponse)message;

            // Play sound effect
            if (portalCreateResponse.ErrorCode == Server.MessageProtocol.Error.PortalCreateResponseError.NO_ERROR)
            {
                UnityEngine.Object
                            .FindObjectOfType<Audio.AudioManager>()
                            .Play("PortalCreated");
            }
            else
            {
                // Show error message
                WindowFactory.CreateInformationWindow(
                Manager.GetLocalizedValue($"portal_create_response_{(int)portalCreateResponse.ErrorCode}_title"),
                Manager.GetLocalizedValue($"portal_create_response_{(int)portalCreateResponse.ErrorCode}_text"));
            }
        }
    }
}
