/*
 * Maps a numeric type id to a new, empty message of the matching class, which the caller can then
 * fill by passing the received bytes to ParseDataStream.
 */
namespace Authentication.AuthenticationMessageProtocol
{
    public static class MessageFactory
    {
        public static MessageProtocolInterface.IMessage GetMessage(int messageTypeId)
        {
            // Only the six listed ids are recognised. Any other id, including request ids such as
            // 2, yields an UnkownMessage with type id 0. C# rejects duplicate case labels, so
            // these TypeId constants must stay distinct.
            switch (messageTypeId)
            {
                case UserLoginResponse.TypeId:
                    return new UserLoginResponse();
                case UserRegisterResponse.TypeId:
                    return new UserRegisterResponse();
                case ServerResponse.TypeId:
                    return new ServerResponse();
                case UserAcceptTermsAndConditionsResponse.TypeId:
                    return new UserAcceptTermsAndConditionsResponse();
                case GooglePlayPurchasePayloadResponse.TypeId:
                    return new GooglePlayPurchasePayloadResponse();
                case GooglePlayPurchaseKeyResponse.TypeId:
                    return new GooglePlayPurchaseKeyResponse();
                default:
                    return new UnkownMessage();
            }
        }
    }
}
