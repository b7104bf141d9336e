/*
 * Portal creation outcomes; NO_ERROR is 0, failures numbered 1 to 7.
 */
namespace Server.MessageProtocol.Error
{
	public enum PortalCreateResponseError
	{
		NO_ERROR,
		INVALID_PORTAL_TYPE,
		ITEM_MISSING,
		CAN_NOT_CREATE,
		NO_LOT_HOME_DEFINED,
		LOT_NOT_FOUND,
		LOT_NOT_OWNED,
        CHANNEL_NOT_FOUND
	}
}
