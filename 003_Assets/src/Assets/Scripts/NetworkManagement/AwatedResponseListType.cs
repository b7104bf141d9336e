/*
 * Names two awaited-response lists, Default and Background.
 */
namespace NetworkManagement
{
    public enum AwatedResponseListType
    {
        Default,
        Background
    }
}
