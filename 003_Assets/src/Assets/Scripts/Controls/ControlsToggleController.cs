/*
 * Keeps GameManager.IsTouchControlEnabled and the configuration data in step with a UI toggle,
 * both when the toggle changes and once at Awake.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace Controls
{
    public class ControlsToggleController : MonoBehaviour
    {
        public Toggle ControlsToggle;

        void OnDestroy()
        {
            ControlsToggle.onValueChanged.RemoveAllListeners();
        }

        void Awake()
        {
            // The listeners are cleared first so a repeated Awake does not register the handler
            // twice. The direct call below then applies the toggle's current state once.
            ControlsToggle.onValueChanged.RemoveAllListeners();
            ControlsToggle.onValueChanged.AddListener(delegate
            {
               ToggleValueChangedHandler(ControlsToggle);
            });

            ToggleValueChangedHandler(ControlsToggle);
        }

        void ToggleValueChangedHandler(Toggle target)
        {
            // The write happens only on a real change, because the property setter raises its
            // update event on every assignment.
            if (Game.GameManager.IsTouchControlEnabled != target.isOn)
            {
                Game.GameManager.IsTouchControlEnabled = target.isOn;
                Configuration.Controller.ConfigurationData.IsTouchControlEnabled = target.isOn;
            }
        }
    }
}
