/*
 * Information message codes, numbered from 0 in declared order, INVENTORY_FULL first.
 */
namespace Server.MessageProtocol.Data
{
    public enum InformationMessageMessageId
    {
        INVENTORY_FULL,
        NOT_ENOUGH_GOLD,
        LOT_NOT_FOR_SALE,
        LOT_HOME_SET,
        LOT_HOUSE_ALREADY_BUILT,
        NOT_ENOUGH_RUBIES
    }
}
