/*
 * Creates a scene object for an NPC the server announces, at most once per NPC id. It reads the
 * NPC's name and skin sprites from NPCDatabase and merges them with the channel, position and view
 * direction from the reply. If the id is not yet in NPCManager.NPCs and the NPC is in the current
 * channel, it instantiates the Character prefab, registers it, sets up its body and adds an
 * NpcController. A reply for an NPC that is already registered changes nothing.
 */
using MessageProtocolInterface;
using Game;
using NPC;
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    public class ChannelNpcResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            ChannelNpcResponse channelNpcResponse = (ChannelNpcResponse)message;

            GameObject npc = null;
            SerializableNpc serializableNpc = NPCDatabase.GetNpcData(channelNpcResponse.NpcId);

            NPCData npcData = new NPCData
            {
                ChannelId = channelNpcResponse.ChannelId,
                Id = channelNpcResponse.NpcId,
                Name = serializableNpc.name,
                SkinBody = serializableNpc.skin_body,
                SkinEyes = serializableNpc.skin_eyes,
                SkinFeet = serializableNpc.skin_feet,
                SkinHair = serializableNpc.skin_hair,
                SkinHead = serializableNpc.skin_head,
                SkinLegs = serializableNpc.skin_legs,
                SkinTorso = serializableNpc.skin_torso,
                ViewDirection =
                    (Character.ViewDirection)channelNpcResponse.ViewDirection,
                X = channelNpcResponse.NpcX,
                Y = channelNpcResponse.NpcY
            };

            // TryGetValue runs first. An NPC that is already present keeps its existing object and
            // position, and an NPC from another channel is ignored.
            if (!NPCManager.NPCs.TryGetValue(npcData.Id, out npc) && isInChannel(npcData.ChannelId))
            {
                npc =
                    Object.Instantiate(Resources.Load("Character")) as GameObject;

                // Registered before setup, so the id counts as known from this point on.
                NPCManager.NPCs.Add(npcData.Id, npc);

                Character.Controller characterController = npc.GetComponent<Character.Controller>();
                characterController.Username = npcData.Name;
                characterController.Id = npcData.Id;

                Character.CharacterBody characterBody = npc.GetComponent<Character.CharacterBody>();
                // A sorting order five below the player's places NPC sprites behind the player's
                // sprites in the same layer.
                characterBody.SetSpriteRendererOrderInLayer(GameManager.CurrentCharacterOrder - 5);
                characterBody.SetSpriteSheets(npcData);
                characterBody.Init();
                // Server grid coordinates become world units by multiplying by StepSize, with Y
                // negated. If StepSize were 0.5, cell (4, 6) would land at (2, -3).
                characterBody.UpdateServerPosition(npcData.X * GameManager.StepSize, (npcData.Y * GameManager.StepSize) * -1,
                npcData.ViewDirection);
                characterBody.SetViewDirection(npcData.ViewDirection);

                npc.AddComponent(typeof(global::NPC.NpcController));

                // Also tracked by InteractableObjectManager, which Disconnect clears.
                InteractableObjectManager.AddInteractableObject(npc);
            }
        }

        private bool isInChannel(int channelId)
        {
            return channelId == GameManager.CurrentChannel.Id;
        }
    }
}
