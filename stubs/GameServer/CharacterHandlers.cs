// Stand-in for the game's servers (authentication server and game server), which are not part
// of these sources. The game server's requests of a selected character: channels, other players,
// chat, inventory, action bar, equipment, merchants, loot and portals.
using System;
using System.Collections.Generic;
using MessageProtocolInterface;
using Server.MessageProtocol;
using Server.MessageProtocol.Data;
using Server.MessageProtocol.Error;

namespace GameServer
{
    public partial class Server
    {
        private void HandleCharacter(Session session, IMessage message)
        {
            Character character = session.Character;
            switch (message)
            {
                case CharacterDataRequest request:
                    SendCharacterData(session, request.CharacterId);
                    break;
                case ChannelDataRequest request:
                    EnterChannel(session, request.ChannelId);
                    break;
                case CharacterBalanceRequest request:
                    Send(session, new CharacterBalanceResponse { CharacterBalance = character.Gold, CharacterRubies = character.Rubies });
                    break;
                case CharacterInventoryRequest request:
                    SendInventory(session);
                    break;
                case CharacterActionsRequest request:
                    SendActions(session);
                    break;
                case CharacterEquipmentRequest request:
                    SendEquipment(session);
                    break;
                case CharacterActionAddRequest request:
                    AddAction(session, request);
                    break;
                case InventoryItemRemoveRequest request:
                    RemoveInventoryEntry(session, request);
                    break;
                case CharacterEquipmentAddItemRequest request:
                    Equip(session, request.ItemId);
                    break;
                case EquipmentRemoveRequest request:
                    Unequip(session, request.Slot);
                    Send(session, new EquipmentRemoveResponse { Slot = request.Slot, Success = true });
                    break;
                case MerchantInteractRequest request:
                    SendMerchantItems(session, request.MerchantId);
                    break;
                case MerchantItemBuyRequest request:
                    Buy(session, request);
                    break;
                case MerchantItemPriceRequest request:
                    ItemInfo priced;
                    bool known = World.Items.TryGetValue(request.ItemId, out priced);
                    Send(session, new MerchantItemPriceResponse { Amount = known ? priced.SellPrice : 0, Success = known });
                    break;
                case MerchantItemSellRequest request:
                    Sell(session, request);
                    break;
                case LootRequest request:
                    Loot(session, request.LootObjectId);
                    break;
                case PortalCreateRequest request:
                    CreatePortal(session, request);
                    break;
                case PortalRemoveRequest request:
                    RemovePortal(session, request.PortalId);
                    break;
                case PortalEnterRequest request:
                    EnterPortal(session, request.PortalId);
                    break;
                default:
                    if (session.InWorld)
                    {
                        HandleInWorld(session, message);
                    }
                    break;
            }
        }

        // Requests that only make sense once the character stands in a channel.
        private void HandleInWorld(Session session, IMessage message)
        {
            Character character = session.Character;
            switch (message)
            {
                case CharacterPosition request:
                    if (request.ChannelId == 0 || request.ChannelId == character.ChannelId)
                    {
                        character.X = request.X;
                        character.Y = request.Y;
                        character.ViewDirection = request.ViewDirection;
                        BroadcastPosition(session);
                    }
                    break;
                case ChannelStateRequest request:
                    SendChannelState(session);
                    break;
                case ChatMessage request:
                    Broadcast(character.ChannelId, new ChatMessage
                    {
                        ChannelId = character.ChannelId,
                        CharacterId = character.Id,
                        CharacterName = character.Name,
                        Message = request.Message
                    }, null);
                    break;
                case ChannelNpcRequest request:
                    int npcChannelId = ChannelOf(session, request.ChannelId);
                    List<Npc> npcs = World.Npcs.FindAll(n => n.ChannelId == npcChannelId);
                    foreach (Npc npc in npcs)
                    {
                        Send(session, new ChannelNpcResponse
                        {
                            NpcCount = npcs.Count,
                            NpcId = npc.Id,
                            NpcX = npc.X,
                            NpcY = npc.Y,
                            ChannelId = npc.ChannelId,
                            ViewDirection = npc.ViewDirection
                        });
                    }
                    break;
                case ChannelMerchantRequest request:
                    int merchantChannelId = ChannelOf(session, request.ChannelId);
                    List<Merchant> merchants = World.Merchants.FindAll(m => m.ChannelId == merchantChannelId);
                    foreach (Merchant merchant in merchants)
                    {
                        Send(session, new ChannelMerchantResponse
                        {
                            MerchantCount = merchants.Count,
                            MerchantId = merchant.Id,
                            MerchantX = merchant.X,
                            MerchantY = merchant.Y,
                            ChannelId = merchant.ChannelId,
                            ViewDirection = merchant.ViewDirection,
                            DefaultBuyPricePercent = 50,
                            Currency = (Currency)merchant.Currency
                        });
                    }
                    break;
                case ChannelCharactersRequest request:
                    MeetChannel(session);
                    break;
                case ChannelWarpsRequest request:
                    SendWarps(session, ChannelOf(session, request.ChannelId));
                    break;
                case ChannelLootObjectsRequest request:
                    SendLootObjects(session, ChannelOf(session, request.ChannelId));
                    break;
                case PortalDataRequest request:
                    int portalChannelId = ChannelOf(session, request.ChannelId);
                    foreach (Portal portal in World.Portals.FindAll(p => p.ChannelId == portalChannelId))
                    {
                        Send(session, PortalData(portal));
                    }
                    break;
                default:
                    HandleBuilding(session, message);
                    break;
            }
        }

