/*
 * Base class for lootable world objects. It registers itself as interactable on Start, routes
 * Interact to Loot, and notifies subclasses whenever LootObject is assigned.
 */
using UnityEngine;

namespace Game
{
    public abstract class Lootable : MonoBehaviour, Interactable
    {
        public WorldObject.LootSkin LootSkin;
        private WorldObject.LootObject lootObject;

        public WorldObject.LootObject LootObject
        {
            get
            {
                return lootObject;
            }
            // LootObjectChanged runs on every assignment, including null and the same value.
            set
            {
                lootObject = value;

                LootObjectChanged(value);
            }
        }

        private void Start() 
        {
            InteractableObjectManager.AddInteractableObject(this.gameObject);
        }

        public void Interact()
        {
            Loot();
        }

        public abstract void Loot();
        public abstract void LootObjectChanged(WorldObject.LootObject lootObject);

    }
}
