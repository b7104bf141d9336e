/*
 * Builds the server-selection list from per-server replies during login. Each reply with a
 * positive count adds one server to a static buffer. A new transmission id or a gap of more than
 * 500 ms clears that buffer first. When the buffer holds as many servers as the count, a copy goes
 * to the server-select controller and its canvas is shown. If the buffer is empty after a reply,
 * login ends with a no-server error.
 */
using System;
using System.Collections.Generic;

using MessageProtocolInterface;
using Server.MessageProtocol;
using Authentication.AuthenticationMessageProtocol;
using Game;
using Login;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class ServerResponseHandler.
    /// </summary>
    public class ServerResponseHandler : IMessageHandler
    {
        private static List<ServerSelect.Server> servers = new List<ServerSelect.Server>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            Authentication.AuthenticationMessageProtocol.ServerResponse serverResponseMessage = (Authentication.AuthenticationMessageProtocol.ServerResponse)message;

            if (serverResponseMessage.TransmissionId != transmissionId)
            {
                ServerResponseHandler.servers.Clear();
                ServerResponseHandler.transmissionId = serverResponseMessage.TransmissionId;
            }

            // Example: replies 100 ms apart share a batch; one arriving 800 ms after the last
            // starts a new list.
            if ((DateTime.Now - ServerResponseHandler.lastReceivedMessage).TotalMilliseconds > 500)
            {
                servers.Clear();
            }

            ServerResponseHandler.lastReceivedMessage = DateTime.Now;

            // Sets the expected reply count, even when it is zero.
            MessageManager.SetAwatedResponseExpectedCount(
                Authentication.AuthenticationMessageProtocol.ServerResponse.TypeId,
                serverResponseMessage.Count);

            if (serverResponseMessage.Count > 0)
            {
                ServerResponseHandler.servers.Add(new ServerSelect.Server
                {
                    IpAddress = serverResponseMessage.IpAddress,
                    Name = serverResponseMessage.Name,
                    Port = serverResponseMessage.Port,
                    Population = serverResponseMessage.Population,
                    Region = serverResponseMessage.Region
                });

                if(ServerResponseHandler.servers.Count == serverResponseMessage.Count)
                {
                    // A copy is passed so that clearing the shared buffer later leaves the
                    // displayed list intact.
                    GameManager.CanvasManager.GetCanvas(CanvasName.ServerSelect).GetComponent<ServerSelect.Controller>()
                                    .SetServerList(new List<ServerSelect.Server>(ServerResponseHandler.servers));

                    GameManager.CanvasManager.ShowCanvas(CanvasName.ServerSelect);
                }

                
            }

            // The buffer is empty here only when a reply reports a count of zero and no servers of
            // the same transmission are still buffered; any positive-count reply has just added
            // one.
            if(ServerResponseHandler.servers.Count == 0)
            {
                GameManager.ErrorMessage = Localization.Manager.GetLocalizedValue($"NO_SERVER_ERROR_0");

                LoginController.ReturnToScreen();
            }
        }
    }
}
