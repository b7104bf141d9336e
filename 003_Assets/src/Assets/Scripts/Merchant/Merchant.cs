/*
 * Handles a merchant character. Interact opens a text window titled with the merchant's username,
 * with Buy and Sell buttons. Sell closes that window and opens the player's item database in sell
 * mode, tagged with the merchant's Id. Buy registers a background awaited MerchantDataResponse and
 * sends a MerchantInteractRequest over UDP. Trade closes the interact window and opens the
 * merchant item database in buy mode with the merchant's currency. OnDestroy removes the merchant
 * from MerchantManager and the interactable objects.
 */
using System.Collections.Generic;
using UnityEngine;
using NetworkManagement;
using Server.MessageProtocol;
using MessageProtocolInterface;
using Game;
using Inventory;

namespace Merchant
{
    public class Merchant : MonoBehaviour, Game.Interactable
    {
        private Character.Controller CharacterController;
        private MerchantController MerchantController;

        /// <summary>
        /// Sell and Trade close this window, so Interact must have run before either of them.
        /// </summary>
        private UI.Window merchantInteractWindow;

        void Awake()
        {
            // Both components are taken from this same GameObject.
            this.MerchantController = this.GetComponent<MerchantController>();
            this.CharacterController = this.GetComponent<Character.Controller>();
        }

        public void Interact()
        {
            string text = Localization.Manager.GetLocalizedValue("merchant_trade_talk");

            List<UI.WindowContentActionButtonData> buttonDatas = new List<UI.WindowContentActionButtonData>();
            buttonDatas.Add(new UI.WindowContentActionButtonData { Text = Localization.Manager.GetLocalizedValue("merchant_trade_buy"), Call = delegate { Buy(); } });
            buttonDatas.Add(new UI.WindowContentActionButtonData { Text = Localization.Manager.GetLocalizedValue("merchant_trade_sell"), Call = delegate { Sell(); } });

            this.merchantInteractWindow = UI.WindowFactory.CreateTextWindow(
                title: this.CharacterController.Username,
                text: text,
                actionButtons: buttonDatas
            );
        }

        private void Sell()
        {
            this.merchantInteractWindow.CloseWindow();

            UI.WindowData windowData = new UI.WindowData
            {
                ContentType = UI.WindowContentType.Items
            };
            UI.WindowContent.ItemsContentData data = new UI.WindowContent.ItemsContentData
            {
                Title = Localization.Manager.GetLocalizedValue("inventory"),
                Items = GameManager.CurrentItemDatabase.Database,
                Mode = UI.WindowContent.ItemsContentDataMode.Sell,
                MerchantId = this.CharacterController.Id
            };

            UI.WindowFactory.CreateWindow(windowData, data);
        }

        private void Buy()
        {
            MerchantInteractRequest merchantInteractRequest = new MerchantInteractRequest
            {
                MerchantId = this.CharacterController.Id
            };

            // The response is registered before the request is sent, so it is already expected
            // when the reply arrives.
            MessageManager.AddAwatedResponse(MerchantDataResponse.TypeId, merchantInteractRequest, 0, AwatedResponseListType.Background);
            NetworkManagement.NetworkManagement.UdpSocket.Send(merchantInteractRequest);
        }

        public void Trade()
        {
            this.merchantInteractWindow.CloseWindow();

            UI.WindowData windowData = new UI.WindowData
            {
                ContentType = UI.WindowContentType.Items
            };
            // Item quantities are hidden in this buy view.
            UI.WindowContent.ItemsContentData data = new UI.WindowContent.ItemsContentData
            {
                Title = this.CharacterController.Username,
                Items = GameManager.MerchantItemDatabase.Database,
                DisplayQuantity = false,
                Mode = UI.WindowContent.ItemsContentDataMode.Buy,
                MerchantId = this.CharacterController.Id,
                Currency = this.MerchantController.Currency,
            };

            UI.WindowFactory.CreateWindow(windowData, data);
        }

        void OnDestroy()
        {
            // Removed by the same Character.Controller Id that the item windows receive as
            // MerchantId.
            MerchantManager.Merchants.Remove(this.GetComponent<Character.Controller>().Id);
            InteractableObjectManager.RemoveInteractableObject(this.gameObject);
        }
    }
}
