namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "switch" sheet.
	/// </summary>
	public class SwitchModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.jo = int.Parse(data[index++]);
		}
	}
}
