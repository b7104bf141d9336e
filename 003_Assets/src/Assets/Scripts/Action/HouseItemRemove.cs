/*
 * Removes one placed house item in front of the player when the sub-action input fires and chat is
 * closed. Execute acts only in a House-type channel, only when a GameObject named
 * "HouseController" exists, and only when that house belongs to the current character. It scans up
 * to three tiles along the view direction, starting at the player's own tile. The first tile that
 * holds an item is removed from the local HouseController, and a HouseItemRemoveRequest with its
 * coordinates is sent over UDP.
 */
using UnityEngine;
using UI;
using System;
using UnityEngine.SceneManagement;
using NetworkManagement;
using Server.MessageProtocol;
using Inventory;
using Game;
using BuildingArea;

namespace Action
{
    public class HouseItemRemove : IAction
    {
        public bool CanExecute()
        {
            // PortalRemove uses the same input, so both actions are evaluated on the same press.
            return !Game.GameManager.WindowManager.IsWindowOpen(WindowContentType.Chat) && GameManager.InputController.IsSubActionActive();
        }

        public void Execute(Character.Movement characterMovement)
        {
            if (Game.GameManager.CurrentChannel.ChannelTypeId != (int)Channel.ChannelType.House) 
            {
                return;
            }

            var houseControllerObject = GameObject.Find("HouseController");
            if (houseControllerObject == null)
            {
                return;
            }

            var houseController = houseControllerObject.GetComponent<HouseController>();
            if (houseController.GetHouse().CharacterId != Game.GameManager.CurrentCharacterId)
            {
                return;
            }

            var houseItems = houseController.GetHouseItems();
            var playerPosition = Character.MovementHelper.GetIntPosition(characterMovement);
            int houseItemX = playerPosition.x;
            int houseItemY = playerPosition.y;
            // Example: at (5,7) facing Right the tiles checked are (5,7), (6,7) and (7,7). Facing
            // Up they are (5,7), (5,6) and (5,5), since in this grid Up lowers Y and Down raises
            // it.
            for (int i = 0; i < 3; i++)
            {
                switch (characterMovement.CurrentViewDirection)
                {
                    case Character.ViewDirection.Up:
                        houseItemY = playerPosition.y - i;
                        break;

                    case Character.ViewDirection.Right:
                        houseItemX = playerPosition.x + i;
                        break;

                    case Character.ViewDirection.Down:
                        houseItemY = playerPosition.y + i;
                        break;

                    case Character.ViewDirection.Left:
                        houseItemX = playerPosition.x - i;
                        break;
                }

                if (houseItems.Exists(x => x.X == houseItemX && x.Y == houseItemY ))
                {
                    // The item leaves the local view before the request is sent. The break below
                    // keeps it to one removal per press.
                    houseController.RemoveHouseItem(houseItemX, houseItemY);

                    NetworkManagement.NetworkManagement.UdpSocket.Send(
                        new HouseItemRemoveRequest()
                        {
                            HouseItemX = houseItemX,
                            HouseItemY = houseItemY,
                        }
                    );
                    break;
                }
            }
        }
    }
}
