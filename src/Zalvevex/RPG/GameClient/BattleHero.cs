using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// One fighter as the server reports it after an action: its slot, its hit points and its
    /// buffs, replaced in full on each update.
    /// </summary>
    public class BattleHero
    {
        public BattleHero()
        {
            Buffs = new List<ShowBuffData>();
        }

        public int Pos { get; private set; }

        public int Hp { get; private set; }

        public List<ShowBuffData> Buffs { get; private set; }

        public void Update(PBBattleHero data)
        {
            Pos = data.Pos;
            Hp = data.Hp;
            Buffs.Clear();
            for (int i = 0; i < data.Buffs.Count; i++)
            {
                ShowBuffData buff = new ShowBuffData();
                buff.Update(data.Buffs[i]);
                Buffs.Add(buff);
            }
        }
    }
}
