/*
 * Holds the products a store window lists; it starts as an empty list.
 */
using Game;
using System.Collections.Generic;

namespace UI.WindowContent
{
    public class StoreContentData : AbstractContentData
    {
        public List<IAPProduct> Products = new List<IAPProduct>();
    }
}
