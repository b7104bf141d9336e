/*
 * Static helpers build WindowData and content data for common windows and pass them to
 * CreateWindow. CreateWindow instantiates the window prefab and registers it with GameManager's
 * WindowManager. The MonoBehaviour part keeps a single instance that persists across scene loads.
 */
using System.Collections.Generic;
using UI;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
namespace UI {
  public class WindowFactory : MonoBehaviour {
    private static WindowFactory windowFactory;
    private void Awake() {
      // DontDestroyOnLoad runs before the duplicate check, and the else branch still destroys any
      // second copy.
      DontDestroyOnLoad(this);
      if (windowFactory == null) {
        windowFactory = this;
      } else {
        Destroy(gameObject);
      }
    }
    public static Window
    CreateTextWindow(string title, string text,
                     List<WindowContentActionButtonData> actionButtons = null) {
      // Window data
      var windowData = new WindowData();
      windowData.ContentType = WindowContentType.Text;
      windowData.OffsetRight = 1200;

      // Window content data
      var contentData = new TextContentData() {
        Title = title,
        Text = text
      };

      // With null, the content data keeps its own empty button list, so no buttons are shown.
      if (actionButtons != null) {
        contentData.ActionButtons = actionButtons;
      }

      return CreateWindow(windowData, contentData);
    }
    public static Window CreateInformationWindow(string title, string text) {
      // Window data
      var windowData = new WindowData();
      windowData.ContentType = WindowContentType.Text;
      windowData.OffsetTop = 250;
      windowData.OffsetLeft = 250;
      windowData.OffsetRight = 250;
      windowData.OffsetBottom = 250;
      // Information windows leave the player free to move, unlike the default.
      windowData.DisablePlayerMovement = false;

      var actionButtons = new List<WindowContentActionButtonData>();
      actionButtons.Add(new WindowContentActionButtonData() {
        Text = Localization.Manager.GetLocalizedValue("ok"),
            Call = () => {
              // Closes by type; AddWindow closes all other windows, so the open Text window is
              // this one.
              Game.GameManager.WindowManager
                  .TryCloseWindow(WindowContentType.Text);
            }
      });

      // Window content data
      var contentData = new TextContentData() {
        Title = title,
        Text = text,
        ActionButtons = actionButtons
      };

      return CreateWindow(windowData, contentData);
    }
    public static Window CreateStoreWindow() {
      // Window data
      var windowData = new WindowData();
      windowData.ContentType = WindowContentType.Store;

      // Window content data
      var contentData = new StoreContentData() {
        Title = Localization.Manager.GetLocalizedValue("store")
      };

      return CreateWindow(windowData, contentData);
    }
    public static Window
    CreateWindow(WindowData windowData,
                 AbstractContentData contentData) {
      FindObjectOfType<Audio.AudioManager>().Play("WindowOpen");
      var gameObject = Instantiate(Resources.Load("Window")) as GameObject;
      var window = gameObject.GetComponent<Window>();
      window.WindowData = windowData;
      window.ContentData = contentData;
      // A window of the same type is closed before the new one is registered, so the new window is
      // never the one found here.
      if (Game.GameManager.WindowManager.TryGetWindow(windowData.ContentType, out Window existingWindow)) {
        existingWindow.CloseWindow();
      }
      // AddWindow closes every other window, parents this one to the window canvas, applies its
      // offsets and creates its content.
      Game.GameManager.WindowManager.AddWindow(window);
      return window;
    }
  }
}
