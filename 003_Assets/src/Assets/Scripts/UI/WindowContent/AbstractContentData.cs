/*
 * Base data for window content: a title, font sizes applied when text and buttons are built, and
 * the action buttons to show.
 */
using System.Collections.Generic;
using UI;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.UI;
namespace UI.WindowContent {
  public abstract class AbstractContentData {
    public string Title;
    public int TitleFontSize = 32;
    public int DefaultFontSize = 28;
    public int ButtonFontSize = 28;
    public List<WindowContentActionButtonData>
        ActionButtons = new List<WindowContentActionButtonData>();
  }
}
