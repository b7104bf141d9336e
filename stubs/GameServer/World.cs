// Stand-in for the game's servers (authentication server and game server), which are not part
// of these sources. The world the stand-in serves and its in-memory state.
using System.Collections.Generic;

namespace GameServer
{
    public class World
    {
        public const float StepSize = 0.32f;
        public const int InventorySize = 60;

        public const int ChannelTypeUnityScene = 1;
        public const int ChannelTypeBuildingArea = 2;
        public const int ChannelTypeHouse = 3;

        public const int PlantTypeBlank = 0;
        public const int PlantTypeSeeds = 1;
        public const int PlantTypeWater = 2;
        public const int PlantTypeGrown = 3;

        public const int PickItemId = 6;
        public const int TownTeleporterItemId = 22;
        public const int LotTeleporterItemId = 23;

        public const int TownChannelId = 1;
        public const int TownStartX = 2;
        public const int TownStartY = 2;
        public const int HouseInnerWidth = 8;
        public const int HouseInnerHeight = 6;

        public Dictionary<int, ItemInfo> Items = new Dictionary<int, ItemInfo>();
        // plant id -> the item a grown field of that plant gives
        public Dictionary<int, int> PlantItems = new Dictionary<int, int>();

        public List<Account> Accounts = new List<Account>();
        public List<Character> Characters = new List<Character>();
        public List<Session> Sessions = new List<Session>();
        public List<Channel> Channels = new List<Channel>();
        public List<Npc> Npcs = new List<Npc>();
        public List<Merchant> Merchants = new List<Merchant>();
        public List<LootObject> LootObjects = new List<LootObject>();
        public List<Warp> Warps = new List<Warp>();
        public List<BuildingArea> BuildingAreas = new List<BuildingArea>();
        public List<Lot> Lots = new List<Lot>();
        public List<House> Houses = new List<House>();
        public List<FarmField> FarmFields = new List<FarmField>();
        public List<Portal> Portals = new List<Portal>();

        public int NextUserId = 1;
        public int NextCharacterId = 1;
        public int NextInventoryId = 1;
        public int NextActionId = 1;
        public int NextHouseId = 1;
        public int NextPortalId = 1;

        public World()
        {
            AddItem(new ItemInfo { Id = 6, Name = "Pick", Price = 50 });
            AddItem(new ItemInfo { Id = 7, Name = "Seed", Price = 5, Stackable = true, PlantId = 1 });
            AddItem(new ItemInfo { Id = 8, Name = "Wheat", Price = 10, Stackable = true });
            AddItem(new ItemInfo { Id = 10, Name = "Bed", Price = 80, IsFurniture = true });
            AddItem(new ItemInfo { Id = 11, Name = "Bed", Price = 80, IsFurniture = true });
            AddItem(new ItemInfo { Id = 12, Name = "Closet", Price = 60, IsFurniture = true });
            AddItem(new ItemInfo { Id = 13, Name = "Bookcase", Price = 60, IsFurniture = true });
            AddItem(new ItemInfo { Id = 20, Name = "Watering can", Price = 30 });
            AddItem(new ItemInfo { Id = 21, Name = "Stool", Price = 20, IsFurniture = true });
            AddItem(new ItemInfo { Id = 22, Name = "Town teleporter", Price = 100, Stackable = true });
            AddItem(new ItemInfo { Id = 23, Name = "Lot teleporter", Price = 100, Stackable = true });
            AddItem(new ItemInfo { Id = 25, Name = "Table", Price = 40, IsFurniture = true });
            AddItem(new ItemInfo { Id = 30, Name = "Hat", Price = 40, EquipmentSlot = 1, EquipmentSkin = 1 });
            PlantItems[1] = 8;

            Channels.Add(new Channel { Id = TownChannelId, Name = "town", ChannelTypeId = ChannelTypeUnityScene, ReferenceId = 4 });
            Channels.Add(new Channel { Id = 2, Name = "building area", ChannelTypeId = ChannelTypeBuildingArea, ReferenceId = 1 });

            Npcs.Add(new Npc { Id = 1, ChannelId = 1, X = 2, Y = 4, ViewDirection = 1 });
            Merchant merchant = new Merchant { Id = 1, ChannelId = 1, X = 4, Y = 2, ViewDirection = 0, Currency = 1 };
            merchant.ItemIds.AddRange(new int[] { 7, 30, 12, 22 });
            Merchants.Add(merchant);
            LootObjects.Add(new LootObject { Id = 1, ChannelId = 1, X = 0, Y = 2, LootTypeId = 1, IsLootable = true, ItemId = 7, Quantity = 1 });

            Warps.Add(new Warp { Id = 1, ChannelId = 1, X = 2, Y = 0, SizeX = StepSize, SizeY = StepSize, TargetChannelId = 2, TargetX = 45, TargetY = 20 });
            Warps.Add(new Warp { Id = 2, ChannelId = 2, X = 45, Y = 17, SizeX = StepSize, SizeY = StepSize, TargetChannelId = 1, TargetX = 2, TargetY = 2 });

            BuildingAreas.Add(new BuildingArea { Id = 1, NorthOpen = true });
            Lots.Add(new Lot { Id = 1, BuildingAreaId = 1, X = 40, Y = 24, Width = 12, Height = 10, Price = 100, HousePrice = 200, IsForSale = true });
            Lots.Add(new Lot { Id = 2, BuildingAreaId = 1, X = 54, Y = 24, Width = 12, Height = 10, Price = 100, HousePrice = 200, IsForSale = false });
        }

