/*
 * Result codes for accepting terms and conditions: 0 success, 1 general failure.
 */
using MessageProtocolInterface;

namespace Authentication.AuthenticationMessageProtocol.Error
{
    public enum UserAcceptTermsAndConditionsResponseError
    {
        NO_ERROR = 0,
        GENERAL_ERROR
    }

}
