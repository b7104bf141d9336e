/*
 * Handles the server's channel data reply by building a Channel from the response, picking a scene
 * build index from its type and switching the client into that scene. Before the load it requests
 * the character balance, hides character selection, restores player control and stores the channel
 * in GameManager.CurrentChannel. A one-shot sceneLoaded callback then sets the player's sorting
 * order, sets up touch controls and requests the channel's NPCs, merchants and characters.
 */
using Channel;
using Game;
using MessageProtocolInterface;
using Server.MessageProtocol;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using ChannelController = global::Channel.ChannelController;

namespace NetworkManagement.MessageHandler
{
    public class ChannelDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            ChannelDataResponse response = (ChannelDataResponse)message;

            Channel.Channel channel = new Channel.Channel();
            channel.ChannelTypeId = response.ChannelTypeId;
            channel.Id = response.ChannelId;
            channel.ReferenceId = response.ChannelReferenceId;
            channel.ChannelType = (ChannelType)response.ChannelTypeId;

            int sceneId = 0;

            // UnityScene uses the reference id itself as the build index, while BuildingArea and
            // House always map to indices 2 and 3. Any other type leaves sceneId at 0, so build
            // index 0 is loaded.
            switch (channel.ChannelType)
            {
                case ChannelType.UnityScene:
                    sceneId = channel.ReferenceId;
                    break;

                case ChannelType.BuildingArea:
                    sceneId = 2;
                    break;

                case ChannelType.House:
                    sceneId = 3;
                    break;

                default:
                    break;
            }

            NetworkManagement.UdpSocket.Send(new CharacterBalanceRequest());

            GameManager.CanvasManager.HideCanvas(Game.CanvasName.CharacterSelect);
            GameManager.UnlockPlayerAction();
            GameManager.EnablePlayerMovement();

            // This is set before the load because the merchant and state handlers drop responses
            // whose channel id differs from CurrentChannel.Id.
            GameManager.CurrentChannel = channel;
            SceneManager.LoadScene(sceneId);
            // In Unity, LoadScene finishes in a later frame, so subscribing after the call still
            // catches this load.
            SceneManager.sceneLoaded += SceneManager_sceneLoaded;
        }

        private void SceneManager_sceneLoaded(Scene arg0, LoadSceneMode arg1)
        {
            // Only the first child of "Player Layer" is read. With no children, the previous
            // CurrentCharacterOrder is kept, and merchants are later drawn 5 below it.
            foreach (Transform t in (GameObject.Find("Player Layer").transform))
            {
                GameManager.CurrentCharacterOrder = t.GetComponent<Renderer>().sortingOrder;
                break;
            }

            GameObject player = GameObject.FindGameObjectWithTag("Player");
            player.GetComponent<Character.CharacterBody>().SetSpriteRendererOrderInLayer(GameManager.CurrentCharacterOrder);
            player.GetComponent<Character.CharacterBody>().Init();

            GameManager.CanvasManager.SetupTouchControlCanvas();

            // Unsubscribing makes the callback run once per channel data response rather than on
            // every later scene load.
            SceneManager.sceneLoaded -= SceneManager_sceneLoaded;

            // These requests go out only after the scene and sorting order exist, since their
            // handlers spawn objects into the loaded scene.
            ChannelNpcRequest channelNpcRequest = new ChannelNpcRequest();
            channelNpcRequest.ChannelId = GameManager.CurrentChannel.Id;
            ChannelMerchantRequest channelMerchantRequest = new ChannelMerchantRequest();
            channelMerchantRequest.ChannelId = GameManager.CurrentChannel.Id;
            ChannelCharactersRequest channelCharactersRequest = new ChannelCharactersRequest();
            channelCharactersRequest.ChannelId = GameManager.CurrentChannel.Id;

            NetworkManagement.UdpSocket.Send(channelNpcRequest);
            NetworkManagement.UdpSocket.Send(channelMerchantRequest);
            NetworkManagement.UdpSocket.Send(channelCharactersRequest);
        }
    }
}
