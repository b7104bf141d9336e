// Stand-in for the game's servers (authentication server and game server), which are not part
// of these sources. The game server's requests about building areas: lots, fields, houses and
// furniture.
using System;
using System.Collections.Generic;
using MessageProtocolInterface;
using Server.MessageProtocol;
using Server.MessageProtocol.Data;

namespace GameServer
{
    public partial class Server
    {
        private void HandleBuilding(Session session, IMessage message)
        {
            switch (message)
            {
                case BuildingAreaDataRequest request:
                    BuildingArea area = World.BuildingAreas.Find(a => a.Id == request.BuildingAreaId);
                    Send(session, new BuildingAreaDataResponse
                    {
                        BuildingAreaId = request.BuildingAreaId,
                        NorthOpen = area != null && area.NorthOpen,
                        EastOpen = area != null && area.EastOpen,
                        SouthOpen = area != null && area.SouthOpen,
                        WestOpen = area != null && area.WestOpen
                    });
                    break;
                case BuildingAreaLotDataRequest request:
                    SendLots(session, request.BuildingAreaId);
                    break;
                case BuildingAreaFarmAreaFieldDataRequest request:
                    SendFields(session, request.LotId);
                    break;
                case BuildingAreaHouseDataRequest request:
                    SendHouses(session, request.BuildingAreaId);
                    break;
                case LotBuyRequest request:
                    BuyLot(session, request.LotId);
                    break;
                case LotSetHomeRequest request:
                    Lot home = OwnLot(session, request.LotId);
                    if (home != null)
                    {
                        session.Character.HomeLotId = home.Id;
                        Send(session, new LotSetHomeResponse { LotId = home.Id });
                        // the client drops 135; 67 is what it shows
                        Send(session, new InformationMessage { MessageId = InformationMessageMessageId.LOT_HOME_SET });
                    }
                    break;
                case HouseBuildRequest request:
                    BuildHouse(session, request.LotId);
                    break;
                case HouseRemoveRequest request:
                    House removed = World.FindHouse(request.HouseId);
                    if (removed != null && removed.CharacterId == session.Character.Id)
                    {
                        RemoveHouse(removed);
                    }
                    break;
                case FarmAreaFieldCreateRequest request:
                    CreateField(session, request);
                    break;
                case FarmAreaFieldSowRequest request:
                    SowField(session, request);
                    break;
                case FarmAreaFieldWaterRequest request:
                    FarmField watered = OwnField(session, request.LotId, request.FarmAreaX, request.FarmAreaY);
                    bool canWater = watered != null && watered.PlantType == World.PlantTypeSeeds;
                    if (canWater)
                    {
                        watered.PlantType = World.PlantTypeWater;
                        watered.GrowsAt = DateTime.Now.AddMilliseconds(GrowMilliseconds);
                        BroadcastField(watered, false, session);
                    }
                    Send(session, new FarmAreaFieldWaterResponse
                    {
                        LotId = request.LotId,
                        FarmAreaX = request.FarmAreaX,
                        FarmAreaY = request.FarmAreaY,
                        ErrorCode = canWater ? 0 : 1,
                        Success = canWater
                    });
                    break;
                case FarmAreaFieldCropRequest request:
                    CropField(session, request);
                    break;
                case HouseDataRequest request:
                    House house = World.FindHouse(request.HouseId);
                    HouseDataResponse data = new HouseDataResponse { HouseId = request.HouseId, Success = house != null };
                    if (house != null)
                    {
                        data.LotId = house.LotId;
                        data.HouseX = house.X;
                        data.HouseY = house.Y;
                        data.HouseInnerWidth = house.InnerWidth;
                        data.HouseInnerHeight = house.InnerHeight;
                        data.CharacterId = house.CharacterId;
                    }
                    Send(session, data);
                    break;
                case HouseItemsRequest request:
                    SendHouseItems(session, request.HouseId);
                    break;
                case HouseItemPlaceRequest request:
                    PlaceHouseItem(session, request);
                    break;
                case HouseItemRemoveRequest request:
                    RemoveHouseItem(session, request);
                    break;
            }
        }

        private Lot OwnLot(Session session, int lotId)
        {
            Lot lot = World.FindLot(lotId);
            return lot != null && lot.CharacterId == session.Character.Id ? lot : null;
        }

        private FarmField OwnField(Session session, int lotId, int x, int y)
        {
            return OwnLot(session, lotId) != null ? World.FindField(lotId, x, y) : null;
        }

