/*
 * Removes a warp, by the id in the reply, through the ChannelController component on the scene's
 * ChannelController object.
 */
using MessageProtocolInterface;
using Channel;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class WarpRemoveResponseHandler.
    /// </summary>
    public class WarpRemoveResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.WarpRemoveResponse warpRemoveResponseMessage = (Server.MessageProtocol.WarpRemoveResponse)message;

            GameObject channelControllerObject = GameObject.Find("ChannelController");

            ChannelController channelControllerComponent = channelControllerObject.GetComponent<ChannelController>();

            channelControllerComponent.RemoveWarp(warpRemoveResponseMessage.WarpId);
        }
    }
}
