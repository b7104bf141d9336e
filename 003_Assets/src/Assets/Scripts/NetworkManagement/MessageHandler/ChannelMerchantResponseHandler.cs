/*
 * Spawns a merchant for a channel merchant response, taking its name and skins from
 * MerchantDatabase and its channel, position, facing, currency and buy percent from the message. A
 * merchant is created only when its id is not yet in MerchantManager.Merchants and its channel
 * matches GameManager.CurrentChannel, so repeated or other-channel responses do nothing. The new
 * object is built from the "Character" resource, registered, given MerchantController and Merchant
 * components, placed on the grid and added to the interactable objects.
 */
using MessageProtocolInterface;
using Game;
using Merchant;
using Server.MessageProtocol;
using UnityEngine;
using MerchantManager = Merchant.MerchantManager;

namespace NetworkManagement.MessageHandler
{
    public class ChannelMerchantResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            ChannelMerchantResponse channelMerchantResponse = (ChannelMerchantResponse)message;

            GameObject merchant = null;
            SerializableMerchant serializableMerchant =
                MerchantDatabase.GetMerchantData(channelMerchantResponse.MerchantId);

            MerchantData merchantData = new MerchantData
            {
                ChannelId = channelMerchantResponse.ChannelId,
                Id = channelMerchantResponse.MerchantId,
                Name = serializableMerchant.name,
                SkinBody = serializableMerchant.skin_body,
                SkinEyes = serializableMerchant.skin_eyes,
                SkinFeet = serializableMerchant.skin_feet,
                SkinHair = serializableMerchant.skin_hair,
                SkinHead = serializableMerchant.skin_head,
                SkinLegs = serializableMerchant.skin_legs,
                SkinTorso = serializableMerchant.skin_torso,
                ViewDirection = (Character.ViewDirection)channelMerchantResponse.ViewDirection,
                X = channelMerchantResponse.MerchantX,
                Y = channelMerchantResponse.MerchantY,
                Currency = channelMerchantResponse.Currency,
                DefaultBuyPricePercent = channelMerchantResponse.DefaultBuyPricePercent
            };

            // TryGetValue runs first, so a known id skips the channel check. Registering right
            // after Instantiate stops a later response with the same id from creating a second
            // object.
            if (!MerchantManager.Merchants.TryGetValue(merchantData.Id, out merchant) && isInChannel(merchantData.ChannelId))
            {
                merchant =
                    Object.Instantiate(Resources.Load("Character")) as GameObject;

                MerchantManager.Merchants.Add(merchantData.Id, merchant);

                Character.Controller characterController = merchant.GetComponent<Character.Controller>();
                characterController.Username = merchantData.Name;
                characterController.Id = merchantData.Id;

                MerchantController merchantController = merchant.AddComponent<MerchantController>();
                merchantController.Currency = merchantData.Currency;

                Character.CharacterBody characterBody = merchant.GetComponent<Character.CharacterBody>();
                // The merchant is drawn 5 sorting steps below CurrentCharacterOrder, which the
                // scene-load callback in ChannelDataResponseHandler takes from the Player Layer.
                characterBody.SetSpriteRendererOrderInLayer(GameManager.CurrentCharacterOrder - 5);
                characterBody.SetSpriteSheets(merchantData);
                characterBody.Init();
                // Grid coordinates become world units when multiplied by StepSize, and Y is
                // negated so higher grid rows go downward. With StepSize 0.5, grid (4, 2) becomes
                // (2, -1).
                characterBody.UpdateServerPosition(merchantData.X * GameManager.StepSize, (merchantData.Y * GameManager.StepSize) * -1,
                merchantData.ViewDirection);
                characterBody.SetViewDirection(merchantData.ViewDirection);

                merchant.AddComponent(typeof(Merchant.Merchant));

                InteractableObjectManager.AddInteractableObject(merchant);
            }
        }

        private bool isInChannel(int channelId)
        {
            return channelId == GameManager.CurrentChannel.Id;
        }
    }
}
