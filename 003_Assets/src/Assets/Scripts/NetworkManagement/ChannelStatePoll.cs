using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement
{
    public class ChannelStatePoll : MonoBehaviour
    {
        private float SendRate = 0.033f;
        private float TempTime;

        private void Update()
        {
            if (!NetworkManagement.IsCharacterSelected)
                return;
            this.TempTime += Time.deltaTime;
            if ((double)this.TempTime <= (double)this.SendRate)
                return;
            this.TempTime = 0.0f;
            NetworkManagement.UdpSocket.Send((MessageProtocolInterface.IMessage)new ChannelStateRequest());
        }
    }
}
