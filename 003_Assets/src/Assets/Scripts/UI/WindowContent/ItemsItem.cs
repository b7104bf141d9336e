/*
 * Shows one inventory item in a list slot. SetItem stores the slot index and item, then redraws
 * through UpdateItem. UpdateItem reads the owning list's ItemsContentData to decide whether the
 * quantity and a price appear. RemoveItem blanks the slot and hides its selection highlight.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.WindowContent
{
    public class ItemsItem : MonoBehaviour
    {
        public int Index;
        public Inventory.Item Item;
        public ItemsContent ItemsContent;
        public Image Icon;
        public Text ItemName;
        public Text ItemQuantity;
        public Text ItemPrice;
        public Image Selection;
        public Color PRICE_DEFAULT = Color.white;
        public Color PRICE_CANT_AFFORD = new Color(1f, 0f, 0f);

        public void SetItem(int index, Inventory.Item item)
        {
            Index = index;
            Item = item;
            UpdateItem();
        }

        public void UpdateItem()
        {
            // With no item the slot keeps whatever it showed last; RemoveItem is what blanks it.
            if (Item == null)
            {
                return;
            }

            Icon.overrideSprite = Resources.Load<Sprite>(Item.Slug);
            Icon.enabled = true;
            ItemName.text = Item.Name;
            ItemQuantity.text = ItemsContent.ItemsContentData.DisplayQuantity ? Item.Quantity.ToString() : string.Empty;
            // The price is cleared first, so View and Sell modes show none and only Buy refills
            // it.
            ItemPrice.text = string.Empty;

            if (ItemsContent.ItemsContentData.Mode == ItemsContentDataMode.Buy)
            {
                bool isGold = ItemsContent.ItemsContentData.Currency == Server.MessageProtocol.Data.Currency.GOLD;
                int price = isGold ? Item.Price : Item.RubyPrice;
                ItemPrice.text = price.ToString();
                // The test is strictly greater: with gold selected, a price of 120 against a
                // balance of 100 turns red, while a price of exactly 100 stays white.
                ItemPrice.color = price > (isGold ? Game.GameManager.CurrentBalance : Game.GameManager.CurrentRubyBalance) ? PRICE_CANT_AFFORD : PRICE_DEFAULT;
            }
        }

        public void RemoveItem()
        {
            Item = null;
            Icon.overrideSprite = null;
            Icon.enabled = false;
            ItemName.text = string.Empty;
            ItemQuantity.text = string.Empty;
            ItemPrice.text = string.Empty;
            SetSelected(false);
        }

        public void SetSelected(bool selected)
        {
            Selection.enabled = selected;
        }
    }
}