        private LotDataResponse LotData(Lot lot)
        {
            return new LotDataResponse
            {
                LotId = lot.Id,
                BuildingAreaId = lot.BuildingAreaId,
                CharacterId = lot.CharacterId,
                LotX = lot.X,
                LotY = lot.Y,
                LotWidth = lot.Width,
                LotHeight = lot.Height,
                LotPrice = lot.Price,
                LotIsForSale = lot.IsForSale,
                LotHousePrice = lot.HousePrice
            };
        }

        private void SendLots(Session session, int buildingAreaId)
        {
            List<Lot> lots = World.Lots.FindAll(l => l.BuildingAreaId == buildingAreaId);
            Guid transmissionId = Guid.NewGuid();
            if (lots.Count == 0)
            {
                Send(session, new BuildingAreaLotDataResponse { LotCount = 0, BuildingAreaId = buildingAreaId, TransmissionId = transmissionId });
            }
            foreach (Lot lot in lots)
            {
                Send(session, new BuildingAreaLotDataResponse
                {
                    LotCount = lots.Count,
                    LotId = lot.Id,
                    BuildingAreaId = lot.BuildingAreaId,
                    CharacterId = lot.CharacterId,
                    LotX = lot.X,
                    LotY = lot.Y,
                    LotWidth = lot.Width,
                    LotHeight = lot.Height,
                    LotPrice = lot.Price,
                    LotIsForSale = lot.IsForSale,
                    LotHousePrice = lot.HousePrice,
                    TransmissionId = transmissionId
                });
            }
        }

        private void SendFields(Session session, int lotId)
        {
            List<FarmField> fields = World.FarmFields.FindAll(f => f.LotId == lotId);
            Guid transmissionId = Guid.NewGuid();
            if (fields.Count == 0)
            {
                Send(session, new BuildingAreaFarmAreaFieldDataResponse { FarmAreaFieldCount = 0, LotId = lotId, TransmissionId = transmissionId });
            }
            foreach (FarmField field in fields)
            {
                Send(session, new BuildingAreaFarmAreaFieldDataResponse
                {
                    FarmAreaFieldCount = fields.Count,
                    LotId = field.LotId,
                    FarmAreaFieldX = field.X,
                    FarmAreaFieldY = field.Y,
                    PlantId = field.PlantId,
                    PlantType = field.PlantType,
                    TransmissionId = transmissionId
                });
            }
        }

        private void SendHouses(Session session, int buildingAreaId)
        {
            List<House> houses = World.Houses.FindAll(h => World.FindLot(h.LotId).BuildingAreaId == buildingAreaId);
            Guid transmissionId = Guid.NewGuid();
            if (houses.Count == 0)
            {
                Send(session, new BuildingAreaHouseDataResponse { HouseCount = 0, TransmissionId = transmissionId });
            }
            foreach (House house in houses)
            {
                Send(session, new BuildingAreaHouseDataResponse
                {
                    HouseCount = houses.Count,
                    HouseId = house.Id,
                    LotId = house.LotId,
                    HouseX = house.X,
                    HouseY = house.Y,
                    TransmissionId = transmissionId
                });
            }
        }

        private void BuyLot(Session session, int lotId)
        {
            Character character = session.Character;
            Lot lot = World.FindLot(lotId);
            LotBuyResponse response = new LotBuyResponse { LotId = lotId };
            if (lot == null || !lot.IsForSale)
            {
                response.ErrorCode = (int)InformationMessageMessageId.LOT_NOT_FOR_SALE;
            }
            else if (character.Gold < lot.Price)
            {
                response.ErrorCode = (int)InformationMessageMessageId.NOT_ENOUGH_GOLD;
            }
            else
            {
                character.Gold -= lot.Price;
                lot.CharacterId = character.Id;
                lot.IsForSale = false;
                response.Success = true;
            }
            Send(session, response);
            if (response.Success)
            {
                Broadcast(World.BuildingAreaChannel(lot.BuildingAreaId).Id, LotData(lot), null);
            }
            else
            {
                Send(session, new InformationMessage { MessageId = (InformationMessageMessageId)response.ErrorCode });
            }
        }

