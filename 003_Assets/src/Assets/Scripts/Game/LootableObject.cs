/*
 * A lootable object's presence in the scene. Loot sends a LootRequest with its id over UDP. A
 * changed loot object moves it to the grid position times GameManager.StepSize, with Y negated.
 * Once the loot is no longer lootable, the object leaves the interactable registry and destroys
 * itself.
 */
using Server.MessageProtocol;
using UnityEngine;

namespace Game
{
    public class LootableObject : Lootable
    {
        public override void Loot()
        {
            NetworkManagement.NetworkManagement.UdpSocket.Send(new LootRequest { LootObjectId = LootObject.Id });
        }

        public override void LootObjectChanged(WorldObject.LootObject lootObject)
        {
            transform.position = new Vector3(lootObject.X * GameManager.StepSize, lootObject.Y * GameManager.StepSize * -1);

            if (!lootObject.IsLootable)
            {
                InteractableObjectManager.RemoveInteractableObject(gameObject);
                Destroy(gameObject);
            }
        }
    }
}
