/*
 * Zooms an orthographic camera by changing its orthographicSize. The change comes from a
 * two-finger pinch when touch control is on and from the mouse wheel otherwise. Start restores the
 * saved size. Each Update computes a size delta and applies it only when no window and no main
 * menu are open, and every applied change is clamped and saved to configuration.
 */
using UnityEngine;

namespace Controls
{
    public class PinchZoom : MonoBehaviour
    {
        public float ZoomSpeed = 0.005f;
        public Camera Camera;

        void Awake()
        {
            // This replaces any camera assigned in the inspector with the Camera on this
            // GameObject.
            Camera = GetComponent<Camera>();
        }

        void Start()
        {
            Camera.orthographicSize = Configuration.Controller.ConfigurationData.CameraOrthographicSize;
        }

        void Update()
        {
            float deltaMagnitudeDiff = 0;
         
            if (Game.GameManager.IsTouchControlEnabled)
            {
                // The pinch is ignored while a touch button is down or the joystick is showing, so
                // a thumb on the controls plus a second finger does not zoom.
                if(Input.touchCount == 2
                    && !ControlsButtonManager.IsAnyButtonPressed()
                    && !Game.GameManager.InputController.IsJoystickInUse())
                {
                    Touch touchZero = Input.GetTouch(0);
                    Touch touchOne = Input.GetTouch(1);

                    Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                    Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                    float prevMagnitude = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                    float currentMagnitude = (touchZero.position - touchOne.position).magnitude;

                    // Fingers moving apart give a negative delta, which shrinks the size (zoom
                    // in). For example, 200 px to 300 px gives -100, and -100 × 0.005 = -0.5.
                    deltaMagnitudeDiff = prevMagnitude - currentMagnitude;
                }
            }
            else
            {
                // One wheel notch up (y = 1) gives -50, and -50 × 0.005 = -0.25, so scrolling up
                // zooms in.
                deltaMagnitudeDiff = 0 - (Input.mouseScrollDelta.y * 50);
            }

            if (deltaMagnitudeDiff != 0 && !Game.GameManager.WindowManager.IsAnyWindowOpen() && !Game.GameManager.CanvasManager.IsCanvasVisible(Game.CanvasName.MainMenu))
            {
                SetCameraOrthographicSize(Camera.orthographicSize + deltaMagnitudeDiff * ZoomSpeed);
            }
        }

        public void SetCameraOrthographicSize(float size)
        {
            Camera.orthographicSize = size;
            Camera.orthographicSize = Mathf.Clamp(Camera.orthographicSize, Game.ConfigurationConstant.CAMERA_ZOOM_MINIMUM_SIZE, Game.ConfigurationConstant.CAMERA_ZOOM_MAXIMUM_SIZE);

            // The result is written and saved on every applied change, which during a pinch means
            // every frame.
            Configuration.Controller.ConfigurationData.CameraOrthographicSize = Camera.orthographicSize;
            Configuration.Controller.Save();
        }
    }
}
