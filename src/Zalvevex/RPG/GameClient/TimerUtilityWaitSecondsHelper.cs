/*
 * Calls a callback with its user data after a set number of seconds, then destroys its own
 * GameObject. Init must run before Start, and Interrupt destroys the object early so the callback
 * never fires.
 */
using System.Collections;
using UnityEngine;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class TimerUtilityWaitSecondsHelper : MonoBehaviour, ITimerUtilityHelper
    {
        private float m_Seconds = 0f;
        private GameFrameworkAction<object> m_Callback;
        private object m_UserData;

        public TimerUtilityWaitSecondsHelper Init(float seconds, GameFrameworkAction<object> callback, object userData)
        {
            m_Seconds = seconds;
            m_Callback = callback;
            m_UserData = userData;
            return this;
        }

        public void Interrupt()
        {
            Destroy(gameObject);
        }

        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        private IEnumerator Start()
        {
            // WaitForSeconds counts scaled time, so a time scale of 0 holds the callback until
            // time runs again.
            yield return new WaitForSeconds(m_Seconds);
            if (m_Callback != null)
            {
                m_Callback(m_UserData);
            }
            Destroy(gameObject);
        }
    }
}
