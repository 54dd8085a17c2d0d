/*
 * Reads one mixture row: the id from column 1, then ItemID and Number as raw strings from columns
 * 2 and 3. Only the id must be numeric.
 */
using UnityEngine;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
	public class MixtureModel : BaseModel
    {
        public MixtureModel()
        {

        }

		//@InheritDoc
		public override void initModel(string[] data)
		{
			int index = 1;
			this.m_Id = int.Parse(data[index++]);
			ItemID = data[index++];
            Number = data[index++];
		}

        public string ItemID { get; private set; }
        public string Number { get; private set; }


    }
}
