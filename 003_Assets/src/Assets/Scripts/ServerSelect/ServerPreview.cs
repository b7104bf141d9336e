/*
 * Shows one server's name, population, region and ping, and keeps the ping current. SetServer
 * fills the texts and flags a change. Update then starts a Unity Ping at once and again every 10
 * seconds, and a coroutine reads the result one second after each start.
 */
using System;
using Localization;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace ServerSelect
{
    public class ServerPreview : MonoBehaviour
    {
        public Text ServerName;
        public Text ServerPopulation;
        public Text ServerRegion;
        public Text ServerPing;

        private DateTime lastPing = DateTime.Now;
        private Ping ping;
        private Server server;
        private bool serverChanged;

        /// <summary>
        /// Expects a non-null server; the ping text reads "?" until a measurement arrives.
        /// </summary>
        public void SetServer(Server server)
        {
            this.server = server;
            this.ServerName.text = server.Name;
            this.ServerPopulation.text = Localization.Manager.GetLocalizedValue("server_population", server.Population);
            this.ServerRegion.text = Localization.Manager.GetLocalizedValue("server_region", server.Region);
            this.ServerPing.text = Localization.Manager.GetLocalizedValue("server_ping", "?");
            this.serverChanged = true;
        }

        public void SetAllActive(bool active)
        {
            this.ServerName.gameObject.SetActive(active);
            this.ServerPopulation.gameObject.SetActive(active);
            this.ServerRegion.gameObject.SetActive(active);
            this.ServerPing.gameObject.SetActive(active);
        }

        private void Update()
        {
            // Runs only when a server is set and it either just changed or more than 10 seconds
            // have passed since the last ping started.
            if (this.server != null && (this.serverChanged || (DateTime.Now - lastPing).TotalSeconds > 10))
            {
                this.lastPing = DateTime.Now;
                ping = new Ping(this.server.IpAddress);
                StartCoroutine(PingUpdate());
                this.serverChanged = false;
            }
        }

        IEnumerator PingUpdate()
        {
            // Checks only once, one second after the start. A ping not done by then leaves the old
            // text, and by then the field may already refer to a newer Ping.
            yield return new WaitForSeconds(1f);

            if (ping.isDone)
            {
                this.ServerPing.text = Localization.Manager.GetLocalizedValue("server_ping", ping.time);
            }
        }
    }
}
