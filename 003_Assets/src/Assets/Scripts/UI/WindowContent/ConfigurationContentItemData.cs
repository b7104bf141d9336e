/*
 * Describes one settings row: control type, label, boxed value and range, and the callback that
 * receives changed values.
 */
using UnityEngine.Events;
namespace UI.WindowContent {
  public class ConfigurationContentItemData {
    public ConfigurationContentItemType Type;
    public string LabelText;
    public object Value;
    public object MinValue = 0;
    public object MaxValue = 1;
    public UnityAction<object> OnValueChangeAction;
  }
}
