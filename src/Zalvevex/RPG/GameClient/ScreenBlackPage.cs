using System;
using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The black page over the whole screen that the battle fades in and out between stages: its
    /// alpha goes from 0 to 1 (FadeIn) or from 1 to 0 (FadeOut) over the given seconds, then the
    /// callback runs.
    /// </summary>
    public class ScreenBlackPage : MonoBehaviour
    {
        private static ScreenBlackPage s_Instance;

        private float m_From;
        private float m_To;
        private float m_Duration;
        private float m_Time;
        private Action m_Callback;

        public static ScreenBlackPage instance
        {
            get
            {
                return s_Instance;
            }
        }

        /// <summary>
        /// 0 clear, 1 black.
        /// </summary>
        private float m_Alpha;

        private void Awake()
        {
            s_Instance = this;
        }

        private void OnDestroy()
        {
            if (s_Instance == this)
            {
                s_Instance = null;
            }
        }

        public void FadeIn(Action callback, float duration)
        {
            Fade(0f, 1f, callback, duration);
        }

        public void FadeOut(Action callback, float duration)
        {
            Fade(1f, 0f, callback, duration);
        }

        private void Fade(float from, float to, Action callback, float duration)
        {
            m_From = from;
            m_To = to;
            m_Duration = duration;
            m_Time = 0f;
            m_Callback = callback;
            m_Alpha = from;
        }

        private void Update()
        {
            if (m_Callback == null)
            {
                return;
            }

            m_Time += Time.deltaTime;
            float t = m_Duration <= 0f ? 1f : Mathf.Clamp(m_Time / m_Duration, 0f, 1f);
            m_Alpha = m_From + (m_To - m_From) * t;
            if (t >= 1f)
            {
                Action callback = m_Callback;
                m_Callback = null;
                callback();
            }
        }
    }
}
