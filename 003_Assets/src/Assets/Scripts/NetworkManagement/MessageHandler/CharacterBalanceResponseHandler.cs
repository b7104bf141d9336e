/*
 * Stores the balance and ruby balance from the response in GameManager, then asks the window
 * manager to refresh the items window. ChannelDataResponseHandler requests this on each channel
 * entry.
 */
using Character;
using MessageProtocolInterface;
using Game;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    public class CharacterBalanceResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            CharacterBalanceResponse response = (CharacterBalanceResponse)message;

            GameManager.CurrentBalance = response.CharacterBalance;
            GameManager.CurrentRubyBalance = response.CharacterRubies;

            GameManager.WindowManager.TryUpdateItemsWindow();
        }
    }
}
