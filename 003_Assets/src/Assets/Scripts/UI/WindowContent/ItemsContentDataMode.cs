/*
 * Names the three ways an items list can be shown: view, buy or sell.
 */
namespace UI.WindowContent
{
    public enum ItemsContentDataMode
    {
        View,
        Buy,
        Sell
    }
}
