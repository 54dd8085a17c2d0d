namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "summon" sheet. Each stat cell holds a factor and a flat bonus applied to the summoner's stat.
	/// </summary>
	public class SummonModel : BaseModel
	{
		private int Skill1;
		private int Skill2;
		private int Skill3;
		private int Skill4;

		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Level = int.Parse(data[index++]);
			ATK = data[index++];
			HP = data[index++];
			DEF = data[index++];
			SPE = data[index++];
			CRI = data[index++];
			CritDamage = data[index++];
			CritReduce = data[index++];
			Accuracy = data[index++];
			Resistance = data[index++];
			Skill1 = int.Parse(data[index++]);
			Skill2 = int.Parse(data[index++]);
			Skill3 = int.Parse(data[index++]);
			Skill4 = int.Parse(data[index++]);
			Validity = int.Parse(data[index++]);
		}

		/// <summary>
		/// Slots are 1-based (1 to 4). Returns null for any other slot or a skill id with no "skill" row.
		/// </summary>
		public SkillModel getSkill(int index)
		{
			switch (index)
			{
				case 1:
					return GameEntry.Model.getModel<SkillModel>("skill", Skill1);
				case 2:
					return GameEntry.Model.getModel<SkillModel>("skill", Skill2);
				case 3:
					return GameEntry.Model.getModel<SkillModel>("skill", Skill3);
				case 4:
					return GameEntry.Model.getModel<SkillModel>("skill", Skill4);
			}
			return null;
		}

		public int Level { get; private set; }
		public string ATK { get; private set; }
		public string HP { get; private set; }
		public string DEF { get; private set; }
		public string SPE { get; private set; }
		public string CRI { get; private set; }
		public string CritDamage { get; private set; }
		public string CritReduce { get; private set; }
		public string Accuracy { get; private set; }
		public string Resistance { get; private set; }
		public int Validity { get; private set; }
	}
}
