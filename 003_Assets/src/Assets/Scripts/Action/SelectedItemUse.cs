/*
 * Uses the item selected in CharacterActionManagement when the use input fires, unless the main
 * menu canvas is visible or the chat window is open. A null selection, or one with quantity 0,
 * does nothing. Ids that ItemHelper.IsSeed accepts go to a Seed carrying that id. Other ids are
 * dispatched by the switch to a fresh Pick, WateringCan, Furniture or Teleporter, which performs
 * its Action with the player's Movement.
 */
using UI;
using Localization;
using Inventory;
using Items;

namespace Action
{
    public class SelectedItemUse : IAction
    {
        public bool CanExecute()
        {
            return Game.GameManager.InputController.IsUseSelectedItemActive();
        }

        public void Execute(Character.Movement characterMovement)
        {
            if (Game.GameManager.CanvasManager.IsCanvasVisible(Game.CanvasName.MainMenu))
            {
                return;
            }
            
            if (Game.GameManager.WindowManager.IsWindowOpen(WindowContentType.Chat))
            {
                return;
            }

            var selectedItem = Game.GameManager.CharacterActionManagement.SelectedItem;
            var hasQuantity = selectedItem != null && selectedItem.Quantity != 0;
            if (!hasQuantity)
            {
                return;
            }

            // The seed check runs first, so a seed id never reaches the switch.
            if (ItemHelper.IsSeed(selectedItem.Id))
            {
                var seed = new Seed();
                seed.Id = selectedItem.Id;
                seed.Action(characterMovement);
            } 
            else
            { 
                // Ids that match no case do nothing, so a new usable item needs its own case here.
                switch(selectedItem.Id)
                {
                    case Pick.Id:
                        var pick = new Pick();
                        pick.Action(characterMovement);
                        break;

                    case WateringCan.Id:
                        var wateringCan = new WateringCan();
                        wateringCan.Action(characterMovement);
                        break;

                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 21:
                    case 25:
                        // Furniture and Teleporter are given the item's id because one class
                        // serves several ids; Pick and WateringCan each match a single id.
                        var furniture = new Furniture();
                        furniture.Id = selectedItem.Id;
                        furniture.Action(characterMovement);
                        break;

                    case 22:
                    case 23:
                        var teleporter = new Teleporter();
                        teleporter.Id = selectedItem.Id;
                        teleporter.Action(characterMovement);
                        break;
                }
            }
        }
    }
}
