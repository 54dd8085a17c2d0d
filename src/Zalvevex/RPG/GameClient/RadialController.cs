using UnityEngine;

namespace Zalvevex.RPG.GameClient
{
    /// <summary>
    /// The radial blur on the main camera. Setting m_switch starts a change: the blur strength
    /// rises to 1 when dirct is true and falls to 0 when it is false, over a quarter second.
    /// </summary>
    public class RadialController : MonoBehaviour
    {
        private const float FadeSeconds = 0.25f;

        public bool dirct;

        public bool m_switch;

        private bool m_Changing;

        /// <summary>
        /// 0 no blur, 1 full blur.
        /// </summary>
        private float m_Strength;

        private void Update()
        {
            if (m_switch)
            {
                m_switch = false;
                m_Changing = true;
            }

            if (!m_Changing)
            {
                return;
            }

            float target = dirct ? 1f : 0f;
            float step = Time.deltaTime / FadeSeconds;
            m_Strength = Mathf.Clamp(dirct ? m_Strength + step : m_Strength - step, 0f, 1f);
            if (m_Strength == target)
            {
                m_Changing = false;
            }
        }
    }
}
