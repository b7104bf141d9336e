/*
 * Outcomes of setting a lot home; NO_ERROR is 0, failures follow.
 */
namespace Server.MessageProtocol.Error
{
    public enum LotSetHomeResponseError
    {
        NO_ERROR,
        LOT_NOT_FOUND,
        LOT_NOT_OWNED,
        CHARACTER_NOT_FOUND,
        LOT_SET_ERROR
    }
}
