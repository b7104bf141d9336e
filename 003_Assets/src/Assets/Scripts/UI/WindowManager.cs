/*
 * Tracks open windows by id and keeps player movement, the camera offset and Selectable in step
 * with them. AddWindow closes all windows, then registers, parents, positions and fills the new
 * one, so only that window is open when it returns. Every close recomputes whether movement stays
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game;
using UI;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace UI {
  public class WindowManager {
    private Dictionary<Guid, Window> Windows = new Dictionary<Guid, Window>();
    /// <summary>
    /// Movement stays disabled while any open window asks for it; with no window open it is
    /// re-enabled.
    /// </summary>
    private void UpdatePlayerMovement() {
      foreach (var window in Windows.Values) {
        if (window.WindowData.DisablePlayerMovement) {
          GameManager.DisablePlayerMovement();
          return;
        }
      }
      GameManager.EnablePlayerMovement();
    }
    public void Close(Window window) {
      UnityEngine.Object.FindObjectOfType<Audio.AudioManager>().Play("WindowClose");
      Windows.Remove(window.WindowId);
      UnityEngine.Object.Destroy(window.gameObject);
      UpdatePlayerMovement();
      CameraFollow.CameraFollowInstance.ResetOffset();
      Selectable.Clear();
    }
    /// <summary>
    /// Returns true only if at least one window was closed.
    /// </summary>
    public bool CloseAll() {
      bool result = false;
      // Iterates over a copy, because Close removes entries from Windows and would break
      // enumeration of the dictionary itself.
      foreach (var window in new List<Window>(Windows.Values)) {
        result = true;
        Close(window);
      }
      Windows.Clear();
      UpdatePlayerMovement();
      return result;
    }
    public void AddWindow(Window window) {
      CloseAll();
      Windows.Add(window.WindowId, window);
      window.transform.SetParent(GameManager.CanvasManager
                                     .GetCanvas(Game.CanvasName.Window)
                                     .transform);
      window.ApplyOffset();
      // The title comes from the content data, and the content is built only after parenting and
      // offsets are applied.
      window.Title.text = window.ContentData.Title;
      window.SetContent(WindowContentFactory.CreateWindowContent(
          window.WindowData.ContentType, window.ContentData));
      UpdatePlayerMovement();
    }
    public bool IsWindowOpen(WindowContentType type) {
      return Windows.Values.FirstOrDefault(x => x.WindowData.ContentType ==
                                                type) != null;
    }
    public bool IsAnyWindowOpen() {
        return Windows.Values.Count > 0;
    }
    public bool TryGetWindow(WindowContentType type, out Window window) {
      window = Windows.Values.FirstOrDefault(x => x.WindowData.ContentType ==
                                                  type);
      return window != null;
    }
    public void TryCloseWindow(WindowContentType type) {
      if (TryGetWindow(type, out Window window)) {
        Close(window);
      }
    }
    public void TryUpdateItemsWindow() {
      if (TryGetWindow(WindowContentType.Items, out Window window)) {
        // Refreshes the open Items window's selection, inventory information and item list.
        var itemsContent = window.Content.GetComponent<ItemsContent>();
        itemsContent.UpdateSelectedItem();
        itemsContent.ItemSelection.UpdateSelectedItem();
        itemsContent.UpdateInventoryInformation();
        itemsContent.RefreshItems();
      }
    }
  }
}
