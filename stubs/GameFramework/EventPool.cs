// Stand-in for the Game Framework's event pool (the framework's core library is not here).
using System;
using System.Collections.Generic;
using GameFramework.Event;

namespace GameFramework
{
    /// <summary>
    /// Handlers by event id. Fire queues an event until the next Update; FireNow dispatches at
    /// once. The mode says whether an id may have no handler, several handlers, or the same
    /// handler twice.
    /// </summary>
    internal sealed class EventPool<T> where T : GameEventArgs
    {
        private readonly Dictionary<int, List<EventHandler<T>>> m_EventHandlers = new Dictionary<int, List<EventHandler<T>>>();
        private readonly Queue<KeyValuePair<object, T>> m_Events = new Queue<KeyValuePair<object, T>>();
        private readonly EventPoolMode m_EventPoolMode;

        public EventPool(EventPoolMode mode)
        {
            m_EventPoolMode = mode;
        }

        public int Count
        {
            get
            {
                int count = 0;
                foreach (List<EventHandler<T>> handlers in m_EventHandlers.Values)
                {
                    count += handlers.Count;
                }

                return count;
            }
        }

        public bool Check(int id, EventHandler<T> handler)
        {
            if (handler == null)
            {
                throw new GameFrameworkException("Event handler is invalid.");
            }

            List<EventHandler<T>> handlers;
            return m_EventHandlers.TryGetValue(id, out handlers) && handlers.Contains(handler);
        }

        public void Subscribe(int id, EventHandler<T> handler)
        {
            if (handler == null)
            {
                throw new GameFrameworkException("Event handler is invalid.");
            }

            List<EventHandler<T>> handlers;
            if (!m_EventHandlers.TryGetValue(id, out handlers))
            {
                handlers = new List<EventHandler<T>>();
                m_EventHandlers.Add(id, handlers);
            }
            else if ((m_EventPoolMode & EventPoolMode.AllowMultiHandler) == 0 && handlers.Count > 0)
            {
                throw new GameFrameworkException(string.Format("Event '{0}' not allow multi handler.", id));
            }
            else if ((m_EventPoolMode & EventPoolMode.AllowDuplicateHandler) == 0 && handlers.Contains(handler))
            {
                throw new GameFrameworkException(string.Format("Event '{0}' not allow duplicate handler.", id));
            }

            handlers.Add(handler);
        }

        /// <summary>
        /// Removing a handler that is not subscribed does nothing, as the framework's handler
        /// lists did: the game unsubscribes handlers that have already removed themselves.
        /// </summary>
        public void Unsubscribe(int id, EventHandler<T> handler)
        {
            if (handler == null)
            {
                throw new GameFrameworkException("Event handler is invalid.");
            }

            List<EventHandler<T>> handlers;
            if (m_EventHandlers.TryGetValue(id, out handlers))
            {
                handlers.Remove(handler);
            }
        }

        /// <summary>
        /// Queues the event; it is dispatched by the next Update. Safe from any thread.
        /// </summary>
        public void Fire(object sender, T e)
        {
            lock (m_Events)
            {
                m_Events.Enqueue(new KeyValuePair<object, T>(sender, e));
            }
        }

        public void FireNow(object sender, T e)
        {
            HandleEvent(sender, e);
        }

        public void Update(float elapseSeconds, float realElapseSeconds)
        {
            while (true)
            {
                KeyValuePair<object, T> item;
                lock (m_Events)
                {
                    if (m_Events.Count == 0)
                    {
                        break;
                    }

                    item = m_Events.Dequeue();
                }

                HandleEvent(item.Key, item.Value);
            }
        }

        public void Shutdown()
        {
            lock (m_Events)
            {
                m_Events.Clear();
            }

            m_EventHandlers.Clear();
        }

        private void HandleEvent(object sender, T e)
        {
            List<EventHandler<T>> handlers;
            if (m_EventHandlers.TryGetValue(e.Id, out handlers) && handlers.Count > 0)
            {
                // A handler may subscribe or unsubscribe while the event is handled.
                foreach (EventHandler<T> handler in handlers.ToArray())
                {
                    handler(sender, e);
                }
            }
            else if ((m_EventPoolMode & EventPoolMode.AllowNoHandler) == 0)
            {
                throw new GameFrameworkException(string.Format("Event '{0}' not allow no handler.", e.Id));
            }
        }
    }
}
