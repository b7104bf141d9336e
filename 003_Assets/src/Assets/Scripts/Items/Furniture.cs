/*
 * Places a furniture item inside a house when used. The character must be in a house channel and
 * must own the house. The placement tile is the one in front of the character, clamped to the
 * house's inner grid. The item is placed only if that tile is empty: it is added and placed
 * locally first, then a place request is sent over UDP.
 */
using BuildingArea;
using UnityEngine;

namespace Items
{
    public class Furniture : IItem
    {
        public int Id;
        protected BuildingAreaHelper buildingAreaHelper = new BuildingAreaHelper();
        protected HouseController houseController;

        public HouseController GetHouseController()
        {
            // Finds the scene object named HouseController once and caches its component for later
            // calls.
            if (houseController == null)
            {
                GameObject houseControllerGameObject = GameObject.Find("HouseController");
                houseController = houseControllerGameObject.GetComponent<HouseController>();
            }
            return houseController;
        }


        public void Action(Character.Movement characterMovement)
        {
            if (Game.GameManager.CurrentChannel.ChannelTypeId != (int)Channel.ChannelType.House)
            {
                return;
            }

            // Only the owner of the house can place furniture.
            if (GetHouseController().GetHouse().CharacterId != Game.GameManager.CurrentCharacterId)
            {
                return;
            }

            Vector2Int position = Character.MovementHelper.GetIntPosition(characterMovement);
            position = Character.MovementHelper.MoveIntPositionToViewDirection(position, characterMovement.CurrentViewDirection);
            HouseController houseController = GetHouseController();
            BuildingArea.House house = houseController.GetHouse();

            // Clamps into 0..InnerWidth-1 and 0..InnerHeight-1. For example, with InnerWidth 8, x
            // = 9 becomes 7 and x = -1 becomes 0.
            if (position.x < 0)
            {
                position.x = 0;
            }
            if (position.y < 0)
            {
                position.y = 0;
            }
            if (position.x >= house.InnerWidth)
            {
                position.x = house.InnerWidth - 1;
            }
            if (position.y >= house.InnerHeight)
            {
                position.y = house.InnerHeight - 1;
            }

            // An occupied tile silently does nothing. New pieces always take a 1×1 footprint.
            if (houseController.GetHouseItemGameObject(position.x, position.y) == null)
            {
                HouseItem houseItem = new HouseItem
                {
                    HouseId = house.Id,
                    ItemId = Id,
                    X = position.x,
                    Y = position.y,
                    Height = 1,
                    Width = 1
                };

                houseController.AddHouseItem(houseItem);
                houseController.PlaceHouseItem(houseItem);
                // The request takes its house id from the channel's ReferenceId, while the local
                // HouseItem uses house.Id.
                NetworkManagement.NetworkManagement.UdpSocket.Send(new Server.MessageProtocol.HouseItemPlaceRequest
                {
                    HouseId = Game.GameManager.CurrentChannel.ReferenceId,
                    ItemId = Id,
                    HouseItemX = position.x,
                    HouseItemY = position.y
                });
            }
        }
    }
}
