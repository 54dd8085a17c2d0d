/*
 * Holds one purchasable product row: images, Shelve and Type flags, a store ProductID, prices,
 * gold amounts, a time window, and the Mail, Platform and Order values. ModelManager's payment
 * list keeps the rows whose Shelve and Type are both 1 and sorts them by Order, highest first.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class PaymentModel : BaseModel
    {
        public PaymentModel()
        {


        }

        public int Id { get;private set; }

        public string Name { get; private set; }

        public string Image { get; private set; }
        /// <summary>
        /// 支付后赠品图片
        /// </summary>
        public string GiftImage { get; private set; }

        public int Shelve { get; private set; }

        public int Type { get; private set; }

        public string ProductID { get; private set; }

        public double Dollar { get; private set; }
        /// <summary>
        /// 展示美金价格
        /// </summary>
        public double ShowDollar { get; private set; }

        public int Gold { get; private set; }
        /// <summary>
        /// 赠送钻石
        /// </summary>
        public int GiftGold { get; private set; }

        public int TimeType { get; private set; }

        public string StartTime { get; private set; }

        public string EndTime { get; private set; }

        public int Duration { get; private set; }
        /// <summary>
        /// 钻石加成
        /// </summary>
        public int Percent { get; private set; }

        public int Mail { get; private set; }

        public string Platform { get; private set; }

        public int Order { get; private set; }


        /// <summary>
        /// Reads columns 1 to 19 in the order the properties are declared, so the row needs 20
        /// cells. Dollar and ShowDollar use double.Parse with the thread's current culture, unlike
        /// the invariant culture in HeroModel, so the decimal separator accepted depends on the
        /// device locale. StartTime and EndTime are stored as the raw cell text.
        /// </summary>
        public override void initModel(string[] data)
        {
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            Name = data[index++];
            Image = data[index++];
            GiftImage = data[index++];
            Shelve = int.Parse(data[index++]);
            Type = int.Parse(data[index++]);
            ProductID = data[index++];
            Dollar = double.Parse(data[index++]);
            ShowDollar = double.Parse(data[index++]);
            Gold = int.Parse(data[index++]);
            GiftGold = int.Parse(data[index++]);
            TimeType = int.Parse(data[index++]);
            StartTime = data[index++].ToString();
            EndTime = data[index++].ToString();
            Duration = int.Parse(data[index++]);
            Percent = int.Parse(data[index++]);
            Mail = int.Parse(data[index++]);
            Platform = data[index++];
            Order = int.Parse(data[index++]);
        }
    }
}
