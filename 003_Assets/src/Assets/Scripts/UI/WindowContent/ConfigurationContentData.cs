/*
 * Settings window data: the rows ConfigurationContent creates, in list order.
 */
using System.Collections.Generic;
using UI;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
namespace UI.WindowContent {
  public class ConfigurationContentData : AbstractContentData {
    public List<ConfigurationContentItemData> ItemsData =
        new List<ConfigurationContentItemData>();
  }
}
