/*
 * Writes the amount from a successful price reply into the item details of the open items window.
 */
using MessageProtocolInterface;
using Server.MessageProtocol;
using UI;
using UnityEngine;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class MerchantItemsPriceResponseHandler.
    /// </summary>
    public class MerchantItemsPriceResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.MerchantItemPriceResponse merchantItemsPriceResponseMessage = (Server.MessageProtocol.MerchantItemPriceResponse)message;

            // update price text
            if (merchantItemsPriceResponseMessage.Success == true)
            {
                Window window = null;

                // TryGetWindow returns false when no items window is registered, and the reply is
                // then ignored.
                if (Game.GameManager.WindowManager.TryGetWindow(WindowContentType.Items, out window) == true)
                {
                    // Amount is shown with its default ToString formatting.
                    window.Content.GetComponent<UI.WindowContent.ItemsContent>().ItemSelection.ItemDetailsPrice.text = merchantItemsPriceResponseMessage.Amount.ToString();
                }
            }
        }
    }
}
