/*
 * Encodes messages and decodes them again the way UdpSocket does, then checks that each field
 * survives. Decode copies the encoded bytes into a 1024-byte buffer and reads the type id from the
 * first four bytes. It asks the game factory first and falls back to the authentication factory
 * when the game one returns a message whose type id is 0. The cases cover negative coordinates,
 * enum error codes, error codes after a one-byte flag, non-ASCII strings, Guids and a boolean.
 */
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
            // A 1024-byte buffer, as for a datagram. An encoding longer than that makes CopyTo
            // throw, and a shorter one leaves zero bytes after the message.
            byte[] datagram = new byte[1024];
            sent.GetDataStream().CopyTo(datagram, 0);
            int typeId = BitConverter.ToInt32(datagram, 0);
            IMessage message = Server.MessageProtocol.MessageFactory.GetMessage(typeId);
            // A type id of 0 means the game factory has no message for this id.
            if (message.GetTypeId() == 0)
                message = Authentication.AuthenticationMessageProtocol.MessageFactory.GetMessage(typeId);
            // The parser gets the whole zero-padded buffer, not just the message's own bytes.
            message.ParseDataStream(datagram);
            return message;
        }

        [Fact]
        public void MessagesSurviveEncodingAndBothFactories()
        {
            // Y = -3 checks that a signed coordinate comes back negative.
            var portal = (PortalCreateRequest)Decode(new PortalCreateRequest { Type = 2, X = 7, Y = -3 });
            Assert.Equal((2, 7, -3), (portal.Type, portal.X, portal.Y));

            var home = (LotSetHomeResponse)Decode(new LotSetHomeResponse { LotId = 4, ErrorCode = Server.MessageProtocol.Error.LotSetHomeResponseError.LOT_NOT_OWNED });
            Assert.Equal((4, Server.MessageProtocol.Error.LotSetHomeResponseError.LOT_NOT_OWNED), (home.LotId, home.ErrorCode));

            // The error code is built from its raw number, 1, and compared as an int, so the
            // enum's numeric value is what must survive.
            var enter = (PortalEnterResponse)Decode(new PortalEnterResponse { PortalId = 6, ErrorCode = (Server.MessageProtocol.Error.PortalEnterResponseError)1 });
            Assert.Equal((6, 1), (enter.PortalId, (int)enter.ErrorCode));

            // an error code after a one-byte flag
            Assert.Equal(2, ((CharacterActionAddResponse)Decode(new CharacterActionAddResponse { ErrorCode = 2 })).ErrorCode);
            Assert.Equal(2, ((CharacterActionRemoveResponse)Decode(new CharacterActionRemoveResponse { ErrorCode = 2 })).ErrorCode);
            Assert.Equal(2, ((FarmAreaFieldSowResponse)Decode(new FarmAreaFieldSowResponse { FarmAreaY = 3, ErrorCode = 2 })).ErrorCode);

            Guid transmission = Guid.NewGuid();
            // Non-ASCII characters in both strings check that the string encoding keeps them
            // intact.
            var server = (ServerResponse)Decode(new ServerResponse { Name = "Zürich", Region = "Österreich", TransmissionId = transmission, Population = 7 });
            Assert.Equal(("Zürich", "Österreich", transmission, 7), (server.Name, server.Region, server.TransmissionId, server.Population));

            var login = new UserLoginRequest();
            // This request is parsed straight from its own stream, with no padding and no factory
            // lookup.
            login.ParseDataStream(new UserLoginRequest { Username = "anna", PasswordMd5Hash = "ABC", Version = "V1", KeepUserLoggedIn = true }.GetDataStream());
            Assert.Equal(("anna", "ABC", "V1", true), (login.Username, login.PasswordMd5Hash, login.Version, login.KeepUserLoggedIn));

            Guid session = Guid.NewGuid();
            // This authentication response has to come out of one of the two factories with its
            // error code, user id and session intact.
            var response = (UserLoginResponse)Decode(new UserLoginResponse { ErrorCode = UserLoginResponseError.INVALID_LOGIN, UserId = 9, SessionId = session });
            Assert.Equal((UserLoginResponseError.INVALID_LOGIN, 9, session), (response.ErrorCode, response.UserId, response.SessionId));
        }
    }
}
