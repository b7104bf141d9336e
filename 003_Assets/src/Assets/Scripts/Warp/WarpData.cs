/*
 * Attaches a Warp's data to a game object.
 */
using UnityEngine;

namespace Warp
{
    public class WarpData : MonoBehaviour
    {
        public Warp Warp;
    }
}
