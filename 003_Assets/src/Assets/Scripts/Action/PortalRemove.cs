/*
 * Asks the server to remove a portal the player is touching when the sub-action input fires and
 * chat is closed. It takes the first entry of PortalActionTrigger.CollidedPortals and sends a
 * PortalRemoveRequest with that portal's Id over UDP. Nothing changes locally, and with no
 * collided portal nothing is sent.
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
using Portal;
using System.Linq;

namespace Action
{
    public class PortalRemove : IAction
    {
        public bool CanExecute()
        {
            // Shares its input with HouseItemRemove, so both run on the same press.
            return !Game.GameManager.WindowManager.IsWindowOpen(WindowContentType.Chat) && GameManager.InputController.IsSubActionActive();
        }

        public void Execute(Character.Movement characterMovement)
        {
            var portalActionTrigger = PortalActionTrigger.CollidedPortals.FirstOrDefault();

            if (portalActionTrigger != null)
            {
                NetworkManagement.NetworkManagement.UdpSocket.Send(
                    new PortalRemoveRequest()
                    {
                        PortalId = portalActionTrigger.PortalEnterTrigger.Portal.Id,
                    }
                );
            }
        }
    }
}
