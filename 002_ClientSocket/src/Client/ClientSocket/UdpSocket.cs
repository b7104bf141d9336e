/*
 * Runs a UDP client that binds to any free local port, sends messages asynchronously to one server
 * endpoint and keeps one receive pending at a time. Each datagram from that server is typed by its
 * leading 32-bit header, parsed and added to MessageQueue under a lock for other code to drain.
 * Connect must run before Send, which uses the socket and endpoint it sets.
 */
namespace Client.ClientSocket
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Collections.Generic;
    using MessageProtocolInterface;
    using Server.MessageProtocol;

    public class UdpSocket
    {
        private byte[] DataStream = new byte[1024];
        private Socket Socket;
        private EndPoint ServerEndPoint;
        /// <summary>
        /// Filled from the receive callback on another thread, so readers must lock on the queue
        /// itself as ReceiveData does.
        /// </summary>
        public Queue<IMessage> MessageQueue = new Queue<IMessage>();

        public void Connect(string serverIpAddress, int serverPort)
        {
            this.Socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            // Port 0 lets the operating system pick the local port.
            this.Socket.Bind(new IPEndPoint(IPAddress.Any, 0));
            IPAddress serverIp = IPAddress.Parse(serverIpAddress);
            ServerEndPoint = new IPEndPoint(serverIp, serverPort);
            // Starts the receive loop; ReceiveData starts the next receive after handling each
            // datagram.
            this.Socket.BeginReceiveFrom(this.DataStream, 0, this.DataStream.Length, SocketFlags.None, ref this.ServerEndPoint, ReceiveData, null);
        }

        public void Send(IMessage message)
        {
            byte[] messageStream = message.GetDataStream();
            this.Socket.BeginSendTo(messageStream, 0, messageStream.Length, SocketFlags.None, this.ServerEndPoint, SendData, null);
        }
        private void SendData(IAsyncResult result)
        {
            try
            {
                this.Socket.EndSendTo(result);
            }
            catch (Exception)
            {
            }
        }

        private void ReceiveData(IAsyncResult result)
        {
            try
            {
                EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                int received = this.Socket.EndReceiveFrom(result, ref sender);

                // Datagrams from any other endpoint, or shorter than the 4-byte header (say 3
                // bytes), are dropped.
                if (sender.Equals(this.ServerEndPoint) && received >= sizeof(int))
                {
                    try
                    {
                        int messageHeader = BitConverter.ToInt32(this.DataStream, 0);
                        IMessage message = MessageFactory.GetMessage(messageHeader);

                        // An UnknownMessage from the main factory means the header was not
                        // recognised there, so the authentication factory gets a try.
                        if (message != null && message.GetTypeId() == UnknownMessage.TypeId)
                            message = Authentication.AuthenticationMessageProtocol.MessageFactory.GetMessage(messageHeader);

                        if (message != null)
                        {
                            message.ParseDataStream(this.DataStream);
                            lock (this.MessageQueue)
                            {
                                this.MessageQueue.Enqueue(message);
                            }
                        }
                    }
                    catch (ObjectDisposedException)
                    {
                        // Passed to the outer handler, which ends the loop.
                        throw;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException exception)
            {
                // A closed socket aborts the pending receive, which ends the loop; other socket
                // errors fall through and receiving resumes.
                if (exception.SocketErrorCode == SocketError.OperationAborted)
                {
                    return;
                }
            }

            this.DataStream = new byte[1024];
            this.Socket.BeginReceiveFrom(this.DataStream, 0, this.DataStream.Length, SocketFlags.None, ref this.ServerEndPoint, ReceiveData, null);
        }
    }
}
