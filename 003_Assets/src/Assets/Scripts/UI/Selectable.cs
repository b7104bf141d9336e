/*
 * Each instance joins a static list on Awake and leaves it on OnDestroy, and one static field
 * marks the selected instance. Moving goes round the active instances ordered by Index. Update on
 * the selected instance invokes Action when Return is pressed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
namespace UI {
  // Keyboard selection of menu and window controls: the arrow keys and Tab move it,
  // Return runs the selected control's action.
  public class Selectable : MonoBehaviour {
    private static List<Selectable> selectables = new List<Selectable>();
    private static Selectable selected;
    public UnityAction Action;
    public int Index;
    public bool IsSelected { get { return selected == this; } }
    private void Awake() { selectables.Add(this); }
    private void OnDestroy() { selectables.Remove(this); }
    public void Select() { selected = this; }
    /// <summary>
    /// Also empties the registry, so instances still alive stay out of navigation, because Awake
    /// does not run for them again.
    /// </summary>
    public static void Clear() {
      selectables.Clear();
      selected = null;
    }
    public static void SelectNext() { Move(1); }
    public static void SelectPrevious() { Move(-1); }
    private static void Move(int step) {
      var ordered = selectables.Where(x => x != null && x.gameObject.activeInHierarchy).OrderBy(x => x.Index).ToList();
      if (ordered.Count > 0) {
        int index = ordered.IndexOf(selected);
        // If the selection is none or inactive, the first control by Index is chosen instead of
        // stepping. Adding Count keeps the remainder non-negative: with 3 controls, index 0 and
        // step -1 give (0-1+3)%3 = 2, the last control.
        ordered[index < 0 ? 0 : (index + step + ordered.Count) % ordered.Count].Select();
      }
    }
    private void Update() {
      if (IsSelected && Input.GetKeyDown(KeyCode.Return)) {
        Action?.Invoke();
      }
    }
  }
}