        // A request's ChannelId, or the character's channel when the client left it 0.
        private static int ChannelOf(Session session, int channelId)
        {
            return channelId != 0 ? channelId : session.Character.ChannelId;
        }

        private void SendCharacterData(Session session, int characterId)
        {
            Character character = null;
            if (characterId == session.Character.Id)
            {
                character = session.Character;
            }
            else if (session.InWorld)
            {
                Session other = InChannel(session.Character.ChannelId).Find(s => s.Character.Id == characterId);
                character = other != null ? other.Character : null;
            }
            if (character == null)
            {
                return;
            }
            Send(session, new CharacterDataResponse
            {
                CharacterId = character.Id,
                UserId = character.UserId,
                CharacterName = character.Name,
                CharacterX = character.X,
                CharacterY = character.Y,
                CharacterViewDirection = character.ViewDirection,
                CharacterChannelId = character.ChannelId,
                SkinEyes = character.SkinEyes,
                SkinHead = character.SkinHead,
                SkinHair = character.SkinHair,
                SkinBody = character.SkinBody,
                SkinTorso = character.SkinTorso,
                SkinLegs = character.SkinLegs,
                SkinFeet = character.SkinFeet
            });
        }

        // The client asks for a channel when it enters the world, walks through a warp or follows
        // a portal: place the character at the target and answer with the channel's data.
        private void EnterChannel(Session session, int channelId)
        {
            Character character = session.Character;
            Channel channel = World.FindChannel(channelId);
            if (channel == null)
            {
                channel = World.FindChannel(character.ChannelId);
            }
            if (channel == null)
            {
                // the character's house is gone: back to the town
                channel = World.FindChannel(World.TownChannelId);
                character.X = World.WorldX(World.TownStartX);
                character.Y = World.WorldY(World.TownStartY);
            }
            if (session.HasPendingMove && session.PendingChannelId == channel.Id)
            {
                character.X = session.PendingX;
                character.Y = session.PendingY;
            }
            else if (session.InWorld && channel.Id != character.ChannelId)
            {
                Warp warp = World.Warps.Find(w => w.ChannelId == character.ChannelId && w.TargetChannelId == channel.Id);
                if (warp != null)
                {
                    character.X = World.WorldX(warp.TargetX);
                    character.Y = World.WorldY(warp.TargetY);
                }
            }
            session.HasPendingMove = false;
            LeaveChannel(session, true);
            character.ChannelId = channel.Id;
            session.InWorld = true;
            Send(session, new ChannelDataResponse
            {
                ChannelId = channel.Id,
                ChannelTypeId = channel.ChannelTypeId,
                ChannelReferenceId = channel.ReferenceId
            });
        }

        // After the scene load: the newcomer and the channel's players learn of each other.
        private void MeetChannel(Session session)
        {
            session.Loaded = true;
            int characterId = session.Character.Id;
            foreach (Session other in InChannel(session.Character.ChannelId))
            {
                if (other == session)
                {
                    continue;
                }
                if (session.Known.Add(other.Character.Id))
                {
                    Send(session, new CharacterEnters { CharacterId = other.Character.Id });
                }
                if (other.Known.Add(characterId))
                {
                    Send(other, new CharacterEnters { CharacterId = characterId });
                }
            }
        }

