/*
 * Action button settings: label, callback, enabled state, look, and an optional hold-to-confirm
 * with a 0.6 second default hold.
 */
using UnityEngine;
using UnityEngine.Events;
namespace UI {
  public class WindowContentActionButtonData {
    public string Text;
    public UnityAction Call;
    public bool IsHoldButtonEnabled;
    public bool Enabled = true;
    public int FontSize = 24;
    public Color ButtonColor = Color.white;
    public Color HoldButtonFillColor = new Color(1f, 0f, 0f, 0.6f);
    public float HoldTime = 0.6f;
  }
}
