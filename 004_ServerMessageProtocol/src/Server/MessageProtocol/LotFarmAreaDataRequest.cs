/*
 * Internal class with no members; it neither builds nor parses a data stream.
 */
using MessageProtocolInterface;

namespace Server.MessageProtocol
{
    class LotFarmAreaDataRequest
    {
    }
}
