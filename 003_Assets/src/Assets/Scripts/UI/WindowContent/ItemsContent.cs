/*
 * Shows a list of items one page at a time in a fixed set of slot objects. It tracks which slot is
 * selected and forwards the selection to the ItemsContentItemSelection panel. InitItems stores the
 * items, computes the page count and creates one slot per visible position. UpdateItems fills
 * those slots for the current page and reselects by the stored slot index. Buttons change pages,
 * arrow keys move the selection across slot and page edges, and RemoveItem recomputes the pages
 * after an item leaves the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Inventory;
using NetworkManagement;
using UnityEngine;
using UnityEngine.UI;
using Server.MessageProtocol;

namespace UI.WindowContent
{
    public class ItemsContent : AbstractContent
    {
        /// <summary>
        /// Page size used to slice CurrentItems in UpdateItems and to move the selection; InitItems
        /// takes its own limit for the slot count and page count.
        /// </summary>
        public int CurrentLimit = 4;
        private List<Item> CurrentItems = new List<Item>();

        public Transform Items;

        public Button ButtonUp;
        public Button ButtonDown;
        public Text PageInformation;
        public Text ItemCountInformation;
        public Text GoldInformation;
        public Text RubyInformation;

        public int PageCount = 0;
        public int CurrentPage = 0;
        public GameObject[] ItemGameObjects;
        public ItemsContentData ItemsContentData;

        public ItemsContentItemSelection ItemSelection;

        private ItemsItem selectedItem = null;
        /// <summary>
        /// Each assignment re-highlights the slots and refreshes the detail panel, so assigning
        /// null also clears the panel.
        /// </summary>
        public ItemsItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                UpdateSelectedItem();
                ItemSelection.SetSelectedItem(selectedItem);
            }
        }
        /// <summary>
        /// Slot position on the current page, 0 to CurrentLimit - 1, that selection returns to
        /// after a refill.
        /// </summary>
        private int selectedItemIndex = 0;

        private void Awake()
        {
            ButtonUp.onClick.RemoveAllListeners();
            ButtonDown.onClick.RemoveAllListeners();
            ButtonUp.onClick.AddListener(() => { PreviousPage(); });
            ButtonDown.onClick.AddListener(() => { NextPage(); });
        }

        public void RemoveItem(Item selectedItem)
        {
            this.CurrentItems.Remove(selectedItem);

            // Page count is the ceiling of items over page size: 9 items at 4 per page gives 2.25,
            // so 3 pages, and removing one leaves 8 items and 2 pages.
            this.PageCount = Convert.ToInt32(Math.Ceiling(this.CurrentItems.Count / Convert.ToDouble(CurrentLimit)));
            this.UpdateItems();
            this.UpdateButtons();

            // Then moves the selection one slot up, or to the last slot of the previous page when
            // the removed item was first on its page.
            SelectPreviousItem();
        }

        public void UpdateSelectedItem()
        {
            for (int i = 0; i < this.ItemGameObjects.Length; i++)
            {
                if (this.ItemGameObjects[i] != null)
                {
                    this.ItemGameObjects[i].GetComponent<ItemsItem>().SetSelected(false);
                }
            }

            if (this.SelectedItem != null)
            {
                this.SelectedItem.UpdateItem();
                this.SelectedItem.SetSelected(true);
                this.selectedItemIndex = this.SelectedItem.Index;
            }
        }

        private void UpdateButtons()
        {
            // Up is enabled away from the first page; down is enabled while a later page exists.
            this.ButtonUp.enabled = this.CurrentPage != 0;
            this.ButtonDown.enabled = (this.CurrentPage + 1) < this.PageCount;
        }

        private bool CanGoToNextPage()
        {
            return (this.CurrentPage + 1) < this.PageCount;
        }

        private void NextPage()
        {
            if (this.CanGoToNextPage())
            {
                // The next page always opens on its first slot; PreviousPage keeps the index, so
                // callers set the slot first.
                this.selectedItemIndex = 0;
                this.CurrentPage++;

                this.UpdateItems();
                this.UpdateButtons();

                GameObject.FindObjectOfType<Audio.AudioManager>().Play("InventoryPaginate");
            }
        }

        private bool CanGoToPreviousPage()
        {
            return (this.CurrentPage - 1) >= 0;
        }

        private void PreviousPage()
        {
            if (this.CanGoToPreviousPage())
            {
                this.CurrentPage--;

                this.UpdateItems();
                this.UpdateButtons();

                GameObject.FindObjectOfType<Audio.AudioManager>().Play("InventoryPaginate");
            }
        }

        public void InitItems(int limit, List<Item> items)
        {
            this.CurrentItems = items;
            this.PageCount = Convert.ToInt32(Math.Ceiling(items.Count / Convert.ToDouble(limit)));
            this.ItemGameObjects = new GameObject[limit];

            for (int i = 0; i < limit; i++)
            {
                GameObject itemGameObject = Instantiate(Resources.Load("WindowContentItemsItem")) as GameObject;
                itemGameObject.transform.SetParent(this.Items);
                itemGameObject.transform.localScale = Vector3.one;
                itemGameObject.GetComponent<ItemsItem>().ItemsContent = this;
                this.ItemGameObjects[i] = itemGameObject;
            }

            UpdateButtons();
        }

        public void UpdateItems()
        {
            // Clearing the selection first unmarks every slot and empties the detail panel before
            // the slots are refilled.
            SelectedItem = null;

            // This is a lazy query, so it is enumerated again by Count() below.
            var result = CurrentItems.Skip(CurrentPage * CurrentLimit).Take(CurrentLimit);
            int itemIndex = 0;
            foreach (Item item in result)
            {
                this.ItemGameObjects[itemIndex].GetComponent<ItemsItem>().SetItem(itemIndex++, item);
            }

            // The current page can empty while items remain. With 5 items at 4 per page, deleting
            // the fifth leaves page 1 empty, so this steps back to page 0, and that step calls
            // this method again. Returning here keeps the slots from being cleared and selected
            // twice.
            if (result.Count() == 0 && CurrentItems.Count() > 0)
            {
                if (this.CanGoToNextPage())
                {
                    this.NextPage();
                }
                else if (this.CanGoToPreviousPage())
                {
                    this.PreviousPage();
                }

                return;
            }

            // Slots past the last item on a short page are emptied so they show nothing.
            while (itemIndex < CurrentLimit)
            {
                this.ItemGameObjects[itemIndex].GetComponent<ItemsItem>().RemoveItem();
                itemIndex++;
            }

            // Restores the highlight at the stored slot index; if that slot is empty, nothing
            // stays selected.
            SelectItemAtIndex();
        }

        public void RefreshItems()
        {
            for (int i = 0; i < this.ItemGameObjects.Length; i++)
            {
                this.ItemGameObjects[i].GetComponent<ItemsItem>().UpdateItem();
            }
        }

        public void UpdateInventoryInformation()
        {
            this.PageInformation.text = string.Format("{0} / {1}", CurrentPage + 1, PageCount);
            // The item count is shown against a fixed 60, and buy mode hides this text.
            this.ItemCountInformation.text = string.Format("{0} / {1}", CurrentItems.Count, 60);

            this.GoldInformation.text = (Game.GameManager.CurrentBalance).ToString();
            this.RubyInformation.text = (Game.GameManager.CurrentRubyBalance).ToString();

            if (this.ItemsContentData.Mode == ItemsContentDataMode.Buy)
            {
                this.ItemCountInformation.gameObject.SetActive(false);
            }
        }

        private void SelectPreviousItem()
        {
            if (this.selectedItemIndex > 0)
            {
                // Moves up only when the slot above holds an item. From slot 0 it jumps to the
                // previous page's last slot, and the index is set before PreviousPage so the
                // refill selects there.
                if (this.ItemGameObjects[this.selectedItemIndex - 1].GetComponent<ItemsItem>().Item != null)
                {
                    this.selectedItemIndex--;
                }
            }
            else
            {
                if (this.CanGoToPreviousPage())
                {
                    this.selectedItemIndex = CurrentLimit - 1;
                    this.PreviousPage();
                }
            }
            SelectItemAtIndex();
        }

        private void SelectNextItem()
        {
            // Moves down only when the next slot is filled. From the last slot, index 3 when
            // CurrentLimit is 4, it opens the next page at slot 0.
            if (this.selectedItemIndex < (CurrentLimit - 1))
            {
                if (this.ItemGameObjects[this.selectedItemIndex + 1].GetComponent<ItemsItem>().Item != null)
                {
                    this.selectedItemIndex++;
                }
            }
            else
            {
                if (this.CanGoToNextPage())
                {
                    this.selectedItemIndex = 0;
                    this.NextPage();
                }
            }
            SelectItemAtIndex();
        }

        public void SelectItemAtIndex()
        {
            // Keeps the current selection when the slot at the stored index is empty, then
            // refreshes the highlights and the page, count and balance texts.
            if (this.ItemGameObjects[this.selectedItemIndex].GetComponent<ItemsItem>().Item != null)
            {
                this.SelectedItem = this.ItemGameObjects[this.selectedItemIndex].GetComponent<ItemsItem>();
            }

            UpdateSelectedItem();
            UpdateInventoryInformation();
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                this.SelectNextItem();
            }

            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                this.SelectPreviousItem();
            }
        }
    }
}
