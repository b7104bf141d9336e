/*
 * On a successful selection, records the character id in GameManager and requests that character's
 * data with IsDataLive false. A failed selection is ignored.
 */
using System.Linq;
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
    public class CharacterSelectResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (CharacterSelectResponse)message;

            // If we received a positive reply from the server about selecting a character
            // request the actual data
            if (response.Success)
            {
                // Set before the data request, so CharacterDataResponseHandler can match the
                // reply's id against CurrentCharacterId and treat it as the local character.
                GameManager.CurrentCharacterId = response.CharacterId;
                var characterDataRequest = new CharacterDataRequest();
                characterDataRequest.CharacterId = response.CharacterId;
                characterDataRequest.IsDataLive = false;
                NetworkManagement.UdpSocket.Send(characterDataRequest);
            }
        }
    }
}
