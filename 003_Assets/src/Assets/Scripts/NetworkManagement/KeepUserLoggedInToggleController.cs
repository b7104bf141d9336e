/*
 * Binds a UI toggle to the keep-logged-in setting and copies its state into
 * NetworkManagement.KeepUserLoggedIn and the configuration data whenever it changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace NetworkManagement
{
    public class KeepUserLoggedInToggleController : MonoBehaviour
    {
        public Toggle KeepUserLoggedInToggle;

        private void OnDestroy() => this.KeepUserLoggedInToggle.onValueChanged.RemoveAllListeners();

        private void Awake()
        {
            // Clearing first keeps a repeated Awake from stacking listeners. The listener ignores
            // the bool it is passed and re-reads the toggle itself.
            this.KeepUserLoggedInToggle.onValueChanged.RemoveAllListeners();
            this.KeepUserLoggedInToggle.onValueChanged.AddListener(a => this.ToggleValueChangedHandler(this.KeepUserLoggedInToggle));
            // Called once directly so that the toggle's initial state is applied even if the user
            // never touches it.
            this.ToggleValueChangedHandler(this.KeepUserLoggedInToggle);
        }

        private void ToggleValueChangedHandler(Toggle target)
        {
            // Skipping equal values avoids rewriting the configuration data when nothing changed.
            if (NetworkManagement.KeepUserLoggedIn == target.isOn)
                return;
            NetworkManagement.KeepUserLoggedIn = target.isOn;
            Configuration.Controller.ConfigurationData.KeepUserLoggedIn = target.isOn;
        }
    }
}
