/*
 * Moves the local player to a position given by the server. If the target channel differs from
 * GameManager.CurrentChannel, a WarpHelper is filled with the target channel and coordinates, and
 * its scene load runs as a coroutine. Otherwise the player's transform is set directly.
 */
using Portal;
using Server.MessageProtocol;
using MessageProtocolInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Warp;
using UnityEngine.U2D.Animation;
using Audio;
using Character;

namespace NetworkManagement.MessageHandler
{
    public class CharacterMoveToPositionHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (CharacterMoveToPosition)message;
            var character = GameObject.FindGameObjectWithTag("Player");

            if (response.ChannelId != GameManager.CurrentChannel.Id)
            {
                var warpHelper = new WarpHelper();
                warpHelper.Player = character;

                // ChannelTypeId is stored both as the raw number and cast to ChannelType.
                warpHelper.TargetChannel = new Channel.Channel()
                {
                    Id = response.ChannelId,
                    ChannelTypeId = response.ChannelTypeId,
                    ChannelType = (Channel.ChannelType)response.ChannelTypeId,
                    ReferenceId = response.ChannelReferenceId
                };

                warpHelper.TargetX = response.X;
                warpHelper.TargetY = response.Y;
                // The coroutine is hosted by the player's Controller component, so it stops if
                // that object is destroyed or deactivated.
                warpHelper.Player.GetComponent<Character.Controller>().StartCoroutine(warpHelper.LoadNewScene());
            }
            else
            {
                // A move within the same channel only sets the player's transform; the camera is
                // not moved here.
                character.gameObject.transform.position = new Vector3(response.X, response.Y);
            }
        }
    }
}
