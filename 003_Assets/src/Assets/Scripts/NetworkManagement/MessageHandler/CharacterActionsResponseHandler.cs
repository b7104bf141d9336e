/*
 * Rebuilds the character's action slots in GameManager.CharacterActionManagement from replies that
 * each carry one action and the total CharacterActionCount. The Actions collection itself collects
 * the parts. It is cleared on a new TransmissionId or after more than 500 ms without a reply. When
 * it holds all the actions, or when the count is 0, the first action becomes the selected item and
 * the items window is refreshed.
 */
using System;
using Character;
using MessageProtocolInterface;
using Game;
using Server.MessageProtocol;

namespace NetworkManagement.MessageHandler
{
    public class CharacterActionsResponseHandler : IMessageHandler
    {
        private static DateTime lastReceivedMessage = DateTime.Now;
        private static Guid transmissionId = Guid.NewGuid();

        public void Execute(IMessage message)
        {
            CharacterActionsResponse characterActionsResponse = (CharacterActionsResponse)message;

            if (characterActionsResponse.TransmissionId != transmissionId)
            {
                GameManager.CharacterActionManagement.Actions.Clear();
                transmissionId = characterActionsResponse.TransmissionId;
            }

            if ((DateTime.Now - lastReceivedMessage).TotalMilliseconds > 500d)
            {
                GameManager.CharacterActionManagement.Actions.Clear();
            }

            lastReceivedMessage = DateTime.Now;

            MessageManager.SetAwatedResponseExpectedCount(CharacterActionsResponse.TypeId, characterActionsResponse.CharacterActionCount);

            if (characterActionsResponse.CharacterActionCount > 0)
            {
                // Entries are keyed by the action's slot.
                GameManager.CharacterActionManagement.Actions.Add(
                    characterActionsResponse.CharacterActionSlot,
                    new CharacterAction()
                    {
                        Id = characterActionsResponse.CharacterActionId,
                        ItemId = characterActionsResponse.ItemId,
                        Slot = characterActionsResponse.CharacterActionSlot
                    });

                // With a count of 4, the fourth stored action triggers the selection and the
                // window update.
                if (characterActionsResponse.CharacterActionCount == GameManager.CharacterActionManagement.Actions.Count)
                {
                    GameManager.CharacterActionManagement.SetFirstActionAsSelectedItem();
                    GameManager.WindowManager.TryUpdateItemsWindow();
                }
            }
            else
            {
                // A count of 0 means the character has no actions. The collection is emptied, and
                // the selection and window are refreshed at once rather than waiting for parts.
                GameManager.CharacterActionManagement.Actions.Clear();
                GameManager.CharacterActionManagement.SetFirstActionAsSelectedItem();
                GameManager.WindowManager.TryUpdateItemsWindow();
            }
        }
    }
}