        private void BroadcastPosition(Session session)
        {
            Character character = session.Character;
            Broadcast(character.ChannelId, new CharacterPosition
            {
                ChannelId = character.ChannelId,
                CharacterId = character.Id,
                X = character.X,
                Y = character.Y,
                ViewDirection = character.ViewDirection
            }, session);
        }

        // 111: the other players of the channel, 63 16-byte slots per message.
        private void SendChannelState(Session session)
        {
            List<Session> others = InChannel(session.Character.ChannelId).FindAll(s => s != session);
            int count = Math.Max(1, (others.Count + 62) / 63);
            for (int index = 0; index < count; index++)
            {
                List<byte> slots = new List<byte>();
                for (int i = index * 63; i < others.Count && i < (index + 1) * 63; i++)
                {
                    Character other = others[i].Character;
                    slots.AddRange(BitConverter.GetBytes(other.Id));
                    slots.AddRange(BitConverter.GetBytes(other.X));
                    slots.AddRange(BitConverter.GetBytes(other.Y));
                    slots.AddRange(BitConverter.GetBytes(other.ViewDirection));
                }
                Send(session, new ChannelStateResponse
                {
                    ChannelId = session.Character.ChannelId,
                    ChannelStateIndex = index,
                    ChannelStateCount = count,
                    SubDataStream = slots.ToArray()
                });
            }
        }

        private void SendWarps(Session session, int channelId)
        {
            List<Warp> warps = World.Warps.FindAll(w => w.ChannelId == channelId);
            Guid transmissionId = Guid.NewGuid();
            if (warps.Count == 0)
            {
                Send(session, new ChannelWarpsResponse { WarpsCount = 0, ChannelId = channelId, TransmissionId = transmissionId });
            }
            foreach (Warp warp in warps)
            {
                Channel target = World.FindChannel(warp.TargetChannelId);
                Send(session, new ChannelWarpsResponse
                {
                    WarpsCount = warps.Count,
                    WarpId = warp.Id,
                    ChannelId = warp.ChannelId,
                    WarpX = warp.X,
                    WarpY = warp.Y,
                    WarpTargetChannelId = warp.TargetChannelId,
                    WarpTargetChannelTypeId = target.ChannelTypeId,
                    WarpTargetChannelReferenceId = target.ReferenceId,
                    WarpTargetX = warp.TargetX,
                    WarpTargetY = warp.TargetY,
                    WarpSizeX = warp.SizeX,
                    WarpSizeY = warp.SizeY,
                    TransmissionId = transmissionId
                });
            }
        }

        private WarpDataResponse WarpData(Warp warp)
        {
            Channel target = World.FindChannel(warp.TargetChannelId);
            return new WarpDataResponse
            {
                WarpId = warp.Id,
                ChannelId = warp.ChannelId,
                WarpX = warp.X,
                WarpY = warp.Y,
                WarpTargetChannelId = warp.TargetChannelId,
                WarpTargetChannelTypeId = target.ChannelTypeId,
                WarpTargetChannelReferenceId = target.ReferenceId,
                WarpTargetX = warp.TargetX,
                WarpTargetY = warp.TargetY,
                WarpSizeX = warp.SizeX,
                WarpSizeY = warp.SizeY
            };
        }

        private void SendInventory(Session session)
        {
            Character character = session.Character;
            Guid transmissionId = Guid.NewGuid();
            if (character.Inventory.Count == 0)
            {
                Send(session, new CharacterInventoryResponse { CharacterId = character.Id, ItemCount = 0, TransmissionId = transmissionId });
            }
            foreach (InventoryEntry entry in character.Inventory)
            {
                ItemInfo item = World.Items[entry.ItemId];
                Send(session, new CharacterInventoryResponse
                {
                    CharacterId = character.Id,
                    ItemCount = character.Inventory.Count,
                    ItemId = item.Id,
                    ItemPrice = item.Price,
                    ItemQuantity = entry.Quantity,
                    ItemSlot = entry.Slot,
                    EquipmentSlot = item.EquipmentSlot,
                    CharacterInventoryId = entry.Id,
                    ItemStackable = item.Stackable,
                    TransmissionId = transmissionId
                });
            }
        }

