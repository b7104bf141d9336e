/*
 * A building-area tool that turns the character's own tile into an empty farm field. It refuses
 * the corner area of lots that contain a house and any tile already holding a field. On success it
 * builds the field locally, sends a create request and plays a sound.
 */
using Audio;
using BuildingArea;
using UnityEngine;

namespace Items
{
    public class Pick : BuildingAreaItem
    {
        public const int Id = 6;
        public override bool IncludeCharacterViewDirection()
        {
            return false;
        }

        public override bool IsActionAllowed(Lot lot, Vector2Int characterCoordinatesInLot)
        {
            // On a lot with a house, tiles with x up to 6 and y below 6 are refused. For example,
            // (6,5) is refused and (6,6) is allowed.
            if (lot.Houses.Count > 0 && characterCoordinatesInLot.x <= 6 && characterCoordinatesInLot.y < 6)
            {
                return false;
            }

            // IsFarmFieldSet is called without a field type here, unlike in Seed and WateringCan.
            return !buildingAreaHelper.GetBuildingAreaController().GetFarmAreaFieldController().FarmAreaFieldSetManager
                .IsFarmFieldSet(lot.Id, characterCoordinatesInLot.x, characterCoordinatesInLot.y);
        }

        public override void ExecuteOnAction(Lot lot, Vector2Int characterCoordinatesInLot)
        {
            buildingAreaHelper.GetBuildingAreaController().GetFarmAreaFieldController()
                .BuildFarmAreaField(new FarmAreaField
                {
                    LotId = lot.Id,
                    X = characterCoordinatesInLot.x,
                    Y = characterCoordinatesInLot.y,
                    PlantId = 1,
                    PlantType = PlantType.BLANK,
                });


            NetworkManagement.NetworkManagement.UdpSocket.Send(new Server.MessageProtocol.FarmAreaFieldCreateRequest
            {
                LotId = lot.Id,
                FarmAreaX = characterCoordinatesInLot.x,
                FarmAreaY = characterCoordinatesInLot.y
            });
            // Play an Audio Clip 
            GameObject.FindObjectOfType<AudioManager>().Play("FieldCreate");
        }
    }
}
