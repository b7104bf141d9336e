/*
 * Tracks presses on an on-screen touch button through a public IsDown flag that other code polls,
 * and records the press time in realtime seconds. Pointer down sets the flag. Pointer up clears
 * it, and so does this component's next Update, so a press reads as true for about one frame.
 * SetAction swaps the icon, and Hide/Show fade the button through its CanvasGroup.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Controls
{
    public class ControlsButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool IsDown = false;
        public float DownTime = 0;
        public Image IconImage = null;
        public Text Text = null;
        Button Button;
        CanvasGroup CanvasGroup;

        void Awake()
        {
            Button = GetComponent<Button >();
            CanvasGroup = GetComponent<CanvasGroup>();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            IsDown = true;
            DownTime = Time.realtimeSinceStartup;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            IsDown = false;
        }

        void Update()
        {
            // Clearing here turns a held press into a short pulse, so a held finger does not keep
            // reporting IsDown on every frame.
            if (!IsDown) { return; }

            IsDown = false;
        }

        public void SetAction(TouchControls.Action action)
        {
            if (IconImage)
            {
                IconImage.sprite = Resources.Load<Sprite>(action.Icon);
            }
        }

        public void Hide()
        {
            // Hide and Show change only the alpha. The button keeps its layout, its interactable
            // state and its raycast settings.
            if (CanvasGroup)
            {
                CanvasGroup.alpha = 0;
            }
        }

        public void Show()
        {
            if (CanvasGroup)
            {
                CanvasGroup.alpha = 1;
            }
        }
    }
}
