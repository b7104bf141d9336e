/*
 * Window settings: content type, edge offsets, and whether an open window blocks player movement,
 * which is true by default.
 */
using Game;
using UnityEngine;
using UnityEngine.Events;
namespace UI {
  public class WindowData {
    public WindowContentType ContentType;
    public int OffsetLeft = 0;
    public int OffsetTop = 0;
    public int OffsetRight = 0;
    public int OffsetBottom = 0;
    public bool DisablePlayerMovement = true;
  }
}