        private void BuildHouse(Session session, int lotId)
        {
            Character character = session.Character;
            Lot lot = OwnLot(session, lotId);
            if (lot == null)
            {
                return;
            }
            if (World.Houses.Exists(h => h.LotId == lot.Id))
            {
                Send(session, new InformationMessage { MessageId = InformationMessageMessageId.LOT_HOUSE_ALREADY_BUILT });
                return;
            }
            if (character.Gold < lot.HousePrice)
            {
                Send(session, new InformationMessage { MessageId = InformationMessageMessageId.NOT_ENOUGH_GOLD });
                return;
            }
            character.Gold -= lot.HousePrice;
            int areaChannelId = World.BuildingAreaChannel(lot.BuildingAreaId).Id;
            House house = new House
            {
                Id = World.NextHouseId++,
                LotId = lot.Id,
                X = 1,
                Y = 1,
                InnerWidth = World.HouseInnerWidth,
                InnerHeight = World.HouseInnerHeight,
                CharacterId = character.Id
            };
            house.ChannelId = 100 + house.Id;
            World.Houses.Add(house);
            World.Channels.Add(new Channel { Id = house.ChannelId, Name = "house " + house.Id, ChannelTypeId = World.ChannelTypeHouse, ReferenceId = house.Id });
            Warp door = new Warp
            {
                Id = 1000 + house.Id,
                ChannelId = areaChannelId,
                X = lot.X + 3,
                Y = lot.Y + 6,
                SizeX = World.StepSize,
                SizeY = World.StepSize,
                TargetChannelId = house.ChannelId,
                TargetX = 3,
                TargetY = 4
            };
            World.Warps.Add(door);
            World.Warps.Add(new Warp
            {
                Id = 2000 + house.Id,
                ChannelId = house.ChannelId,
                X = 3,
                Y = 6,
                SizeX = World.StepSize,
                SizeY = World.StepSize,
                TargetChannelId = areaChannelId,
                TargetX = lot.X + 3,
                TargetY = lot.Y + 8
            });
            Broadcast(areaChannelId, new HouseBuildResponse { HouseId = house.Id, LotId = lot.Id, HouseX = house.X, HouseY = house.Y }, null);
            Broadcast(areaChannelId, WarpData(door), null);
        }

        private void RemoveHouse(House house)
        {
            Lot lot = World.FindLot(house.LotId);
            int areaChannelId = World.BuildingAreaChannel(lot.BuildingAreaId).Id;
            Channel area = World.FindChannel(areaChannelId);
            // whoever is inside goes out through the door; who is away finds the town next time
            foreach (Session inside in World.Sessions.FindAll(s => s.InWorld && s.Character.ChannelId == house.ChannelId))
            {
                MoveCharacter(inside, area, World.WorldX(lot.X + 3), World.WorldY(lot.Y + 8));
            }
            // the furniture goes back to the owner as far as the inventory has room
            Character owner = World.Characters.Find(c => c.Id == house.CharacterId);
            foreach (HouseItem item in house.Items)
            {
                World.GiveItem(owner, item.ItemId, 1);
            }
            World.Houses.Remove(house);
            World.Channels.RemoveAll(c => c.Id == house.ChannelId);
            World.Warps.RemoveAll(w => w.Id == 2000 + house.Id);
            World.Warps.RemoveAll(w => w.Id == 1000 + house.Id);
            World.Portals.RemoveAll(p => p.ChannelId == house.ChannelId);
            Broadcast(areaChannelId, new HouseRemoveResponse { HouseId = house.Id }, null);
            Broadcast(areaChannelId, new WarpRemoveResponse { WarpId = 1000 + house.Id }, null);
        }

        // 28 to the players of the field's building area (but the one who caused it).
        private void BroadcastField(FarmField field, bool crop, Session except)
        {
            Lot lot = World.FindLot(field.LotId);
            Broadcast(World.BuildingAreaChannel(lot.BuildingAreaId).Id, new FarmAreaFieldDataResponse
            {
                LotId = field.LotId,
                FarmAreaFieldX = field.X,
                FarmAreaFieldY = field.Y,
                PlantId = field.PlantId,
                PlantType = field.PlantType,
                Crop = crop
            }, except);
        }

        private void CreateField(Session session, FarmAreaFieldCreateRequest request)
        {
            Lot lot = OwnLot(session, request.LotId);
            int x = request.FarmAreaX;
            int y = request.FarmAreaY;
            bool success = lot != null
                && x >= 1 && x <= lot.Width && y >= 1 && y <= lot.Height
                && World.FindField(lot.Id, x, y) == null
                // the client keeps fields off the house footprint
                && !(World.Houses.Exists(h => h.LotId == lot.Id) && x <= 6 && y < 6);
            if (success)
            {
                FarmField field = new FarmField { LotId = lot.Id, X = x, Y = y, PlantType = World.PlantTypeBlank };
                World.FarmFields.Add(field);
                BroadcastField(field, false, session);
            }
            Send(session, new FarmAreaFieldCreateResponse { LotId = request.LotId, FarmAreaX = x, FarmAreaY = y, Success = success });
        }

