/*
 * Holds one shop goods row: initModel reads sixteen cells from index 1 in fixed column order,
 * parsing ten of them as integers and keeping the price, added price, time parameter, on-shelf
 * goods, off-shelf goods and goods cells as raw text.
 */
namespace Zalvevex.RPG.GameClient
{
    public class ShopModel : BaseModel 
    {
        public ShopModel()
        {

        }

        public override void initModel(string[] data)
        {
            // Index 0 is skipped and the last read is index 16, so a row needs at least 17 entries
            // or the parse throws IndexOutOfRangeException partway.
            int i = 1;
            m_Id = int.Parse(data[i++]);                              
            Itemshow = int.Parse(data[i++]);                        
            Page = int.Parse(data[i++]);                            
            Order = int.Parse(data[i++]);                           
            Paytype = int.Parse(data[i++]);                         
            // int.Parse accepts a leading minus sign, so the -1 marker parses as a number, while a
            // blank cell throws FormatException.
            Times = int.Parse(data[i++]);
            // Price and Addprice stay strings and are not checked to be numbers here, so any
            // arithmetic on them needs its own parsing.
            Price = data[i++];
            Addprice = data[i++];                                   
            Quickbuy = int.Parse(data[i++]);                        
            Resettype = int.Parse(data[i++]);                       
            Timepara = data[i++];                                   
            Shelvestype = int.Parse(data[i++]);                     
            Ongoods = data[i++];                                    
            Offgoods = data[i++];                                   
            Hotsale = int.Parse(data[i++]);
            Goods = data[i++];                                      
        }

        public int Itemshow { get; private set; }
        public int Page { get; private set; }
        public int Order { get; private set; }

        /// <summary>
        /// 支付方式。1：元宝商城；2：金币商城；3：绑钻商城；4 ：荣誉商城
        /// </summary>
        public int Paytype { get; private set; }

        /// <summary>
        /// 购买次数上限，-1表示无限次
        /// </summary>
        public int Times { get; private set; }

        public string Price { get; private set; }
        public string Addprice { get; private set; }
        public int Quickbuy { get; private set; }
        public int Resettype { get; private set; }
        public string Timepara { get; private set; }

        public int Shelvestype { get; private set; }
        public string Ongoods { get; private set; }
        public string Offgoods { get; private set; }
        public int Hotsale { get; private set; }
        public string Goods { get; private set; }
    }
}
