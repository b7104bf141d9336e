/*
 * Applies an equipment change broadcast to the matching character's body sprite. For the local
 * character it also re-requests the full equipment set and refreshes the items window. For another
 * character it only swaps the sprite, and ids not found in OtherPlayers are ignored.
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
using Equipment;

namespace NetworkManagement.MessageHandler
{
    public class CharacterEquipmentChangeResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (CharacterEquipmentChangeResponse)message;
            if (GameManager.CurrentCharacterId == response.CharacterId)
            {
                var character = GameObject.FindGameObjectWithTag("Player").GetComponent<Character.CharacterBody>();
                // The slot number is cast straight to EquipmentPart, so the server's slot
                // numbering must match that enum's values.
                character.SetSpriteSheet((EquipmentPart)response.CharacterEquipmentSlot, response.CharacterEquipmentSkin);

                var characterEquipmentRequest = new CharacterEquipmentRequest();
                characterEquipmentRequest.CharacterId = GameManager.CurrentCharacterId;
                // Re-requests the whole equipment set instead of patching the one changed slot
                // locally.
                NetworkManagement.UdpSocket.Send(characterEquipmentRequest);

                GameManager.WindowManager.TryUpdateItemsWindow();
            }
            else
            {
                GameObject character;
                if (CharacterManager.OtherPlayers.TryGetValue(response.CharacterId, out character))
                {
                    // Only the sprite changes for other players; no request is sent and no window
                    // is refreshed.
                    character.GetComponent<Character.CharacterBody>().SetSpriteSheet((EquipmentPart)response.CharacterEquipmentSlot, response.CharacterEquipmentSkin);
                }
            }
        }
    }
}
