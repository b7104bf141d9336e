/*
 * Base for items used on farm lots. Action checks that the current channel is a building area and
 * takes the character's tile. It moves that tile one step in the view direction if the subclass
 * asks for it, and requires the tile to lie in the character's own lot. It then converts the tile
 * to lot-local coordinates and calls ExecuteOnAction only if IsActionAllowed approves them.
 */
using BuildingArea;
using Character;
using UnityEngine;

namespace Items
{
    public abstract class BuildingAreaItem : IItem
    {
        protected BuildingAreaHelper buildingAreaHelper = new BuildingAreaHelper();
        public abstract bool IsActionAllowed(Lot lot, Vector2Int characterCoordinatesInLot);
        public abstract void ExecuteOnAction(Lot lot, Vector2Int characterCoordinatesInLot);
        public abstract bool IncludeCharacterViewDirection();

        public void Action(Movement characterMovement)
        {
            if (Game.GameManager.CurrentChannel.ChannelType != Channel.ChannelType.BuildingArea)
            {
                return;
            }
            Vector2Int position = MovementHelper.GetIntPosition(characterMovement);
            if (IncludeCharacterViewDirection())
            {
                position = MovementHelper.MoveIntPositionToViewDirection(position, characterMovement.CurrentViewDirection);
            }

            Lot lot;
            // && short-circuits, so TryGetCurrentLot runs only after IsInCharacterLot passes.
            // Tiles outside the character's lot do nothing.
            if (buildingAreaHelper.IsInCharacterLot(position.x, position.y) && buildingAreaHelper.TryGetCurrentLot(position.x, position.y, out lot))
            {
                Vector2Int characterCoordinatesInLot = buildingAreaHelper.GetCharacterCoordinatesInLot(position.x, position.y);
                if (IsActionAllowed(lot, characterCoordinatesInLot))
                {
                    ExecuteOnAction(lot, characterCoordinatesInLot);
                }
            }
        }
    }
}
