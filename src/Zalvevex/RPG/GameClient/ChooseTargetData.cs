using System.Collections.Generic;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The last targets the server chose for a fighter; replaced in full on each update.
    /// </summary>
    public class ChooseTargetData : IDataContainer
    {
        public ChooseTargetData()
        {
            Targets = new List<int>();
        }

        public int SourceId { get; private set; }

        public List<int> Targets { get; private set; }

        public void Update(SCChooseTargets data)
        {
            SourceId = data.source;
            Targets.Clear();
            Targets.AddRange(data.targets);
        }
    }
}
