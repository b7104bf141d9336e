/*
 * Keeps one persistent instance of this component across scene loads; a later copy that wakes
 * while one exists destroys its own game object.
 */
using UnityEngine;
using Game;

namespace CharacterDesigner
{
    public class CanvasController: MonoBehaviour
    {
        private static CanvasController canvasControllerInstance = null;

        void Awake()
        {
            DontDestroyOnLoad(this);

            if (canvasControllerInstance == null) {
                canvasControllerInstance = this;
            } else {
                Destroy(gameObject);
            }
        }
    }
}
