/*
 * Builds the store window's product rows. Each product in the linked data, sorted by ascending
 * price, becomes a prefab instance parented under Items. Each row gets the data's font sizes, the
 * product and the IAPManager found on this same GameObject. The loading placeholder is destroyed
 * only after every row exists.
 */
using Game;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UI.WindowContent
{
    public class StoreContent : AbstractContent
    {
        public Transform Items;
        public StoreContentData StoreContentData;
        TouchScreenKeyboard TouchScreenKeyboard;
        public GameObject LoadingProducts;

        public void InitProducts()
        {
            foreach (IAPProduct product in this.StoreContentData.Products.OrderBy(p => p.Price))
            {
                GameObject storeContentProductGameObject = Instantiate(Resources.Load("WindowContentStoreProduct")) as GameObject;
                storeContentProductGameObject.transform.SetParent(this.Items);
                // SetParent keeps the world transform by default, which can change local scale
                // under a scaled parent, so the scale is reset to one.
                storeContentProductGameObject.transform.localScale = Vector3.one;

                StoreContentProduct storeContentProduct = storeContentProductGameObject.GetComponent<StoreContentProduct>();
                storeContentProduct.ProductName.fontSize = this.StoreContentData.DefaultFontSize;
                storeContentProduct.ProductPrice.fontSize = this.StoreContentData.DefaultFontSize;
                storeContentProduct.BuyButton.GetComponentInChildren<Text>().fontSize = this.StoreContentData.ButtonFontSize;

                storeContentProduct.Product = product;
                // Yields null if no IAPManager sits on this GameObject, and the buy action would
                // then fail.
                storeContentProduct.IAPManager = GetComponent<IAPManager>();
            }

            Destroy(LoadingProducts);
        }
    }
}
