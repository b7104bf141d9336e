/*
 * Holds one store product as built from Unity IAP metadata for the store UI.
 */
namespace Game
{
    public class IAPProduct
    {
        public string Name;
        public string PriceWithCurrency;
        public decimal Price;
        public string Identifier;
    }
}
