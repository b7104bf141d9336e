/*
 * Handles the authentication server's login reply. A plain success and a reply that the terms are
 * still unaccepted both store the session and user ids on the network manager. The first then
 * requests the server list, and the second shows the terms canvas, whose acceptance reply later
 * requests that list. Both hide the character select and designer canvases and, when
 * keep-logged-in is set, persist the ids. Any other code marks the client disconnected and returns
 * to the login screen with an error.
 */
using MessageProtocolInterface;
using Authentication.AuthenticationMessageProtocol;
using Authentication.AuthenticationMessageProtocol.Error;
using Login;
using Configuration;
using Game;
using UI;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class UserLoginResponseHandler.
    /// </summary>
    public class UserLoginResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Authentication.AuthenticationMessageProtocol.UserLoginResponse userLoginResponseMessageObject = (Authentication.AuthenticationMessageProtocol.UserLoginResponse)message;
            

            // An outstanding terms agreement is treated like success here, so the ids are stored
            // before the terms screen is shown.
            if (userLoginResponseMessageObject.ErrorCode == UserLoginResponseError.NO_ERROR
                || userLoginResponseMessageObject.ErrorCode == UserLoginResponseError.TERMS_AND_CONDITIONS_AGREEMENT_OUTSTANDING)
            {
                // Save session id (well need it later)
                NetworkManagement.SessionId = userLoginResponseMessageObject.SessionId;

                // Save user id (we'll need it later)
                NetworkManagement.UserId = userLoginResponseMessageObject.UserId;

                if (userLoginResponseMessageObject.ErrorCode == UserLoginResponseError.TERMS_AND_CONDITIONS_AGREEMENT_OUTSTANDING)
                {
                    Game.GameManager.CanvasManager.ShowCanvas(CanvasName.TermsAndConditions);
                }
                else
                {
                    // Request server list
                    Authentication.AuthenticationMessageProtocol.ServerRequest serverRequest = new Authentication.AuthenticationMessageProtocol.ServerRequest();

                    // The awaited entry is registered before the send, with only the type id and
                    // the request.
                    MessageManager.AddAwatedResponse(Authentication.AuthenticationMessageProtocol.ServerResponse.TypeId, serverRequest);

                    NetworkManagement.UdpSocket.Send(serverRequest);
                }

                // Hide character select canvas
                Game.GameManager.CanvasManager.HideCanvas(CanvasName.CharacterSelect);

                // Hide character designer canvas
                Game.GameManager.CanvasManager.HideCanvas(CanvasName.CharacterDesigner);


                // If keep logged in selected
                if (NetworkManagement.KeepUserLoggedIn)
                {
                    // Save user information so it can be loaded on restart
                    Configuration.Controller.ConfigurationData.SessionId = userLoginResponseMessageObject.SessionId;
                    // Persisted in both accepted branches, including the one still waiting on the
                    // terms.
                    Configuration.Controller.ConfigurationData.UserId = userLoginResponseMessageObject.UserId;
                    Configuration.Controller.Save();
                }
            }
            else
            {
                // disconnect
                NetworkManagement.IsConnected = false;

                // Show error message on login screen
                Game.GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue($"LOGIN_ERROR_{(int)userLoginResponseMessageObject.ErrorCode}");

                // Clears the Google Play auto-connect flag and saves the configuration before
                // returning to the login screen.
                Configuration.Controller.ConfigurationData.GooglePlayAutoConnect = false;
                Configuration.Controller.Save();

                LoginController.ReturnToScreen();
            }
        }
    }
}
