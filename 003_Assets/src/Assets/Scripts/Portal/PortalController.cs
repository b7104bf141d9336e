/*
 * Keeps every portal record received (PortalData) separately from the portals instantiated in the
 * scene (PortalGameObjects). This lets a character's portals be taken out of the scene and
 * rendered again from the stored records. Rendering is keyed by portal id and skipped if a portal
 * with that id is already present. Each instantiated prefab carries a PortalEnterTrigger whose
 * Portal is the key for later checks and removal. Destroying the controller destroys all
 * instantiated portals.
 */
using Server.MessageProtocol;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Portal
{
    public class PortalController : MonoBehaviour
    {
        public List<GameObject> PortalGameObjects = new List<GameObject>();
        public List<PortalDataResponse> PortalData = new List<PortalDataResponse>();
        public GameObject PortalPrefab;

        public void RenderPortal(PortalDataResponse portalDataResponse)
        {
            if (this.IsPortalRendered(portalDataResponse.PortalId))
                return;
            Portal portal = new Portal()
            {
                Id = portalDataResponse.PortalId,
                ChannelId = portalDataResponse.ChannelId,
                CharacterId = portalDataResponse.CharacterId,
                X = portalDataResponse.X,
                Y = portalDataResponse.Y,
                Type = portalDataResponse.Type
            };
            // The prefab must have a PortalEnterTrigger, because IsPortalRendered and RemovePortal
            // read its Portal on every instantiated object.
            GameObject portalGameObject = Object.Instantiate(this.PortalPrefab);
            // Grid coordinates become world coordinates by multiplying by StepSize with Y negated,
            // so X 4, Y 3 lands at (4×StepSize, −3×StepSize, 0).
            portalGameObject.transform.position = new Vector3(portal.X * Game.GameManager.StepSize, portal.Y * Game.GameManager.StepSize * -1f, 0.0f);
            portalGameObject.GetComponent<PortalEnterTrigger>().Portal = portal;
            this.PortalGameObjects.Add(portalGameObject);
        }

        public void RenderCharacterPortals(int characterId)
        {
            foreach (PortalDataResponse portalDataResponse in this.PortalData.Where(x => x.CharacterId == characterId))
                this.RenderPortal(portalDataResponse);
        }

        /// <summary>
        /// Removes only the scene objects. The records stay in PortalData, so
        /// RenderCharacterPortals can bring them back.
        /// </summary>
        public void DestroyCharacterPortals(int characterId)
        {
            foreach (PortalDataResponse portalDataResponse in this.PortalData.Where(x => x.CharacterId == characterId))
                this.RemovePortal(portalDataResponse.PortalId);
        }

        /// <summary>
        /// Linear scan over the instantiated portals, comparing the Portal id assigned in
        /// RenderPortal.
        /// </summary>
        public bool IsPortalRendered(int portalId)
        {
            foreach (GameObject portalGameObject in this.PortalGameObjects)
            {
                if (portalGameObject.GetComponent<PortalEnterTrigger>().Portal.Id == portalId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// There is no duplicate check, so the same portal id can be stored twice; RenderPortal
        /// still instantiates it only once.
        /// </summary>
        public void AddPortalData(PortalDataResponse portalData) => this.PortalData.Add(portalData);

        /// <summary>
        /// Removes the first matching object from the list immediately, so IsPortalRendered turns
        /// false at once, while Object.Destroy takes it out of the scene at the end of the frame.
        /// An unknown id does nothing.
        /// </summary>
        public void RemovePortal(int portalId)
        {
            GameObject portalGameObjectToRemove = null;
            foreach (GameObject portalGameObject in this.PortalGameObjects)
            {
                if (portalGameObject.GetComponent<PortalEnterTrigger>().Portal.Id == portalId)
                {
                    portalGameObjectToRemove = portalGameObject;
                    break;
                }
            }
            if (portalGameObjectToRemove == null)
                return;
            this.PortalGameObjects.Remove(portalGameObjectToRemove);
            Object.Destroy(portalGameObjectToRemove);
        }

        /// <summary>
        /// Drops only the first record with this id and leaves any rendered object in place; pair
        /// it with RemovePortal to remove a portal fully.
        /// </summary>
        public void RemovePortalData(int portalId)
        {
            PortalDataResponse portalDataToRemove = null;
            foreach (PortalDataResponse portalDataResponse in this.PortalData)
            {
                if (portalDataResponse.PortalId == portalId)
                {
                    portalDataToRemove = portalDataResponse;
                    break;
                }
            }
            if (portalDataToRemove == null)
                return;
            this.PortalData.Remove(portalDataToRemove);
        }

        private void OnDestroy()
        {
            if (this.PortalGameObjects == null)
                return;
            foreach (GameObject portalGameObject in this.PortalGameObjects)
                Object.Destroy(portalGameObject);
        }
    }
}
