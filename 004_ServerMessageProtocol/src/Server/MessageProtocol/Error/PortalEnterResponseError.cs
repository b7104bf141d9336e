/*
 * Portal entry outcomes: NO_ERROR is 0, failures are 1 and 2.
 */
namespace Server.MessageProtocol.Error
{
    public enum PortalEnterResponseError
    {
        NO_ERROR,
        PORTAL_NOT_FOUND,
        PORTAL_NOT_OWNED
    }
}
