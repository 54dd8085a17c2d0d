namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "staradd" sheet, keyed by star count.
	/// </summary>
	public class StaraddModel : BaseModel
	{
		private int MaxLevel;

		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			MaxLevel = int.Parse(data[index++]);
		}

		public int getMaxLevel()
		{
			return MaxLevel;
		}
	}
}
