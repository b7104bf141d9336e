/*
 * Syncs the loading canvas with MessageManager's loading state and closes all windows while
 * loading. Update does this once each time the static DoUpdate flag is true.
 */
using Game;
using NetworkManagement;
using UnityEngine;

namespace Loader
{
    public class Controller : MonoBehaviour
    {
        public static bool DoUpdate = true;
        private static Controller loadingControllerInstance;

        private void Awake()
        {
            // The first instance persists across scene loads; any later copy destroys its
            // GameObject so only one Update loop runs.
            DontDestroyOnLoad(this);
            if (loadingControllerInstance == null)
            {
                loadingControllerInstance = this;
            }
            else
            {
                Destroy(gameObject);
            }
        }

        public static bool IsLoading()
        {
            return MessageManager.IsLoading();
        }

        private void Update()
        {
            // Runs once per true value and then clears the flag, so the canvas is updated only
            // when DoUpdate is set again, not every frame.
            if (DoUpdate)
            {
                GameManager.CanvasManager.SetCanvasVisibility(CanvasName.Loading, IsLoading());
                if (IsLoading())
                {
                    // Windows are closed only when loading starts; they are not reopened when it
                    // ends.
                    GameManager.WindowManager.CloseAll();
                }
                DoUpdate = false;
            }
        }
    }
}
