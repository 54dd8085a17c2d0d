// Stand-in for the Unity Game Framework (not here): the event component. Fire queues an event
// for the next Update, FireNow dispatches it at once; both by the event args' Id.
using System;
using GameFramework.Event;

namespace UnityGameFramework.Runtime
{
    public sealed class EventComponent : GameFrameworkComponent
    {
        private readonly IEventManager m_EventManager = new EventManager();

        private readonly TimeEventManager m_TimeEventManager = new TimeEventManager();

        /// <summary>
        /// The countdowns on the server clock: ResetUpdateTimes starts one, its update and end
        /// events go to the handlers subscribed by timer id; they advance every frame.
        /// </summary>
        internal TimeEventManager TimeEvent
        {
            get
            {
                return m_TimeEventManager;
            }
        }

        public int Count
        {
            get
            {
                return m_EventManager.Count;
            }
        }

        public bool Check(EventId id, EventHandler<GameEventArgs> handler)
        {
            return m_EventManager.Check((int)id, handler);
        }

        public void Subscribe(EventId id, EventHandler<GameEventArgs> handler)
        {
            m_EventManager.Subscribe((int)id, handler);
        }

        public void Unsubscribe(EventId id, EventHandler<GameEventArgs> handler)
        {
            m_EventManager.Unsubscribe((int)id, handler);
        }

        public void Fire(object sender, GameEventArgs e)
        {
            m_EventManager.Fire(sender, e);
        }

        public void FireNow(object sender, GameEventArgs e)
        {
            m_EventManager.FireNow(sender, e);
        }

        private void Update()
        {
            ((EventManager)m_EventManager).Update(UnityEngine.Time.deltaTime, UnityEngine.Time.deltaTime);
            m_TimeEventManager.Update();
            m_TimeEventManager.Update(UnityEngine.Time.deltaTime, UnityEngine.Time.deltaTime);
        }
    }
}
