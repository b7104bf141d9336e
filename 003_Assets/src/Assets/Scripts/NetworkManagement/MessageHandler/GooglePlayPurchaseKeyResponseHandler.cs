/*
 * Completes a purchase once the server accepts its key. The order is removed from the purchase
 * manager's pending purchases, a character balance request is sent, and the received sound plays.
 * Any other error value is only logged.
 */
using System;
using System.Collections.Generic;
using Authentication.AuthenticationMessageProtocol;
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
    public class GooglePlayPurchaseKeyResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (GooglePlayPurchaseKeyResponse)message;
            Debug.Log(string.Format($"CASTE: GooglePlayPurchaseKeyResponseHandler {response.Error}"));

            if(response.Error == Authentication.AuthenticationMessageProtocol.Error.GooglePlayPurchaseKeyResponseError.NO_ERROR)
            {
                // Once the order id is removed here, a later payload reply for the same order no
                // longer finds a key to send.
                GameManager.IAPPurchaseManager.Purchases.Remove(response.OrderId);

                //send a new character balance request to the server
                var characterBalanceRequest = new Server.MessageProtocol.CharacterBalanceRequest();
                NetworkManagement.UdpSocket.Send(characterBalanceRequest);

                var audioManager = UnityEngine.Object.FindObjectOfType<AudioManager>();
                // The audio manager is found by type on each call, and an AudioManager must exist
                // in the scene.
                audioManager.Play("RubiesReceived");
            }
        }
    }
}
