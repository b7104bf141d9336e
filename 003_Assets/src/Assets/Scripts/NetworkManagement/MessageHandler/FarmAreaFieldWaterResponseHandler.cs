/*
 * Receives a watering reply and only casts it to FarmAreaFieldWaterResponse; no scene object,
 * inventory or server request is affected.
 */
using Server.MessageProtocol;
using MessageProtocolInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game;
using Warp;
using UnityEngine.U2D.Animation;
using Audio;
using Character;
using BuildingArea;

namespace NetworkManagement.MessageHandler
{
    public class FarmAreaFieldWaterResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (FarmAreaFieldWaterResponse)message;
        }
    }
}
