/*
 * Stores every portal reply in the channel's portal controller and draws the portal only when its
 * owner is the current character or another player the client still knows about.
 */
using MessageProtocolInterface;
using Game;
using UnityEngine;
using Portal;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class PortalDataResponseHandler.
    /// </summary>
    public class PortalDataResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.PortalDataResponse portalDataResponse = (Server.MessageProtocol.PortalDataResponse)message;
            // The portal controller is a component of the ChannelController object.
            PortalController portalController = GameObject.Find("ChannelController").GetComponent<PortalController>();

            // Data is kept even when the portal is not rendered.
            portalController.AddPortalData(portalDataResponse);

            if (portalDataResponse.CharacterId == GameManager.CurrentCharacterId || CharacterManager.OtherPlayers.ContainsKey(portalDataResponse.CharacterId)) // Only render portal if character is still in channel
            {
                portalController.RenderPortal(portalDataResponse);
            }
        }
    }
}
