/*
 * One settings row. At Start it keeps the slider or the toggle according to Data.Type, destroys
 * the other, and forwards every value change to the data's callback.
 */
using System;
using UnityEngine;
using Game;
using UnityEngine.UI;
using UI;
using UnityEngine.Events;
namespace UI.WindowContent {
  public class ConfigurationContentItem : MonoBehaviour {
    public ConfigurationContentItemData Data;
    public GameObject Slider;
    public GameObject Toggle;
    public GameObject Label;
    private void Start() {
      switch (Data.Type) {
        case ConfigurationContentItemType.Slider:
          Destroy(Toggle);
          var slider = Slider.GetComponent<Slider>();
          // The boxed values go through Convert, so a slider row needs values convertible to
          // float; the defaults 0 and 1 give a 0 to 1 range.
          slider.minValue = Convert.ToSingle(Data.MinValue);
          slider.maxValue = Convert.ToSingle(Data.MaxValue);
          slider.value = Convert.ToSingle(Data.Value);
          slider.onValueChanged.AddListener(OnFloatValueChanged);
          break;
        case ConfigurationContentItemType.Checkbox:
          Destroy(Slider);
          var toggle = Toggle.GetComponent<Toggle>();
          toggle.isOn = Convert.ToBoolean(Data.Value);
          toggle.onValueChanged.AddListener(OnBoolValueChanged);
          break;
        // Any other type keeps both controls and only sets the label.
        default:
          break;
      }
      Label.GetComponent<Text>().text = Data.LabelText;
    }
    private void OnFloatValueChanged(float value) { Data.OnValueChangeAction?.Invoke(value); }
    private void OnBoolValueChanged(bool value) { Data.OnValueChangeAction?.Invoke(value); }
  }
}
