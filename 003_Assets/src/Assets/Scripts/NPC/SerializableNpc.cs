/*
 * NPC record filled by JsonUtility. It uses public fields because JsonUtility binds fields by name
 * and ignores properties, so these lower-case names must match the keys in the NPC data file.
 */
using System;

namespace NPC
{
    [Serializable]
    public class SerializableNpc
    {
        public int id;
        public string name;
        public int skin_eyes;
        public int skin_head;
        public int skin_hair;
        public int skin_body;
        public int skin_torso;
        public int skin_legs;
        public int skin_feet;
    }
}
