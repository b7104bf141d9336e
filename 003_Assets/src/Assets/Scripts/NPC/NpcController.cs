/*
 * Makes an NPC interactable. On interaction it loads that NPC's dialogue text for the current
 * language from Resources and opens a text window titled with its username. When destroyed it
 * unregisters itself from NPCManager.NPCs and the interactable-object list.
 */
using Character;
using Game;
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;

namespace NPC
{
    public class NpcController : MonoBehaviour, Interactable
    {
        public void Interact()
        {
            // A Controller must be on the same GameObject, since both Interact and OnDestroy read
            // its Id.
            Controller characterController = this.GetComponent<Controller>();
            string fullMessage = string.Empty;
            // For controller id 7 the path is NPC/Talk/<current language>/7. A missing file still
            // opens the window, with an empty message.
            TextAsset textAsset = Resources.Load<TextAsset>(string.Format("NPC/Talk/{0}/{1}", GameManager.CurrentLanguage, characterController.Id));
            if (textAsset != null)
                fullMessage = textAsset.text;
            UI.WindowFactory.CreateTextWindow(characterController.Username, fullMessage);
        }

        private void OnDestroy()
        {
            NPCManager.NPCs.Remove(this.GetComponent<Controller>().Id);
            InteractableObjectManager.RemoveInteractableObject(this.gameObject);
        }
    }
}
