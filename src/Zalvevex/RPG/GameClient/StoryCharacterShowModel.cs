namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// One row of the "story_character_show" sheet.
	/// </summary>
	public class StoryCharacterShowModel : BaseModel
	{
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
		}
	}
}
