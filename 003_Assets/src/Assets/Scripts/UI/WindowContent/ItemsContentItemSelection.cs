/*
 * Fills the detail panel for the item picked in an ItemsContent list and turns its actions into
 * network requests. SetSelectedItem(ItemsItem) stores the slot, and UpdateSelectedItem copies its
 * item into the static SelectedItem, which every action method and button callback reads. It then
 * writes the name, count, description, equip status and price, and hands mode-specific buttons to
 * ItemsContent. View mode offers equip or use where they apply plus trash, buy mode offers one
 * purchase, and sell mode offers one unit or the whole stack. Actions send UDP requests and update
 * local state such as quantity, equipment or the item list.
 */
using NetworkManagement;
using System.Collections.Generic;
using Inventory;
using Server.MessageProtocol;
using Server.MessageProtocol.Data;
using UnityEngine;
using UnityEngine.UI;
using Localization;
using Audio;

namespace UI.WindowContent
{
    public class ItemsContentItemSelection : MonoBehaviour
    {
        public Text ItemName;
        public Text ItemDetailsPrice;
        public Text ItemDetailsCount;
        public Text ItemDetailsEquipped;
        public Text ItemDetailsDescription;
        public Image GoldImage;
        public Image RubyImage;
        /// <summary>
        /// Static, so every instance of this panel shares it, and it keeps its last item when the
        /// selection is cleared.
        /// </summary>
        public static Item SelectedItem;

        public ItemsContent ItemsContent;
        public ItemsItem ItemsItem;

        /// <summary>
        /// Applies font sizes from the content data and destroys the icon for the currency not in
        /// use, so only one of GoldImage and RubyImage survives.
        /// </summary>
        void Start()
        {
            this.ItemName.fontSize = this.ItemsContent.ItemsContentData.TitleFontSize;
            this.ItemDetailsPrice.fontSize = this.ItemsContent.ItemsContentData.DefaultFontSize;
            this.ItemDetailsCount.fontSize = this.ItemsContent.ItemsContentData.DefaultFontSize;
            this.ItemDetailsEquipped.fontSize = this.ItemsContent.ItemsContentData.DefaultFontSize;
            this.ItemDetailsDescription.fontSize = this.ItemsContent.ItemsContentData.DefaultFontSize;

            if (this.ItemsContent.ItemsContentData.Currency == Currency.GOLD)
            {
                GameObject.Destroy(RubyImage.gameObject);
            }
            else
            {
                GameObject.Destroy(GoldImage.gameObject);
            }
        }

        private List<WindowContentActionButtonData> GetActionButtons()
        {
            List<WindowContentActionButtonData> actionButtons = new List<WindowContentActionButtonData>();

            // view, buy, sell
            switch (ItemsContent.ItemsContentData.Mode)
            {
                case ItemsContentDataMode.View:

                    if (SelectedItem.EquipmentSlot != 0)
                    {
                        actionButtons.Add(new WindowContentActionButtonData
                        {
                            Text = Localization.Manager.GetLocalizedValue("inventory_equip"),
                            FontSize = ItemsContent.ItemsContentData.ButtonFontSize,
                            Call = () => { Equip(); },
                        });
                    }

                    // A usable item gets a button that calls the parameterless SetSelectedItem,
                    // which sends a character action request for slot 0.
                    if (ItemHelper.CanUseItem(SelectedItem.Id))
                    {
                        actionButtons.Add(new WindowContentActionButtonData
                        {
                            Text = Localization.Manager.GetLocalizedValue("inventory_equip"),
                            FontSize = ItemsContent.ItemsContentData.ButtonFontSize,
                            Call = () => { SetSelectedItem(); },
                        });
                    }

                    // Trash is offered for every item in view mode, with IsHoldButtonEnabled set.
                    actionButtons.Add(new WindowContentActionButtonData
                    {
                        Text = Localization.Manager.GetLocalizedValue("inventory_trash"),
                        FontSize = ItemsContent.ItemsContentData.ButtonFontSize,
                        Call = () => { Trash(); },
                        IsHoldButtonEnabled = true
                    });

                    break;
                case ItemsContentDataMode.Buy:
                    // The buy button is disabled unless the balance in the content's currency
                    // covers the matching price. With Currency.GOLD, a balance of 40 and a Price
                    // of 50, it stays disabled.
                    actionButtons.Add(new WindowContentActionButtonData
                    {
                        Text = Localization.Manager.GetLocalizedValue("merchant_buy"),
                        FontSize = ItemsContent.ItemsContentData.ButtonFontSize,
                        Call = () => { Buy(); },
                        Enabled = (
                            (ItemsContent.ItemsContentData.Currency == Currency.GOLD && Game.GameManager.CurrentBalance >= SelectedItem.Price) ||
                            (ItemsContent.ItemsContentData.Currency == Currency.RUBY && Game.GameManager.CurrentRubyBalance >= SelectedItem.RubyPrice)
                        )
                    });
                    break;
                case ItemsContentDataMode.Sell:

                    // The single-unit label passes "1" only when more than one unit is held,
                    // otherwise an empty argument.
                    actionButtons.Add(new WindowContentActionButtonData
                    {
                        Text = Localization.Manager.GetLocalizedValue("inventory_sell", SelectedItem.Quantity > 1 ? "1" : string.Empty),
                        FontSize = ItemsContent.ItemsContentData.ButtonFontSize,
                        Call = () => { Sell(1); }
                    });

                    // A second button sells the whole stack. Its callback reads the static
                    // SelectedItem when clicked, so it sells whatever quantity that item holds at
                    // that moment.
                    if (SelectedItem.Quantity > 1)
                    {
                        actionButtons.Add(new WindowContentActionButtonData
                        {
                            Text = Localization.Manager.GetLocalizedValue("inventory_sell", SelectedItem.Quantity),
                            FontSize = ItemsContent.ItemsContentData.ButtonFontSize,
                            Call = () => { Sell(SelectedItem.Quantity); }
                        });
                    }

                    break;
                default:
                    break;
            }

            return actionButtons;
        }

