/*
 * Checks UdpSocket against two loopback UdpClients. It sends a Ping to the peer it connected to,
 * then receives datagrams from that peer and from a stranger. Only the peer's datagrams reach
 * MessageQueue, decoded as a game or an authentication message, in the order they arrived.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Authentication.AuthenticationMessageProtocol;
using Client.ClientSocket;
using Server.MessageProtocol;
using Xunit;

namespace Tests
{
    public class UdpSocketTests
    {
        [Fact]
        public void DecodesDatagramsFromItsServerAndDropsOthers()
        {
            using var peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            using var stranger = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            var socket = new UdpSocket();
            socket.Connect("127.0.0.1", ((IPEndPoint)peer.Client.LocalEndPoint).Port);

            socket.Send(new Ping());
            IPEndPoint client = null;
            // Receive fills client with the socket's own address, which both UdpClients then send
            // to.
            byte[] received = peer.Receive(ref client);
            Assert.Equal(Ping.TypeId, BitConverter.ToInt32(received, 0));

            byte[] chat = new ChatMessage { CharacterId = 3, Message = "hello" }.GetDataStream();
            // The stranger's copy is sent first and must not become the first queued message.
            stranger.Send(chat, chat.Length, client);
            peer.Send(chat, chat.Length, client);
            byte[] login = new UserLoginResponse { UserId = 5, SessionId = Guid.NewGuid() }.GetDataStream();
            peer.Send(login, login.Length, client);

            var watch = Stopwatch.StartNew();
            // Polls for up to 5 s until two messages are queued, then waits 100 ms more so that a
            // wrongly kept third message would show in the count.
            while (socket.MessageQueue.Count < 2 && watch.ElapsedMilliseconds < 5000)
                Thread.Sleep(10);
            Thread.Sleep(100);

            var messages = socket.MessageQueue.ToArray();
            Assert.Equal(2, messages.Length);
            Assert.Equal("hello", ((ChatMessage)messages[0]).Message);
            Assert.Equal(5, ((UserLoginResponse)messages[1]).UserId);
        }
    }
}
