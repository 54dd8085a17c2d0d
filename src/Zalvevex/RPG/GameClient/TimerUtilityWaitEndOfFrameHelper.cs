/*
 * Calls a callback with its user data at the end of the frame after it starts, then destroys its
 * own GameObject. Init must set the callback before Start runs, and Interrupt destroys the object
 * early so the callback never fires.
 */
using System.Collections;
using UnityEngine;
using GameFramework;

namespace Zalvevex.RPG.GameClient
{
    public class TimerUtilityWaitEndOfFrameHelper : MonoBehaviour, ITimerUtilityHelper
    {
        private GameFrameworkAction<object> m_Callback;
        private object m_UserData;

        public TimerUtilityWaitEndOfFrameHelper Init(GameFrameworkAction<object> callback, object userData)
        {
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
            // Keeps the helper alive through scene loads, so a pending callback still fires.
            DontDestroyOnLoad(gameObject);
        }

        private IEnumerator Start()
        {
            yield return new WaitForEndOfFrame();
            if (m_Callback != null)
            {
                m_Callback(m_UserData);
            }
            Destroy(gameObject);
        }
    }
}
