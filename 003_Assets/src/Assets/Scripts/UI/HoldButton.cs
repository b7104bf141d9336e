/*
 * Pointer down starts the count, and Update adds each frame's time to it. Reaching
 * RequiredHoldTime fires OnLongClick once and resets, so holding on starts a new count. Releasing
 * early resets without firing, and only pointer up or firing resets at all.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
namespace UI {
  // A button that acts once it has been held down for RequiredHoldTime; FillImage shows how long.
  public class HoldButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    public float RequiredHoldTime = 0.6f;
    public Image FillImage;
    public UnityEvent OnLongClick = new UnityEvent();
    private bool pointerDown;
    private float pointerDownTimer;
    public void OnPointerDown(PointerEventData eventData) { pointerDown = true; }
    public void OnPointerUp(PointerEventData eventData) { ResetHold(); }
    private void ResetHold() {
      pointerDown = false;
      pointerDownTimer = 0f;
      FillImage.fillAmount = 0f;
    }
    private void Update() {
      if (pointerDown) {
        pointerDownTimer += Time.deltaTime;
        // With 0.6 s required, 0.3 s held gives half fill. The last frame can push the ratio past
        // 1 before the reset sets it back to 0.
        FillImage.fillAmount = pointerDownTimer / RequiredHoldTime;
        if (pointerDownTimer >= RequiredHoldTime) {
          OnLongClick.Invoke();
          ResetHold();
        }
      }
    }
  }
}
