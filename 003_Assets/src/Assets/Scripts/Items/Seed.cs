/*
 * A building-area item that sows the seed identified by Id on the character's own tile. A tile
 * already marked SEEDED is refused. Otherwise the tile is marked SEEDED, and if a field exists
 * there with PlantType BLANK, it becomes SEEDS, is updated locally, a sow request is sent and a
 * sound plays.
 */
using Audio;
using BuildingArea;
using UnityEngine;

namespace Items
{
    public class Seed : BuildingAreaItem
    {
        public int Id;
        public override bool IncludeCharacterViewDirection()
        {
            return false;
        }

        public override bool IsActionAllowed(Lot lot, Vector2Int characterCoordinatesInLot)
        {
            return !buildingAreaHelper.GetBuildingAreaController().GetFarmAreaFieldController().FarmAreaFieldSetManager
                .IsFarmFieldSet(lot.Id, characterCoordinatesInLot.x, characterCoordinatesInLot.y, FarmAreaFieldType.SEEDED);
        }

        public override void ExecuteOnAction(Lot lot, Vector2Int characterCoordinatesInLot)
        {
            FarmAreaFieldController farmAreaFieldController = buildingAreaHelper.GetBuildingAreaController().GetFarmAreaFieldController();

            // The mark is added before the field lookup and stays even when no field exists or its
            // plant is not BLANK, so IsActionAllowed refuses later seeding on that tile.
            farmAreaFieldController.FarmAreaFieldSetManager
                .AddSetFarmField(lot.Id, characterCoordinatesInLot.x, characterCoordinatesInLot.y, FarmAreaFieldType.SEEDED);

            if (farmAreaFieldController
                .TryGetFarmAreaFieldGameObject(
                    lot.Id,
                    characterCoordinatesInLot.x,
                    characterCoordinatesInLot.y,
                    out GameObject existingFarmAreaFieldGameObject))
            {
                FarmAreaField farmAreaField = existingFarmAreaFieldGameObject.GetComponent<FarmAreaFieldData>().FarmAreaField;
                // Only a BLANK field created by Pick accepts seeds. Fields in any other state keep
                // their plant.
                if (farmAreaField.PlantType == PlantType.BLANK)
                {
                    farmAreaField.PlantType = PlantType.SEEDS;
                    farmAreaFieldController.UpdateFarmField(farmAreaField);
                    // ItemId carries this seed's Id, so the request names the seed that was used.
                    NetworkManagement.NetworkManagement.UdpSocket.Send(new Server.MessageProtocol.FarmAreaFieldSowRequest
                    {
                        ItemId = Id,
                        LotId = lot.Id,
                        FarmAreaX = characterCoordinatesInLot.x,
                        FarmAreaY = characterCoordinatesInLot.y
                    });
                    // Play An Audio Clip 
                    GameObject.FindObjectOfType<AudioManager>().Play("Sow");
                }
            }
        }
    }
}