        /// <summary>
        /// Called by ItemsContent whenever its selection changes; null clears the panel.
        /// </summary>
        public void SetSelectedItem(ItemsItem itemsItem)
        {
            this.ItemsItem = itemsItem;
            UpdateSelectedItem();
        }

        public void UpdateSelectedItem()
        {
            // All texts are blanked first, so a null selection, or an item without equip status,
            // leaves no old values behind.
            this.ItemName.text = string.Empty;
            this.ItemDetailsPrice.text = string.Empty;
            this.ItemDetailsDescription.text = string.Empty;
            this.ItemDetailsEquipped.text = string.Empty;
            this.ItemDetailsCount.text = string.Empty;

            if (this.ItemsItem != null)
            {
                SelectedItem = this.ItemsItem.Item;
                this.ItemName.text = SelectedItem.Name;
                this.ItemDetailsCount.gameObject.SetActive(true);
                // The count comes from the game's item database by item Id, not from the item's
                // own Quantity.
                this.ItemDetailsCount.text = Game.GameManager.CurrentItemDatabase.GetQuantity(SelectedItem.Id).ToString();
                ItemsContent.InstantiateActionButtons(this.GetActionButtons());
                this.ItemDetailsDescription.text = SelectedItem.Description;

                // Equip status applies only to equippable or usable items. Such an item counts as
                // equipped when the equipment database holds it or when it matches the character
                // action's selected item by Id.
                if (
                    SelectedItem.EquipmentSlot > 0
                    || ItemHelper.CanUseItem(SelectedItem.Id)
                )
                {
                    if (
                        Game.GameManager.EquipmentDatabase.IsEquipped(SelectedItem)
                        || Game.GameManager.CharacterActionManagement.SelectedItem.Id == SelectedItem.Id
                    )
                    {
                        this.ItemDetailsEquipped.text = Localization.Manager.GetLocalizedValue("inventory_equipped");
                    }
                    else
                    {
                        this.ItemDetailsEquipped.text = Localization.Manager.GetLocalizedValue("inventory_not_equipped");
                    }
                }

                // In sell mode the price is not known locally, so "?" is shown and a price request
                // goes to the merchant.
                if (ItemsContent.ItemsContentData.Mode == ItemsContentDataMode.Sell)
                {
                    this.ItemDetailsPrice.text = "?";
                    NetworkManagement.NetworkManagement.UdpSocket.Send(
                        new MerchantItemPriceRequest
                        {
                            MerchantId = ItemsContent.ItemsContentData.MerchantId,
                            ItemId = SelectedItem.Id
                        }
                    );
                }
                else
                {
                    // Otherwise the price is shown in the content's currency and switches to the
                    // can't-afford colour when the balance is lower, for example 30 gold against a
                    // price of 50.
                    if (this.ItemsContent.ItemsContentData.Currency == Currency.GOLD)
                    {
                        this.ItemDetailsPrice.color = this.ItemsItem.PRICE_DEFAULT;
                        this.ItemDetailsPrice.text = SelectedItem.Price.ToString();

                        if (Game.GameManager.CurrentBalance < SelectedItem.Price)
                        {
                            this.ItemDetailsPrice.color = this.ItemsItem.PRICE_CANT_AFFORD;
                        }
                    }
                    else
                    {
                        this.ItemDetailsPrice.color = this.ItemsItem.PRICE_DEFAULT;
                        this.ItemDetailsPrice.text = SelectedItem.RubyPrice.ToString();

                        if (Game.GameManager.CurrentRubyBalance < SelectedItem.RubyPrice)
                        {
                            this.ItemDetailsPrice.color = this.ItemsItem.PRICE_CANT_AFFORD;
                        }
                    }
                }
            }
            else
            {
                ItemsContent.InstantiateActionButtons(new List<WindowContentActionButtonData>());
                this.ItemDetailsCount.gameObject.SetActive(false);
            }

            // The price line is hidden in view mode and shown for buying and selling.
            this.ItemDetailsPrice.gameObject.SetActive(ItemsContent.ItemsContentData.Mode != ItemsContentDataMode.View);
        }

