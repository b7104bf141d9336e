namespace Server.MessageProtocol
{
    /// <summary>
    /// The format of the server response to the client.
    /// Int32 = count of streams,
    /// Int32 = id of character controller in channel (0),
    /// Float = x coordinate of character, 
    /// Float = y coordinate of character,
    /// Int32 = id of next character controller,
    /// Float = x coordinate of next character,
    /// Float = y coordinate of next character,
    /// These streams are separated by 16 bytes for every character in the channel
    /// until the number count of streams is met.
    /// </summary>
    public class ChannelStateResponseSubDataStream
    {
        /// <summary>
        /// The id of the character controller.
        /// </summary>
        public int CharacterId
        {
            // CharacterId, X, Y and ViewDirection are four bytes each, 4 + 4 + 4 + 4 = 16, which
            // matches the per-character stride. Changing any of these types changes that stride.
            get;
            set;
        }

        /// <summary>
        /// The x coordinate of the character.
        /// </summary>
        public float X
        {
            get;
            set;
        }

        /// <summary>
        /// The y coordinate of the character.
        /// </summary>
        public float Y
        {
            get;
            set;
        }

        /// <summary>
        /// View direction of the character. 0 = Forward, 1 = Back, 2 = Left, 3 = Right.
        /// Make sure to transmit this value as an int to the client.
        /// </summary>
        public int ViewDirection = 0;
    }
}
