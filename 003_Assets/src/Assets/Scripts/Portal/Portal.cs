/*
 * Holds one portal's id, channel, owning character, integer X/Y position and portal type as plain
 * fields.
 */
using PortalType = Server.MessageProtocol.Data.PortalDataResponseType;

namespace Portal
{
    public class Portal
    {
        public int Id;
        public int ChannelId;
        public int CharacterId;
        public int X;
        public int Y;
        public PortalType Type;
    }
}
