using Character;
using MessageProtocolInterface;
using Game;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    public class CharacterBalanceResponseHandler : IMessageHandler
    {
    }
}
