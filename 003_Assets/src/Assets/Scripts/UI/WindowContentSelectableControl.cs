/*
 * Each frame, Left Arrow moves the Selectable selection back, and Right Arrow or Tab moves it
 * forward.
 */
using UnityEngine;
namespace UI {
  public class WindowContentSelectableControl : MonoBehaviour {
    private void Update() {
      if (Input.GetKeyDown(KeyCode.LeftArrow)) {
        Selectable.SelectPrevious();
      }
      if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.Tab)) {
        Selectable.SelectNext();
      }
    }
  }
}
