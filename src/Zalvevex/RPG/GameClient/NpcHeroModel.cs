/*
 * Reads one NPC hero row: the id from column 1, Name, HeroId and Equip as raw strings from columns
 * 2 to 4, and Level, Phase and Head as ints from columns 5 to 7. The row needs eight cells, and
 * the three int cells must be numeric.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

namespace Zalvevex.RPG.GameClient
{
    public class NpcHeroModel : BaseModel
    {
        public NpcHeroModel()
        {  }

        //@InheritDoc
        public override void initModel(string[] data)
        {
            int index = 1;
            this.m_Id = int.Parse(data[index++]);
            Name = data[index++];
			HeroId = data[index++];
			Equip = data[index++];
			Level = int.Parse(data[index++]);
			Phase = int.Parse(data[index++]);
			Head = int.Parse(data[index++]);
		}

        public string Name { get; private set; }
        public string HeroId { get; private set; }
        public string Equip { get; private set; }
        public int Level { get; private set; }

        public int Phase { get; private set; }

        public int Head { get; private set; }
    }
}
