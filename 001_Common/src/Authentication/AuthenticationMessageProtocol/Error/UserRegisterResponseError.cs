/*
 * Registration result codes carried as an Int32 by UserRegisterResponse; members count up from
 * NO_ERROR at 0.
 */
using MessageProtocolInterface;

namespace Authentication.AuthenticationMessageProtocol.Error
{
    public enum UserRegisterResponseError
    {
        NO_ERROR = 0,
        USERNAME_ALREADY_EXISTS,
        EMAIL_ALREADY_EXISTS,
        TERMS_AND_CONDITIONS_DECLINED,
        USERNAME_INVALID,
        PASSWORD_UNSECURE
    }
}
