/*
 * Shared static registry of NPC GameObjects keyed by int id; NpcController removes its own entry,
 * keyed by its Controller's Id, when it is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

namespace NPC
{
    public static class NPCManager
    {
        public static Dictionary<int, GameObject> NPCs = new Dictionary<int, GameObject>();
    }
}
