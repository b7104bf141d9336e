/*
 * Keeps a static registry of interactable GameObjects, which Lootable objects join on Start and
 * callers query or prune.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class InteractableObjectManager
    {
        private static List<GameObject> interactableObjects = new List<GameObject>();

        public static void Clear() 
        {
            interactableObjects.Clear();
        }

        public static List<GameObject> GetInteractableObjects()
        {
            // This returns the live list. A removal swaps in a new list, so a reference held
            // before that does not see later changes.
            return interactableObjects;
        }

        public static void AddInteractableObject(GameObject interactableObject)
        {
            interactableObjects.Add(interactableObject);
        }

        
        public static void RemoveInteractableObject(GameObject removeGameObject)
        {
            // The filtered copy drops every entry equal to the argument, duplicates included.
            // Replacing the list instead of editing it leaves any list a caller is still
            // enumerating unchanged.
            List<GameObject> updatedInteractableObjects = new List<GameObject>();

            foreach(GameObject interactableObject in interactableObjects)
            {    
                if(!object.Equals(removeGameObject, interactableObject))
                    updatedInteractableObjects.Add(interactableObject);
            }

            interactableObjects = updatedInteractableObjects;
        }
    }
}
