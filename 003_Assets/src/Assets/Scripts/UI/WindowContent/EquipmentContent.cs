/*
 * Shows four equipment slots as rows, each with a localized part name and a remove button. Start
 * creates the rows in head, body, legs, feet order and clears them. It then fills each part for
 * which GameManager.EquipmentDatabase holds an item. With touch control off, each remove button
 * gets a Selectable, and Update moves the selection with Tab, Down and Up.
 */
using System;
using System.Linq;
using Equipment;
using Game;
using UI;
using UnityEngine;
using UnityEngine.UI;
namespace UI.WindowContent {
  public class EquipmentContent : AbstractContent {
    public Transform EquipmentParts;
    public EquipmentItem Head;
    public EquipmentItem Body;
    public EquipmentItem Legs;
    public EquipmentItem Feet;
    public EquipmentContentData EquipmentContentData;
    private void Start() {
      // The index becomes the Selectable index and so sets the keyboard order; head, index 0,
      // starts selected.
      Head = CreateEquipmentItem(0, Localization.Manager.GetLocalizedValue("equipment_head"));
      Body = CreateEquipmentItem(1, Localization.Manager.GetLocalizedValue("equipment_body"));
      Legs = CreateEquipmentItem(2, Localization.Manager.GetLocalizedValue("equipment_legs"));
      Feet = CreateEquipmentItem(3, Localization.Manager.GetLocalizedValue("equipment_feet"));
      // Rows start empty, so a part with no stored item shows nothing and a non-interactable
      // remove button.
      UnsetAll();
      // Walks every EquipmentPart value; the switch in UpdateEquipment handles only the four shown
      // parts.
      foreach (var part in (EquipmentPart[]) Enum.GetValues(
                   typeof(EquipmentPart))) {
        UpdateEquipment(part);
      }
    }
    private EquipmentItem CreateEquipmentItem(int index, string partName) {
      var gameObject =
          Instantiate(Resources.Load("WindowContentEquipmentPartItem")) as
          GameObject;
      gameObject.transform.SetParent(EquipmentParts);
      gameObject.transform.localScale = Vector3.one;
      var item = gameObject.GetComponent<EquipmentItem>();
      item.ItemText.fontSize = EquipmentContentData.DefaultFontSize;
      item.PartName.text = partName;
      item.PartName.fontSize = EquipmentContentData.DefaultFontSize;
      item.RemoveButton.GetComponentInChildren<Text>().fontSize = EquipmentContentData.ButtonFontSize;
      if (!GameManager.IsTouchControlEnabled) {
        var selectable =
            item.RemoveButton.gameObject.AddComponent(typeof(Selectable)) as
            Selectable;
        selectable.Index = index;
        if (index == 0) {
          selectable.Select();
        }
      }
      return item;
    }
    public void UnsetAll() {
      Head.UnsetItem();
      Body.UnsetItem();
      Legs.UnsetItem();
      Feet.UnsetItem();
    }
    public void UpdateEquipment(EquipmentPart part) {
      // A part with no stored item leaves its row unchanged.
      if (GameManager.EquipmentDatabase.TryGetItem(part,
                                                   out Inventory.Item item)) {
        switch (part) {
          case EquipmentPart.Head:
            Head.SetItem(item);
            break;
          case EquipmentPart.Body:
            Body.SetItem(item);
            break;
          case EquipmentPart.Legs:
            Legs.SetItem(item);
            break;
          case EquipmentPart.Feet:
            Feet.SetItem(item);
            break;
        }
      }
    }
    private void Update() {
      if (Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.DownArrow)) {
        Selectable.SelectNext();
      }
      if (Input.GetKeyDown(KeyCode.UpArrow)) {
        Selectable.SelectPrevious();
      }
    }
  }
}
