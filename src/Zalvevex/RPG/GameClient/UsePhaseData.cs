/*
 * Stores a phase type and two limits taken from PBPhaseInfo messages; both limits start at zero.
 */
using System;

namespace Zalvevex.RPG.GameClient
{
    public class UsePhaseData : IDataContainer
    {
        public UsePhaseData()
        {
            MaxNormal = 0;
            MaxHard = 0;
        }

        public int Type { get; private set; }

        public int MaxNormal { get; private set; }

        public int MaxHard { get; private set; }

        public void Update(PBPhaseInfo data)
        {
            Type = data.type;

            // Limits the message does not mark as specified keep their earlier value, or zero if
            // never set, while Type is always overwritten.
            if (data.maxNormalSpecified)
            {
                MaxNormal = data.maxNormal;
            }

            if (data.maxHardSpecified)
            {
                MaxHard = data.maxHard;
            }
        }
    }
}
