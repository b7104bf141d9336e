/*
 * Shows the outcome of an account registration by hiding the account-creation canvas and storing
 * either a localized success message or a localized error chosen by the error code. In every case
 * it clears the Google Play auto-connect flag and returns to the login screen.
 */
using MessageProtocolInterface;
using Authentication.AuthenticationMessageProtocol;
using Authentication.AuthenticationMessageProtocol.Error;
using Login;
using Configuration;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class UserRegisterResponseHandler.
    /// </summary>
    public class UserRegisterResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Authentication.AuthenticationMessageProtocol.UserRegisterResponse userRegisterResponseMessageObject = (Authentication.AuthenticationMessageProtocol.UserRegisterResponse)message;

            UnityEngine.Debug.Log($"CASTE: UserRegisterResponse Error code: {userRegisterResponseMessageObject.ErrorCode}");

            // Hide create account canvas
            Game.GameManager.CanvasManager.HideCanvas(Game.CanvasName.AccountCreate);

            if (userRegisterResponseMessageObject.ErrorCode == UserRegisterResponseError.NO_ERROR)
            {
                Game.GameManager.SuccessMessage = Localization.Manager.GetLocalizedValue("REGISTER_SUCCESS");
            }
            else
            {
                // Example: an error code of 2 reads REGISTER_ERROR_2.
                Game.GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue($"REGISTER_ERROR_{(int)userRegisterResponseMessageObject.ErrorCode}");
            }

            // Set in both outcomes, after the message is stored.
            Configuration.Controller.ConfigurationData.GooglePlayAutoConnect = false;

            LoginController.ReturnToScreen();
        }
    }
}
