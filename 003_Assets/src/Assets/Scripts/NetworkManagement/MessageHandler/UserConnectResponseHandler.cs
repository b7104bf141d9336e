/*
 * Completes the game-server connection. Without an error it marks the client connected, starts the
 * network timer, marks it acknowledged and requests character selection information. With an error
 * it marks the client disconnected, stores a localized login error and returns to the login
 * screen.
 */
using Server.MessageProtocol;
using Server.MessageProtocol.Error;
using MessageProtocolInterface;
using Login;
using Configuration;
using System;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class UserConnectResponseHandler.
    /// </summary>
    public class UserConnectResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.UserConnectResponse userConnectResponseMessageObject = (Server.MessageProtocol.UserConnectResponse)message;

            if (userConnectResponseMessageObject.ErrorCode == UserConnectResponseError.NO_ERROR)
            {
                NetworkManagement.IsConnected = true;
                NetworkManagement.InitTimer();
                NetworkManagement.IsAcknowledged = true; // Skip connection reliability test.

                // Request character selection information
                CharacterSelectionInformationRequest charSelectInfoReq = new CharacterSelectionInformationRequest();

                // Registered as an awaited reply before the request is sent.
                MessageManager.AddAwatedResponse(CharacterSelectionInformationResponse.TypeId, charSelectInfoReq);

                NetworkManagement.UdpSocket.Send(charSelectInfoReq);
            }
            else
            {
                // Clear configuration data
                if(userConnectResponseMessageObject.ErrorCode == UserConnectResponseError.INVALID_SESSION || userConnectResponseMessageObject.ErrorCode == UserConnectResponseError.SESSION_EXPIRED)
                {
                    // Only invalid or expired sessions erase the saved session id, and Save writes
                    // the change so it holds across restarts; other errors keep the stored
                    // session.
                    Configuration.Controller.ConfigurationData.SessionId = Guid.Empty;
                    Controller.Save();
                }
                
                NetworkManagement.IsConnected = false;

                // The error code's numeric value picks the key, so a code of 4 reads
                // LOGIN_ERROR_4.
                Game.GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue($"LOGIN_ERROR_{(int)userConnectResponseMessageObject.ErrorCode}");

                LoginController.ReturnToScreen();
            }
        }
    }
}
