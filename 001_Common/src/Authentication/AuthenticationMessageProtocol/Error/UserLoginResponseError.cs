/*
 * Login result codes sent as a 32-bit integer by UserLoginResponse; values follow declaration
 * order from 0, so inserting a member shifts later codes.
 */
using MessageProtocolInterface;

namespace Authentication.AuthenticationMessageProtocol.Error
{
    public enum UserLoginResponseError
    {
        NO_ERROR = 0,
        SERVER_FULL,
        INVALID_LOGIN,      // invalid user-id or password
        SESSION_EXPIRED,
        INVALID_SESSION,    // invalid session-id
        ALREADY_LOGGED_IN,
        WRONG_VERSION,
        TERMS_AND_CONDITIONS_AGREEMENT_OUTSTANDING,
        IS_BANNED
    }
}
