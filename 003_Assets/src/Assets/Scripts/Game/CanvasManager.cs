/*
 * Tracks the game's UI canvases, one public GameObject field per CanvasName value, and shows or
 * hides them on request. The constructor calls LoadCanvas, which fills each field by searching the
 * scene for the object named by GetGameObjectName. GetCanvas resolves a canvas for every other
 * method: it returns the cached field, else searches the scene again, else clones a prefab from
 * Resources for the names listed in CanvasCanInstantiate. SetCanvas stores whatever is found.
 * ShowCanvas, HideCanvas, IsCanvasVisible and HideAll all go through GetCanvas, so any of them can
 * create a canvas as a side effect.
 */
using Controls;

namespace Game
{
    using System;
    using System.Linq;
    using UnityEngine;

    public class CanvasManager
    {
        public GameObject AccountCreateCanvas;
        public GameObject CharacterDesignerCanvas;
        public GameObject CharacterSelectCanvas;
        public GameObject LoadingCanvas;
        public GameObject LoginCanvas;
        public GameObject MainMenuCanvas;
        public GameObject ServerSelectCanvas;
        public GameObject TermsAndConditionsCanvas;
        public GameObject TouchControlCanvas;
        public GameObject WindowCanvas;
        /// <summary>
        /// Names that GetCanvas may fall back to loading from Resources. Each entry must match the
        /// output of GetGameObjectName exactly, so only AccountCreate, CharacterDesigner,
        /// CharacterSelect and TermsAndConditions can be created this way.
        /// </summary>
        private string[] CanvasCanInstantiate =
        {
            "AccountCreateCanvas",
            "CharacterDesignerCanvas",
            "CharacterSelectCanvas",
            "TermsAndConditionsCanvas"
        };

        public CanvasManager()
        {
            // Fills the fields at construction time. GameObject.Find returns only active objects,
            // so a canvas that is missing or disabled now stays null here and is looked up again
            // later by GetCanvas.
            LoadCanvas();
        }

        public void LoadCanvas()
        {
            // Walks every CanvasName value. A canvas that is not found leaves its field unchanged
            // and logs nothing, because SetCanvas runs only when a match exists.
            CanvasName[] canvasNames = (CanvasName[])Enum.GetValues(typeof(CanvasName));
            foreach(CanvasName canvasName in canvasNames)
            {
                LoadCanvas(canvasName);
            }
        }

        public GameObject LoadCanvas(CanvasName canvasName)
        {
            // The same string serves as the scene object name here and as the Resources path in
            // InstantiateCanvas.
            GameObject canvas = GameObject.Find(GetGameObjectName(canvasName));

            if (canvas != null)
            {
                SetCanvas(canvasName, canvas);
            }

            return canvas;
        }

        /// <summary>
        /// Maps an enum value to its object name. TouchControl maps to TouchControlController,
        /// which does not follow the pattern of the other names. Any value not listed falls to the
        /// default empty string, which InstantiateCanvas rejects with an error.
        /// </summary>
        public string GetGameObjectName(CanvasName canvasName)
        {
            switch (canvasName)
            {
                case CanvasName.AccountCreate:
                    return "AccountCreateCanvas";

                case CanvasName.CharacterDesigner:
                    return "CharacterDesignerCanvas";

                case CanvasName.CharacterSelect:
                    return "CharacterSelectCanvas";

                case CanvasName.Loading:
                    return "LoadingCanvas";

                case CanvasName.Login:
                    return "LoginCanvas";

                case CanvasName.MainMenu:
                    return "MainMenuCanvas";

                case CanvasName.ServerSelect:
                    return "ServerSelectCanvas";

                case CanvasName.TermsAndConditions:
                    return "TermsAndConditionsCanvas";

                case CanvasName.TouchControl:
                    return "TouchControlController";

                case CanvasName.Window:
                    return "WindowCanvas";

                default:
                    return string.Empty;
            }
        }

        public GameObject GetCanvas(CanvasName canvasName)
        {
            GameObject canvas = null;

            // Reads the cached field. A value the switch does not handle leaves canvas null and
            // falls through to the lookups below.
            switch (canvasName)
            {
                case CanvasName.AccountCreate:
                    canvas = AccountCreateCanvas;
                    break;
                case CanvasName.CharacterDesigner:
                    canvas = CharacterDesignerCanvas;
                    break;
                case CanvasName.CharacterSelect:
                    canvas = CharacterSelectCanvas;
                    break;
                case CanvasName.Loading:
                    canvas = LoadingCanvas;
                    break;
                case CanvasName.Login:
                    canvas = LoginCanvas;
                    break;
                case CanvasName.MainMenu:
                    canvas = MainMenuCanvas;
                    break;
                case CanvasName.ServerSelect:
                    canvas = ServerSelectCanvas;
                    break;
                case CanvasName.TermsAndConditions:
                    canvas = TermsAndConditionsCanvas;
                    break;
                case CanvasName.TouchControl:
                    canvas = TouchControlCanvas;
                    break;
                case CanvasName.Window:
                    canvas = WindowCanvas;
                    break;
            }

            // Unity's == treats a destroyed object as null, so a canvas destroyed since caching is
            // also looked up again.
            if (canvas == null)
            {
                canvas = LoadCanvas(canvasName);
            }

            // Creates a canvas only as a last resort and only for listed names. For example, a
            // missing Login canvas returns null, while a missing CharacterSelect canvas is cloned
            // from Resources/CharacterSelectCanvas.
            if (canvas == null && CanInstantiateCanvas(canvasName)) {
                canvas = InstantiateCanvas(canvasName);
            }

            return canvas;
        }

