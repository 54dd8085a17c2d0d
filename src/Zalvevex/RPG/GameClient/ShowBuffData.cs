/*
 * Carries one buff's display state, refreshed from PBBuffInfo. Update always overwrites BuffId
 * (from Tid) and Round, but Owner and Value change only when flagged, so a reused instance keeps
 * their earlier values.
 */
using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    public class ShowBuffData
    {
        public ShowBuffData()
        {
        }

        public ShowBuffData(int BuffId, Entity OwnerEntity)
        {
        }

        public int BuffId { get; set; }
		public int Owner { get; set; }

        public Entity OwnerEntity { get; set; }

        public string Value { get; set; }

        public int Round { get; set; }

        public void Update(PBBuffInfo data)
        {
			BuffId = data.Tid;

			Round = data.Round;

			if(data.OwnerSpecified)
				Owner = data.Owner;
			
			if (data.ValueSpecified)
				Value = data.Value;
        }
    }
}
