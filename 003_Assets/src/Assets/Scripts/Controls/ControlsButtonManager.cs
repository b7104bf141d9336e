/*
 * At Start, collects the ControlsButton components found on this object's direct children into a
 * static list, so any code can ask whether one of them is down.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Controls
{
    public class ControlsButtonManager : MonoBehaviour
    {
        /// <summary>
        /// The list is static and Start only appends to it. Nothing here clears it or removes
        /// duplicates.
        /// </summary>
        public static List<ControlsButton> ControlsButtonList = new List<ControlsButton>();

        void Start()
        {
            // Iterating a Transform visits only the immediate children, not deeper descendants.
            foreach (Transform child in this.transform)
            {
                ControlsButton controlsButtonComponent = child.GetComponent<ControlsButton>();
                if (controlsButtonComponent != null)
                {
                    ControlsButtonList.Add(controlsButtonComponent);
                }
            }
        }

        public static bool IsAnyButtonPressed()
        {
            foreach (ControlsButton item in ControlsButtonList)
            {
                if (item.IsDown)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
