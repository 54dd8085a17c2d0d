/*
 * Reads one loading background row: the id from column 1, then FileName, CharacterName and
 * Introduce from columns 2 to 4, all kept as strings. The row needs five cells.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	public class LoadingBackgroundModel : BaseModel
	{
		public LoadingBackgroundModel()
		{  }

		//@InheritDoc
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			FileName = data[index++];
            CharacterName = data[index++];
            Introduce = data[index++];
		}

		public string FileName { get; private set; }
		public string CharacterName { get; private set; }
		public string Introduce { get; private set; }

	}
}
