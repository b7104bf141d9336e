/*
 * Tracks which portals owned by the current character are overlapping some 2D collider. Start
 * decides ownership by comparing the linked portal's character id with the current one, and tints
 * the particles to match. The trigger callbacks then add or remove this instance in a static list
 * shared by all portals and raise a static event, so listeners can reread that list.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;
using PortalType = Server.MessageProtocol.Data.PortalDataResponseType;

namespace Portal
{
    public class PortalActionTrigger : MonoBehaviour
    {
        public delegate void PlayerCollisionCounterUpdateHandler(object sender, EventArgs e);
        public static event PlayerCollisionCounterUpdateHandler OnUpdatePlayerCollisionCounter;
        /// <summary>
        /// Remove drops only one occurrence, so two enters without an exit leave this portal listed
        /// once more.
        /// </summary>
        public static List<PortalActionTrigger> CollidedPortals = new List<PortalActionTrigger>();
        public ParticleSystem ParticleSystem;
        public PortalEnterTrigger PortalEnterTrigger;
        public bool IsOwnPortal;

        void Start()
        {
            // Trigger callbacks filter on this flag, so PortalEnterTrigger and its Portal must be
            // assigned before Start.
            IsOwnPortal = this.PortalEnterTrigger.Portal.CharacterId == GameManager.CurrentCharacterId;
            this.ParticleSystem = this.GetComponent<ParticleSystem>();

            if (!IsOwnPortal)
            {
                ParticleSystem.MainModule main = this.ParticleSystem.main;
                // Other characters' portals turn translucent white at 0.15 alpha; own Lot portals
                // turn magenta; other own portals keep the prefab colour.
                main.startColor = new Color(1.0f, 1.0f, 1.0f, 0.15f);
            }
            else if (this.PortalEnterTrigger.Portal.Type == PortalType.Lot)
            {
                ParticleSystem.MainModule main = this.ParticleSystem.main;
                main.startColor = Color.magenta;
            }
        }

        void OnTriggerEnter2D(Collider2D collision)
        {
            if (!IsOwnPortal) return;

            CollidedPortals.Add(this);
            OnUpdatePlayerCollisionCounter?.Invoke(this, null);
        }

        void OnTriggerExit2D(Collider2D collision)
        {
            if (!IsOwnPortal) return;

            CollidedPortals.Remove(this);
            OnUpdatePlayerCollisionCounter?.Invoke(this, null);
        }
    }
}
