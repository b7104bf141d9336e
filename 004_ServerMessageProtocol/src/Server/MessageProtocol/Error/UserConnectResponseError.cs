/*
 * User connect outcomes: NO_ERROR is 0, six failures numbered 1 through 6.
 */
namespace Server.MessageProtocol.Error
{
    public enum UserConnectResponseError
    {
        NO_ERROR,
        SERVER_FULL,
        INVALID_LOGIN,
        SESSION_EXPIRED,
        INVALID_SESSION,
        ALREADY_LOGGED_IN,
        WRONG_VERSION
    }
}
