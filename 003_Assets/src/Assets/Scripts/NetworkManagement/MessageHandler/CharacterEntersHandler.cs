/*
 * When another character enters, asks the server for that character's data with IsDataLive set.
 * CharacterDataResponseHandler then spawns the character from the reply.
 */
using Server.MessageProtocol;
using MessageProtocolInterface;

namespace NetworkManagement.MessageHandler
{
    public class CharacterEntersHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (CharacterEnters)message;
            var characterDataRequest = new CharacterDataRequest();
            characterDataRequest.CharacterId = response.CharacterId;
            characterDataRequest.IsDataLive = true;
            NetworkManagement.UdpSocket.Send(characterDataRequest);
        }
    }
}
