/*
 * Applies a channel state snapshot to other players already known to CharacterManager and ignores
 * snapshots for any other channel. The payload is read as fixed 16-byte records, and it only
 * updates the position and facing of existing player objects, never creating any.
 */
using System;
using MessageProtocolInterface;
using Game;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    public class ChannelStateResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            ChannelStateResponse channelStateResponse = (ChannelStateResponse)message;

            if (isInChannel(channelStateResponse.ChannelId))
            {
                // The loop reads 63 slots at offsets 0, 16, …, 992, so SubDataStream needs at
                // least 1008 bytes or BitConverter throws. Each slot holds an int id at +0, float
                // X at +4, float Y at +8 and an int view direction at +12, in machine byte order.
                for (int i = 0; i < 63 * 16; i += 16)
                {
                    int characterId = BitConverter.ToInt32(channelStateResponse.SubDataStream, i);

                    // An id of zero or below marks an empty slot.
                    if (characterId > 0)
                    {
                        ChannelStateResponseSubDataStream subDataStream =
                            new ChannelStateResponseSubDataStream()
                            {
                                CharacterId = characterId,
                                X = BitConverter.ToSingle(channelStateResponse.SubDataStream, i + 4),
                                Y = BitConverter.ToSingle(channelStateResponse.SubDataStream, i + 8),
                                ViewDirection = BitConverter.ToInt32(channelStateResponse.SubDataStream, i + 12)
                            };

                        GameObject player = null;

                        // Ids with no object in OtherPlayers are skipped. X and Y are passed on
                        // unscaled, unlike merchant grid positions.
                        if (CharacterManager.OtherPlayers.TryGetValue(subDataStream.CharacterId, out player))
                        {
                            player.GetComponent<Character.CharacterBody>().UpdateServerPosition(
                            subDataStream.X,
                            subDataStream.Y,
                            (Character.ViewDirection)subDataStream.ViewDirection);
                        }
                    }
                }
            }
        }

        private bool isInChannel(int channelId)
        {
            return channelId == GameManager.CurrentChannel.Id;
        }
    }
}
