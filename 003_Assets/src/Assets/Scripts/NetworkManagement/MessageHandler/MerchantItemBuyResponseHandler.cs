/*
 * After a successful purchase from a merchant, re-requests the character's inventory, balance and
 * actions, then plays the buy sound; a failed reply does nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UI;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class MerchantItemBuyResponseHandler.
    /// </summary>
    public class MerchantItemBuyResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.MerchantItemBuyResponse merchantItemsBuyResponseMessage = (Server.MessageProtocol.MerchantItemBuyResponse)message;

            if (merchantItemsBuyResponseMessage.Success == true)
            {
                // Request character inventory to update gold amount
                Server.MessageProtocol.CharacterInventoryRequest charInvMsg = new Server.MessageProtocol.CharacterInventoryRequest();

                // Inventory and actions are registered as background awaited replies with zero
                // retries before they are sent.
                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterInventoryResponse.TypeId,
                    charInvMsg,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(charInvMsg);
                
                // Request character balance to update gold amount
                Server.MessageProtocol.CharacterBalanceRequest characterBalanceRequest = new Server.MessageProtocol.CharacterBalanceRequest();

                // The balance request is sent without an awaited-reply entry.
                NetworkManagement.UdpSocket.Send(characterBalanceRequest);

                // Request character actions
                CharacterActionsRequest actionsMessage = new CharacterActionsRequest();

                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterActionsResponse.TypeId,
                    actionsMessage,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(actionsMessage);


                // FindObjectOfType returns the first active AudioManager in the scene.
                UnityEngine.Object
                    .FindObjectOfType<Audio.AudioManager>()
                    .Play("TradeBuy");
            }
        }
    }
}
