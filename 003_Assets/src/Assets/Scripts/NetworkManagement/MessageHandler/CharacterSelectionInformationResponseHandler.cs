/*
 * Gathers the account's characters, which arrive one per reply, and shows the character select
 * screen once all have arrived. The static list is cleared on a new transmission id or after a gap
 * of more than 500 ms. Each reply sets MessageManager's expected count to CharacterCount. Nothing
 * is collected or shown once NetworkManagement.IsCharacterSelected is true, and a count of zero
 * shows an empty selection.
 */
using System;
using System.Collections.Generic;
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
    public class CharacterSelectionInformationResponseHandler : IMessageHandler
    {
        /// <summary>
        /// Holds the batch in progress and is shared across calls; the controller receives a copy,
        /// so later clears do not empty the list it shows.
        /// </summary>
        private static List<Character.Data> characters = new List<Character.Data>();
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            var response = (CharacterSelectionInformationResponse)message;

            // should have self cleaning if there is an update
            if (response.TransmissionId != transmissionId)
            {
                characters.Clear();
                transmissionId = response.TransmissionId;
            }

            // should have self cleaning if there is no update
            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500)
            {
                // Example: with replies at 0 ms and 700 ms, the second clears the first. With
                // CharacterCount 2 the list then holds one entry and the screen is not shown.
                characters.Clear();
            }

            lastReceivedMessage = DateTime.Now;


            MessageManager.SetAwatedResponseExpectedCount(CharacterSelectionInformationResponse.TypeId, response.CharacterCount);

            if (!NetworkManagement.IsCharacterSelected && response.CharacterCount > 0)
            {  
                var characterData = new Character.Data()
                {
                    ChannelId = response.CharacterChannelId,
                    Id = response.CharacterId,
                    Name = response.CharacterName,
                    SkinBody = response.SkinBody,
                    SkinEyes = response.SkinEyes,
                    SkinFeet = response.SkinFeet,
                    SkinHair = response.SkinHair,
                    SkinHead = response.SkinHead,
                    SkinLegs = response.SkinLegs,
                    SkinTorso = response.SkinTorso,
                };

                characters.Add(characterData);

                // The screen is shown when the count is reached. A repeated reply pushes the list
                // past CharacterCount, so the screen is not shown a second time.
                if (characters.Count == response.CharacterCount)
                {
                    showCharacterSelect(new List<Character.Data>(characters));
                }
            }

            if (!NetworkManagement.IsCharacterSelected && response.CharacterCount == 0)
            {
                // With zero characters a single reply is enough, and the controller gets an empty
                // list.
                showCharacterSelect(new List<Character.Data>());
            }
        }

        /// <summary>
        /// Shows the select canvas, hides the server select and designer canvases, and destroys the
        /// login canvas instead of hiding it.
        /// </summary>
        private void showCharacterSelect(List<Character.Data> characterData)
        {
            var canvas = GameManager.CanvasManager.GetCanvas(CanvasName.CharacterSelect);

            if (canvas != null)
            {
                var controller = canvas.GetComponent<CharacterSelect.Controller>();

                controller.SetCharacters(characterData);
                GameManager.CanvasManager.ShowCanvas(CanvasName.CharacterSelect);
                GameManager.CanvasManager.HideCanvas(CanvasName.ServerSelect);
                GameManager.CanvasManager.HideCanvas(CanvasName.CharacterDesigner);
                GameObject.Destroy(GameManager.CanvasManager.GetCanvas(CanvasName.Login));
            }
            else
            {
                // If the canvas is missing, only an error is logged and every canvas stays as it
                // was.
                Debug.LogError("Can not get canvas CharacterSelect");
            }
        }
    }
}
