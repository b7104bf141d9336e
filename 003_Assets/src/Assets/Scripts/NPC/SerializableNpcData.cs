/*
 * Wrapper whose items array holds the NPC list, because JsonUtility cannot parse a bare top-level
 * JSON array.
 */
using System;

namespace NPC
{
    [Serializable]
    public class SerializableNpcData
    {
        public SerializableNpc[] items;
    }
}
