/*
 * Kind of control in a configuration window's content: slider or checkbox.
 */
namespace UI.WindowContent {
  public enum ConfigurationContentItemType {
    Slider,
    Checkbox
  }
}
