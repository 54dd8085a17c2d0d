/*
 * Copies one sheet row's cells into read-only properties in a fixed column order, parsing the
 * numeric columns and keeping the rest as raw text.
 */
namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "task" sheet (teach tasks).
	/// </summary>
	public class TaskModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			// Starts at 1, so data[0] is never read; each index++ moves one column on, so
			// inserting or moving a column shifts every later property.
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			Index = int.Parse(data[index++]);
			Name = data[index++];
			Describe = data[index++];
			DescribeNum = data[index++];
			// int.Parse throws on an empty or non-numeric cell, so these numeric columns must
			// always hold a number.
			Tasktype = int.Parse(data[index++]);
			Actions = int.Parse(data[index++]);
			para1 = data[index++];
			para2 = data[index++];
			Minlv2 = int.Parse(data[index++]);
			Maxlv2 = int.Parse(data[index++]);
			Fronttask2 = data[index++];
			showloot = data[index++];
		}

		public int Index { get; private set; }
		public string Name { get; private set; }
		public string Describe { get; private set; }
		public string DescribeNum { get; private set; }
		public int Tasktype { get; private set; }
		public int Actions { get; private set; }
		public string para1 { get; private set; }
		public string para2 { get; private set; }
		public int Minlv2 { get; private set; }
		public int Maxlv2 { get; private set; }
		public string Fronttask2 { get; private set; }
		public string showloot { get; private set; }
	}
}
