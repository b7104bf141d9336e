/*
 * Handles the server's answer to accepting the terms and conditions. The terms canvas is hidden in
 * either case. Without an error the server list is requested. Otherwise the client disconnects,
 * stores a localized error, clears the Google Play auto-connect flag and returns to the login
 * screen.
 */
using Server.MessageProtocol;
using MessageProtocolInterface;
using Login;
using Configuration;
using Authentication.AuthenticationMessageProtocol;
using Authentication.AuthenticationMessageProtocol.Error;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class UserAcceptTermsAndConditionsResponseHandler.
    /// </summary>
    public class UserAcceptTermsAndConditionsResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsResponse userAcceptTermsAndConditionsResponseMessageObject = (Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsResponse)message;

            UnityEngine.Debug.Log($"CASTE: UserAcceptTermsAndConditionsResponse Error code: {userAcceptTermsAndConditionsResponseMessageObject.ErrorCode}");

            Game.GameManager.CanvasManager.HideCanvas(Game.CanvasName.TermsAndConditions);

            if (userAcceptTermsAndConditionsResponseMessageObject.ErrorCode == UserAcceptTermsAndConditionsResponseError.NO_ERROR)
            {
                // Request server list
                Authentication.AuthenticationMessageProtocol.ServerRequest serverRequest = new Authentication.AuthenticationMessageProtocol.ServerRequest();

                // Registered with only the type id and the request, unlike the background
                // inventory requests.
                MessageManager.AddAwatedResponse(Authentication.AuthenticationMessageProtocol.ServerResponse.TypeId, serverRequest);

                NetworkManagement.UdpSocket.Send(serverRequest);    
            }
            else
            {
                // Disconnects before the error is stored and the login screen is shown.
                NetworkManagement.Disconnect();

                // Example: an error code of 1 looks up TERMS_AND_CONDITIONS_ERROR_1.
                Game.GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue($"TERMS_AND_CONDITIONS_ERROR_{(int)userAcceptTermsAndConditionsResponseMessageObject.ErrorCode}");

                Configuration.Controller.ConfigurationData.GooglePlayAutoConnect = false;

                LoginController.ReturnToScreen();
            }
        }
    }
}
