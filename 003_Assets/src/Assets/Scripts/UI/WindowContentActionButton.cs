/*
 * Configures one action button from its data whenever ButtonData is assigned, and again at Start.
 * IsHoldButtonEnabled switches between hold-to-confirm, which enables HoldButton and its fill, and
 * a plain click on Button. Both are wired to the same Call.
 */
using UI.WindowContent;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace UI {
  public class WindowContentActionButton : MonoBehaviour {
    public Button Button;
    public HoldButton HoldButton;
    private WindowContentActionButtonData buttonData;
    /// <summary>
    /// The setter configures at once, so Awake must already have fetched Button and HoldButton. For
    /// an active prefab, Instantiate runs Awake before it returns.
    /// </summary>
    public WindowContentActionButtonData ButtonData {
      get { return buttonData; }
      set {
        buttonData = value;
        SetupButton();
      }
    }
    private void SetupButton() {
      GetComponent<Image>().color = buttonData.ButtonColor;
      HoldButton.RequiredHoldTime = buttonData.HoldTime;
      HoldButton.FillImage.color = buttonData.HoldButtonFillColor;
      HoldButton.FillImage.gameObject.SetActive(buttonData.IsHoldButtonEnabled);
      HoldButton.enabled = buttonData.IsHoldButtonEnabled;
      HoldButton.OnLongClick.RemoveAllListeners();
      HoldButton.OnLongClick.AddListener(buttonData.Call);
      Button.enabled = !buttonData.IsHoldButtonEnabled;
      Button.onClick.RemoveAllListeners();
      Button.onClick.AddListener(buttonData.Call);
      Button.interactable = buttonData.Enabled;
      GetComponentInChildren<Text>().text = buttonData.Text;
      GetComponentInChildren<Text>().fontSize = buttonData.FontSize;
    }
    private void Awake() {
      Button = GetComponent<Button>();
      HoldButton = GetComponent<HoldButton>();
    }
    private void Start() { SetupButton(); }
  }
}
