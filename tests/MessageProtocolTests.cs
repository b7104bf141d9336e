using System;
using Authentication.AuthenticationMessageProtocol;
using Authentication.AuthenticationMessageProtocol.Error;
using MessageProtocolInterface;
using Server.MessageProtocol;
using Xunit;

namespace Tests
{
    public class MessageProtocolTests
    {
        // As UdpSocket decodes a datagram: the game's factory first, then the authentication one.
        static IMessage Decode(IMessage sent)
        {
            byte[] datagram = new byte[1024];
            sent.GetDataStream().CopyTo(datagram, 0);
            int typeId = BitConverter.ToInt32(datagram, 0);
            IMessage message = Server.MessageProtocol.MessageFactory.GetMessage(typeId);
            if (message.GetTypeId() == 0)
                message = Authentication.AuthenticationMessageProtocol.MessageFactory.GetMessage(typeId);
            message.ParseDataStream(datagram);
            return message;
        }

        [Fact]
        public void MessagesSurviveEncodingAndBothFactories()
        {
            var portal = (PortalCreateRequest)Decode(new PortalCreateRequest { Type = 2, X = 7, Y = -3 });
            Assert.Equal((2, 7, -3), (portal.Type, portal.X, portal.Y));

            var home = (LotSetHomeResponse)Decode(new LotSetHomeResponse { LotId = 4 });
            Assert.Equal(4, home.LotId);

            var login = new UserLoginRequest();
            login.ParseDataStream(new UserLoginRequest { Username = "anna", PasswordMd5Hash = "ABC", Version = "V1", KeepUserLoggedIn = true }.GetDataStream());
            Assert.Equal(("anna", "ABC", "V1", true), (login.Username, login.PasswordMd5Hash, login.Version, login.KeepUserLoggedIn));

            Guid session = Guid.NewGuid();
            var response = (UserLoginResponse)Decode(new UserLoginResponse { ErrorCode = UserLoginResponseError.INVALID_LOGIN, UserId = 9, SessionId = session });
            Assert.Equal((UserLoginResponseError.INVALID_LOGIN, 9, session), (response.ErrorCode, response.UserId, response.SessionId));
        }
    }
}
