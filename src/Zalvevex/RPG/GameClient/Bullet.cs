using UnityEngine;
using UnityGameFramework.Runtime;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// A shown bullet (ShowBulletData): flies from its source to its target position at its speed
    /// (world units a second); on arrival it tells the fighter that fired it (BulletReach, then
    /// BulletEffectReach for the hit effects) and is hidden.
    /// </summary>
    public class Bullet : EntityLogic
    {
        private ShowBulletData m_Data;

        protected internal override void OnShow(object userData)
        {
            base.OnShow(userData);
            m_Data = userData as ShowBulletData;
            transform.position = m_Data.SourcePosition;
        }

        private void Update()
        {
            if (m_Data == null)
            {
                return;
            }

            Vector3 toTarget = m_Data.TargetPosition - transform.position;
            float step = m_Data.Speed * Time.deltaTime;
            if (toTarget.magnitude > step)
            {
                transform.position = transform.position + toTarget * (step / toTarget.magnitude);
                return;
            }

            transform.position = m_Data.TargetPosition;
            int entityId = m_Data.EntityId;
            m_Data = null;
            GameEntry.Event.Fire(EventId.BulletReach, new BulletReachEventArgs(entityId));
            GameEntry.Event.Fire(EventId.BulletEffectReach, new CommonEventArgs((int)EventId.BulletEffectReach, entityId));
            GameEntry.Entity.HideEntity(Entity.Id);
        }
    }
}