        private void SowField(Session session, FarmAreaFieldSowRequest request)
        {
            FarmField field = OwnField(session, request.LotId, request.FarmAreaX, request.FarmAreaY);
            ItemInfo seed;
            bool success = field != null && field.PlantType == World.PlantTypeBlank
                && World.Items.TryGetValue(request.ItemId, out seed) && seed.PlantId > 0
                && World.TakeItem(session.Character, request.ItemId);
            if (success)
            {
                field.PlantId = World.Items[request.ItemId].PlantId;
                field.PlantType = World.PlantTypeSeeds;
                BroadcastField(field, false, session);
            }
            Send(session, new FarmAreaFieldSowResponse
            {
                LotId = request.LotId,
                FarmAreaX = request.FarmAreaX,
                FarmAreaY = request.FarmAreaY,
                Success = success,
                ErrorCode = success ? 0 : 1
            });
        }

        private void CropField(Session session, FarmAreaFieldCropRequest request)
        {
            FarmField field = OwnField(session, request.LotId, request.FarmAreaX, request.FarmAreaY);
            bool grown = field != null && field.PlantType == World.PlantTypeGrown;
            int itemId = grown ? World.PlantItems[field.PlantId] : 0;
            bool success = grown && World.GiveItem(session.Character, itemId, 1);
            if (grown && !success)
            {
                Send(session, new InformationMessage { MessageId = InformationMessageMessageId.INVENTORY_FULL });
            }
            if (success)
            {
                World.FarmFields.Remove(field);
                BroadcastField(field, true, session);
            }
            Send(session, new FarmAreaFieldCropResponse
            {
                LotId = request.LotId,
                FarmAreaX = request.FarmAreaX,
                FarmAreaY = request.FarmAreaY,
                ErrorCode = success ? 0 : 1,
                Success = success
            });
        }

        private HouseItemDataResponse HouseItemData(House house, HouseItem item, int count, HouseItemDataResponse.Mode mode, Guid transmissionId)
        {
            return new HouseItemDataResponse
            {
                HouseId = house.Id,
                ItemId = item.ItemId,
                HouseItemX = item.X,
                HouseItemY = item.Y,
                HouseItemCount = count,
                DataResponseMode = mode,
                HouseItemWidth = item.Width,
                HouseItemHeight = item.Height,
                TransmissionId = transmissionId
            };
        }

        private void SendHouseItems(Session session, int houseId)
        {
            House house = World.FindHouse(houseId);
            Guid transmissionId = Guid.NewGuid();
            if (house == null || house.Items.Count == 0)
            {
                Send(session, new HouseItemDataResponse { HouseId = houseId, HouseItemCount = 0, TransmissionId = transmissionId });
                return;
            }
            foreach (HouseItem item in house.Items)
            {
                Send(session, HouseItemData(house, item, house.Items.Count, HouseItemDataResponse.Mode.AllData, transmissionId));
            }
        }

        private void PlaceHouseItem(Session session, HouseItemPlaceRequest request)
        {
            House house = World.FindHouse(request.HouseId);
            int x = request.HouseItemX;
            int y = request.HouseItemY;
            ItemInfo item;
            bool success = house != null && house.CharacterId == session.Character.Id
                && World.Items.TryGetValue(request.ItemId, out item) && item.IsFurniture
                && x >= 0 && x < house.InnerWidth && y >= 0 && y < house.InnerHeight
                && !house.Items.Exists(i => i.X == x && i.Y == y)
                && World.TakeItem(session.Character, request.ItemId);
            Send(session, new HouseItemPlaceResponse { HouseItemX = x, HouseItemY = y, ErrorCode = success ? 0 : 1, Success = success });
            if (success)
            {
                HouseItem placed = new HouseItem { ItemId = request.ItemId, X = x, Y = y };
                house.Items.Add(placed);
                Broadcast(house.ChannelId, HouseItemData(house, placed, house.Items.Count, HouseItemDataResponse.Mode.SingleData, Guid.NewGuid()), session);
            }
        }

        private void RemoveHouseItem(Session session, HouseItemRemoveRequest request)
        {
            Channel channel = World.FindChannel(session.Character.ChannelId);
            House house = channel != null && channel.ChannelTypeId == World.ChannelTypeHouse ? World.FindHouse(channel.ReferenceId) : null;
            HouseItem item = house != null ? house.Items.Find(i => i.X == request.HouseItemX && i.Y == request.HouseItemY) : null;
            bool success = item != null && house.CharacterId == session.Character.Id && World.GiveItem(session.Character, item.ItemId, 1);
            HouseItemRemoveResponse response = new HouseItemRemoveResponse
            {
                HouseItemX = request.HouseItemX,
                HouseItemY = request.HouseItemY,
                ErrorCode = success ? 0 : 1,
                Success = success
            };
            Send(session, response);
            if (success)
            {
                house.Items.Remove(item);
                Broadcast(house.ChannelId, response, session);
            }
        }
    }
}
