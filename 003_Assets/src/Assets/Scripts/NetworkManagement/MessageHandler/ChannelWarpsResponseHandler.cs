/*
 * Gathers the warps of a channel, one per reply, and each reply also carries the total WarpsCount.
 * Warps build up in a static list that is cleared when a reply with a new TransmissionId arrives
 * or after a gap over 500 ms, so parts of different transmissions never mix. When the list size
 * matches WarpsCount, a copy is passed to the ChannelController found in the scene by name.
 */
using System;
using System.Collections.Generic;
using MessageProtocolInterface;
using Channel;
using Server.MessageProtocol;
using UnityEngine;
using ChannelController = global::Channel.ChannelController;
using ChannelType = Channel.ChannelType;

namespace NetworkManagement.MessageHandler
{
    public class ChannelWarpsResponseHandler : IMessageHandler
    {
        /// <summary>
        /// Shared by every handler instance, so it holds partial results between calls.
        /// </summary>
        private static List<Warp.Warp> warps = new List<Warp.Warp>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            ChannelWarpsResponse response = (ChannelWarpsResponse)message;

            if (response.TransmissionId != transmissionId)
            {
                warps.Clear();
                transmissionId = response.TransmissionId;
            }

            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500d)
            {
                warps.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            // Sent with every part, so MessageManager knows how many warp replies to expect.
            MessageManager.SetAwatedResponseExpectedCount(ChannelWarpsResponse.TypeId, response.WarpsCount);

            if (response.WarpsCount > 0)
            {
                Warp.Warp warp = new Warp.Warp()
                {
                    ChannelId = response.ChannelId,
                    Id = response.WarpId,
                    SizeX = response.WarpSizeX,
                    SizeY = response.WarpSizeY,
                    TargetChannelId = response.WarpTargetChannelId,
                    TargetChannelReferenceId = response.WarpTargetChannelReferenceId,
                    TargetChannelTypeId = response.WarpTargetChannelTypeId,
                    TargetChannelType = (ChannelType)response.WarpTargetChannelTypeId,
                    TargetX = response.WarpTargetX,
                    TargetY = response.WarpTargetY,
                    X = response.WarpX,
                    Y = response.WarpY
                };

                warps.Add(warp);

                // Handing over needs an exact match; with WarpsCount 2, the second warp completes
                // the set. A WarpsCount of 0 skips this step, so the controller keeps its previous
                // warps.
                if (response.WarpsCount == warps.Count)
                {
                    ChannelController channelController = UnityEngine
                        .GameObject
                        .Find("ChannelController")
                        .GetComponent<ChannelController>();

                    channelController.SetWarps(new List<Warp.Warp>(warps));
                }
            }
        }
    }
}
