/*
 * Whether a message box reports success or an error.
 */
namespace Login
{
    public enum MessageBoxType
    {
        SUCCESS,
        ERROR
    }
}
