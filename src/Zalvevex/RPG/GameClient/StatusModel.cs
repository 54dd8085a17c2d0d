namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "status" sheet.
	/// </summary>
	public class StatusModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
		}
	}
}
