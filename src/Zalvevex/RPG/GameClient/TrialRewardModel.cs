namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "trialreward" sheet: a trial milestone and its reward.
	/// </summary>
	public class TrialRewardModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			RewardID = int.Parse(data[index++]);
			Stage = int.Parse(data[index++]);
			Show = data[index++];
		}

		public int RewardID { get; private set; }
		public int Stage { get; private set; }
		public string Show { get; private set; }
	}
}