        private void SendActions(Session session)
        {
            Dictionary<int, CharacterAction> actions = session.Character.Actions;
            Guid transmissionId = Guid.NewGuid();
            if (actions.Count == 0)
            {
                Send(session, new CharacterActionsResponse { CharacterActionCount = 0, TransmissionId = transmissionId });
            }
            foreach (CharacterAction action in actions.Values)
            {
                Send(session, new CharacterActionsResponse
                {
                    CharacterActionCount = actions.Count,
                    CharacterActionId = action.Id,
                    CharacterActionSlot = action.Slot,
                    ItemId = action.ItemId,
                    TransmissionId = transmissionId
                });
            }
        }

        private void AddAction(Session session, CharacterActionAddRequest request)
        {
            Character character = session.Character;
            bool success = World.CountItem(character, request.ItemId) > 0;
            if (success)
            {
                character.Actions[request.Slot] = new CharacterAction { Id = World.NextActionId++, ItemId = request.ItemId, Slot = request.Slot };
            }
            Send(session, new CharacterActionAddResponse { Success = success, ErrorCode = success ? 0 : 1 });
        }

        private void SendEquipment(Session session)
        {
            Character character = session.Character;
            Guid transmissionId = Guid.NewGuid();
            if (character.Equipment.Count == 0)
            {
                // a new TransmissionId clears the client's list; ItemId 0 in slot 0 adds nothing
                Send(session, new CharacterEquipmentResponse { CharacterId = character.Id, TransmissionId = transmissionId });
            }
            foreach (KeyValuePair<int, int> equipped in character.Equipment)
            {
                Send(session, new CharacterEquipmentResponse
                {
                    CharacterId = character.Id,
                    ItemCount = character.Equipment.Count,
                    ItemId = equipped.Value,
                    Slot = equipped.Key,
                    TransmissionId = transmissionId
                });
            }
        }

        private void Equip(Session session, int itemId)
        {
            Character character = session.Character;
            ItemInfo item;
            if (!World.Items.TryGetValue(itemId, out item) || item.EquipmentSlot == 0 || World.CountItem(character, itemId) == 0)
            {
                return;
            }
            character.Equipment[item.EquipmentSlot] = itemId;
            SetSkin(session, item.EquipmentSlot, item.EquipmentSkin);
        }

        private void Unequip(Session session, int slot)
        {
            if (session.Character.Equipment.Remove(slot))
            {
                SetSkin(session, slot, 0);
            }
        }

        // Equipment skins: 1 Head, 2 Body (the torso), 3 Legs, 4 Feet.
        private void SetSkin(Session session, int slot, int skin)
        {
            Character character = session.Character;
            switch (slot)
            {
                case 1:
                    character.SkinHead = skin;
                    break;
                case 2:
                    character.SkinTorso = skin;
                    break;
                case 3:
                    character.SkinLegs = skin;
                    break;
                case 4:
                    character.SkinFeet = skin;
                    break;
            }
            CharacterEquipmentChangeResponse change = new CharacterEquipmentChangeResponse
            {
                CharacterId = character.Id,
                CharacterEquipmentSlot = slot,
                CharacterEquipmentSkin = skin
            };
            Send(session, change);
            if (session.InWorld)
            {
                Broadcast(character.ChannelId, change, session);
            }
        }

        // An equipped item that has left the inventory is taken off.
        private void CheckEquipment(Session session)
        {
            foreach (KeyValuePair<int, int> equipped in new List<KeyValuePair<int, int>>(session.Character.Equipment))
            {
                if (World.CountItem(session.Character, equipped.Value) == 0)
                {
                    Unequip(session, equipped.Key);
                }
            }
        }

        private void RemoveInventoryEntry(Session session, InventoryItemRemoveRequest request)
        {
            InventoryEntry entry = session.Character.Inventory.Find(e => e.Id == request.CharacterInventoryId);
            if (entry != null)
            {
                session.Character.Inventory.Remove(entry);
                CheckEquipment(session);
            }
            Send(session, new InventoryItemRemoveResponse { Success = entry != null, ErrorCode = entry != null ? 0 : 1 });
        }

        private void SendMerchantItems(Session session, int merchantId)
        {
            Merchant merchant = World.Merchants.Find(m => m.Id == merchantId);
            if (merchant == null)
            {
                return;
            }
            Guid transmissionId = Guid.NewGuid();
            for (int i = 0; i < merchant.ItemIds.Count; i++)
            {
                ItemInfo item = World.Items[merchant.ItemIds[i]];
                Send(session, new MerchantDataResponse
                {
                    MerchantId = merchant.Id,
                    ItemCount = merchant.ItemIds.Count,
                    ItemId = item.Id,
                    ItemPrice = item.Price,
                    ItemQuantity = 1,
                    ItemSlot = i,
                    EquipmentSlot = item.EquipmentSlot,
                    ItemStackable = item.Stackable,
                    TransmissionId = transmissionId
                });
            }
        }

