/*
 * Maps a character's tile coordinates onto the lots held by the scene's BuildingAreaController,
 * which is found by object name on first use and then cached. TryGetCurrentLot does the lot
 * search, and the other two methods build on it to give a lot-relative position or to check the
 * lot's owner against the current character.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BuildingArea
{
    public class BuildingAreaHelper
    {
        protected BuildingAreaController buildingAreaController;

        public BuildingAreaController GetBuildingAreaController()
        {
            if (buildingAreaController == null)
            {
                var controllerGameObject = GameObject.Find("BuildingAreaController");
                buildingAreaController = controllerGameObject.GetComponent<BuildingAreaController>();
            }
            return buildingAreaController;
        }


        /// <summary>
        /// Returns the offset from the lot's origin plus one, or (0,0) when no lot contains the
        /// point; for example, a lot at X=10 and a character at X=12 give x = 12 - 10 + 1 = 3.
        /// </summary>
        public Vector2Int GetCharacterCoordinatesInLot(int characterX, int characterY)
        {
            Vector2Int position = new Vector2Int(0, 0);

            if (TryGetCurrentLot(characterX, characterY, out Lot currentLot))
            {
                position.x = characterX - currentLot.X + 1;
                position.y = characterY - currentLot.Y + 1;
            }

            return position;
        }

        public bool IsInCharacterLot(int characterX, int characterY)
        {
            if (TryGetCurrentLot(characterX, characterY, out Lot lot))
            {
                return (lot.CharacterId == Game.GameManager.CurrentCharacterId);
            }
            return false;
        }

        /// <summary>
        /// The bounds test is strict on every side, so a point on a lot's edge row or column counts
        /// as outside. On failure, lot holds the last lot checked, or a new empty Lot if the list
        /// is empty, so callers must check the result.
        /// </summary>
        public bool TryGetCurrentLot(int characterX, int characterY, out Lot lot)
        {
            lot = new Lot();
            List<Lot> lots = GetBuildingAreaController().GetLotController().GetLots();
            foreach (Lot obtainedLot in lots)
            {
                lot = obtainedLot;

                if (characterX > obtainedLot.X && characterX < obtainedLot.X + obtainedLot.Width
                    && characterY > obtainedLot.Y && characterY < obtainedLot.Y + obtainedLot.Height)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
