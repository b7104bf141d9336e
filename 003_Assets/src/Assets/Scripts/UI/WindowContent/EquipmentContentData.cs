/*
 * Equipment window data; it adds a list of items to the shared content settings.
 */
using System.Collections.Generic;
using Inventory;
namespace UI.WindowContent {
  public class EquipmentContentData : AbstractContentData {
    public List<Item> Equipment;
  }
}
