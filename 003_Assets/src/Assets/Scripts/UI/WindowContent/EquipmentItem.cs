/*
 * One equipment slot row. SetItem shows an item's sprite and name and enables removal, and
 * UnsetItem empties the row. Removing deletes the slot from the local equipment database, sends a
 * removal request through UdpSocket and plays a sound.
 */
using Game;
using Inventory;
using MessageProtocolInterface;
using NetworkManagement;
using UnityEngine;
using UnityEngine.UI;
namespace UI.WindowContent {
  public class EquipmentItem : MonoBehaviour {
    public Image Image;
    public Text ItemText;
    public Button RemoveButton;
    public Text PartName;
    private Item Item;
    private void Start() {
      RemoveButton.onClick.RemoveAllListeners();
      RemoveButton.onClick.AddListener(() => { RemoveItem(); });
    }
    public void SetItem(Item item) {
      // The sprite is loaded from Resources using the item's Slug and stored back on the item.
      item.Sprite = Resources.Load<Sprite>(item.Slug);
      Image.overrideSprite = item.Sprite;
      Image.enabled = true;
      ItemText.text = item.Name;
      Item = item;
      RemoveButton.interactable = true;
      if (!GameManager.IsTouchControlEnabled) {
        // Uses the Selectable that EquipmentContent added when it created the row, giving it the
        // same removal that a click runs.
        RemoveButton.GetComponent<Selectable>().Action = RemoveItem;
      }
    }
    public void UnsetItem() {
      Image.overrideSprite = null;
      Image.enabled = false;
      ItemText.text = string.Empty;
      RemoveButton.interactable = false;
      if (!GameManager.IsTouchControlEnabled) {
        RemoveButton.GetComponent<Selectable>().Action = null;
      }
    }
    private void RemoveItem() {
      GameManager.EquipmentDatabase.RemoveItem((Equipment.EquipmentPart)Item.EquipmentSlot);

      NetworkManagement.NetworkManagement.UdpSocket.Send(
          new Server.MessageProtocol.EquipmentRemoveRequest() {
            Slot = Item.EquipmentSlot
          });
      FindObjectOfType<Audio.AudioManager>().Play("UnequipArmor");
    }
  }
}
