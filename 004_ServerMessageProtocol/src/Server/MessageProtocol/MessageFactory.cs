/*
 * Turns a numeric message type id into a new, empty message object of the matching class, so a
 * receiver can pick the class from the id and then let that object fill its own fields. Each case
 * compares against a class's TypeId constant, and any id without a case yields an UnknownMessage,
 * whose type id is 0 and whose ParseDataStream does nothing.
 */
namespace Server.MessageProtocol
{
    public static class MessageFactory
    {
        /// <summary>
        /// Returns a fresh instance on every call, so parsed fields never carry over between
        /// messages. The object holds only default field values until its ParseDataStream runs; the
        /// parse methods here skip the first four bytes, where the type id sits, and read their
        /// fields from offset 4.
        /// </summary>
        public static MessageProtocolInterface.IMessage GetMessage(int messageTypeId)
        {
            // Case labels must be compile-time constants, which is why each TypeId is a const; two
            // listed classes sharing one id value would stop this switch from compiling, so a new
            // message type needs an unused id and its own case here before it can be decoded.
            switch (messageTypeId)
            {
                case CharacterPosition.TypeId:
                    return new CharacterPosition();
                case CharacterSelectionInformationResponse.TypeId:
                    return new CharacterSelectionInformationResponse();
                case CharacterDataResponse.TypeId:
                    return new CharacterDataResponse();
                case ChannelDataResponse.TypeId:
                    return new ChannelDataResponse();
                case CharacterSelectResponse.TypeId:
                    return new CharacterSelectResponse();
                case CharacterBalanceResponse.TypeId:
                    return new CharacterBalanceResponse();
                // Ping's id is 14 and its parse does nothing, so every stream starting with 14
                // decodes to the same empty object.
                case Ping.TypeId:
                    return new Ping();
                case ChatMessage.TypeId:
                    return new ChatMessage();
                case CharacterLeaves.TypeId:
                    return new CharacterLeaves();
                case CharacterEnters.TypeId:
                    return new CharacterEnters();
                case CharacterEquipmentChangeResponse.TypeId:
                    return new CharacterEquipmentChangeResponse();
                case CharacterEquipmentResponse.TypeId:
                    return new CharacterEquipmentResponse();
                case CharacterInventoryResponse.TypeId:
                    return new CharacterInventoryResponse();
                case CharacterCreateResponse.TypeId:
                    return new CharacterCreateResponse();
                case FarmAreaFieldCreateResponse.TypeId:
                    return new FarmAreaFieldCreateResponse();
                // An id of 28 selects FarmAreaFieldDataResponse, whose parse then needs a stream
                // of at least 25 bytes.
                case FarmAreaFieldDataResponse.TypeId:
                    return new FarmAreaFieldDataResponse();
                case CharacterActionsResponse.TypeId:
                    return new CharacterActionsResponse();
                case BuildingAreaDataResponse.TypeId:
                    return new BuildingAreaDataResponse();
                case BuildingAreaLotDataResponse.TypeId:
                    return new BuildingAreaLotDataResponse();
                case BuildingAreaFarmAreaFieldDataResponse.TypeId:
                    return new BuildingAreaFarmAreaFieldDataResponse();
                case BuildingAreaHouseDataResponse.TypeId:
                    return new BuildingAreaHouseDataResponse();
                case ChannelWarpsResponse.TypeId:
                    return new ChannelWarpsResponse();
                case WarpDataResponse.TypeId:
                    return new WarpDataResponse();
                case HouseBuildResponse.TypeId:
                    return new HouseBuildResponse();
                case FarmAreaFieldRemoveResponse.TypeId:
                    return new FarmAreaFieldRemoveResponse();
                case HouseRemoveResponse.TypeId:
                    return new HouseRemoveResponse();
                case WarpRemoveResponse.TypeId:
                    return new WarpRemoveResponse();
                case CharacterActionSelectSlotResponse.TypeId:
                    return new CharacterActionSelectSlotResponse();
                // LotBuyResponse and LotDataResponse decode here, but the request classes
                // LotBuyRequest and LotDataRequest have no case of their own in this switch.
                case LotBuyResponse.TypeId:
                    return new LotBuyResponse();
                case LotDataResponse.TypeId:
                    return new LotDataResponse();
                case HouseItemPlaceResponse.TypeId:
                    return new HouseItemPlaceResponse();
                case HouseItemRemoveResponse.TypeId:
                    return new HouseItemRemoveResponse();
                case InformationMessage.TypeId:
                    return new InformationMessage();
                case HouseItemDataResponse.TypeId:
                    return new HouseItemDataResponse();
                case CharacterActionRemoveResponse.TypeId:
                    return new CharacterActionRemoveResponse();
                case CharacterActionAddResponse.TypeId:
                    return new CharacterActionAddResponse();
                case InventoryItemMoveResponse.TypeId:
                    return new InventoryItemMoveResponse();
                case EquipmentRemoveResponse.TypeId:
                    return new EquipmentRemoveResponse();
                case FarmAreaFieldSowResponse.TypeId:
                    return new FarmAreaFieldSowResponse();
                case FarmAreaFieldWaterResponse.TypeId:
                    return new FarmAreaFieldWaterResponse();
                case FarmAreaFieldCropResponse.TypeId:
                    return new FarmAreaFieldCropResponse();
                case ChannelNpcResponse.TypeId:
                    return new ChannelNpcResponse();
                case ChannelMerchantResponse.TypeId:
                    return new ChannelMerchantResponse();
                // The merchant and inventory replies with ids 88, 92, 94, 96 and 98 each have a
                // case in this stretch, while MerchantInteractRequest, MerchantItemBuyRequest,
                // MerchantItemPriceRequest and MerchantItemSellRequest are not listed.
                case MerchantDataResponse.TypeId:
                    return new MerchantDataResponse();
                case MerchantItemBuyResponse.TypeId:
                    return new MerchantItemBuyResponse();
                case InventoryItemRemoveResponse.TypeId:
                    return new InventoryItemRemoveResponse();
                case MerchantItemPriceResponse.TypeId:
                    return new MerchantItemPriceResponse();
                case MerchantItemSellResponse.TypeId:
                    return new MerchantItemSellResponse();
                case HouseDataResponse.TypeId:
                    return new HouseDataResponse();
                case CharacterMoveToPosition.TypeId:
                    return new CharacterMoveToPosition();
                case ChannelStateResponse.TypeId:
                    return new ChannelStateResponse();
                case UserConnectResponse.TypeId:
                    return new UserConnectResponse();
                case ChannelLootObjectsResponse.TypeId:
                    return new ChannelLootObjectsResponse();
                case LootResponse.TypeId:
                    return new LootResponse();
                case LootObjectDataResponse.TypeId:
                    return new LootObjectDataResponse();
                // Portal classes are listed for both their requests and their responses, unlike
                // LotBuyRequest or MerchantItemBuyRequest.
                case PortalCreateRequest.TypeId:
                    return new PortalCreateRequest();
                case PortalCreateResponse.TypeId:
                    return new PortalCreateResponse();
                case PortalDataRequest.TypeId:
                    return new PortalDataRequest();
                case PortalDataResponse.TypeId:
                    return new PortalDataResponse();
                case PortalRemoveRequest.TypeId:
                    return new PortalRemoveRequest();
                case PortalRemoveResponse.TypeId:
                    return new PortalRemoveResponse();
                case LotSetHomeResponse.TypeId:
                    return new LotSetHomeResponse();
                case PortalEnterRequest.TypeId:
                    return new PortalEnterRequest();
                case PortalEnterResponse.TypeId:
                    return new PortalEnterResponse();

                // Cases that parse empty data streams
                case UserDisconnect.TypeId:
                    // UserDisconnect has id 41 and no fields, so nothing past the type id is read.
                    return new UserDisconnect();

                // Any id that matches no case lands here, so this method never returns null; a
                // caller spots an unrecognised id by the returned type id of 0.
                default:
                    return new UnknownMessage();
            }
        }
    }
}
