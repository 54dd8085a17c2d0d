/*
 * Reads one home row: the id from column 1, then Type, Level, LordLevel, CostType and CostNum as
 * ints from columns 2 to 6. The row needs seven cells, and an empty or non-numeric cell in that
 * range throws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	public class HomeModel : BaseModel
	{
		public HomeModel()
		{  }

		//@InheritDoc
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Type = int.Parse(data[index++]);
			Level = int.Parse(data[index++]);
			LordLevel = int.Parse(data[index++]);
			CostType = int.Parse(data[index++]);
			CostNum = int.Parse(data[index++]);
		}

		public int Type { get; private set; }
		public int Level { get; private set; }
		public int LordLevel { get; private set; }
		public int CostType { get; private set; }
		public int CostNum { get; private set; }

	}
}
