/*
 * Portal data kinds: Town is 1, Lot is 2, 0 unassigned.
 */
namespace Server.MessageProtocol.Data
{
    public enum PortalDataResponseType
    {
        Town = 1,
        Lot = 2
    }
}
