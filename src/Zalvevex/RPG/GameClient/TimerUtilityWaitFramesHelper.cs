/*
 * Calls a callback with its user data after a set number of frames, then destroys its own
 * GameObject. Init must run before Start, and Interrupt destroys the object early so the callback
 * never fires.
 */
using System.Collections;
using UnityEngine;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class TimerUtilityWaitFramesHelper : MonoBehaviour, ITimerUtilityHelper
    {
        private int m_FrameCount = 0;
        private GameFrameworkAction<object> m_Callback;
        private object m_UserData;

        public TimerUtilityWaitFramesHelper Init(int frameCount, GameFrameworkAction<object> callback, object userData)
        {
            m_FrameCount = frameCount;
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
            // Each pass waits one frame: a count of 3 waits three frames, while zero or a negative
            // count runs the callback within Start itself.
            for (int i = 0; i < m_FrameCount; i++)
            {
                yield return null;
            }
            if (m_Callback != null)
            {
                m_Callback(m_UserData);
            }
            Destroy(gameObject);
        }
    }
}
