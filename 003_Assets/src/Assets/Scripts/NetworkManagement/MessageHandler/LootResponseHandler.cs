/*
 * On a successful loot reply, re-requests the character's inventory; a failed reply changes
 * nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class LootResponseHandler.
    /// </summary>
    public class LootResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.LootResponse lootResponseMessage = (Server.MessageProtocol.LootResponse)message;

            // if response was successful, update loot object and inventory
            if (lootResponseMessage.Success == true)
            {
                // request character inventory
                CharacterInventoryRequest charInvMsg = new CharacterInventoryRequest();

                // Registered as a background awaited reply with zero retries, before the send, so
                // the inventory reply can be matched to it.
                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterInventoryResponse.TypeId,
                    charInvMsg,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(charInvMsg);
            }
        }
    }
}
