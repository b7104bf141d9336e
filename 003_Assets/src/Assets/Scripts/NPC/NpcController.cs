using Character;
using Game;
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;

namespace NPC
{
    public class Common : MonoBehaviour, Interactable
    {
        public void Interact()
        {
            Controller component = this.GetComponent<Controller>();
            string fullMessage = string.Empty;
            TextAsset textAsset = Resources.Load<TextAsset>(string.Format("NPC/Talk/{0}/{1}", (object)GameManager.CurrentLanguage, (object)component.Id));
            if ((UnityEngine.Object)textAsset != (UnityEngine.Object)null)
                fullMessage = textAsset.text;
            UI.WindowFactory.CreateTextWindow(component.Username, fullMessage);
        }

        private void OnDestroy()
        {
            NPCManager.NPCs.Remove(this.GetComponent<Controller>().Id);
            InteractableObjectManager.RemoveInteractableObject(this.gameObject);
        }
    }
}
