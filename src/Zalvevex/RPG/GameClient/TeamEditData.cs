/*
 * Holds a chapter string and a flag for the team-edit form, both unset until assigned.
 */
namespace Zalvevex.RPG.GameClient
{
	/// <summary>
	/// 编队选择英雄界面用的数据
	/// </summary>
    public class TeamEditData
	{

		public string ChapterData;
		public bool FromChapterForm;
		public TeamEditData ()
		{
		}
	}
}
