/*
 * When it starts, builds one configuration row for each entry in ConfigurationContentData, in list
 * order, and sizes each label with DefaultFontSize. Each row then sets up its own control from the
 * data it receives.
 */
using UnityEngine;
using Game;
using UnityEngine.UI;
using UI;
using UnityEngine.Events;
namespace UI.WindowContent {
  public class ConfigurationContent : AbstractContent {
    public ConfigurationContentData ConfigurationContentData;
    private void CreateConfigurationItem(ConfigurationContentItemData data) {
      var gameObject = Instantiate(Resources.Load(
          "WindowContentConfigurationItem")) as GameObject;
      gameObject.transform.SetParent(transform);
      gameObject.transform.localScale = Vector3.one;
      var configurationContentItem =
          gameObject.GetComponent<ConfigurationContentItem>();
      // Assigned before the item's Start runs, which reads it to choose and configure its control.
      configurationContentItem.Data = data;
      configurationContentItem.Label.GetComponent<Text>().fontSize = ConfigurationContentData.DefaultFontSize;
    }
    private void Start() {
      foreach (var data in ConfigurationContentData.ItemsData) {
        CreateConfigurationItem(data);
      }
    }
  }
}
