/*
 * Holds the list of purchasable products, built from either PaymentModel entries or PBPaymentData
 * messages, and each of those calls replaces the whole list. The PriceData overload then adjusts
 * existing products in place by index. It must therefore run after a list-building Update that
 * produced at least as many products as there are prices.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class PaymentData : IDataContainer
    {
        public PaymentData()
        {
            Products = new List<ProductData>();
        }

        public List<ProductData> Products { get; private set; }

        public void Update(IList<PaymentModel> payments)
        {
            Products.Clear();
            for (int i = 0; i < payments.Count; i++)
            {
                var data = new ProductData();
                data.Update(payments[i]);
                Products.Add(data);
            }
        }

        public void Update(IList<PriceData> prices)
        {
            // Price i applies to product i.
            for (int i = 0; i < prices.Count; i++)
            {
                Products[i].Update(prices[i]);
            }
        }

        public void Update(IList<PBPaymentData> payments)
        {
            Products.Clear();
            for (int i = 0; i < payments.Count; i++)
            {
                var data = new ProductData();
                data.Update(payments[i]);
                Products.Add(data);
            }
        }

    }
}
