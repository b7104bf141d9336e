/*
 * Turns a character data reply into scene state, starting by copying the reply into a
 * Character.Data. For the current character, and only while no character is selected yet, it
 * places the Player object and camera, sends follow-up requests for channel, inventory, actions
 * and equipment, and stores the data in GameManager. Any other character id spawns a Character
 * prefab, registers it in CharacterManager.OtherPlayers and places it at its server position.
 * NetworkManagement.IsCharacterSelected is the shared flag that limits the local setup to one run.
 */
using System;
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
    public class CharacterDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (CharacterDataResponse)message;

            var data = new Character.Data
            {
                ChannelId = response.CharacterChannelId,
                CharacterActionSelectedSlot = response.CharacterActionSelectedSlot,
                Id = response.CharacterId,
                Name = response.CharacterName,
                SkinBody = response.SkinBody,
                SkinEyes = response.SkinEyes,
                SkinFeet = response.SkinFeet,
                SkinHair = response.SkinHair,
                SkinHead = response.SkinHead,
                SkinLegs = response.SkinLegs,
                SkinTorso = response.SkinTorso,
                UserId = response.UserId,
                X = response.CharacterX,
                Y = response.CharacterY,
            };
            
            // Init the current character
            if (response.CharacterId == GameManager.CurrentCharacterId && !NetworkManagement.IsCharacterSelected)
            {
                // A later reply for the current id, once IsCharacterSelected is true, skips this
                // block and also the other-character block below, so it changes nothing.
                var character = GameObject.FindGameObjectWithTag("Player");
                character.gameObject.transform.position = new Vector3(data.X, data.Y);
                character.GetComponent<Character.CharacterBody>().SetSpriteSheets(data);
                character.GetComponent<Character.Controller>().Id = data.Id;

                var camera = GameObject.FindGameObjectWithTag("MainCamera");
                // The camera is moved to the same coordinates as the player.
                camera.gameObject.transform.position = new Vector3(data.X, data.Y);

                // Set before the follow-up requests go out, so any further reply for this id
                // leaves the local character untouched.
                NetworkManagement.IsCharacterSelected = true;

                // Set awaited responses for channel data and inventory
                MessageManager.AddAwatedResponse(ChannelDataResponse.TypeId);
                // The channel data response is registered without a request object and given an
                // expected count of one before the channel request is sent.
                MessageManager.SetAwatedResponseExpectedCount(ChannelDataResponse.TypeId, 1);

                var channelDataRequest = new ChannelDataRequest();
                channelDataRequest.ChannelId = data.ChannelId;
                NetworkManagement.UdpSocket.Send(channelDataRequest);

                var characterInventoryRequest = new CharacterInventoryRequest();
                // Inventory and action requests are registered with count 0 and the Background
                // list type; CharacterInventoryResponseHandler later sets the count from each
                // reply's ItemCount.
                MessageManager.AddAwatedResponse(CharacterInventoryResponse.TypeId, characterInventoryRequest, 0, AwatedResponseListType.Background);
                NetworkManagement.UdpSocket.Send(characterInventoryRequest);

                var characterActionsRequest = new CharacterActionsRequest();
                MessageManager.AddAwatedResponse(CharacterActionsResponse.TypeId, characterActionsRequest, 0, AwatedResponseListType.Background);
                NetworkManagement.UdpSocket.Send(characterActionsRequest);

                var characterEquipmentRequest = new CharacterEquipmentRequest();
                characterEquipmentRequest.CharacterId = GameManager.CurrentCharacterId;
                // The equipment request is sent without being registered with MessageManager.
                NetworkManagement.UdpSocket.Send(characterEquipmentRequest);

                // Stored after the requests go out; ChatMessageHandler reads
                // CurrentCharacterData.Name for the local sender.
                GameManager.CurrentCharacterData = data;

                var audioManager = UnityEngine.Object.FindObjectOfType<AudioManager>();
                audioManager.Play("Joining");
                audioManager.Stop("StartScreen");
            }
            
            // Init other characters
            if (response.CharacterId != GameManager.CurrentCharacterId)
            {
                // Reached for every reply whose id differs from CurrentCharacterId, including the
                // live requests sent by CharacterEntersHandler.
                var character = GameObject.Instantiate(Resources.Load("Character")) as GameObject;
                character.transform.position = new Vector2(response.CharacterX, response.CharacterY);

                // initialize character and add it to other players
                CharacterManager.OtherPlayers.Add(response.CharacterId, character);

                character.GetComponent<Character.Controller>().Username = response.CharacterName;

                var characterBody = character.GetComponent<Character.CharacterBody>();
                // The sorting order comes from GameManager.CurrentCharacterOrder, and the sprite
                // sheets are set before Init is called.
                characterBody.SetSpriteRendererOrderInLayer(GameManager.CurrentCharacterOrder);
                characterBody.SetSpriteSheets(data);
                characterBody.Init();
                // The coordinates are truncated to int here, while the transform above uses the
                // float values; the view direction is cast from the raw reply field.
                characterBody.UpdateServerPosition((int)response.CharacterX, (int)response.CharacterY, (ViewDirection)response.CharacterViewDirection);
            

                // ChannelController is found by name on each call, and portals are rendered only
                // after the character is in OtherPlayers.
                GameObject.Find("ChannelController").GetComponent<PortalController>().RenderCharacterPortals(response.CharacterId);
            }
        }
    }
}
