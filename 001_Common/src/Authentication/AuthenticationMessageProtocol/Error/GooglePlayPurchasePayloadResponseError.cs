/*
 * Result codes for a Google Play purchase payload reply, numbered from 0 in declaration order.
 */
using MessageProtocolInterface;

namespace Authentication.AuthenticationMessageProtocol.Error
{
    public enum GooglePlayPurchasePayloadResponseError
    {
        NO_ERROR = 0,
        GENERAL_ERROR,
        ALREADY_EXISTS,
        INVALID_ORDER_ID,
        INVALID_PRODUCT_ID
    }
}
