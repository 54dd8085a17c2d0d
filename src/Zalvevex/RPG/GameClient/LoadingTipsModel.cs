/*
 * Reads one loading tip: the id from column 1 and the Dialog text from column 2. The row needs
 * three cells.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	public class LoadingTipsModel : BaseModel
	{
		public LoadingTipsModel()
		{  }

		//@InheritDoc
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
            Dialog = data[index++];
		}

        public string Dialog { get; private set; }

	}
}
