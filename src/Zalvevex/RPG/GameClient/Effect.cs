using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A shown effect (ShowEffectData): placed at its position, or on its mount point so that it
    /// follows it, and hidden when its duration is over unless it loops.
    /// </summary>
    public class Effect : EntityLogic
    {
        private ShowEffectData m_Data;
        private float m_Time;

        protected internal override void OnShow(object userData)
        {
            base.OnShow(userData);
            m_Data = userData as ShowEffectData;
            m_Time = 0f;
            transform.position = m_Data.Position;
            transform.eulerAngles = m_Data.Rotation;
        }

        private void Update()
        {
            if (m_Data == null || m_Data.Loop != 0)
            {
                return;
            }

            m_Time += Time.deltaTime;
            if (m_Time >= m_Data.Duration && GameEntry.Entity.HasEntity(m_Data.Id))
            {
                m_Data = null;
                GameEntry.Entity.HideEntity(Entity.Id);
            }
        }
    }
}
