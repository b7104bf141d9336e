/*
 * Handles a server disconnect by disconnecting locally, storing the localized SERVER_DISCONNECT
 * error and returning to the login screen, without reading the message.
 */
using MessageProtocolInterface;
using Login;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class UserDisconnectHandler.
    /// </summary>
    public class UserDisconnectHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            NetworkManagement.Disconnect();

            Game.GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue("SERVER_DISCONNECT");

            LoginController.ReturnToScreen();
        }
    }
}
