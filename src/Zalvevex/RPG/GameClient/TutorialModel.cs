namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "tutorial" sheet: the step name fired on completion and its parameter.
	/// </summary>
	public class TutorialModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Complete = data[index++];
			Param = data[index++];
		}

		public string Complete { get; private set; }
		public string Param { get; private set; }
	}
}
