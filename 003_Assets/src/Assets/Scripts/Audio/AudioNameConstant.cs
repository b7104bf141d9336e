/*
 * Collects the names used to look up sounds in AudioManager. Each value must equal the Name of a
 * Sound configured in the Inspector, or Play, Stop and PlayDelayed only log a warning.
 * SignInteractable passes the literal strings "HouseBuild" and "HouseRemove", which match
 * HOUSE_BUILD and HOUSE_REMOVE, so renaming those values means changing the literals too.
 */
namespace Audio
{
    public class AudioNameConstant
    {
        public const string FIELD_CREATE = "FieldCreate";
        public const string LOOT = "Loot";
        public const string TRADE_BUY = "TradeBuy";
        public const string TRADE_SELL = "TradeSell";
        public const string WATERING = "Watering";
        public const string SOW = "Sow";
        
        public const string EQUIP_ITEM = "EquipItem";
        public const string EQUIP_ARMOR = "EquipArmor";
        public const string UNEQUIP_ARMOR = "UnequipArmor";

        public const string BUTTON_CLICK = "ButtonClick";
        public const string PAGINATE = "Paginate";
        public const string MESSAGE_ERROR = "MessageError";
        public const string JOINING = "Joining";
        public const string WINDOW_OPEN = "WindowOpen";
        public const string WINDOW_CLOSE = "WindowClose";

        public const string HOUSE_BUILD = "HouseBuild";
        public const string HOUSE_REMOVE = "HouseRemove";
        public const string HOUSE_ITEM_PLACE = "HouseItemPlace";
        public const string HOUSE_ITEM_REMOVE = "HouseItemRemove";

        public const string INVENTORY_PAGINATE = "InventoryPaginate";
        public const string INVENTORY_TRASH = "InventoryTrash";

        public const string FARM_AREA_FIELD_CHANGED = "FarmAreaFieldChanged";

        public const string PORTAL_CREATED = "PortalCreated";
        public const string PORTAL_REMOVED = "PortalRemoved";

        public const string RUBIES_RECEIVED = "RubiesReceived";

        /// <summary>
        /// Its value drops the constant's MUSIC_ prefix, so the matching Inspector name is just
        /// "StartScreen".
        /// </summary>
        public const string MUSIC_START_SCREEN = "StartScreen";
    }
}
