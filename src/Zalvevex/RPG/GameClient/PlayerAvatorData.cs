/*
 * Builds the player's avatar list from an SCModList, replacing any earlier entries. Each mod is
 * wrapped in an AvatorModItem that keeps the mod's id, its lock flag and the headshow model looked
 * up by that id.
 */
using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    public class PlayerAvatorData : IDataContainer
    {
        public readonly List<AvatorModItem> Avators = new List<AvatorModItem>();

        public PlayerAvatorData()
        {
        }

        public void Update(SCModList list)
        {
            if (Avators.Count > 0)
            {
                Avators.Clear();
            }
            for (int i = 0; i < list.mods.Count; i++)
            {
                Avators.Add(new AvatorModItem(list.mods[i]));
            }
        }
    }

    public class AvatorModItem : IDataContainer
    {
        public AvatorModItem(PBModItem mod)
        {
            Id = mod.modId;
            Locked = mod.@lock;
            // The model is fetched once, here, keyed by the mod id under the "headshow" name.
            Model = GameEntry.Model.getModel<HeadShowModel>("headshow", Id);
        }

        public int Id { get; private set; }

        public bool Locked { get; private set; }

        public HeadShowModel Model { get; private set; }
    }
}
