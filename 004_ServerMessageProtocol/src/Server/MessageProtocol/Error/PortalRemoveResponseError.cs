/*
 * Portal removal outcomes: NO_ERROR is 0, failures 1 through 3.
 */
namespace Server.MessageProtocol.Error
{
    public enum PortalRemoveResponseError
    {
        NO_ERROR,
        PORTAL_NOT_FOUND,
        PORTAL_NOT_OWNED,
        PORTAL_NOT_DELETED
    }
}
