/*
 * Runs countdown timers keyed by integer id, each holding an absolute end time in milliseconds.
 * Calling the parameterless Update checks every timer and, through two event pools, raises either
 * an update event with the remaining time as text or an end event. An ended timer is then dropped.
 * ResetUpdateTimes starts or restarts a timer.
 */
using System;
using System.Collections.Generic;

namespace GameFramework.Event
{
    internal sealed class TimeEventManager : GameFrameworkModule
    {
        private readonly EventPool<GameEventArgs> m_TimeEndEventPool;
        private readonly EventPool<GameEventArgs> m_TimeUpdateEventPool;
        /// <summary>
        /// Maps each id to its end time; dataKeyList holds the same ids in insertion order so the
        /// loop can index them and remove while walking.
        /// </summary>
        private Dictionary<int, long> dataPool;
        private TimeSpan refreshTimer;
        /// <summary>
        /// Shared scratch value; it is overwritten for each timer on each pass.
        /// </summary>
        private long leftSeconds;
        private List<int> dataKeyList;

        public TimeEventManager()
        {
            m_TimeEndEventPool = new EventPool<GameEventArgs>(EventPoolMode.AllowNoHandler | EventPoolMode.AllowMultiHandler);
            m_TimeUpdateEventPool = new EventPool<GameEventArgs>(EventPoolMode.AllowNoHandler | EventPoolMode.AllowMultiHandler);
            dataPool = new Dictionary<int, long>();
            dataKeyList = new List<int>();
        }

        internal override void Update(float elapseSeconds, float realElapseSeconds)
        {
            m_TimeEndEventPool.Update(elapseSeconds, realElapseSeconds);
            m_TimeUpdateEventPool.Update(elapseSeconds, realElapseSeconds);
        }


        /// <summary>
        /// The framework Update only dispatches the events fired here; timers only advance when
        /// this parameterless overload is called.
        /// </summary>
        public void Update()
        {
            for (int i = 0; i < dataKeyList.Count; i++)
            {
                // Stored values are absolute end times in milliseconds, as currentGlobalTime; a
                // begun second counts as left, so the end fires when the end time is reached.
                // Example: end 61000, clock 1000 gives 60; clock 60001 gives 1.
                leftSeconds = (dataPool[dataKeyList[i]] - (long)Zalvevex.RPG.GameClient.GameEntry.Data.Time.currentGlobalTime + 999) / 1000;
                if (leftSeconds > 0)
                {
                    // While a timer runs, this fires on every call, so a once-per-frame caller
                    // sends the text each frame rather than once a second.
                    m_TimeUpdateEventPool.Fire(dataKeyList[i], new Zalvevex.RPG.GameClient.CommonEventArgs(dataKeyList[i], string.Format("{0}", CommonUtils.TimeSpanDesc(leftSeconds))));
                }
                else
                {
                    // The end event carries the stored end time rather than text.
                    m_TimeEndEventPool.Fire(dataKeyList[i], new Zalvevex.RPG.GameClient.CommonEventArgs(dataKeyList[i], dataPool[dataKeyList[i]]));
                    dataPool.Remove(dataKeyList[i]);
                    // Both collections must drop the id together, or the next pass would find a
                    // key with no end time.
                    dataKeyList.RemoveAt(i);
                    // Stepping back keeps the key that shifted into slot i from being skipped;
                    // with keys [3,7], removing 3 moves 7 to slot 0, and the decrement revisits
                    // slot 0.
                    i--;
                }
            }
        }

        internal override void Shutdown()
        {
            m_TimeEndEventPool.Shutdown();
            m_TimeUpdateEventPool.Shutdown();
            // Clearing drops all pending timers, so any timers must be set again after a restart.
            dataPool.Clear();
            dataKeyList.Clear();
        }

        public void SubTimeEndscribe(int id, EventHandler<GameEventArgs> handler)
        {
            m_TimeEndEventPool.Subscribe(id, handler);
        }

        public void SubTimeUpdatescribe(int id, EventHandler<GameEventArgs> handler)
        {
            m_TimeUpdateEventPool.Subscribe(id, handler);
        }

        public void UnsubTimeEndscribe(int id, EventHandler<GameEventArgs> handler)
        {
            m_TimeEndEventPool.Unsubscribe(id, handler);
        }

        public void UnsubTimeUpdatescribe(int id, EventHandler<GameEventArgs> handler)
        {
            m_TimeUpdateEventPool.Unsubscribe(id, handler);
        }

        /// <summary>
        /// An end time that has already passed fires the end event on the next Update. An ended id
        /// can be set again, since ending removes it.
        /// </summary>
        public void ResetUpdateTimes(int id, long time)
        {
            if (dataPool.ContainsKey(id))
            {
                dataPool[id]=time;
            }
            else
            {
                dataPool.Add(id, time);
            }

            // The check keeps ids unique in the list, so each timer is handled once per pass.
            if(!dataKeyList.Contains(id))
            {
                dataKeyList.Add(id);
            }
        }
    }
}
