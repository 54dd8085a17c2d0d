/// <summary>
/// A price and its currency symbol to apply to a product.
/// </summary>
public class PriceData
{
    public PriceData(int price, string currencyIdentifier)
    {
        Price = price;
        CurrencyIdentifier = currencyIdentifier;
    }

    public int Price { get; private set; }

    public string CurrencyIdentifier { get; private set; }
}
