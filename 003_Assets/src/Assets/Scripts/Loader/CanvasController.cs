using UnityEngine;

namespace Loader
{
    public class CanvasController : MonoBehaviour
    {
        private static CanvasController loadingCanvasScriptInstance;

        private void Awake()
        {
            DontDestroyOnLoad(this);
            if (loadingCanvasScriptInstance == null)
            {
                loadingCanvasScriptInstance = this;
            }
            else
            {
                Destroy(gameObject);
            }
        }
    }
}
