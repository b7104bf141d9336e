/*
 * Reads the error code of a home-setting reply into a discard, so receiving this message changes
 * no client state and shows nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class LotSetHomeResponseHandler.
    /// </summary>
    public class LotSetHomeResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.LotSetHomeResponse lotSetHomeResponse = (Server.MessageProtocol.LotSetHomeResponse)message;

            _ = lotSetHomeResponse.ErrorCode;
        }
    }
}
