/*
 * Keeps one EventSystemController alive across scene loads; any later copy destroys its own
 * GameObject in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public class EventSystemController : MonoBehaviour
    {
        private static EventSystemController controller;

        void Awake()
        {
            DontDestroyOnLoad(this);

            if (controller == null)
            {
                controller = this;
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
}
