/*
 * Handles the server's answer to a character creation request. On success it asks for the
 * character selection list again. On failure it shows a localized error in the character designer,
 * but only while that canvas is visible.
 */
using Game;
using UnityEngine;
using Localization;
using Server.MessageProtocol;
using MessageProtocolInterface;

namespace NetworkManagement.MessageHandler
{
    public class CharacterCreateResponseHandler : IMessageHandler
    {

        public void Execute(IMessage message)
        {

            var response = (CharacterCreateResponse)message;

            if (response.Success)
            {
                var characterSelectionInformationRequest = new CharacterSelectionInformationRequest();
                // Registers the request with MessageManager under the selection response's type id
                // before sending it.
                MessageManager.AddAwatedResponse(CharacterSelectionInformationResponse.TypeId, characterSelectionInformationRequest);
                NetworkManagement.UdpSocket.Send(characterSelectionInformationRequest);
                return;
            }

            if (GameManager.CanvasManager.IsCanvasVisible(CanvasName.CharacterDesigner))
            {
                var canvas = GameManager.CanvasManager.GetCanvas(CanvasName.CharacterDesigner);

                // GetCanvas may still return null, in which case no error is shown.
                if (canvas != null)
                {
                    var controller = canvas.GetComponent<CharacterDesigner.Controller>();
                    // The localization key is built from the error code, e.g. ErrorCode 3 looks up
                    // character_designer_error_3.
                    controller.DisplayErrorMessage(Manager.GetLocalizedValue($"character_designer_error_{response.ErrorCode}"));
                }
            }
        }
    }
}
