/*
 * On a portal removal reply without error, removes the drawn portal and then its stored data and
 * plays the removal sound; other error codes are ignored.
 */
using MessageProtocolInterface;
using Game;
using UnityEngine;
using Portal;

namespace NetworkManagement.MessageHandler
{
    /// <summary>
    /// Class PortalRemoveResponseHandler.
    /// </summary>
    public class PortalRemoveResponseHandler : IMessageHandler
    {
        public void Execute(IMessage message)
        {
            Server.MessageProtocol.PortalRemoveResponse portalRemoveResponse = (Server.MessageProtocol.PortalRemoveResponse)message;

            if(portalRemoveResponse.ErrorCode == Server.MessageProtocol.Error.PortalRemoveResponseError.NO_ERROR)
            {
                PortalController portalController = GameObject.Find("ChannelController").GetComponent<PortalController>();

                // Removes the rendered portal first and the data kept by AddPortalData second,
                // both by the same portal id.
                portalController.RemovePortal(portalRemoveResponse.PortalId);
                portalController.RemovePortalData(portalRemoveResponse.PortalId);
                
                UnityEngine.Object
                    .FindObjectOfType<Audio.AudioManager>()
                    .Play("PortalRemoved");
            }
        }
    }
}
