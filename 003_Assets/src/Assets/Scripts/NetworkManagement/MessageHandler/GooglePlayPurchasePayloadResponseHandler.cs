/*
 * Handles the second step of the purchase exchange. When the server accepts a payload without
 * error and the order id is among the pending purchases, the stored key for that order is sent in
 * a key request. That request's GooglePlayPurchaseKeyResponse is registered with MessageManager.
 * Each call logs the error, the order id and all pending order ids.
 */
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
    public class GooglePlayPurchasePayloadResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            var response = (GooglePlayPurchasePayloadResponse)message;
            Debug.Log(string.Format($"CASTE: GooglePlayPurchasePayloadResponseHandler {response.Error}"));
            Debug.Log(string.Format($"CASTE: Order ID {response.OrderId}"));
            foreach (var orderId in GameManager.IAPPurchaseManager.Purchases.Keys)
            {
                Debug.Log(string.Format($"CASTE: Order IDs available {orderId}"));
            }
            

            if (response.Error == Authentication.AuthenticationMessageProtocol.Error.GooglePlayPurchasePayloadResponseError.NO_ERROR)
            {
                // Orders that are not in Purchases, such as those already removed by the key
                // handler, are skipped without any action.
                if (GameManager.IAPPurchaseManager.Purchases.TryGetValue(response.OrderId, out var purchase))
                {
                    Debug.Log(string.Format($"CASTE: Found purchase order"));

                    var googlePlayPurchaseKeyRequest = new GooglePlayPurchaseKeyRequest()
                    {
                        OrderId = response.OrderId,
                        Key = purchase.Key
                    };

                    Debug.Log(string.Format($"CASTE: Sending key request"));
                    Debug.Log(string.Format($"CASTE: {googlePlayPurchaseKeyRequest.OrderId}"));

                    NetworkManagement.UdpSocket.Send(googlePlayPurchaseKeyRequest);
                    // Registers the key request with MessageManager under the response type id
                    // cast to int, and sets the expected count to one.
                    MessageManager.AddAwatedResponse((int)GooglePlayPurchaseKeyResponse.TypeId, googlePlayPurchaseKeyRequest);
                    MessageManager.SetAwatedResponseExpectedCount((int)GooglePlayPurchaseKeyResponse.TypeId, 1);
                }
            }
        }
    }
}
