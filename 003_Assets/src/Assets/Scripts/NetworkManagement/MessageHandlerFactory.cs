/*
 * Maps an incoming message to the handler that processes it by switching on the message's numeric
 * type id. Every call allocates a new handler, so no handler instance is reused between messages.
 * A type id with no case yields null. Message types from Server.MessageProtocol and
 * Authentication.AuthenticationMessageProtocol share this one switch, so their ids share one value
 * space here.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement
{
    public class MessageHandlerFactory
    {
        /// <summary>
        /// A switch needs each TypeId to be a compile-time constant, and the compiler rejects two
        /// labels with the same value. A new message type therefore needs an id distinct from every
        /// other id listed here, whichever protocol namespace it comes from.
        /// </summary>
        public IMessageHandler GetMessageHandler(IMessage message)
        {
            switch (message.GetTypeId())
            {
                // Character position, selection information, login, character data, channel data
                // and character selection replies.
                case CharacterPosition.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterPositionHandler();
                case CharacterSelectionInformationResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterSelectionInformationResponseHandler();
                // The login reply comes from the authentication protocol. It is one of the
                // response types that MessageManager disconnects on if it never arrives.
                case Authentication.AuthenticationMessageProtocol.UserLoginResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.UserLoginResponseHandler();
                case CharacterDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterDataResponseHandler();
                case ChannelDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChannelDataResponseHandler();
                // CharacterSelectResponse is also in MessageManager's disconnect-on-fail list, as
                // are CharacterCreateResponse and UserConnectResponse below. Its handler is only
                // reached if the reply arrives before the retries run out.
                case CharacterSelectResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterSelectResponseHandler();
                case CharacterBalanceResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterBalanceResponseHandler();
                // Chat messages and notices that a character enters or leaves.
                case ChatMessage.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChatMessageHandler();
                case CharacterLeaves.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterLeavesHandler();
                case CharacterEnters.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterEntersHandler();
                case CharacterEquipmentResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterEquipmentResponseHandler();
                case CharacterInventoryResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterInventoryResponseHandler();
                case CharacterCreateResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterCreateResponseHandler();
                // Farm field creation and data replies; sowing, watering and cropping replies are
                // routed further down.
                case FarmAreaFieldCreateResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldCreateResponseHandler();
                case FarmAreaFieldDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldDataResponseHandler();
                case CharacterActionsResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterActionsResponseHandler();
                // Building-area data comes in four kinds, each with its own handler: area, lot,
                // farm field and house.
                case BuildingAreaDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaDataResponseHandler();
                case BuildingAreaLotDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaLotDataResponseHandler();
                case BuildingAreaFarmAreaFieldDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaFarmAreaFieldDataResponseHandler();
                case BuildingAreaHouseDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaHouseDataResponseHandler();
                // UserDisconnect is not named as a response, yet it is routed through the same
                // switch as the replies.
                case UserDisconnect.TypeId:
                    return new global::NetworkManagement.MessageHandler.UserDisconnectHandler();
                case CharacterEquipmentChangeResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterEquipmentChangeResponseHandler();
                // Warp, house and lot replies: channel warp lists, warp data, building and
                // removing houses, removing fields and warps, buying lots and lot data.
                case ChannelWarpsResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChannelWarpsResponseHandler();
                case WarpDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.WarpDataResponseHandler();
                case HouseBuildResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.HouseBuildResponseHandler();
                case FarmAreaFieldRemoveResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldRemoveResponseHandler();
                case HouseRemoveResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.HouseRemoveResponseHandler();
                case WarpRemoveResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.WarpRemoveResponseHandler();
                case LotBuyResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.LotBuyResponseHandler();
                case LotDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.LotDataResponseHandler();
                // House item placement, data and removal replies.
                case HouseItemPlaceResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.HouseItemPlaceResponseHandler();
                case HouseItemDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.HouseItemDataResponseHandler();
                case HouseItemRemoveResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.HouseItemRemoveResponseHandler();
                case InformationMessage.TypeId:
                    return new global::NetworkManagement.MessageHandler.InformationMessageHandler();
                case CharacterActionAddResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterActionAddResponseHandler();
                case FarmAreaFieldSowResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldSowResponseHandler();
                case FarmAreaFieldWaterResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldWaterResponseHandler();
                case FarmAreaFieldCropResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldCropResponseHandler();
                // NPC and merchant replies for the channel, then merchant buying, inventory
                // removal, pricing and selling.
                case ChannelNpcResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChannelNpcResponseHandler();
                case MerchantDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.MerchantDataResponseHandler();
                case MerchantItemBuyResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.MerchantItemBuyResponseHandler();
                case InventoryItemRemoveResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.InventoryItemRemoveResponseHandler();
                // MerchantItemPriceResponse and MerchantItemSellResponse map to handlers spelled
                // with a plural Items, so a search by message name alone will not find them.
                case MerchantItemPriceResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.MerchantItemsPriceResponseHandler();
                case MerchantItemSellResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.MerchantItemsSellResponseHandler();
                case HouseDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.HouseDataResponseHandler();
                // CharacterMoveToPosition has its own handler, separate from the CharacterPosition
                // case at the top.
                case CharacterMoveToPosition.TypeId:
                    return new global::NetworkManagement.MessageHandler.CharacterMoveToPositionHandler();
                case ChannelStateResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChannelStateResponseHandler();
                case UserConnectResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.UserConnectResponseHandler();
                // This server reply comes from the authentication protocol but shares the switch
                // with game-server messages.
                case Authentication.AuthenticationMessageProtocol.ServerResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ServerResponseHandler();
                // Loot objects in the channel, loot results and loot object data.
                case ChannelLootObjectsResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChannelLootObjectsResponseHandler();
                case LootResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.LootResponseHandler();
                case LootObjectDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.LootObjectDataResponseHandler();
                // Portal creation, data and removal. PortalDataResponse is also the record type
                // that PortalController stores and renders.
                case PortalCreateResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.PortalCreateResponseHandler();
                case PortalDataResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.PortalDataResponseHandler();
                case PortalRemoveResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.PortalRemoveResponseHandler();
                case LotSetHomeResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.LotSetHomeResponseHandler();
                // Registration, terms acceptance and the two Google Play purchase replies all come
                // from the authentication protocol.
                case Authentication.AuthenticationMessageProtocol.UserRegisterResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.UserRegisterResponseHandler();
                case Authentication.AuthenticationMessageProtocol.UserAcceptTermsAndConditionsResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.UserAcceptTermsAndConditionsResponseHandler();
                case ChannelMerchantResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.ChannelMerchantResponseHandler();
                case Authentication.AuthenticationMessageProtocol.GooglePlayPurchasePayloadResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.GooglePlayPurchasePayloadResponseHandler();
                case Authentication.AuthenticationMessageProtocol.GooglePlayPurchaseKeyResponse.TypeId:
                    return new global::NetworkManagement.MessageHandler.GooglePlayPurchaseKeyResponseHandler();
                // Any other type id returns null, so callers must check before calling Execute.
                // Adding a message type means adding a case here.
                default:
                    return null;
            }
        }
    }
}
