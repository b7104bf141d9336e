/*
 * Applies a position update to another character only when that character is in OtherPlayers and
 * the update's channel equals the current channel. Any other update is dropped.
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
    public class CharacterPositionHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (CharacterPosition)message;

            GameObject character;
            if (CharacterManager.OtherPlayers.TryGetValue(response.CharacterId, out character) && isInChannel(response.ChannelId))
            {
                // The position and view direction go to UpdateServerPosition instead of being
                // written to the transform.
                character.GetComponent<Character.CharacterBody>().UpdateServerPosition(response.X, response.Y, (ViewDirection)response.ViewDirection);
            }
        }

        /// <summary>
        /// GameManager.CurrentChannel must be set by the time position updates arrive.
        /// </summary>
        private bool isInChannel(int channelId)
        {
            return channelId == GameManager.CurrentChannel.Id;
        }
    }
}
