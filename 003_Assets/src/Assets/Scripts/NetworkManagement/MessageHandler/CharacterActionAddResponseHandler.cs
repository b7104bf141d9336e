/*
 * When the server confirms that an action was added, this asks again for the character's complete
 * action list; a failed add is ignored.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    public class CharacterActionAddResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            CharacterActionAddResponse characterActionAddResponse = (CharacterActionAddResponse)message;

            if (characterActionAddResponse.Success)
            {
                CharacterActionsRequest characterActionsRequest = new CharacterActionsRequest();

                // Registered as a Background entry before sending. The refreshed list then arrives
                // through CharacterActionsResponseHandler.
                MessageManager.AddAwatedResponse(CharacterActionsResponse.TypeId, characterActionsRequest, 0, AwatedResponseListType.Background);

                NetworkManagement.UdpSocket.Send(characterActionsRequest);
            }
        }
    }
}
