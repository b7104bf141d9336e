/*
 * Checks the client's MessageManager, which records requests awaiting a response and reports
 * loading while any of them is unmet, sends a waiting request again after a timeout, and gives up
 * an unanswered login. MessageManager and Host keep static state, so the tests reset it before
 * they start. The first test sets arrival counts by hand. The second sends through a real
 * UdpSocket to a loopback UdpClient while Host.RunFor moves time forward. The third drives a whole
 * GameClient by typed commands.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Client.ClientSocket;
using NetworkManagement;
using Server.MessageProtocol;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MessageManagerTests
    {
        [Fact]
        public void AnAwaitedResponseIsMetWhenItsExpectedCountArrives()
        {
            // Clears awaited responses that other tests left in the static manager, so IsLoading
            // depends only on this test.
            MessageManager.Clear();
            MessageManager.AddAwatedResponse(CharacterInventoryResponse.TypeId, new CharacterInventoryRequest());
            MessageManager.IncreaseAwatedResponseArrivedCount(CharacterInventoryResponse.TypeId, 1);
            // With 1 of 2 expected arrivals the response is still pending and IsLoading is true.
            // The second arrival below makes 2 of 2 and ends the loading.
            MessageManager.SetAwatedResponseExpectedCount(CharacterInventoryResponse.TypeId, 2);
            Assert.True(MessageManager.IsLoading());

            MessageManager.IncreaseAwatedResponseArrivedCount(CharacterInventoryResponse.TypeId, 1);
            Assert.False(MessageManager.IsLoading());
        }

        [Fact]
        public void TheSentMessageIsSentAgainAfterItsTimeout()
        {
            Host.Reset();
            MessageManager.Clear();
            using var server = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            server.Client.ReceiveTimeout = 5000;
            global::NetworkManagement.NetworkManagement.UdpSocket = new UdpSocket();
            // The server was bound to port 0, so the system chose a free port; the socket connects
            // to whatever port that was.
            global::NetworkManagement.NetworkManagement.UdpSocket.Connect("127.0.0.1", ((IPEndPoint)server.Client.LocalEndPoint).Port);
            // The manager has to live on a GameObject so that the frames Host runs also drive its
            // timeout checks.
            new GameObject("MessageManager").AddComponent<MessageManager>();

            MessageManager.AddAwatedResponse(Authentication.AuthenticationMessageProtocol.UserLoginResponse.TypeId, new Authentication.AuthenticationMessageProtocol.UserLoginRequest());
            // Adding the awaited response sends nothing by itself. Nothing has arrived after 2.5
            // s, but the request has arrived by 3.5 s, so the resend timeout falls between those
            // two times.
            Host.RunFor(2.5f);
            Assert.Equal(0, server.Available);
            Host.RunFor(1f);

            IPEndPoint client = null;
            // The first four bytes of the datagram hold the type id of the resent request.
            Assert.Equal(Authentication.AuthenticationMessageProtocol.UserLoginRequest.TypeId, BitConverter.ToInt32(server.Receive(ref client), 0));
            Assert.True(MessageManager.IsLoading());
        }

        [Fact]
        public void ALogInWithoutAnswerIsGivenUpAfterItsRetriesAndTheClientDisconnects()
        {
            string folder = System.IO.Directory.CreateTempSubdirectory().FullName;
            using var client = new GameClient(folder);

            // No server is started here, so the login click only puts up the loading canvas.
            Assert.Contains("[LoadingCanvas]", client.Do("type UsernameInputField anna", "type PasswordInputField secret", "click LoginButton"));
            // After 21.5 s without an answer the retries are used up, the loading canvas is gone
            // and the screen shows the no-answer text.
            Assert.DoesNotContain("[LoadingCanvas]", client.Do("wait 21.5"));
            Assert.Contains("The server does not answer.", client.Screen);
        }
    }
}
