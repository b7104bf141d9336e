/*
 * After a successful sale to a merchant, re-requests the character's inventory, balance, actions
 * and equipment, then plays the sell sound; a failed reply does nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UI;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class MerchantItemsSellResponseHandler.
    /// </summary>
    public class MerchantItemsSellResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.MerchantItemSellResponse merchantItemsSellResponseMessage = (Server.MessageProtocol.MerchantItemSellResponse)message;
            
            if (merchantItemsSellResponseMessage.Success == true)
            {
                // Request character inventory to update gold amount
                Server.MessageProtocol.CharacterInventoryRequest charInvMsg = new Server.MessageProtocol.CharacterInventoryRequest();

                // Inventory and actions requests are registered as background awaited replies with
                // zero retries before they are sent.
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

                // Request character equipment if merchant sold back equipment
                CharacterEquipmentRequest characterEquipmentMessage = new CharacterEquipmentRequest
                {
                    CharacterId = Game.GameManager.CurrentCharacterId
                };

                // The equipment request names the current character and also has no awaited-reply
                // entry.
                NetworkManagement.UdpSocket.Send(characterEquipmentMessage);

                // Played only after all four requests have been sent.
                UnityEngine.Object
                            .FindObjectOfType<Audio.AudioManager>()
                            .Play("TradeSell");    
            }
        }
    }
}