        private void Buy(Session session, MerchantItemBuyRequest request)
        {
            Character character = session.Character;
            Merchant merchant = World.Merchants.Find(m => m.Id == request.MerchantId);
            MerchantItemBuyResponse response = new MerchantItemBuyResponse { ItemId = request.ItemId };
            if (merchant == null || !merchant.ItemIds.Contains(request.ItemId))
            {
                response.ErrorCode = 1;
            }
            else if (character.Gold < World.Items[request.ItemId].Price)
            {
                response.ErrorCode = 2;
                Send(session, new InformationMessage { MessageId = InformationMessageMessageId.NOT_ENOUGH_GOLD });
            }
            else if (!World.GiveItem(character, request.ItemId, 1))
            {
                response.ErrorCode = 3;
                Send(session, new InformationMessage { MessageId = InformationMessageMessageId.INVENTORY_FULL });
            }
            else
            {
                character.Gold -= World.Items[request.ItemId].Price;
                response.Success = true;
            }
            Send(session, response);
        }

        private void Sell(Session session, MerchantItemSellRequest request)
        {
            Character character = session.Character;
            InventoryEntry entry = character.Inventory.Find(e => e.Id == request.CharacterInventoryId);
            MerchantItemSellResponse response = new MerchantItemSellResponse();
            if (entry == null || request.Quantity <= 0 || request.Quantity > entry.Quantity || World.Items[entry.ItemId].SellPrice == 0)
            {
                response.ErrorCode = 1;
            }
            else
            {
                character.Gold += World.Items[entry.ItemId].SellPrice * request.Quantity;
                World.TakeFromEntry(character, entry, request.Quantity);
                CheckEquipment(session);
                response.Success = true;
            }
            Send(session, response);
        }

        private void SendLootObjects(Session session, int channelId)
        {
            List<LootObject> lootObjects = World.LootObjects.FindAll(l => l.ChannelId == channelId && l.IsLootable);
            Guid transmissionId = Guid.NewGuid();
            if (lootObjects.Count == 0)
            {
                Send(session, new ChannelLootObjectsResponse { Count = 0, ChannelId = channelId, TransmissionId = transmissionId });
            }
            foreach (LootObject lootObject in lootObjects)
            {
                Send(session, new ChannelLootObjectsResponse
                {
                    Count = lootObjects.Count,
                    LootObjectId = lootObject.Id,
                    ChannelId = lootObject.ChannelId,
                    LootObjectX = lootObject.X,
                    LootObjectY = lootObject.Y,
                    LootTypeId = lootObject.LootTypeId,
                    IsLootable = lootObject.IsLootable,
                    TransmissionId = transmissionId
                });
            }
        }

        private static LootObjectDataResponse LootObjectData(LootObject lootObject)
        {
            return new LootObjectDataResponse
            {
                LootObjectId = lootObject.Id,
                ChannelId = lootObject.ChannelId,
                LootObjectX = lootObject.X,
                LootObjectY = lootObject.Y,
                LootTypeId = lootObject.LootTypeId,
                IsLootable = lootObject.IsLootable
            };
        }

        private void Loot(Session session, int lootObjectId)
        {
            Character character = session.Character;
            LootObject lootObject = World.LootObjects.Find(l => l.Id == lootObjectId && l.ChannelId == character.ChannelId);
            bool success = lootObject != null && lootObject.IsLootable && World.CanGive(character, lootObject.ItemId);
            if (lootObject != null && lootObject.IsLootable && !success)
            {
                Send(session, new InformationMessage { MessageId = InformationMessageMessageId.INVENTORY_FULL });
            }
            if (success)
            {
                World.GiveItem(character, lootObject.ItemId, lootObject.Quantity);
                lootObject.IsLootable = false;
            }
            Send(session, new LootResponse { LootObjectId = lootObjectId, Success = success });
            if (success)
            {
                Broadcast(lootObject.ChannelId, LootObjectData(lootObject), null);
            }
        }

