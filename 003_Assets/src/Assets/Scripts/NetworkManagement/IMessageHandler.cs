/*
 * Handles one IMessage of the message protocol through Execute.
 */
using MessageProtocolInterface;

namespace NetworkManagement
{
    public interface IMessageHandler
    {
        void Execute(IMessage message);
    }
}
