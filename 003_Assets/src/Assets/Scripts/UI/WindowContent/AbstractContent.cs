/*
 * Rebuilds the action-button row under ActionsPanel: it clears Selectable, destroys the old
 * children, then instantiates one prefab for each data entry. With touch control off, each enabled
 * button also gets a Selectable with a running index. If any were made, the content gains a single
 * WindowContentSelectableControl.
 */
using System.Collections.Generic;
using UnityEngine;
namespace UI.WindowContent {
  public abstract class AbstractContent : MonoBehaviour {
    public Transform ActionsPanel;
    public void
    InstantiateActionButtons(List<WindowContentActionButtonData> actionButtons) {
      Selectable.Clear();
      foreach (Transform child in ActionsPanel.transform) {
        Destroy(child.gameObject);
      }
      // Counts only selectable buttons: data [enabled, disabled, enabled] gives indices 0 and 1,
      // and only index 0 is selected.
      var index = 0;
      foreach (var actionButton in actionButtons) {
        var actionButtonObject = Instantiate(
            Resources.Load("WindowContentActionButton")) as GameObject;
        actionButtonObject.transform.SetParent(ActionsPanel.transform);
        actionButtonObject.transform.localScale = Vector3.one;
        actionButtonObject.GetComponent<WindowContentActionButton>().ButtonData =
            actionButton;
        if (!Game.GameManager.IsTouchControlEnabled && actionButton.Enabled) {
          Selectable selectable =
              actionButtonObject.AddComponent(typeof(Selectable)) as
              Selectable;
          selectable.Action = actionButton.Call;
          selectable.Index = index;
          if (index == 0) {
            selectable.Select();
          }
          index++;
        }
      }

      if (index > 0 && gameObject.GetComponent<WindowContentSelectableControl>() == null) {
        gameObject.AddComponent(typeof(WindowContentSelectableControl));
      }
    }
  }
}
