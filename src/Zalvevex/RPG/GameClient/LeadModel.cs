/*
 * Holds one row of lead-character stats and four skill ids. initModel fills the row once, and
 * getter methods read it. The rates are parsed with the invariant culture, so "0.25" reads as 0.25
 * whatever the device locale. The skill cells remain strings.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	public class LeadModel : BaseModel
	{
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
		private string SkillID1;
		private string SkillID2;
		private string SkillID3;
		private string SkillID4;

		public LeadModel()
		{


		}

		/// <summary>
		/// Reads columns 1 to 16: id, Level, EXP, ATK, HP, DEF, SPD, five double rates and four
		/// skill ids. The row needs 17 cells, and empty numeric cells throw.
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
			SkillID1 = data[index++];
			SkillID2 = data[index++];
			SkillID3 = data[index++];
			SkillID4 = data[index++];


		}

		/// <summary>
		/// Slots 1 to 4 return the matching skill id. Any other value falls back to SkillID1, the
		/// same rule as in HeroCommonModel and MonsterModel.
		/// </summary>
		public string getSkillId(int index)
		{
			switch (index)
			{
				case 1:
					return SkillID1;
				case 2:
					return SkillID2;
				case 3:
					return SkillID3;
				case 4:
					return SkillID4;
			}
			return SkillID1;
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

		/// <summary>
		/// These four return the same values as getSkillId(1) to getSkillId(4), without the
		/// fallback.
		/// </summary>
		public string getSkillID1()
		{
			return SkillID1;
		}

		public string getSkillID2()
		{
			return SkillID2;
		}

		public string getSkillID3()
		{
			return SkillID3;
		}

		public string getSkillID4()
		{
			return SkillID4;
		}
	}
}
