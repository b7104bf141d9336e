/*
 * One store row. Assigning Product fills the name and price labels. Start wires the buy button to
 * pass that product's identifier to the assigned IAPManager.
 */
using Game;
using UnityEngine;
using UnityEngine.UI;

namespace UI.WindowContent
{
    public class StoreContentProduct : MonoBehaviour
    {
        public Text ProductName;
        public Text ProductPrice;
        public Button BuyButton;
        IAPProduct product;
        public IAPManager IAPManager;

        public IAPProduct Product
        {
            get
            {
                return product;
            }
            // Labels refresh at once, so ProductName and ProductPrice must be assigned before
            // this, and the value must not be null.
            set
            {
                this.product = value;
                this.UpdateUI();
            }
        }

        private void UpdateUI()
        {
            this.ProductName.text = this.product.Name;
            this.ProductPrice.text = this.product.PriceWithCurrency;
        }

        void Start()
        {
            // Clearing first leaves exactly one purchase handler, whatever listeners the prefab
            // carried.
            BuyButton.onClick.RemoveAllListeners();
            BuyButton.onClick.AddListener(() => { this.BuyButtonAction(); });
        }

        public void BuyButtonAction()
        {
            this.IAPManager.BuyProductID(this.product.Identifier);
        }
    }
}