        public void Buy()
        {
            NetworkManagement.NetworkManagement.UdpSocket.Send(
                new MerchantItemBuyRequest
                {
                    MerchantId = ItemsContent.ItemsContentData.MerchantId,
                    ItemId = SelectedItem.Id
                }
            );
        }

        public void Sell(int quantity)
        {
            // Refuses the sale when the shown price text is exactly "0"; while it still reads "?",
            // the request goes ahead.
            if (this.ItemDetailsPrice.text == 0.ToString())
            {
                WindowFactory.CreateInformationWindow(
                    this.ItemsContent.ItemsContentData.Title,
                    Localization.Manager.GetLocalizedValue("merchant_no_sell")
                );

                return;
            }

            NetworkManagement.NetworkManagement.UdpSocket.Send(
                new MerchantItemSellRequest
                {
                    MerchantId = ItemsContent.ItemsContentData.MerchantId,
                    CharacterInventoryId = SelectedItem.CharacterInventoryId,
                    Quantity = quantity
                }
            );

            // The local quantity drops right after sending. Selling 1 of 3 leaves 2, while selling
            // all 3 leaves 0 and drops the item from the list, which moves the selection.
            SelectedItem.Quantity -= quantity;
            if (SelectedItem.Quantity <= 0)
            {
                ItemsContent.RemoveItem(SelectedItem);
            }
        }

        public void Trash()
        {
            NetworkManagement.NetworkManagement.UdpSocket.Send(
                new InventoryItemRemoveRequest
                {
                    CharacterInventoryId = SelectedItem.CharacterInventoryId
                }
            );

            // The item is removed from the list as soon as the remove request is sent, without
            // waiting for a reply.
            ItemsContent.RemoveItem(SelectedItem);
            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("InventoryTrash");
        }

        public void Equip()
        {
            // The local equipment database is updated before the request is sent.
            Game.GameManager.EquipmentDatabase.AddItem(SelectedItem);
            NetworkManagement.NetworkManagement.UdpSocket.Send(
                new CharacterEquipmentAddItemRequest
                {
                    ItemId = SelectedItem.Id,
                    ItemSlot = SelectedItem.EquipmentSlot
                }
            );

            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("EquipArmor");
        }

        public void SetSelectedItem()
        {
            // Registers the selected item as a character action in slot 0 and plays a sound;
            // unlike the overload of the same name, it takes no arguments.
            NetworkManagement.NetworkManagement.UdpSocket.Send(
                new CharacterActionAddRequest
                {
                    ItemId = SelectedItem.Id,
                    Slot = 0
                }
            );

            AudioManager audioManager = GameObject.FindObjectOfType<AudioManager>();
            audioManager.Play("EquipItem");
        }
    }
}
