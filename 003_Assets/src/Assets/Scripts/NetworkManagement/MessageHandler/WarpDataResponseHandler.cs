/*
 * Converts a warp reply into a Warp and adds it to the ChannelController component on the scene's
 * ChannelController object.
 */
using MessageProtocolInterface;
using Channel;
using UnityEngine;
using Warp;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class WarpDataResponseHandler.
    /// </summary>
    public class WarpDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.WarpDataResponse warpDataResponseMessage = (Server.MessageProtocol.WarpDataResponse)message;

            // TargetChannelTypeId is kept raw and also cast to ChannelType; an id without a
            // matching member still casts to an unnamed enum value.
            Warp.Warp warp = new Warp.Warp
            {
                ChannelId = warpDataResponseMessage.ChannelId,
                Id = warpDataResponseMessage.WarpId,
                SizeX = warpDataResponseMessage.WarpSizeX,
                SizeY = warpDataResponseMessage.WarpSizeY,
                TargetChannelId = warpDataResponseMessage.WarpTargetChannelId,
                TargetChannelReferenceId = warpDataResponseMessage.WarpTargetChannelReferenceId,
                TargetChannelTypeId = warpDataResponseMessage.WarpTargetChannelTypeId,
                TargetChannelType = (ChannelType)warpDataResponseMessage.WarpTargetChannelTypeId,
                TargetX = warpDataResponseMessage.WarpTargetX,
                TargetY = warpDataResponseMessage.WarpTargetY,
                X = warpDataResponseMessage.WarpX,
                Y = warpDataResponseMessage.WarpY
            };

            // GameObject.Find searches the loaded scene by object name and returns null if nothing
            // matches.
            GameObject channelControllerObject = GameObject.Find("ChannelController");

            ChannelController channelControllerComponent = channelControllerObject.GetComponent<ChannelController>();

            channelControllerComponent.AddWarp(warp);
        }
    }
}
