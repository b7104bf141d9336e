/*
 * Holds the player, target channel and target position that LoadNewScene uses; it does nothing
 * until that coroutine is started.
 */
using System.Collections;
using Game;
using NetworkManagement;
using Server.MessageProtocol;
using UnityEngine;

namespace Warp
{
    public class WarpHelper
    {
        public GameObject Player;
        public Channel.Channel TargetChannel;
        public float TargetX;
        public float TargetY;

        // Asks the server for the target channel, whose answer loads its scene, then puts the
        // player at the target.
        public IEnumerator LoadNewScene()
        {
            ChannelDataRequest channelDataRequest = new ChannelDataRequest
            {
                ChannelId = TargetChannel.Id
            };

            // The request is registered as awaited, with one ChannelDataResponse expected, before
            // it is sent, so a reply cannot arrive before it is awaited.
            MessageManager.AddAwatedResponse(ChannelDataResponse.TypeId, channelDataRequest);
            MessageManager.SetAwatedResponseExpectedCount(ChannelDataResponse.TypeId, 1);
            NetworkManagement.NetworkManagement.UdpSocket.Send(channelDataRequest);

            // Polls once per frame. If the current channel never becomes the target, the coroutine
            // never ends and the player is not moved.
            while (GameManager.CurrentChannel.Id != TargetChannel.Id)
            {
                yield return null;
            }

            // TargetX and TargetY are used directly as world coordinates, with z at 0.
            Player.transform.position = new Vector3(TargetX, TargetY, 0f);
        }
    }
}