        private PortalDataResponse PortalData(Portal portal)
        {
            Channel target = World.FindChannel(portal.TargetChannelId);
            return new PortalDataResponse
            {
                PortalId = portal.Id,
                CharacterId = portal.CharacterId,
                ChannelId = portal.ChannelId,
                X = portal.X,
                Y = portal.Y,
                TargetChannelId = portal.TargetChannelId,
                TargetChannelTypeId = target != null ? target.ChannelTypeId : 0,
                TargetChannelReferenceId = target != null ? target.ReferenceId : 0,
                TargetX = portal.TargetX,
                TargetY = portal.TargetY,
                Type = (PortalDataResponseType)portal.Type
            };
        }

        private void CreatePortal(Session session, PortalCreateRequest request)
        {
            Character character = session.Character;
            PortalCreateResponseError error = PortalCreateResponseError.NO_ERROR;
            int itemId = request.Type == (int)PortalDataResponseType.Town ? World.TownTeleporterItemId : World.LotTeleporterItemId;
            Lot home = World.FindLot(character.HomeLotId);
            if (request.Type != (int)PortalDataResponseType.Town && request.Type != (int)PortalDataResponseType.Lot)
            {
                error = PortalCreateResponseError.INVALID_PORTAL_TYPE;
            }
            else if (World.CountItem(character, itemId) == 0)
            {
                error = PortalCreateResponseError.ITEM_MISSING;
            }
            else if (request.Type == (int)PortalDataResponseType.Lot && home == null)
            {
                error = PortalCreateResponseError.NO_LOT_HOME_DEFINED;
            }
            else if (!session.InWorld)
            {
                error = PortalCreateResponseError.CAN_NOT_CREATE;
            }
            Send(session, new PortalCreateResponse { ErrorCode = error });
            if (error != PortalCreateResponseError.NO_ERROR)
            {
                return;
            }
            World.TakeItem(character, itemId);
            Portal portal = new Portal
            {
                Id = World.NextPortalId++,
                CharacterId = character.Id,
                ChannelId = character.ChannelId,
                X = request.X,
                Y = request.Y,
                Type = request.Type,
                TargetChannelId = World.TownChannelId,
                TargetX = World.TownStartX,
                TargetY = World.TownStartY
            };
            if (request.Type == (int)PortalDataResponseType.Lot)
            {
                // the home lot's sign and gate area, below the lot
                portal.TargetChannelId = World.BuildingAreaChannel(home.BuildingAreaId).Id;
                portal.TargetX = home.X + 4;
                portal.TargetY = home.Y + home.Height + 2;
            }
            World.Portals.Add(portal);
            Broadcast(portal.ChannelId, PortalData(portal), null);
            // the teleporter is used up: refresh the client's inventory
            SendInventory(session);
        }

        private void RemovePortal(Session session, int portalId)
        {
            Portal portal = World.Portals.Find(p => p.Id == portalId);
            PortalRemoveResponse response = new PortalRemoveResponse { PortalId = portalId, CharacterId = session.Character.Id };
            if (portal == null)
            {
                response.ErrorCode = PortalRemoveResponseError.PORTAL_NOT_FOUND;
            }
            else if (portal.CharacterId != session.Character.Id)
            {
                response.ErrorCode = PortalRemoveResponseError.PORTAL_NOT_OWNED;
            }
            else
            {
                World.Portals.Remove(portal);
                Broadcast(portal.ChannelId, response, session);
            }
            Send(session, response);
        }

        private void EnterPortal(Session session, int portalId)
        {
            Character character = session.Character;
            Portal portal = World.Portals.Find(p => p.Id == portalId && p.CharacterId == character.Id && p.ChannelId == character.ChannelId);
            Channel target = portal != null ? World.FindChannel(portal.TargetChannelId) : null;
            if (target == null)
            {
                return;
            }
            MoveCharacter(session, target, World.WorldX(portal.TargetX), World.WorldY(portal.TargetY));
        }

        // 109: in the same channel the character is placed at once; into another channel it
        // follows with a ChannelDataRequest, which places it then.
        private void MoveCharacter(Session session, Channel target, float x, float y)
        {
            Character character = session.Character;
            if (target.Id == character.ChannelId)
            {
                character.X = x;
                character.Y = y;
                BroadcastPosition(session);
            }
            else
            {
                session.HasPendingMove = true;
                session.PendingChannelId = target.Id;
                session.PendingX = x;
                session.PendingY = y;
            }
            Send(session, new CharacterMoveToPosition
            {
                ChannelId = target.Id,
                ChannelTypeId = target.ChannelTypeId,
                ChannelReferenceId = target.ReferenceId,
                X = x,
                Y = y
            });
        }
    }
}
