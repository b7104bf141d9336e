/*
 * After a successful inventory item removal, re-requests the character's inventory, actions and
 * equipment so the client views reflect the change; a failed reply does nothing.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class InventoryItemRemoveResponseHandler.
    /// </summary>
    public class InventoryItemRemoveResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.InventoryItemRemoveResponse inventoryItemRemoveResponse = (Server.MessageProtocol.InventoryItemRemoveResponse)message;

            // if response was successful, request new inventory
            if (inventoryItemRemoveResponse.Success == true)
            {
                CharacterInventoryRequest charInvMsg = new CharacterInventoryRequest();

                // Inventory and actions requests are registered as background awaited replies with
                // zero retries before they are sent.
                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterInventoryResponse.TypeId,
                    charInvMsg,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(charInvMsg);

                // Request character actions
                CharacterActionsRequest actionsMessage = new CharacterActionsRequest();

                MessageManager.AddAwatedResponse(
                    Server.MessageProtocol.CharacterActionsResponse.TypeId,
                    actionsMessage,
                    0, // retry count
                    AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(actionsMessage);

                // Request character equipment
                CharacterEquipmentRequest characterEquipmentMessage = new CharacterEquipmentRequest
                {
                    CharacterId = Game.GameManager.CurrentCharacterId
                };

                // The equipment request names the current character and is sent without
                // registering an awaited reply.
                NetworkManagement.UdpSocket.Send(characterEquipmentMessage);
            }
        }
    }
}
