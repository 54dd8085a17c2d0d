namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "story" sheet.
	/// </summary>
	public class StoryModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			BehaviorTree = data[index++];
		}

		public string BehaviorTree { get; private set; }
	}
}
