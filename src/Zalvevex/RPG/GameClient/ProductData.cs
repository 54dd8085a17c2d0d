/*
 * Describes one store product, filled either from a PaymentModel with a fixed "$" currency or from
 * a PBPaymentData message, and later repriced from a PriceData. The displayed name is produced on
 * each read by passing the stored name key and the gold amount to the localization service.
 */
namespace Zalvevex.RPG.GameClient
{
    public class ProductData : IDataContainer
    {
        private string m_Name;
        private int m_Gold;

        public ProductData()
        {
        }

        public string Name { get { return GameEntry.Localization.GetString(m_Name, new object[] { m_Gold }); } }

        public string ID { get; private set; }

        public string Image { get; private set; }

        public string GiftImage { get; private set; }

        public int GiftGold { get; private set; }

        public double Cost { get; private set; }

        public string CurrencyIdentifier { get; private set; }

        public double RawCost { get; private set; }

        public string ProductId { get; private set; }

        public string ItemData { get; private set; }

        public void Update(PaymentModel data)
        {
            ID = data.getID().ToString();
            m_Name = data.Name;
            m_Gold = data.Gold;
            Image = data.Image;
            GiftImage = data.GiftImage;
            GiftGold = data.GiftGold;
            Cost = data.Dollar;
            CurrencyIdentifier = "$";
            RawCost = data.ShowDollar;
            ProductId = data.ProductID;
            ItemData = data.Gold.ToString();
        }

        public void Update(PBPaymentData data)
        {
            ID = data.ID.ToString();
            m_Name = data.Name;
            m_Gold = data.Gold;
            Image = data.Image;
            GiftImage = data.GiftImage;
            GiftGold = data.GiftGold;
            Cost = data.Cost;
            CurrencyIdentifier = data.CurrencyIdentifier;
            RawCost = data.RawCost;
            ProductId = data.ProductId;
            ItemData = data.Gold.ToString();
        }

        public void Update(PriceData pd)
        {
            CurrencyIdentifier = pd.CurrencyIdentifier;
            // RawCost is scaled by the same ratio as the new price, so this must run before Cost
            // is overwritten. For example, with Cost 4.99, RawCost 9.99 and a price of 5, the
            // result is 5 / 4.99 * 9.99, about 10.01. The division is done in double because Cost
            // is a double.
            RawCost = pd.Price / Cost * RawCost;
            Cost = pd.Price;
        }

    }
}
