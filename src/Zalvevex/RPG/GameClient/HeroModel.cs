/*
 * Turns one row of numeric hero stats into typed fields that the rest of the client reads through
 * getter methods. initModel fills every field in one pass from columns 1 to 15. No other member
 * writes them, so a model read before initModel reports zeros.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "hero" sheet with numeric stats. The int columns must be whole numbers, and
	/// the double columns are read with a dot as decimal separator, whatever the device's locale.
	/// </summary>
	public class HeroModel : BaseModel
	{
		/// <summary>
		/// Backing values for the getters, each assigned once by initModel from its own column.
		/// </summary>
		private int Level;
		private int EXP;
		private int ATK;
		private int HP;
		private int DEF;
		private int SPD;
		private double CRI;
		private double CritDamage;
		private double CritReduce;
		private double Accuracy;
		private double Resitance;
		private int Group;
		private int EnhanceEXP;
		private double EnhenceRate;

		public HeroModel()
		{


		}

		public int getLevel()
		{
			return Level;
		}

		public int getEXP()
		{
			return EXP;
		}

		public int getATK()
		{
			return ATK;
		}

		public int getHP()
		{
			return HP;
		}

		public int getDEF()
		{
			return DEF;
		}

		public int getSPD()
		{
			return SPD;
		}

		public double getCRI()
		{
			return CRI;
		}

		public double getCritDamage()
		{
			return CritDamage;
		}

		public double getCritReduce()
		{
			return CritReduce;
		}

		public double getAccuracy()
		{
			return Accuracy;
		}

		public double getResitance()
		{
			return Resitance;
		}

		public int getGroup()
		{
			return Group;
		}

		public int getEnhanceEXP()
		{
			return EnhanceEXP;
		}

		public double getEnhenceRate()
		{
			return EnhenceRate;
		}


		/// <summary>
		/// Consumes data[1] through data[15] in this order: id, level, EXP, ATK, HP, DEF, SPD, the
		/// five double rates, group, enhance EXP and enhance rate. The row therefore needs 16
		/// cells. The int columns go through int.Parse with the thread's current culture.
		/// </summary>
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Level = int.Parse(data[index++]);
			EXP = int.Parse(data[index++]);
			ATK = int.Parse(data[index++]);
			HP = int.Parse(data[index++]);
			DEF = int.Parse(data[index++]);
			SPD = int.Parse(data[index++]);
			CRI = double.Parse(data[index++], CultureInfo.InvariantCulture);
			CritDamage = double.Parse(data[index++], CultureInfo.InvariantCulture);
			CritReduce = double.Parse(data[index++], CultureInfo.InvariantCulture);
			Accuracy = double.Parse(data[index++], CultureInfo.InvariantCulture);
			Resitance = double.Parse(data[index++], CultureInfo.InvariantCulture);
			Group = int.Parse(data[index++]);
			EnhanceEXP = int.Parse(data[index++]);
			// The final column is read without ++, and later cells are ignored.
			EnhenceRate = double.Parse(data[index], CultureInfo.InvariantCulture);
		}
	}
}
