/*
 * Triggers the interaction of the nearest interactable object in front of the player. Execute
 * places a Tolerance-sized square Distance units ahead in the view direction and scans the objects
 * registered with InteractableObjectManager. Among those inside the square it picks the one
 * closest to the player and calls its Interact. Registered entries that have become null are
 * pruned along the way.
 */
using UI;
using Localization;
using System;
using UnityEngine.SceneManagement;
using NetworkManagement;
using Server.MessageProtocol;
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace Action
{
    public class PlayerInteract : IAction
    {
        /// <summary>
        /// Edge length of the square search area, centred on the offset point; 1 gives ±0.5 on each
        /// axis.
        /// </summary>
        public float Tolerance = 1f;
        /// <summary>
        /// How far the search area's centre is pushed from the player along the view direction.
        /// </summary>
        public float Distance = 0.4f;
        /// <summary>
        /// Static, so setting it blocks interaction for every instance until it is cleared.
        /// </summary>
        public static bool Locked = false;

        public bool CanExecute()
        {
            return GameManager.InputController.IsInteractActive() && !Locked;
        }

        public void Execute(Character.Movement characterMovement)
        {
            if (Game.GameManager.CanvasManager.IsCanvasVisible(CanvasName.MainMenu))
            {
                return;
            }
            
            if (Game.GameManager.WindowManager.IsWindowOpen(WindowContentType.Chat))
            {
                return;
            }

            // Localize the interaction area
            float x = characterMovement.transform.position.x;
            float y = characterMovement.transform.position.y;

            // Here world y grows upward, so Up adds Distance. Example: a player at (2,3) facing
            // Right gives centre (2.4,3), so the square spans x 1.9 to 2.9 and y 2.5 to 3.5.
            switch (characterMovement.CurrentViewDirection)
            {
                case Character.ViewDirection.Up:
                    y+= Distance;
                    break;

                case Character.ViewDirection.Right:
                    x+= Distance;
                    break;

                case Character.ViewDirection.Down:
                    y-= Distance;
                    break;

                case Character.ViewDirection.Left:
                    x-= Distance;
                    break;
            }

            Interactable nearestInteractableObject = null;
            float minDistance = Single.MaxValue;
            var interactableObjectsToRemove = new List<GameObject>();
            foreach (var interactableObject in Game.InteractableObjectManager.GetInteractableObjects())
            {
                // Destroyed Unity objects compare equal to null, so entries whose objects were
                // destroyed land here. They are removed after the scan rather than during the
                // enumeration.
                if (interactableObject == null)
                {
                    interactableObjectsToRemove.Add(interactableObject);
                    continue;
                }

                var interactableObjectPosition = interactableObject.transform.position;
                // The ranking distance is measured from the player, not from the square's centre.
                // Of two objects inside the square, the one nearer the player wins.
                var distance = Vector3.Distance(characterMovement.transform.position, interactableObjectPosition);
                var bounds = new Bounds(new Vector3(x, y, 0), new Vector3(Tolerance, Tolerance, 0f));

                // The point is tested with z 0 against a zero-depth box at z 0, so an object's own
                // z plays no part.
                if (bounds.Contains(new Vector2(interactableObjectPosition.x, interactableObjectPosition.y)) && distance < minDistance)
                {
                    minDistance = distance;
                    nearestInteractableObject = interactableObject.GetComponent<Game.Interactable>();
                }
            }

            foreach (var interactableObjectToRemove in interactableObjectsToRemove)
            {
                Game.InteractableObjectManager.RemoveInteractableObject(interactableObjectToRemove);
            }

            // The null-conditional call covers two cases: nothing was found in the square, or the
            // nearest object has no Interactable component.
            nearestInteractableObject?.Interact();
        }
    }
}
