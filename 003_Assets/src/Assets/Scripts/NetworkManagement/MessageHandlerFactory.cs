using MessageProtocolInterface;
using Server.MessageProtocol;

namespace NetworkManagement
{
    public class MessageHandlerFactory
    {
        public IMessageHandler GetMessageHandler(IMessage message)
        {
            switch (message.GetTypeId())
            {
                case 1:
                    return new global::NetworkManagement.MessageHandler.CharacterPositionHandler();
                case 4:
                    return new global::NetworkManagement.MessageHandler.CharacterSelectionInformationResponseHandler();
                case 5:
                    return new global::NetworkManagement.MessageHandler.UserLoginResponseHandler();
                case 7:
                    return new global::NetworkManagement.MessageHandler.CharacterDataResponseHandler();
                case 9:
                    return new global::NetworkManagement.MessageHandler.ChannelDataResponseHandler();
                case 11:
                    return new global::NetworkManagement.MessageHandler.CharacterSelectResponseHandler();
                case 13:
                    return new global::NetworkManagement.MessageHandler.CharacterBalanceResponseHandler();
                case 15:
                    return new global::NetworkManagement.MessageHandler.ChatMessageHandler();
                case 16:
                    return new global::NetworkManagement.MessageHandler.CharacterLeavesHandler();
                case 17:
                    return new global::NetworkManagement.MessageHandler.CharacterEntersHandler();
                case 20:
                    return new global::NetworkManagement.MessageHandler.CharacterEquipmentResponseHandler();
                case 22:
                    return new global::NetworkManagement.MessageHandler.CharacterInventoryResponseHandler();
                case 24:
                    return new global::NetworkManagement.MessageHandler.CharacterCreateResponseHandler();
                case 26:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldCreateResponseHandler();
                case 28:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldDataResponseHandler();
                case 30:
                    return new global::NetworkManagement.MessageHandler.CharacterActionsResponseHandler();
                case 32:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaDataResponseHandler();
                case 34:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaLotDataResponseHandler();
                case 36:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaFarmAreaFieldDataResponseHandler();
                case 40:
                    return new global::NetworkManagement.MessageHandler.BuildingAreaHouseDataResponseHandler();
                case 41:
                    return new global::NetworkManagement.MessageHandler.UserDisconnectHandler();
                case 42:
                    return new global::NetworkManagement.MessageHandler.CharacterEquipmentChangeResponseHandler();
                case 44:
                    return new global::NetworkManagement.MessageHandler.ChannelWarpsResponseHandler();
                case 46:
                    return new global::NetworkManagement.MessageHandler.WarpDataResponseHandler();
                case 48:
                    return new global::NetworkManagement.MessageHandler.HouseBuildResponseHandler();
                case 50:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldRemoveResponseHandler();
                case 52:
                    return new global::NetworkManagement.MessageHandler.HouseRemoveResponseHandler();
                case 54:
                    return new global::NetworkManagement.MessageHandler.WarpRemoveResponseHandler();
                case 58:
                    return new global::NetworkManagement.MessageHandler.LotBuyResponseHandler();
                case 60:
                    return new global::NetworkManagement.MessageHandler.LotDataResponseHandler();
                case 62:
                    return new global::NetworkManagement.MessageHandler.HouseItemPlaceResponseHandler();
                case 64:
                    return new global::NetworkManagement.MessageHandler.HouseItemDataResponseHandler();
                case 66:
                    return new global::NetworkManagement.MessageHandler.HouseItemRemoveResponseHandler();
                case 67:
                    return new global::NetworkManagement.MessageHandler.InformationMessageHandler();
                case 72:
                    return new global::NetworkManagement.MessageHandler.CharacterActionAddResponseHandler();
                case 78:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldSowResponseHandler();
                case 80:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldWaterResponseHandler();
                case 82:
                    return new global::NetworkManagement.MessageHandler.FarmAreaFieldCropResponseHandler();
                case 84:
                    return new global::NetworkManagement.MessageHandler.ChannelNpcResponseHandler();
                case 88:
                    return new global::NetworkManagement.MessageHandler.MerchantDataResponseHandler();
                case 92:
                    return new global::NetworkManagement.MessageHandler.MerchantItemBuyResponseHandler();
                case 94:
                    return new global::NetworkManagement.MessageHandler.InventoryItemRemoveResponseHandler();
                case 96:
                    return new global::NetworkManagement.MessageHandler.MerchantItemsPriceResponseHandler();
                case 98:
                    return new global::NetworkManagement.MessageHandler.MerchantItemsSellResponseHandler();
                case 108:
                    return new global::NetworkManagement.MessageHandler.HouseDataResponseHandler();
                case 109:
                    return new global::NetworkManagement.MessageHandler.CharacterMoveToPositionHandler();
                case 111:
                    return new global::NetworkManagement.MessageHandler.ChannelStateResponseHandler();
                case 113:
                    return new global::NetworkManagement.MessageHandler.UserConnectResponseHandler();
                case 119:
                    return new global::NetworkManagement.MessageHandler.ServerResponseHandler();
                case 121:
                    return new global::NetworkManagement.MessageHandler.ChannelLootObjectsResponseHandler();
                case 123:
                    return new global::NetworkManagement.MessageHandler.LootResponseHandler();
                case 125:
                    return new global::NetworkManagement.MessageHandler.LootObjectDataResponseHandler();
                case 127:
                    return new global::NetworkManagement.MessageHandler.PortalCreateResponseHandler();
                case 129:
                    return new global::NetworkManagement.MessageHandler.PortalDataResponseHandler();
                case 131:
                    return new global::NetworkManagement.MessageHandler.PortalRemoveResponseHandler();
                case 135:
                    return new global::NetworkManagement.MessageHandler.LotSetHomeResponseHandler();
                case 139:
                    return new global::NetworkManagement.MessageHandler.UserRegisterResponseHandler();
                case 141:
                    return new global::NetworkManagement.MessageHandler.UserAcceptTermsAndConditionsResponseHandler();
                case 143:
                    return new global::NetworkManagement.MessageHandler.ChannelMerchantResponseHandler();
                case 145:
                    return new global::NetworkManagement.MessageHandler.GooglePlayPurchasePayloadResponseHandler();
                case 147:
                    return new global::NetworkManagement.MessageHandler.GooglePlayPurchaseKeyResponseHandler();
                default:
                    return null;
            }
        }
    }
}
