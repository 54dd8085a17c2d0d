/*
 * Holds one monster definition and exposes each column through its own getter. initModel is the
 * only writer of the private fields. It parses Level, the four base stats and both crystal columns
 * as ints, and the five rates as doubles with the invariant culture. The name, icon, Mod, skill,
 * Group and AI cells stay as strings.
 */
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "monster" sheet, holding 22 columns after column 0 in fixed order. The
	/// numeric columns throw on empty or non-numeric cells.
	/// </summary>
	public class MonsterModel : BaseModel
	{
		private string Name;
		private string Icon;
		private string Mod;
		private int Level;
		private int ATK;
		private int HP;
		private int DEF;
		private int SPD;
		private double CRI;
		private double CritDamage;
		private double CritReduce;
		private double Accuracy;
		private double Resistance;
		private string Skill1;
		private string Skill2;
		private string Skill3;
		private string Skill4;
		/// <summary>
		/// Group is kept as text here, whereas HeroModel parses its Group column as an int.
		/// </summary>
		private string Group;
		private int Crystal;
		private int InitialCrystal;
		private string AIBehavior;


		public MonsterModel()
		{


		}

		/// <summary>
		/// The ints use int.Parse with the thread's current culture. The last column (22) is read
		/// without ++, so extra cells are ignored. A row shorter than 23 cells throws
		/// IndexOutOfRangeException.
		/// </summary>
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Name = data[index++];
			Icon = data[index++];
			Mod = data[index++];
			Level = int.Parse(data[index++]);
			ATK = int.Parse(data[index++]);
			HP = int.Parse(data[index++]);
			DEF = int.Parse(data[index++]);
			SPD = int.Parse(data[index++]);
			CRI = double.Parse(data[index++], CultureInfo.InvariantCulture);
			CritDamage = double.Parse(data[index++], CultureInfo.InvariantCulture);
			CritReduce = double.Parse(data[index++], CultureInfo.InvariantCulture);
			Accuracy = double.Parse(data[index++], CultureInfo.InvariantCulture);
			Resistance = double.Parse(data[index++], CultureInfo.InvariantCulture);
			Skill1 = data[index++];
			Skill2 = data[index++];
			Skill3 = data[index++];
			Skill4 = data[index++];
			Group = data[index++];
			Crystal = int.Parse(data[index++]);
			InitialCrystal = int.Parse(data[index++]);
			AIBehavior = data[index];
		}

		/// <summary>
		/// Slots 1 to 4 give the matching skill, and any other index returns Skill1.
		/// </summary>
		public string getSkillId(int index)
		{
			switch (index)
			{
				case 1:
					return Skill1;
				case 2:
					return Skill2;
				case 3:
					return Skill3;
				case 4:
					return Skill4;
			}
			return Skill1;
		}

		public string getName()
		{
			return Name;
		}

		public string getIcon()
		{
			return Icon;
		}

		public string getMod()
		{
			return Mod;
		}

		public int getLevel()
		{
			return Level;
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

		public double getResistance()
		{
			return Resistance;
		}

		/// <summary>
		/// These return the same values as getSkillId(1) to getSkillId(4) for those slots.
		/// </summary>
		public string getSkill1()
		{
			return Skill1;
		}

		public string getSkill2()
		{
			return Skill2;
		}

		public string getSkill3()
		{
			return Skill3;
		}

		public string getSkill4()
		{
			return Skill4;
		}

		public string getGroup()
		{
			return Group;
		}

		public int getCrystal()
		{
			return Crystal;
		}

		public int getInitialCrystal()
		{
			return InitialCrystal;
		}

		/// <summary>
		/// Returns the AIBehavior string read from column 22.
		/// </summary>
		public string getAIBehaviro()
		{
			return AIBehavior;
		}
	}
}
