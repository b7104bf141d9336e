// Stand-in for the game's servers (authentication server and game server), which are not part
// of these sources. The plain data the stand-in keeps in memory.
using System;
using System.Collections.Generic;
using System.Net;

namespace GameServer
{
    public class Account
    {
        public int UserId;
        public string UserName;
        public string PasswordHash;
        public string Email;
        public bool TermsOutstanding;
        public Guid SessionId = Guid.Empty;
    }

    public class Character
    {
        public int Id;
        public int UserId;
        public string Name;
        public int ChannelId;
        public float X;
        public float Y;
        public int ViewDirection;
        public int Gold;
        public int Rubies;
        public int SkinEyes;
        public int SkinHead;
        public int SkinHair;
        public int SkinBody;
        public int SkinTorso;
        public int SkinLegs;
        public int SkinFeet;
        public int HomeLotId;
        public List<InventoryEntry> Inventory = new List<InventoryEntry>();
        // equipment slot (1 Head, 2 Body, 3 Legs, 4 Feet) -> item id
        public Dictionary<int, int> Equipment = new Dictionary<int, int>();
        // action bar slot -> action
        public Dictionary<int, CharacterAction> Actions = new Dictionary<int, CharacterAction>();
    }

    public class InventoryEntry
    {
        public int Id;
        public int ItemId;
        public int Quantity;
        public int Slot;
    }

    public class CharacterAction
    {
        public int Id;
        public int ItemId;
        public int Slot;
    }

    public class ItemInfo
    {
        public int Id;
        public string Name;
        public int Price;
        public bool Stackable;
        public int EquipmentSlot;
        public int EquipmentSkin;
        public int PlantId;
        public bool IsFurniture;

        // what a merchant pays for one: half the price, nothing for the pick
        public int SellPrice
        {
            get { return Id == World.PickItemId ? 0 : Price / 2; }
        }
    }

    public class Channel
    {
        public int Id;
        public string Name;
        public int ChannelTypeId;
        public int ReferenceId;
    }

    public class Npc
    {
        public int Id;
        public int ChannelId;
        public int X;
        public int Y;
        public int ViewDirection;
    }

    public class Merchant
    {
        public int Id;
        public int ChannelId;
        public int X;
        public int Y;
        public int ViewDirection;
        public int Currency;
        public List<int> ItemIds = new List<int>();
    }

    public class LootObject
    {
        public int Id;
        public int ChannelId;
        public int X;
        public int Y;
        public int LootTypeId;
        public bool IsLootable;
        public int ItemId;
        public int Quantity;
    }

    public class Warp
    {
        public int Id;
        public int ChannelId;
        public int X;
        public int Y;
        public float SizeX;
        public float SizeY;
        public int TargetChannelId;
        public int TargetX;
        public int TargetY;
    }

    public class BuildingArea
    {
        public int Id;
        public bool NorthOpen;
        public bool EastOpen;
        public bool SouthOpen;
        public bool WestOpen;
    }

    public class Lot
    {
        public int Id;
        public int BuildingAreaId;
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public int Price;
        public int HousePrice;
        public bool IsForSale;
        public int CharacterId;
    }

    public class House
    {
        public int Id;
        public int LotId;
        public int X;
        public int Y;
        public int InnerWidth;
        public int InnerHeight;
        public int CharacterId;
        public int ChannelId;
        public List<HouseItem> Items = new List<HouseItem>();
    }

    public class HouseItem
    {
        public int ItemId;
        public int X;
        public int Y;
        public int Width = 1;
        public int Height = 1;
    }

    public class FarmField
    {
        public int LotId;
        public int X;
        public int Y;
        public int PlantId;
        public int PlantType;
        public DateTime GrowsAt;
    }

    public class Portal
    {
        public int Id;
        public int CharacterId;
        public int ChannelId;
        public int X;
        public int Y;
        public int Type;
        public int TargetChannelId;
        public int TargetX;
        public int TargetY;
    }

    // One game client: the endpoint it sends from, bound by UserConnectRequest.
    public class Session
    {
        public IPEndPoint EndPoint;
        public Account Account;
        public Character Character;
        // the character is in its channel (after its ChannelDataRequest)
        public bool InWorld;
        // the client has loaded the channel's scene (after its ChannelCharactersRequest)
        public bool Loaded;
        // other characters this client has been told about with CharacterEnters
        public HashSet<int> Known = new HashSet<int>();
        // where a portal sends the character once its ChannelDataRequest arrives
        public bool HasPendingMove;
        public int PendingChannelId;
        public float PendingX;
        public float PendingY;
    }
}
