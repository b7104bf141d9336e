/*
 * Holds NPC definitions read from a JSON resource in a static dictionary keyed by id, which any
 * code can query once LoadNPCDatabase has run. The MonoBehaviour part only keeps one instance
 * alive across scene loads. The data itself is static, so loading and lookups do not depend on
 * which instance survives.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NPC
{
    public class NPCDatabase : MonoBehaviour
    {
        private static NPCDatabase npcDatabase;
        private static Dictionary<int, SerializableNpc> npcData;
        private static bool isReady;

        private void Awake()
        {
            UnityEngine.Object.DontDestroyOnLoad(this);
            if (NPCDatabase.npcDatabase == null)
            {
                NPCDatabase.npcDatabase = this;
            }
            else
            {
                // A later copy destroys its whole GameObject, not just this component, so nothing
                // else that must survive should sit on that object.
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }

        public static void LoadNPCDatabase()
        {
            // A new dictionary replaces any earlier one, so calling this again reloads from
            // scratch instead of adding entries twice.
            NPCDatabase.npcData = new Dictionary<int, SerializableNpc>();
            TextAsset textAsset = Resources.Load<TextAsset>("NPC/NPCData");
            // A missing resource leaves the dictionary empty but still sets isReady, so every
            // lookup then returns a blank record.
            if (textAsset != null)
            {
                // Dictionary.Add throws on a repeated id, which would end the load before isReady
                // is set.
                foreach (SerializableNpc serializableNpc in JsonUtility.FromJson<SerializableNpcData>(textAsset.text).items)
                    NPCDatabase.npcData.Add(serializableNpc.id, serializableNpc);
            }
            NPCDatabase.isReady = true;
        }

        /// <summary>
        /// LoadNPCDatabase must run first, because npcData is null until then and TryGetValue would
        /// throw. An unknown id never yields null: it returns a new SerializableNpc with id 0, a
        /// null name and every skin value 0.
        /// </summary>
        public static SerializableNpc GetNpcData(int npcId)
        {
            SerializableNpc npc;
            if (!NPCDatabase.npcData.TryGetValue(npcId, out npc))
                npc = new SerializableNpc();
            return npc;
        }

        public static bool GetIsReady() => NPCDatabase.isReady;
    }
}
