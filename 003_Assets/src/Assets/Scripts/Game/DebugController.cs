/*
 * Shows a debug text panel in development builds. It rebuilds a multi-section string every frame
 * from player position, network state, device info and a free-form static string, and each section
 * is switched on by its own inspector flag. It keeps a single instance across scene loads and
 * destroys itself in non-debug builds.
 */
using UnityEngine;
using UnityEngine.UI;
using NetworkManagement;
using System;

namespace Game
{
    public class DebugController : MonoBehaviour
    {
        [SerializeField] public Text DebugOutput;
        [SerializeField] public bool IsPositionOutputEnabled;
        [SerializeField] public bool IsNetworkOutputEnabled;
        [SerializeField] public bool IsDeviceOutputEnabled;
        [SerializeField] public bool IsAdditionalOutputEnabled;
        [SerializeField] public GameObject Player;
        /// <summary>
        /// Any code can write text here, and it is appended unchanged under the misc section each
        /// frame while that section is enabled.
        /// </summary>
        public static string AdditionalOutput = string.Empty;

        private string debugOutput = string.Empty;
        private static DebugController controllerInstance;

        void Awake()
        {
            // Debug.isDebugBuild is true in the editor and in development builds.
            if (Debug.isDebugBuild)
            {
                DontDestroyOnLoad(this);

                if (controllerInstance == null)
                {
                    controllerInstance = this;
                    return;
                }
                else
                { 
                    // A later copy removes its whole GameObject, and the first instance stays.
                    Destroy(this.gameObject);
                }
            }
            else
            { 
                // In release builds the object is removed, so Update never runs there.
                Destroy(this.gameObject);
            }
        }

        void Update()
        {
            // The string is rebuilt from empty each frame, so only enabled sections appear and
            // nothing accumulates between frames.
            debugOutput = string.Empty;

            // Player must be assigned when this section is enabled, because its transform is read
            // here.
            if (IsPositionOutputEnabled)
            {
                debugOutput += "Position Debug: " + Environment.NewLine;
                debugOutput += string.Format("Position: ({0}/{1})", Player.transform.position.x, Player.transform.position.y) + Environment.NewLine;
                // Grid field coordinates come from dividing by StepSize and truncating, with y
                // negated after the cast. For example, with StepSize 0.32, x = 1.0 gives
                // (int)3.125 = 3, and y = -0.7 gives (int)-2.1875 = -2, which becomes 2.
                debugOutput += string.Format("Field: ({0}/{1})",
                    (int) (Player.transform.position.x / GameManager.StepSize),
                    (int) (Player.transform.position.y / GameManager.StepSize) * -1
                ) + Environment.NewLine;
                debugOutput += string.Format("Channel: {0}", GameManager.CurrentChannel.Id) + Environment.NewLine;
                debugOutput += string.Format("deltaTime: {0}", Time.deltaTime) + Environment.NewLine;
                debugOutput += string.Format("fixedDeltaTime: {0}", Time.fixedDeltaTime) + Environment.NewLine;
                debugOutput += Environment.NewLine;
            }

            if (IsNetworkOutputEnabled)
            {
                debugOutput += "Network Debug: " + Environment.NewLine;
                // This section reads the NetworkManagement singleton's last message, server
                // addresses and session id each frame.
                debugOutput += string.Format("Last package received: {0}", NetworkManagement.NetworkManagement.GetInstance().lastReceivedMessage) + Environment.NewLine;
                debugOutput += string.Format("Authentication Server: {0}", NetworkManagement.NetworkManagement.GetInstance().AuthenticationServer.IpAddress) + Environment.NewLine;
                debugOutput += string.Format("Game Server: {0}", NetworkManagement.NetworkManagement.GetInstance().GameServer.IpAddress) + Environment.NewLine;
                debugOutput += string.Format("Session Id: {0}", NetworkManagement.NetworkManagement.SessionId) + Environment.NewLine;
                debugOutput += Environment.NewLine;
            }

            if (IsDeviceOutputEnabled)
            {
                debugOutput += "Device Debug: " + Environment.NewLine;
                debugOutput += string.Format("Device type: {0}", SystemInfo.deviceType) + Environment.NewLine;
                debugOutput += string.Format("System language: {0}", Application.systemLanguage) + Environment.NewLine;
                debugOutput += string.Format("Device Platform: {0}", Application.platform) + Environment.NewLine;
                debugOutput += Environment.NewLine;
            }

            if (IsAdditionalOutputEnabled)
            {
                debugOutput += "Misc. Debug: " + Environment.NewLine;
                debugOutput += AdditionalOutput;
            }

            // The assembled text replaces the panel's content every frame.
            DebugOutput.text = debugOutput;
        }
    }
}