        public bool CanInstantiateCanvas(CanvasName canvasName)
        {
            return CanvasCanInstantiate.Contains(GetGameObjectName(canvasName));
        }

        public GameObject InstantiateCanvas(CanvasName canvasName)
        {
            GameObject canvas = null;

            string resourceName = GetGameObjectName(canvasName);
            if (!string.IsNullOrEmpty(resourceName))
            {
                // Clones the loaded asset into the scene. The cast yields null if the clone is not
                // a GameObject, and in that case nothing is cached.
                canvas = UnityEngine.Object.Instantiate(Resources.Load(resourceName)) as GameObject;

                if (canvas != null)
                {
                    SetCanvas(canvasName, canvas);
                }
            }
            else
            {
                Debug.LogError(string.Format("Canvas {0} can not be instantiated", canvasName));
            }

            return canvas;
        }

        /// <summary>
        /// Overwrites the field for canvasName. Passing null clears the field and logs an error
        /// instead of throwing.
        /// </summary>
        public void SetCanvas(CanvasName canvasName, GameObject canvas)
        {
            switch (canvasName)
            {
                case CanvasName.AccountCreate:
                    AccountCreateCanvas = canvas;
                    break;
                case CanvasName.CharacterDesigner:
                    CharacterDesignerCanvas = canvas;
                    break;
                case CanvasName.CharacterSelect:
                    CharacterSelectCanvas = canvas;
                    break;
                case CanvasName.Loading:
                    LoadingCanvas = canvas;
                    break;
                case CanvasName.Login:
                    LoginCanvas = canvas;
                    break;
                case CanvasName.MainMenu:
                    MainMenuCanvas = canvas;
                    break;
                case CanvasName.ServerSelect:
                    ServerSelectCanvas = canvas;
                    break;
                case CanvasName.TermsAndConditions:
                    TermsAndConditionsCanvas = canvas;
                    break;
                case CanvasName.TouchControl:
                    TouchControlCanvas = canvas;
                    break;
                case CanvasName.Window:
                    WindowCanvas = canvas;
                    break;
            }

            if (canvas == null)
            {
                Debug.LogError(string.Format("Set canvas {0} failed", canvasName));
            }
        }

        public void ShowCanvas(CanvasName canvasName)
        {
            SetCanvasVisibility(canvasName, true);
        }

        public void HideCanvas(CanvasName canvasName)
        {
            SetCanvasVisibility(canvasName, false);
        }

        /// <summary>
        /// Logs instead of throwing when no canvas can be resolved, so loops such as HideAll carry
        /// on past missing canvases.
        /// </summary>
        public void SetCanvasVisibility(CanvasName canvasName, bool visible) {
            GameObject canvas = GetCanvas(canvasName);
            if (canvas != null) {
                canvas.gameObject.SetActive(visible);
            } else {
                Debug.LogError(string.Format("Canvas {0} not found.", canvasName));
            }
        }

        public bool IsCanvasVisible(CanvasName canvasName)
        {
            GameObject canvas = GetCanvas(canvasName);
            // activeSelf reflects only this object's own flag, so a canvas under an inactive
            // parent still reports as visible.
            return canvas != null && canvas.gameObject.activeSelf;
        }

        public void HideAll()
        {
            // Hides every CanvasName in turn. Because HideCanvas goes through GetCanvas, a missing
            // listed canvas is cloned from Resources only to be deactivated, and each missing
            // unlisted canvas logs a not-found error.
            CanvasName[] canvasNames = (CanvasName[])Enum.GetValues(typeof(CanvasName));
            foreach (CanvasName canvasName in canvasNames)
            {
                HideCanvas(canvasName);
            }
        }

        public void SetupTouchControlCanvas()
        {
            ShowCanvas(CanvasName.TouchControl);
            // The canvas is always shown. Only the joystick follows
            // GameManager.IsTouchControlEnabled.
            TouchControlsController.GetInstance().SetJoystickActive(GameManager.IsTouchControlEnabled);
        }
    }
}
