/*
 * Base class for network message handlers; each subclass implements Execute for the message type
 * that MessageHandlerFactory maps to it.
 */
using MessageProtocolInterface;

namespace NetworkManagement
{
    public abstract class AbstractMessageHandler : IMessageHandler
    {
        public abstract void Execute(IMessage message);
    }
}
