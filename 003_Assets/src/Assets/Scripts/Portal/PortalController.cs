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
            GameObject gameObject = Object.Instantiate<GameObject>(this.PortalPrefab);
            gameObject.transform.position = new Vector3((float)portal.X * Game.GameManager.StepSize, (float)portal.Y * Game.GameManager.StepSize * -1f, 0.0f);
            gameObject.GetComponent<PortalEnterTrigger>().Portal = portal;
            this.PortalGameObjects.Add(gameObject);
        }

        public void RenderCharacterPortals(int characterId)
        {
            foreach (PortalDataResponse portalDataResponse in this.PortalData.Where<PortalDataResponse>((System.Func<PortalDataResponse, bool>)(x => x.CharacterId == characterId)))
                this.RenderPortal(portalDataResponse);
        }

        public void DestroyCharacterPortals(int characterId)
        {
            foreach (PortalDataResponse portalDataResponse in this.PortalData.Where<PortalDataResponse>((System.Func<PortalDataResponse, bool>)(x => x.CharacterId == characterId)))
                this.RemovePortal(portalDataResponse.PortalId);
        }

        public bool IsPortalRendered(int portalId)
        {
            foreach (GameObject portalGameObject in this.PortalGameObjects)
            {
                if (portalGameObject.GetComponent<PortalEnterTrigger>().Portal.Id == portalId)
                    return true;
            }
            return false;
        }

        public void AddPortalData(PortalDataResponse portalData) => this.PortalData.Add(portalData);

        public void RemovePortal(int portalId)
        {
            GameObject gameObject = (GameObject)null;
            foreach (GameObject portalGameObject in this.PortalGameObjects)
            {
                if (portalGameObject.GetComponent<PortalEnterTrigger>().Portal.Id == portalId)
                {
                    gameObject = portalGameObject;
                    break;
                }
            }
            if (!((Object)gameObject != (Object)null))
                return;
            this.PortalGameObjects.Remove(gameObject);
            Object.Destroy((Object)gameObject);
        }

        public void RemovePortalData(int portalId)
        {
            PortalDataResponse portalDataResponse = (PortalDataResponse)null;
            foreach (PortalDataResponse portalDataResponse1 in this.PortalData)
            {
                if (portalDataResponse1.PortalId == portalId)
                {
                    portalDataResponse = portalDataResponse1;
                    break;
                }
            }
            if (portalDataResponse == null)
                return;
            this.PortalData.Remove(portalDataResponse);
        }

        private void OnDestroy()
        {
            if (this.PortalGameObjects == null)
                return;
            foreach (GameObject portalGameObject in this.PortalGameObjects)
                Object.Destroy((Object)portalGameObject);
        }
    }
}
