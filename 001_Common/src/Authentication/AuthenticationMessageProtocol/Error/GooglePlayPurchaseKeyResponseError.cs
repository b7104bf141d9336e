/*
 * Result codes for a Google Play purchase key reply; NO_ERROR is 0 and later members count up from
 * 1.
 */
using MessageProtocolInterface;

namespace Authentication.AuthenticationMessageProtocol.Error
{
    public enum GooglePlayPurchaseKeyResponseError
    {
        NO_ERROR = 0,
        GENERAL_ERROR,
        ALREADY_DELIVERED,
        ORDER_NOT_EXIST,
        VALIDATION_FAILED,
        CHARACTER_NOT_FOUND,
        CLIENT_NOT_FOUND,
        INVALID_PRODUCT
    }
}
