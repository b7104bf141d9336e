/*
 * Lets the player harvest a farm field. Interact acts only when the helper places the player's
 * integer position in the character lot. It then removes the field locally, sends a crop request
 * over UDP with the field's lot id and coordinates, and plays the "Loot" sound.
 */
using Audio;
using UnityEngine;
using Game;

namespace BuildingArea
{
    public class Crop: MonoBehaviour, Interactable
    {
        private BuildingAreaHelper buildingAreaHelper = new BuildingAreaHelper();
        private FarmAreaFieldData farmAreaFieldContainer;

        void Start()
        {
            // Cached for Interact, which reads it to build the request, so Interact depends on
            // Start having run.
            farmAreaFieldContainer = GetComponent<FarmAreaFieldData>();
        }

        public void Interact()
        {
            Vector2Int position = Character.MovementHelper.GetIntPosition(GameObject.Find("Player").GetComponentInChildren<Character.Movement>());

            if (buildingAreaHelper.IsInCharacterLot(position.x, position.y))
            {
                // The field is removed locally before the request is sent, so the client does not
                // wait for a server reply.
                Execute();

                var farmAreaFieldCropRequest = new Server.MessageProtocol.FarmAreaFieldCropRequest
                {
                    LotId = farmAreaFieldContainer.FarmAreaField.LotId,
                    FarmAreaX = farmAreaFieldContainer.FarmAreaField.X,
                    FarmAreaY = farmAreaFieldContainer.FarmAreaField.Y
                };
                NetworkManagement.NetworkManagement.UdpSocket.Send(farmAreaFieldCropRequest);

                FindObjectOfType<AudioManager>().Play("Loot");
            }
        }

        public void Execute()
        {
            // Fetched again here rather than using the cached field, so Execute also works if it
            // is called before Start.
            FarmAreaFieldData farmAreaFieldContainer = GetComponent<FarmAreaFieldData>();
            // The controller finds the object by lot id and coordinates. It also clears its own
            // lookup entry and the set-manager entry.
            GameObject.Find("BuildingAreaController").GetComponent<FarmAreaFieldController>().DestroyFarmField(farmAreaFieldContainer.FarmAreaField.LotId, farmAreaFieldContainer.FarmAreaField.X, farmAreaFieldContainer.FarmAreaField.Y);
            InteractableObjectManager.RemoveInteractableObject(gameObject);
        }
    }
}
