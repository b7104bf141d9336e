/*
 * On a successful lot purchase, asks the server for the character's balance; a failed reply does
 * nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UI;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class LotBuyResponseHandler.
    /// </summary>
    public class LotBuyResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.LotBuyResponse lotBuyResponseMessage = (Server.MessageProtocol.LotBuyResponse)message;

            if (lotBuyResponseMessage.Success == true)
            {
                // The balance request is sent without registering an awaited reply.
                Server.MessageProtocol.CharacterBalanceRequest characterBalanceRequest = new Server.MessageProtocol.CharacterBalanceRequest();

                NetworkManagement.UdpSocket.Send(characterBalanceRequest);
            }
        }
    }
}
