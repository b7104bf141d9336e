/*
 * Once a character is selected, sends a ChannelStateRequest over UDP roughly every 33 ms, timed by
 * summing frame deltas.
 */
using Server.MessageProtocol;
using UnityEngine;

namespace NetworkManagement
{
    public class ChannelStatePoll : MonoBehaviour
    {
        private float SendRate = 0.033f;
        private float TimeSinceLastSend;

        private void Update()
        {
            if (!NetworkManagement.IsCharacterSelected)
                return;
            this.TimeSinceLastSend += Time.deltaTime;
            if (this.TimeSinceLastSend <= this.SendRate)
                return;
            // Resetting to 0 drops the overshoot, so the gap rounds up to whole frames. At 60 fps
            // two frames (about 0.0333 s) exceed 0.033, so a request goes out every second frame;
            // at 30 fps one goes out every frame.
            this.TimeSinceLastSend = 0.0f;
            NetworkManagement.UdpSocket.Send(new ChannelStateRequest());
        }
    }
}
