/*
 * A UI window with its own new id, its layout data and its content data. ApplyOffset insets its
 * RectTransform by WindowData's four offsets; right and top are negated because offsetMax is
 * measured from the upper-right anchor. SetContent puts the content under it at unit scale, and
 * CloseWindow hands the window to GameManager.WindowManager.
 */
using System;
using Game;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.UI;
namespace UI {
  public class Window : MonoBehaviour {
    public Guid WindowId = Guid.NewGuid();
    public WindowData WindowData;
    public AbstractContentData ContentData;
    public Text Title;
    public GameObject Content;
    public void ApplyOffset() {
      var rectTransform = GetComponent<RectTransform>();
      rectTransform.offsetMin = new Vector2(WindowData.OffsetLeft, WindowData.OffsetBottom);
      rectTransform.offsetMax = new Vector2(-WindowData.OffsetRight, -WindowData.OffsetTop);
    }
    public void SetContent(GameObject content) {
      Content = content;
      content.transform.SetParent(transform);
      content.transform.localScale = Vector3.one;
    }
    public void CloseWindow() { GameManager.WindowManager.Close(this); }
  }
}