        private void AddItem(ItemInfo item)
        {
            Items[item.Id] = item;
        }

        public static float WorldX(int tileX)
        {
            return tileX * StepSize;
        }

        public static float WorldY(int tileY)
        {
            return -tileY * StepSize;
        }

        public Channel FindChannel(int channelId)
        {
            return Channels.Find(c => c.Id == channelId);
        }

        public Channel BuildingAreaChannel(int buildingAreaId)
        {
            return Channels.Find(c => c.ChannelTypeId == ChannelTypeBuildingArea && c.ReferenceId == buildingAreaId);
        }

        public Lot FindLot(int lotId)
        {
            return Lots.Find(l => l.Id == lotId);
        }

        public House FindHouse(int houseId)
        {
            return Houses.Find(h => h.Id == houseId);
        }

        public FarmField FindField(int lotId, int x, int y)
        {
            return FarmFields.Find(f => f.LotId == lotId && f.X == x && f.Y == y);
        }

        public Character NewCharacter(int userId, string name, int body, int hair, int eyes)
        {
            Character character = new Character
            {
                Id = NextCharacterId++,
                UserId = userId,
                Name = name,
                ChannelId = TownChannelId,
                X = WorldX(TownStartX),
                Y = WorldY(TownStartY),
                Gold = 500,
                SkinBody = body,
                SkinHair = hair,
                SkinEyes = eyes
            };
            GiveItem(character, 6, 1);
            GiveItem(character, 7, 5);
            GiveItem(character, 20, 1);
            GiveItem(character, 21, 1);
            GiveItem(character, 22, 2);
            GiveItem(character, 23, 2);
            GiveItem(character, 30, 1);
            Characters.Add(character);
            return character;
        }

        public int CountItem(Character character, int itemId)
        {
            int count = 0;
            foreach (InventoryEntry entry in character.Inventory)
            {
                if (entry.ItemId == itemId)
                {
                    count += entry.Quantity;
                }
            }
            return count;
        }

        public bool CanGive(Character character, int itemId)
        {
            ItemInfo item = Items[itemId];
            return (item.Stackable && character.Inventory.Exists(e => e.ItemId == itemId))
                || character.Inventory.Count < InventorySize;
        }

        // Adds to a stack of a stackable item, else takes a free slot per piece.
        public bool GiveItem(Character character, int itemId, int quantity)
        {
            ItemInfo item;
            if (!Items.TryGetValue(itemId, out item) || quantity <= 0)
            {
                return false;
            }
            if (item.Stackable)
            {
                InventoryEntry stack = character.Inventory.Find(e => e.ItemId == itemId);
                if (stack != null)
                {
                    stack.Quantity += quantity;
                    return true;
                }
                return AddEntry(character, itemId, quantity);
            }
            if (character.Inventory.Count + quantity > InventorySize)
            {
                return false;
            }
            for (int i = 0; i < quantity; i++)
            {
                AddEntry(character, itemId, 1);
            }
            return true;
        }

        private bool AddEntry(Character character, int itemId, int quantity)
        {
            for (int slot = 0; slot < InventorySize; slot++)
            {
                if (!character.Inventory.Exists(e => e.Slot == slot))
                {
                    character.Inventory.Add(new InventoryEntry { Id = NextInventoryId++, ItemId = itemId, Quantity = quantity, Slot = slot });
                    return true;
                }
            }
            return false;
        }

        // Takes one piece of the item; false if the character has none.
        public bool TakeItem(Character character, int itemId)
        {
            InventoryEntry entry = character.Inventory.Find(e => e.ItemId == itemId);
            if (entry == null)
            {
                return false;
            }
            TakeFromEntry(character, entry, 1);
            return true;
        }

        public void TakeFromEntry(Character character, InventoryEntry entry, int quantity)
        {
            entry.Quantity -= quantity;
            if (entry.Quantity <= 0)
            {
                character.Inventory.Remove(entry);
            }
        }
    }
}
