namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "system" sheet: a function id with four raw parameter cells.
	/// </summary>
	public class SystemModel : BaseModel
	{
		private string Para1;
		private string Para2;
		private string Para3;
		private string Para4;

		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Para1 = data[index++];
			Para2 = data[index++];
			Para3 = data[index++];
			Para4 = data[index++];
		}

		public string getPara1()
		{
			return Para1;
		}

		public string getPara2()
		{
			return Para2;
		}

		public string getPara3()
		{
			return Para3;
		}

		public string getPara4()
		{
			return Para4;
		}
	}
}
