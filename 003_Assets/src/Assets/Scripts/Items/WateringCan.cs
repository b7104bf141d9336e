/*
 * A building-area item that waters the character's own tile. A tile already marked WATERED is
 * refused. Otherwise the tile is marked WATERED, and only a field whose PlantType is SEEDS becomes
 * WATER, is updated locally, sends a water request and plays a sound.
 */
using Audio;
using BuildingArea;
using UnityEngine;

namespace Items
{
    public class WateringCan : BuildingAreaItem
    {
        /// <summary>
        /// Also listed in ItemHelper.UsableItemIds through this constant.
        /// </summary>
        public const int Id = 20;
        public override bool IncludeCharacterViewDirection()
        {
            return false;
        }

        public override bool IsActionAllowed(Lot lot, Vector2Int characterCoordinatesInLot)
        {
            return !buildingAreaHelper.GetBuildingAreaController().GetFarmAreaFieldController()
                .FarmAreaFieldSetManager.IsFarmFieldSet(
                    lot.Id,
                    characterCoordinatesInLot.x,
                    characterCoordinatesInLot.y,
                    FarmAreaFieldType.WATERED);
        }

        public override void ExecuteOnAction(Lot lot, Vector2Int characterCoordinatesInLot)
        {
            FarmAreaFieldController farmAreaFieldController = buildingAreaHelper.GetBuildingAreaController().GetFarmAreaFieldController();

            // add a new setFarmField visually
            farmAreaFieldController.FarmAreaFieldSetManager
                .AddSetFarmField(lot.Id, characterCoordinatesInLot.x, characterCoordinatesInLot.y, FarmAreaFieldType.WATERED);

            // The WATERED mark stays even if no field exists or it holds no seeds, which blocks
            // later watering on that tile.
            if (farmAreaFieldController
               .TryGetFarmAreaFieldGameObject(
                    lot.Id,
                    characterCoordinatesInLot.x,
                    characterCoordinatesInLot.y,
                    out GameObject existingFarmAreaFieldGameObject))
            {
                FarmAreaField farmAreaField = existingFarmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FarmAreaField;
                // Watering needs seeds: a BLANK field or an already watered field is left
                // unchanged.
                if (farmAreaField.PlantType == PlantType.SEEDS)
                {
                    farmAreaField.PlantType = PlantType.WATER;
                    farmAreaFieldController.UpdateFarmField(farmAreaField);
                    NetworkManagement.NetworkManagement.UdpSocket.Send(new Server.MessageProtocol.FarmAreaFieldWaterRequest
                    {
                        LotId = lot.Id,
                        FarmAreaX = characterCoordinatesInLot.x,
                        FarmAreaY = characterCoordinatesInLot.y
                    });
                    // Play An Audio Clip 
                    GameObject.FindObjectOfType<AudioManager>().Play("Watering");
                }
            }
        }
    }
}
