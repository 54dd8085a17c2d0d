namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "unlock" sheet, keyed by player level.
	/// </summary>
	public class UnlockModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			UnlockType = int.Parse(data[index++]);
			Version = data[index++];
		}

		public int UnlockType { get; private set; }
		public string Version { get; private set; }
	}
}
