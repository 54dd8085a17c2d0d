/*
 * Reads one item row into text for Icon, Name, Describe and Getinfo, ints for Order, Quality and
 * ItemType, and two raw parameter cells whose meaning is left to the callers.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class ItemModel : BaseModel
	{
		public ItemModel()
		{ 
		}

		//@InheritDoc
		public override void initModel(string[] data)
		{
			// Columns run id (1), Icon (2), Name (3), then Describe, Getinfo, Order, Quality,
			// ItemType, Para1 and Para2 up to column 10, so the row needs 11 cells. Icon comes
			// before Name here.
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Icon = data[index++];
			Name = data[index++];
			Describe = data[index++];
			Getinfo = data[index++];
			Order = int.Parse(data[index++]);
			Quality = int.Parse(data[index++]);
			this.ItemType = int.Parse(data[index++]);
			Para1 = data[index++];
			Para2 = data[index++];
		}

		public string Icon { get; private set; }
		public string Name { get; private set; }
		public string Describe { get; private set; }
		public string Getinfo { get; private set; }
		public int Order { get; private set; }
		public int Quality { get; private set; }
		public int ItemType {get; private set; }
		public string Para1 { get; private set; }
		public string Para2 { get; private set; }

    }
}
