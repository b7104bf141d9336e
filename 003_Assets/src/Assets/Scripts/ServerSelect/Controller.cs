/*
 * Drives the server selection screen. A caller hands in the server list, and the controller keeps
 * one selected entry and its index. It shows that entry through the ServerPreview component and
 * enables the connect button only while a server is selected. Buttons and keys share the same
 * actions: the arrows page through servers with wrap-around, Return or the button connects and
 * stores the chosen address, and Escape or the button disconnects and returns to the login screen.
 * Each of the four actions plays a sound through the AudioManager found in the scene.
 */
using Audio;
using Configuration;
using NetworkManagement;
using System.Collections.Generic;
using System.Linq;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.UI;

namespace ServerSelect
{
    public class Controller : MonoBehaviour
    {
        /// <summary>
        /// Replaced by the caller's list in SetServerList, so the controller and the caller then
        /// share one list object.
        /// </summary>
        List<Server> ServerList = new List<Server>();
        Server SelectedServer;
        /// <summary>
        /// Can become -1 when Previous is pressed on an empty list; SelectedServer is then null.
        /// </summary>
        int SelectedServerIndex;
        public GameObject ServerPreview;
        public GameObject DisconnectButton;
        public GameObject ConnectButton;
        public GameObject NextServerButton;
        public GameObject PreviousServerButton;

        void Awake()
        {
            this.InitButtons();
        }

        public void SetServerList(List<Server> serverList)
        {
            this.ServerList = serverList;

            // In debug builds a loopback entry is appended to the same list object the caller
            // passed in, so the caller sees it too, and it is reached last when paging forward.
            if (Debug.isDebugBuild)
            {
                this.ServerList.Add(new Server
                {
                    Name = "Local Server",
                    Region = "Unkown",
                    IpAddress = "127.0.0.1",
                    Port = 30001,
                    Population = 100,
                    Ping = 0
                });
            }

            // Always starts on the first entry; with an empty list nothing is selected and the
            // preview is hidden.
            SetSelectedServer(0);
        }

        public void SetSelectedServer(int index)
        {
            this.SelectedServerIndex = index;
            // ElementAtOrDefault returns null instead of throwing for -1 or out-of-range indices,
            // and that null is what sends an empty list into the hidden-preview branch below.
            this.SelectedServer = this.ServerList.ElementAtOrDefault(SelectedServerIndex);

            if (this.SelectedServer == null)
            {
                this.ServerPreview.GetComponent<ServerPreview>().SetAllActive(false);
                this.ConnectButton.GetComponent<Button>().interactable = false;
            }
            else
            {
                this.ServerPreview.GetComponent<ServerPreview>().SetAllActive(true);
                this.ServerPreview.GetComponent<ServerPreview>().SetServer(this.SelectedServer);
                this.ConnectButton.GetComponent<Button>().interactable = true;
            }
        }

        /// <summary>
        /// Listeners added from script are cleared before the new one is added, so calling this
        /// more than once still leaves one handler per button.
        /// </summary>
        public void InitButtons()
        {
            Button disconnectButton = DisconnectButton.GetComponent<Button>();
            disconnectButton.onClick.RemoveAllListeners();
            disconnectButton.onClick.AddListener(() => { this.DisconnectButtonAction(); });

            Button connectButton = ConnectButton.GetComponent<Button>();
            connectButton.onClick.RemoveAllListeners();
            connectButton.onClick.AddListener(() => { this.ConnectAction(); });

            Button nextServerButton = NextServerButton.GetComponent<Button>();
            nextServerButton.onClick.RemoveAllListeners();
            nextServerButton.onClick.AddListener(() => { this.NextServerAction(); });

            Button previousServerButton = PreviousServerButton.GetComponent<Button>();
            previousServerButton.onClick.RemoveAllListeners();
            previousServerButton.onClick.AddListener(() => { this.PreviousServerAction(); });
        }

        private void ConnectAction()
        {
            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("ButtonClick");

            NetworkManagement.NetworkManagement networkManagement = NetworkManagement.NetworkManagement.GetInstance();
            // GameServer must be set before Connect; its address and port are then read back and
            // saved through the configuration controller.
            networkManagement.GameServer = SelectedServer;
            networkManagement.Connect();

            Configuration.Controller.ConfigurationData.GameServerIp = networkManagement.GameServer.IpAddress;
            Configuration.Controller.ConfigurationData.GameServerPort = networkManagement.GameServer.Port;
            Configuration.Controller.Save();
        }

        private void NextServerAction()
        {
            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("Paginate");

            // Wraps forward: with 3 servers at index 2, 3 is not below 3, so selection returns to
            // index 0.
            if ((this.SelectedServerIndex + 1) < this.ServerList.Count)
            {
                this.SetSelectedServer(this.SelectedServerIndex + 1);
            }
            else
            {
                this.SetSelectedServer(0);
            }
        }

        private void PreviousServerAction()
        {
            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("Paginate");

            // Wraps backward: at index 0 it jumps to Count - 1, which for an empty list is -1 and
            // selects nothing.
            if (this.SelectedServerIndex > 0)
            {
                this.SetSelectedServer(this.SelectedServerIndex - 1);
            }
            else
            {
                this.SetSelectedServer(this.ServerList.Count - 1);
            }
        }

        public void DisconnectButtonAction()
        {
            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("ButtonClick");

            NetworkManagement.NetworkManagement.Disconnect();
            Login.LoginController.ReturnToScreen();
        }

        private void Update()
        {
            // Keys are polled every frame. Return is ignored while nothing is selected, which
            // matches the disabled connect button, while the arrow keys and Escape act regardless.
            if (Input.GetKeyDown(KeyCode.Return) && this.SelectedServer != null)
            {
                this.ConnectAction();
            }

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                this.PreviousServerAction();
            }

            if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                this.NextServerAction();
            }

            if (Input.GetKeyDown(KeyCode.Escape))
            {
                this.DisconnectButtonAction();
            }
        }
    }
}
