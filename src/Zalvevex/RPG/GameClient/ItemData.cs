namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One stack in the bag. Id is the item table id.
    /// </summary>
    public class ItemData : IDataContainer
    {
        public ItemData()
        {
        }

        /// <summary>
        /// Item table id, the key of the "Item" model.
        /// </summary>
        public int Id { get; private set; }

        public int Count { get; private set; }

        public void Update(PBItemInfo data)
        {
            Id = data.Tid;
            Count = data.Count;
        }
    }
}
