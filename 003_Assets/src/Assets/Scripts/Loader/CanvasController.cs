/*
 * Keeps a single canvas controller alive across scene loads. The first instance is stored
 * statically; any later instance destroys its own GameObject in Awake.
 */
using UnityEngine;

namespace Loader
{
    public class CanvasController : MonoBehaviour
    {
        private static CanvasController canvasControllerInstance;

        private void Awake()
        {
            DontDestroyOnLoad(this);
            if (canvasControllerInstance == null)
            {
                canvasControllerInstance = this;
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
