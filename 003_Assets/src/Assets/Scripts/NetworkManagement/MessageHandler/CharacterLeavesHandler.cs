/*
 * Removes a character that left. Its GameObject is destroyed and dropped from
 * CharacterManager.OtherPlayers if present, and its portals are destroyed in either case.
 */
using System.Collections.Generic;
using Portal;
using UnityEngine;
using Server.MessageProtocol;
using MessageProtocolInterface;
using Game;

namespace NetworkManagement.MessageHandler
{
    public class CharacterLeavesHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {

            var response = (CharacterLeaves)message;

            GameObject character;

            if (CharacterManager.OtherPlayers.TryGetValue(response.CharacterId, out character))
            {
                // The object is destroyed before its entry is removed, and both steps happen only
                // when the id was found.
                GameObject.Destroy(character);
                CharacterManager.OtherPlayers.Remove(response.CharacterId);
            }

            // Runs even for an unknown id, so portal cleanup does not depend on the character
            // having been spawned.
            GameObject.Find("ChannelController").GetComponent<PortalController>().DestroyCharacterPortals(response.CharacterId);
        }
    }
}
