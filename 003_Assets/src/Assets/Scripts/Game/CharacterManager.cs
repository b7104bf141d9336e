/*
 * Holds one static, process-wide map from int keys to other players' GameObjects, which
 * ClearOtherPlayers empties.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game
{
    public class CharacterManager
    {
        public static Dictionary<int, GameObject> OtherPlayers = new Dictionary<int, GameObject>();

        public static void ClearOtherPlayers()
        {
            OtherPlayers.Clear();
        }
    }
}
