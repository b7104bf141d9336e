/*
 * Turns a content type and its data into an instantiated content prefab. The first switch picks
 * the Resources name and returns null for an unlisted type before anything is loaded. The second
 * casts the data to the matching subclass and hands it to the content component. Items and Chat
 * content are also filled here, while Equipment and Configuration build their rows from the data
 * in their own Start.
 */
using System;
using Inventory;
using UI;
using UI.WindowContent;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace UI {
  public static class WindowContentFactory   {
    public static GameObject
    CreateWindowContent(WindowContentType contentType,
                        AbstractContentData contentData) {
      string resourceName = null;
      switch (contentType) {
        case WindowContentType.Items:
          resourceName = "WindowContentItems";
          break;
        case WindowContentType.Text:
          resourceName = "WindowContentText";
          break;
        case WindowContentType.Equipment:
          resourceName = "WindowContentEquipment";
          break;
        case WindowContentType.Configuration:
          resourceName = "WindowContentConfiguration";
          break;
        case WindowContentType.Chat:
          resourceName = "WindowContentChat";
          break;
        case WindowContentType.Store:
          resourceName = "WindowContentStore";
          break;
        default:
          break;
      }
      if (string.IsNullOrEmpty(resourceName)) {
        return null;
      }
      // The prefab must exist under a Resources folder with exactly the chosen name.
      GameObject content =
          UnityEngine.Object.Instantiate(Resources.Load(resourceName)) as GameObject;
      switch (contentType) {
        case WindowContentType.Items:
          // The data must be the subclass that matches contentType, because the as cast yields
          // null for any other.
          var itemsContentData =
              contentData as ItemsContentData;
          var itemsContent = content.GetComponent<ItemsContent>();
          itemsContent.ItemsContentData = itemsContentData;
          itemsContent.InitItems(4, itemsContentData.Items);
          itemsContent.UpdateItems();
          break;
        case WindowContentType.Text:
          var textContentData =
              contentData as TextContentData;
          var textContent = content.GetComponent<TextContent>();
          textContent.TextContentData = textContentData;
          break;
        case WindowContentType.Equipment:
          var equipmentContentData =
              contentData as EquipmentContentData;
          var equipmentContent =
              content.GetComponent<EquipmentContent>();
          // Assigned before Start runs, which is where EquipmentContent builds its rows from this
          // data.
          equipmentContent.EquipmentContentData = equipmentContentData;
          break;
        case WindowContentType.Configuration:
          var configurationContentData =
              contentData as ConfigurationContentData;
          var configurationContent =
              content.GetComponent<ConfigurationContent>();
          configurationContent.ConfigurationContentData =
              configurationContentData;
          break;
        case WindowContentType.Chat:
          var chatContentData =
              contentData as ChatContentData;
          var chatContent = content.GetComponent<ChatContent>();
          chatContent.ChatContentData = chatContentData;
          // InitMessages must come first: it builds the row objects and the PageCount that
          // UpdateMessages uses.
          chatContent.InitMessages();
          chatContent.UpdateMessages();
          break;
        case WindowContentType.Store:
          var storeContentData =
              contentData as StoreContentData;
          var storeContent = content.GetComponent<StoreContent>();
          storeContent.StoreContentData = storeContentData;
          break;
        default:
          break;
      }
      return content;
    }
  }
}
