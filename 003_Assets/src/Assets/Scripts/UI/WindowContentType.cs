/*
 * The kinds of content a UI window can show.
 */
namespace UI {
  public enum WindowContentType {
    Chat,
    Configuration,
    Equipment,
    Items,
    Store,
    Text
  }
}
