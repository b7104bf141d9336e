/*
 * When any 2D collider enters the trigger, asks the server over UDP to use this portal, but only
 * if the current character owns it. PortalController sets Portal when it instantiates the prefab.
 */
using NetworkManagement;
using Server.MessageProtocol;
using UnityEngine;

namespace Portal
{
    public class PortalEnterTrigger : MonoBehaviour
    {
        public Portal Portal;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (this.Portal.CharacterId != Game.GameManager.CurrentCharacterId)
                return;
            NetworkManagement.NetworkManagement.UdpSocket.Send(new PortalEnterRequest()
            {
                PortalId = this.Portal.Id
            });
        }
    }
}
